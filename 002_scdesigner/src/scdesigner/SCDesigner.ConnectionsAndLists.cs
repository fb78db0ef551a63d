/*
 * Switches the designer between editing and live connection mode, and keeps the side lists in step
 * with the project: page tabs, the object pool, undo history, connections, timers and system
 * variables. Starting connections checks the project against the license, locks the editing panels
 * and toolbar, and brings the connection loggers forward. Stopping reverses these steps, rebuilds
 * the timer, system-variable and macro lists, and puts back the designer mode saved in TempMode.
 * Most methods read the shared static Project and its ActivePageIndex, so the page and object
 * lists are rebuilt from Project.Pages after a removal or a page switch. The property list is
 * refreshed through a timer that is restarted on each request, so a burst of selection changes
 * leads to one refresh. Name checks for devices, templates and objects are also kept here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;

using System.Management;

namespace scdesigner
{	
	public partial class SCDesigner : Form, IMessageFilter
	{
		/// <summary>
		/// Fills the image of an SCImage expected at control index 0 of the active page by asking
		/// the user for a file. It returns true when the image tool button is not checked or a file
		/// was loaded. With the tool checked it returns false in every other case, including when
		/// the object already has an image, the dialog is cancelled or anything throws.
		/// </summary>
		private bool changeImage()
		{
			bool EverythingIsOk = false;
			
			try
			{
				// The cast below assumes control 0 of the active page is an SCImage; any other
				// type throws into the outer catch, which leaves the result false.
				if (tb_button_image.Checked) 
				{
					if (((SCImage)Project.Pages[Project.ActivePageIndex].Controls[0]).Image == null)
					{
						DialogOpen.Filter = "Images (*.bmp;*.jpg;*.gif;*.tif;*.png)|*.bmp;*.jpg;*.gif;*.tif;*.png";
						DialogOpen.Multiselect = false;
						DialogOpen.Title = RM.GetString("TITLE_NEW_IMAGE");
						DialogOpen.CheckFileExists = true;
						DialogOpen.InitialDirectory = LastUsedPathImages;
						DialogOpen.FileName = "";

						if (DialogOpen.ShowDialog() == DialogResult.OK)
						{
							// The parent folder of the chosen file is saved in the settings before
							// the file is read, so it is kept even if loading fails.
							Settings.PathImages = Directory.GetParent(DialogOpen.FileName).FullName;
						
							try 
							{
								// Image.FromFile holds the file open until it is disposed, so the
								// picture is copied into a new bitmap and the loaded image is
								// disposed when the using block ends.
								using (Image i = Image.FromFile(DialogOpen.FileName))
								{
									((SCImage)Project.Pages[Project.ActivePageIndex].Controls[0]).Image = copyImage(i);
								}
								EverythingIsOk = true;
							}
							catch (Exception)
							{
								// Answering Yes runs the whole dialog again through a nested call
								// to this method.
								if (MessageBox.Show(RM.GetString("ERROR_INVALID_FILE") + "\r\n" + RM.GetString("QUESTION_OTHER_FILE"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
								{
									changeImage();
								}
							}
						}

				
						// Invalidate(true) repaints the page together with its child controls.
						Project.Pages[Project.ActivePageIndex].Invalidate(true);
					}
				}
				else 
				{
					EverythingIsOk = true;
				}

			}
			catch (Exception) 
			{
			}

			return EverythingIsOk;
		}




		/// <summary>
		/// Draws org at full size onto a new Bitmap of the same width and height and returns that
		/// bitmap, or null if any step throws. org is only read, and the caller owns the returned
		/// copy.
		/// </summary>
		private System.Drawing.Image copyImage(System.Drawing.Image org)
		{
			try
			{
				Image n = new Bitmap(org.Width, org.Height);
				Graphics g = Graphics.FromImage(n);
				g.DrawImage(org, 0, 0, org.Width, org.Height);
				return n;
			}
			catch (Exception)
			{
				return null;
			}
		}


		/// <summary>
		/// Checks the project against the loaded license in this order: device count, page count,
		/// excluded device types, then the jukebox features. The first limit that fails returns
		/// false, with a message unless Silent is set. A null License fails at once without a
		/// message, and a limit of -1 means no limit.
		/// </summary>
		public static bool CheckProjectToLicense(bool Silent)
		{
			if (License == null)
			{
				return false;
			}

			// Geräteanzahl
			if (License.MaxConnections != -1 && (Project.Connections.Length - 2) > License.MaxConnections)
			{
				// Reached when Connections.Length minus 2 exceeds the limit, so two entries never
				// count: with MaxConnections 3, five entries count as 3 and pass, while six count
				// as 4 and land here.
				if (!Silent) MessageBox.Show(RM.GetString("LICENSE_RESTRICTION_1") + " " + License.MaxConnections + " " + RM.GetString("LICENSE_RESTRICTION_DEVICES") + "\r\n" + RM.GetString("DEMO_MODE_ACTIVE"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			
			// Seitenzahl
			if (License.MaxPages != -1 && Project.Pages.Length > License.MaxPages)
			{
				// Every page counts: with MaxPages 2, a third page lands here.
				if (!Silent) MessageBox.Show(RM.GetString("LICENSE_RESTRICTION_1") + " " + License.MaxPages + " " + RM.GetString("LICENSE_RESTRICTION_PAGES") + "\r\n" + RM.GetString("DEMO_MODE_ACTIVE"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}


			// Geräteausschluss
			if (License.ExludedDeviceTypes != null)
			{
				// Each pair of an excluded type and a matching connection shows its own message
				// and the check goes on; in silent mode this loop has no effect.
				for (int i = 0; i < License.ExludedDeviceTypes.Length; i++)
				{
					for (int f = 0; f < Project.Connections.Length; f++)
					{

						if (Project.Connections[f].DeviceType == License.ExludedDeviceTypes[i] && !Silent)
						{
							MessageBox.Show(RM.GetString("LICENSE_RESTRICTION_OUTLOOK") + "\r\n" + RM.GetString("DEMO_MODE_ACTIVE"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
					}
				}
			}


			// Jukebox-Lizenz
			if (LicenseJukebox == null && (Project.HasCalendar || Project.HasPlaybackViewer || Project.HasPlaylistEditor))
			{
				// Calendar, playback viewer and playlist editor features need the separate jukebox
				// license; without it the check fails.
				if (!Silent) MessageBox.Show(RM.GetString("LICENSE_RESTRICTION_JUKEBOX") + ".\r\n" + RM.GetString("DEMO_MODE_ACTIVE"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}




			// Reached only when every limit has held.
			return true;
		}




		/// <summary>
		/// Does nothing unless the project has more than one connection entry. It starts the
		/// project's connections, saves the current mode in TempMode for ConnectionsStop to
		/// restore, switches to View mode, locks the editing UI and shows the loggers.
		/// </summary>
		private void ConnectionsStart()
		{
			if (Project.Connections.Length > 1)
			{
				Project.ConnectionsStart(false);
				
				TempMode = Mode;
				Mode = DesignerMode.View;

				OutlookLoading = false;

				// A failed license check does not stop the start; it shows its message and starts
				// ConnectionTimeout.
				if (!CheckProjectToLicense(false))
				{
					ConnectionTimeout.Start();
				}

				// The left panel switches to tab index 1, and the object and template tabs lose
				// their controls' enabled state while live.
				tabControl_left.SelectedIndex	= 1;
				DisableTabPage(tp_objects);
				DisableTabPage(tp_templates);
				panel_events.Enabled			= false;
				panel_properties.Enabled		= false;
				cmi_connection_log.Enabled		= true;

                // The history tab is removed only if present, so a repeated start does not fail;
                // ConnectionsStop adds it back.
                if (tc_pools_right.TabPages.Contains(tp_history)) tc_pools_right.TabPages.Remove(tp_history);

				menu.Enabled					= false;
				// Update() paints the locked state at once, before the UI thread blocks in the
				// sleep below.
				Update();

				ToolBarDisable();
				tb_button_connection_stop.Enabled = true;
				tb_button_connection_start.Enabled = false;

				// Half a second passes before system variables are enabled; ConnectionsStop pauses
				// the same time in reverse order.
				Thread.Sleep(500);
				Project.EnableAllSystemVariables();

				ShowConnectionLoggers();

				ConnectionsEnabled = true;
			}
		}



		/// <summary>
		/// Reverses ConnectionsStart. System variables are disabled before the connections stop. An
		/// exception while stopping is shown in a message box but does not prevent the UI from
		/// being restored, and the mode saved in TempMode is put back.
		/// </summary>
		private void ConnectionsStop()
		{
			HideUPnPAdmin(null, null);
			DisposeUPnPAdmin();
			ConnectionsEnabled = false;
			ConnectionTimeout.Stop();

			try
			{
				// The reverse of the start order: disable variables, pause, then stop the
				// connections.
				Project.DisableAllSystemVariables();
				Thread.Sleep(500);
				Project.ConnectionsStop(false);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}

			EnableTabPage(tp_objects);
			EnableTabPage(tp_templates);
			panel_events.Enabled			= true;
			panel_properties.Enabled			= true;
			cmi_connection_log.Enabled		= false;

            if (!tc_pools_right.TabPages.Contains(tp_history)) tc_pools_right.TabPages.Add(tp_history);

			ToolBarEnable();

			menu.Enabled					= true;
			tb_button_connection_stop.Enabled = false;

			// A silent license check: if the project exceeds the license, starting stays disabled
			// and ReconnectTimeout is enabled.
			if (!CheckProjectToLicense(true))
			{
				tb_button_connection_start.Enabled	= false;
				ReconnectTimeout.Enabled			= true;
			}

			// The timer, system-variable and macro lists are rebuilt from the project now that
			// connections are off.
			LoadTimerList();
			LoadSystemVariableList();
			LoadMacroFunctionList();

			Mode						= TempMode;
			HideConnectionLoggers();

			if (Project != null)
			{
				Project.ResetAllPageLocations();
				Project.SetAllObjectStatusNormal();
				Project.SetAllInitialValues();
			}
			ConnectionsEnabled = false;
		}


		private void DisposeUPnPAdmin()
		{
		}


		/// <summary>
		/// Clears the TopMost flag of each connection's logger window and sends it back, skipping
		/// connections without a logger; ShowConnectionLoggers does the opposite when connections
		/// start.
		/// </summary>
		private static void HideConnectionLoggers()
		{
			for (int i = 0; i < Project.Connections.Length; i++)
			{
				if (Project.Connections[i].Logger != null)
				{
					Project.Connections[i].Logger.TopMost = false;
					Project.Connections[i].Logger.SendToBack();
				}
			}
		}


		private static void ShowConnectionLoggers()
		{
			for (int i = 0; i < Project.Connections.Length; i++)
			{
				if (Project.Connections[i].Logger != null)
				{
					Project.Connections[i].Logger.TopMost = true;
					Project.Connections[i].Logger.BringToFront();
				}
			}
		}


		/// <summary>
		/// Enables each direct child control of the page but not the page itself; a null page is
		/// ignored. DisableTabPage mirrors it.
		/// </summary>
		private void EnableTabPage(TabPage tp)
		{
			if (tp != null)
			{
				for (int i = 0; i < tp.Controls.Count; i++)
				{
					tp.Controls[i].Enabled = true;
				}
			}
		}

		private void DisableTabPage(TabPage tp)
		{
			if (tp != null)
			{
				for (int i = 0; i < tp.Controls.Count; i++)
				{
					tp.Controls[i].Enabled = false;
				}
			}
		}

		/// <summary>
		/// Disables every toolbar item and the bottom strip; ConnectionsStart then enables the stop
		/// button on its own.
		/// </summary>
		private void ToolBarDisable()
		{
			for (int i = 0; i < toolBar.Items.Count; i++)
			{
				toolBar.Items[i].Enabled = false;
			}

			tb_bottom.Enabled = false;
		}

		/// <summary>
		/// Enables every item, both connection buttons included, so ConnectionsStop sets those two
		/// again afterwards; Project.OnPageChanged is called last.
		/// </summary>
		private void ToolBarEnable()
		{
			for (int i = 0; i < toolBar.Items.Count; i++)
			{
				toolBar.Items[i].Enabled = true;
			}

			tb_bottom.Enabled = true;
			Project.OnPageChanged();
		}



		/// <summary>
		/// When a design is set, all seven of its template objects are read, so each must be
		/// non-null or a NullReferenceException is thrown before the lists are reloaded.
		/// </summary>
		private void ProjectProperties(bool New)
		{
			if (Project.Design != null)
			{
				string Designs = Project.Design.Name;
				string TemplateButton = Project.Design.TemplateButton.Name;
				string TemplateFader = Project.Design.TemplateFader.Name;
				string TemplateIndicator = Project.Design.TemplateIndicator.Name;
				string TemplateKeyboard = Project.Design.TemplateKeyboard.Name;
				string TemplateLabel = Project.Design.TemplateLabel.Name;
				string TemplateStatusbar = Project.Design.TemplateStatusbar.Name;
				string TemplateTextfield = Project.Design.TemplateTextfield.Name;
			}

			LoadTimerList();
			LoadSystemVariableList();
			LoadMacroFunctionList();
			CheckLicense();
		}
		

		private void PageProperties()
		{
			if (Project != null)
			{
				int Activepage = Project.ActivePageIndex;
				int PageCount = Project.Pages.Length;
			}
		}









		/// <summary>
		/// Marks the active page and each of its controls for image regeneration, then invalidates
		/// and updates each so the repaint happens at once. A control that is not an SCObject
		/// throws on the cast and is skipped by the empty catch.
		/// </summary>
		private void ForceImageRegenerationOnActivePage()
		{
			if (Project.ActivePage != null)
			{
				Project.ActivePage.ForceImageRegeneration = true;
				Project.ActivePage.Invalidate();
				Project.ActivePage.Update();

				for (int i = 0; i < Project.ActivePage.Controls.Count; i++)
				{
					try
					{
						((SCObject)Project.ActivePage.Controls[i]).ForceImageRegeneration = true;
						((SCObject)Project.ActivePage.Controls[i]).Invalidate();
						((SCObject)Project.ActivePage.Controls[i]).Update();
					}
					catch (Exception) { }
				}
			}
		}





		/// <summary>
		/// Returns true only if name is non-null and equal, case-sensitively, to no connection's
		/// Name. A null name writes a debug line and is rejected, and an empty array accepts any
		/// non-null name.
		/// </summary>
		public bool ValidateDeviceName (string name, SCDeviceConnectionController[] Connections)
		{
			if (name != null)
			{
				for (int i = 0; i < Connections.Length; i++)
				{
					if ( name.Equals( Connections[i].Name ) )
					{
						return false;
					}
				}

				return true;
			}
			else
			{
				System.Diagnostics.Debug.WriteLine("<NULL>");
				return false;
			}
		}


		/// <summary>
		/// Same check, but the entry at index_to_exclude is skipped, so a device can keep its own
		/// name; an index outside the array excludes nothing.
		/// </summary>
		public bool ValidateDeviceName(string name, int index_to_exclude, SCDeviceConnectionController[] Connections)
		{
			if (name != null)
			{
				for (int i = 0; i < Connections.Length; i++)
				{
					if (i != index_to_exclude)
					{
						if (name.Equals(Connections[i].Name))
						{
							return false;
						}
					}
				}

				return true;
			}
			else
			{
				System.Diagnostics.Debug.WriteLine("<NULL>");
				return false;
			}
		}

		/// <summary>
		/// Rejects null names and names already used by a project template, comparing
		/// case-sensitively.
		/// </summary>
		public bool ValidateTemplateName(string name)
		{
			if (name != null)
			{
				for (int i = 0; i < Project.Templates.Length; i++)
				{
					if (name.Equals(Project.Templates[i].Name))
					{
						return false;
					}
				}

				return true;
			}
			else
			{
				return false;
			}
		}







		private void ObjectProperties()
		{
			// Zero selected objects also counts as not exactly one and gets the multiple-objects
			// message.
			if (SelectedObjects.Length == 1)
			{
					if (Project != null && Project.Pages.Length > 0 && Project.ActivePageIndex < Project.Pages.Length)
					{
					}
			}
			else
			{
				MessageBox.Show(RM.GetString("ERROR_MULTIPLE_OBJECTS"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}


		/// <summary>
		/// Deletes the selected objects from the active page as one undo step. A selection that
		/// contains a design bed, or any object whose AllowManipulation is false, is refused with
		/// the locked message. An empty selection or an invalid page does nothing.
		/// </summary>
		private void ObjectRemove()
		{
			bool contains_bed = false;

			for (int i = 0; i < SelectedObjects.Length; i++)
			{
				if (SelectedObjects[i].GetType() == typeof(SCDesignBed)) contains_bed = true;
			}

			if (!contains_bed)
			{
				if (Project != null && Project.Pages.Length > 0 && Project.ActivePageIndex < Project.Pages.Length && SelectedObjects.Length > 0)
				{
					bool CanRemoveSelectedObjects = true;
					for (int i = 0; i < SelectedObjects.Length; i++)
					{
						if (!SelectedObjects[i].AllowManipulation)
						{
							CanRemoveSelectedObjects = false;
						}
					}

					if (CanRemoveSelectedObjects)
					{
						// The step is recorded before the removal and holds the page and the whole
						// selection array, which UpdateHistory reads back as Data[1].
						UndoBuffer.AddStep(new SCUndoStep(UndoBuffer, SCUndoStep.TYPE_OBJECT_REMOVE, RM.GetString("DELETE"), new object[] { Project.Pages[Project.ActivePageIndex], SelectedObjects }));

						for (int i = 0; i < SelectedObjects.Length; i++)
						{
							Project.Pages[Project.ActivePageIndex].Controls.Remove(SelectedObjects[i]);
						}

						// The object list, history and project view are refreshed, and the
						// undo/cut/paste timer handler is called directly to update those
						// commands.
						this.UpdateObjectList();
						this.UpdateHistory();
						InvalidateProject();
						this.timer_redo_undo_cut_paste_Tick(null, null);
					}
					else
					{
						MessageBox.Show(RM.GetString("OBJECT_LOCKED"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
			}
			else
			{
				MessageBox.Show(RM.GetString("OBJECT_LOCKED"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}


		/// <summary>
		/// Removes the active page only when at least two pages exist, so the last page can never
		/// be removed. Only an object whose exact type is SCPage may go; a derived type gets the
		/// properties message.
		/// </summary>
		private void RemovePage()
		{
			if (Project != null && Project.Pages.Length > 1 && Project.ActivePageIndex < Project.Pages.Length)
			{
				if (Project.ActivePage.GetType() == typeof(SCPage))
				{
					// Recorded before the removal so the undo step still holds the page object.
					UndoBuffer.AddStep(new SCUndoStep(UndoBuffer, SCUndoStep.TYPE_PAGE_REMOVE, RM.GetString("DELETE"), new object[] { Project.ActivePage }));

					int selected_page_index = Project.ActivePageIndex;
					// Events are updated with the removed page's index before the page array is
					// rebuilt without it.
					Project.UpdateEventsAfterPageRemoval(selected_page_index);
					Project.Pages = remove(Project.Pages, Project.Pages[selected_page_index]);

					// With three pages, removing index 2 leaves two, so the index is clamped to 1;
					// removing an earlier page keeps the index, which then names the following
					// page.
					if (Project.ActivePageIndex >= Project.Pages.Length)
					{
						Project.ActivePageIndex = Project.Pages.Length - 1;
					}

					this.UpdateObjectList();
					this.UpdatePageSelectors();
					InvalidateProject();
					this.ObjectPropertyListUpdate();
					this.UpdateLicenseInfo();
				}
				else
				{
					MessageBox.Show(RM.GetString("PAGE_REMOVE_PROPERTIES"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			else
			{
				MessageBox.Show(RM.GetString("ERROR_PAGE_DELETE"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}


		/// <summary>
		/// Rebuilds the history list from the undo buffer. Each step gives a row with its text and
		/// a name column taken from its Data array, whose layout depends on the step type. Undo
		/// steps are black, redo steps gray, and the list scrolls to the last row.
		/// </summary>
		public void UpdateHistory()
		{
			project_history.Items.Clear();

			if (UndoBuffer != null)
			{
				for (int i = 0; i < UndoBuffer.Steps.Length; i++)
				{
					string names = "";

					switch (UndoBuffer.Steps[i].Type)
					{
						case SCUndoStep.TYPE_OBJECT_MOVE:
							// Move steps hold the moved objects in Data[0]: one object shows its
							// name, several show the count, so three objects give (3).
							if (((SCObject[])UndoBuffer.Steps[i].Data[0]).Length == 1)
							{
								names = ((SCObject[])UndoBuffer.Steps[i].Data[0])[0].Name;
							}
							else
							{
								names = "(" + ((SCObject[])UndoBuffer.Steps[i].Data[0]).Length + ")";
							}
							break;
						case SCUndoStep.TYPE_OBJECT_RESIZE:
							names = ((SCObject)UndoBuffer.Steps[i].Data[0]).Name;
							break;
						// Insert and remove steps keep the page in Data[0] and the objects in
						// Data[1], the layout ObjectRemove and the insert timer build.
						case SCUndoStep.TYPE_OBJECT_INSERT:
							if (((SCObject[])UndoBuffer.Steps[i].Data[1]).Length == 1)
							{
								names = ((SCObject[])UndoBuffer.Steps[i].Data[1])[0].Name;
							}
							else
							{
								names = "(" + ((SCObject[])UndoBuffer.Steps[i].Data[1]).Length + ")";
							}
							break;
						case SCUndoStep.TYPE_OBJECT_REMOVE:
							if (((SCObject[])UndoBuffer.Steps[i].Data[1]).Length == 1)
							{
								names = ((SCObject[])UndoBuffer.Steps[i].Data[1])[0].Name;
							}
							else
							{
								names = "(" + ((SCObject[])UndoBuffer.Steps[i].Data[1]).Length + ")";
							}
							break;
						// These types hold a single object that may be null; null and any type not
						// listed leave the name column empty.
						case SCUndoStep.TYPE_TEMPLATE_CHANGE:
						case SCUndoStep.TYPE_OBJECT_SEND_TO_BACK:
						case SCUndoStep.TYPE_OBJECT_BRING_TO_FRONT:
							if (UndoBuffer.Steps[i].Data[0] != null)
							{
								names = ((SCObject)UndoBuffer.Steps[i].Data[0]).Name;
							}
							break;
					}

					System.Drawing.Color color = System.Drawing.Color.Black;
					switch (UndoBuffer.Steps[i].Mode)
					{
						case SCUndoStep.MODE_UNDO:
							color = System.Drawing.Color.Black;
							break;
						case SCUndoStep.MODE_REDO:
							color = System.Drawing.Color.Gray;
							break;
					}
					// The step's Mode also serves as the row's image index.
					project_history.Items.Add(new ListViewItem(new string[] {UndoBuffer.Steps[i].Text, names}, UndoBuffer.Steps[i].Mode));
					project_history.Items[project_history.Items.Count - 1].ForeColor = color;
				}

				if (project_history.Items.Count > 0) project_history.EnsureVisible(project_history.Items.Count - 1);
			}
		}


		/// <summary>
		/// Refreshes the status row of each connection except index 0, which
		/// connection_state_timer_Tick never adds to the list.
		/// </summary>
		public void UpdateDeviceConnectionStatusItems(object sender, EventArgs e)
		{
			if (Project != null)
			{
				for (int i = 1; i < Project.Connections.Length; i++)
				{
					Project.Connections[i].UpdateStatusListViewItem();
				}
			}
		}


		/// <summary>
		/// Static wrapper that returns GetForegroundWindow's result.
		/// </summary>
		public static int GetFgWindow()
		{
			return GetForegroundWindow();
		}


		/// <summary>
		/// On each tick it adds status rows for new connections that are not Logic, skipping index
		/// 0, and drops rows whose connection is gone. It also copies changed timer statuses and
		/// system-variable values into their lists. If either list is out of step with the project,
		/// an index exception sends it to the catch, which rebuilds that list.
		/// </summary>
		private void connection_state_timer_Tick(object sender, System.EventArgs e)
		{
			if (Project != null)
			{
				for (int i = 1; i < Project.Connections.Length; i++)
				{
					if (!project_connections.Items.Contains(Project.Connections[i].StatusListViewItem) && 
						Project.Connections[i].DeviceType != DeviceProtocolType.Logic)
						project_connections.Items.Add( Project.Connections[i].StatusListViewItem );
				}

				for (int i = 0; i < project_connections.Items.Count; i++)
				{
					// A row stays if any connection, index 0 included, still owns that
					// ListViewItem; otherwise it is removed.
					int ConnectionExists = 0;
					for (int j = 0; j < Project.Connections.Length; j++)
					{
						if (project_connections.Items[i].Equals(Project.Connections[j].StatusListViewItem))
						{
							ConnectionExists++;
							break;
						}
					}
					if (ConnectionExists == 0) 
						project_connections.Items.Remove( project_connections.Items[i] );
				}
				try
				{
					for (int i = 0; i < Project.Timers.Length; i++)
					{
						// Text is written only when it differs, so unchanged rows are not touched
						// on each tick.
						if (!project_timer.Items[i].SubItems[1].Text.Equals(Project.Timers[i].Status))
						{
							project_timer.Items[i].SubItems[1].Text = Project.Timers[i].Status;
						}
					}
				}
				catch (System.Exception) 
				{ 
					LoadTimerList();
				}

				try
				{
					for (int i = 0; i < Project.SystemVariables.Length; i++)
					{
						// Value + "" turns any value, including null, into text for the
						// comparison.
						if (!system_variables.Items[i].SubItems[1].Text.Equals(Project.SystemVariables[i].Value + ""))
						{
							system_variables.Items[i].SubItems[1].Text = Project.SystemVariables[i].Value + "";
						}
					}
				}
				catch (System.Exception) 
				{
					LoadSystemVariableList();
				}
			}
			else
			{
				// Without a project the connection list is emptied.
				project_connections.Items.Clear();
			}
		}




		private void project_properties_grid_x_Leave(object sender, System.EventArgs e)
		{
			Project.Pages[Project.ActivePageIndex].Refresh();
		}

		private void project_properties_grid_y_Leave(object sender, System.EventArgs e)
		{
			Project.Pages[Project.ActivePageIndex].Refresh();
		}










		/// <summary>
		/// The timer stops itself, then changeImage fills the image if needed, and only on success
		/// an insert undo step for control 0 of the active page is recorded. The object in insert
		/// is then selected and focused, insert is cleared, and the pool selection handler
		/// refreshes the property list.
		/// </summary>
		private void timer_timer_finalize_objectadd_Tick(object sender, System.EventArgs e)
		{
			timer_finalize_objectadd.Stop();
		
			if (changeImage())
			{
				UndoBuffer.AddStep(new SCUndoStep(UndoBuffer, SCUndoStep.TYPE_OBJECT_INSERT, RM.GetString("INSERT"), new object[] { Project.Pages[Project.ActivePageIndex], new SCObject[] { (SCObject)Project.Pages[Project.ActivePageIndex].Controls[0] } }));
			}
			
			insert.Select();
			Project.FocusedItem = insert;
			insert = null;

			project_pool_SelectedIndexChanged(null, null);
		}


		/// <summary>
		/// One-shot: stops itself, then adds the toolbar's chosen object to the active page at
		/// controlAddPoint.
		/// </summary>
		private void timer_control_add_Tick(object sender, EventArgs e)
		{
			timer_control_add.Stop();
			AddObjectFromToolBar(Project.Pages[Project.ActivePageIndex], controlAddPoint);
		}



		// PageSelectors and pool
		public void UpdatePageSelectors()
		{
			// Rebuilds the jump menu, adds missing page tabs, removes tabs of deleted pages, then
			// moves the single project_bg panel into the active tab with only the active page
			// inside it. With no pages only the jump menu is cleared.
			cmi_page_jump.DropDownItems.Clear();

			if (Project.Pages.Length > 0)
			{
				for (int i = 0; i < Project.Pages.Length; i++)
				{
					if (!project_pageselector.TabPages.Contains(Project.Pages[i].tabPage)) project_pageselector.TabPages.Add(Project.Pages[i].tabPage);
					// Menu items follow page order, so PageJumpFromContextMenu can use an item's
					// position as its page index.
					cmi_page_jump.DropDownItems.Add(Project.Pages[i].tabPage.Text, icons16.Images[Project.Pages[i].tabPage.ImageIndex], new EventHandler(PageJumpFromContextMenu));
				}
				
				for (int i = 0; i < project_pageselector.TabPages.Count; i++)
				{
					int PageExists = 0;
					for (int j = 0; j < Project.Pages.Length; j++)
					{
						// Tabs are matched by reference, so two pages with the same title are
						// still told apart here.
						if (project_pageselector.TabPages[i] == Project.Pages[j].tabPage) PageExists++;
					}
					if (PageExists == 0) project_pageselector.TabPages.Remove(project_pageselector.TabPages[i]);
				}

				try
				{
					// Changing SelectedIndex can raise project_pageselector_SelectedIndexChanged,
					// which calls this method again.
					project_pageselector.SelectedIndex = Project.ActivePageIndex;
					
					for (int i = 0; i < project_pageselector.TabPages.Count; i++)
					{
						// Every tab is emptied so that project_bg sits only on the active tab.
						project_pageselector.TabPages[i].Controls.Clear();
					}

					project_pageselector.TabPages[Project.ActivePageIndex].Controls.Add(project_bg);
					
					project_bg.Dock = DockStyle.Fill;
					project_bg.Controls.Clear();
					project_bg.AutoScroll = true;

					// An ActivePageIndex past the tabs throws here and is shown in a message box;
					// the object list is still updated.
					project_bg.Controls.Add(Project.Pages[Project.ActivePageIndex]);
				}
				catch (Exception ex) 
				{ 
					MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				UpdateObjectList();
			}
		}


		/// <summary>
		/// The clicked item's position in the jump menu is its page index, because
		/// UpdatePageSelectors builds both in the same order.
		/// </summary>
		private void PageJumpFromContextMenu(object o, EventArgs e)
		{
			int n = cmi_page_jump.DropDownItems.IndexOf((ToolStripMenuItem)o);
			Project.ActivePageIndex = n;
			UpdatePageSelectors();
		}



		/// <summary>
		/// Rebuilds the object pool from the active page's controls, grouping each item by type and
		/// keeping its selection state. The pool's selection handler is detached for the rebuild
		/// and attached again at the end, so clearing and re-adding rows does not rewrite
		/// SelectedObjects. An invalid page index leaves the list as it was.
		/// </summary>
		public void UpdateObjectList()
		{
			project_pool.SelectedIndexChanged -= new EventHandler(project_pool_SelectedIndexChanged);
			if (Project.ActivePageIndex > -1 && Project.ActivePageIndex < Project.Pages.Length)
			{
				// Under Mono the groups read from the form's resources keep their items when the list is
				// cleared, as blank rows, so the rows leave their groups first (the groups' placeholders stay).
				foreach (ListViewGroup group in project_pool.Groups) for (int row = group.Items.Count - 1; row >= 0; row--) group.Items[row].Group = null;
				project_pool.Items.Clear();
				project_pool.Sorting = SortOrder.Ascending;

				for (int i = 0; i < Project.Pages[Project.ActivePageIndex].Controls.Count; i++)
				{
					try
					{
						((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).UpdateListItem();
						// Mono's list view crashes on a selected item that joins a group or the list,
						// so the selection is set again once the item is in.
						bool selected = ((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).ListViewItem.Selected;
						((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).ListViewItem.Selected = false;

						// Group index by type: buttons 0, both fader directions 1, images 2,
						// labels 3, indicators 4, text fields 5, keyboards 6, status bars 7, web
						// browsers 8, design beds 9, charts 10; other types get no group here.
						switch (((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).Type)
						{
							case ObjectType.Button:
								((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).ListViewItem.Group = project_pool.Groups[0];
								break;
							case ObjectType.FaderVertical:
								((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).ListViewItem.Group = project_pool.Groups[1];
								break;
							case ObjectType.FaderHorizontal:
								((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).ListViewItem.Group = project_pool.Groups[1];
								break;
							case ObjectType.Image:
								((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).ListViewItem.Group = project_pool.Groups[2];
								break;
							case ObjectType.Label:
								((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).ListViewItem.Group = project_pool.Groups[3];
								break;
							case ObjectType.Indicator:
								((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).ListViewItem.Group = project_pool.Groups[4];
								break;
							case ObjectType.Textfield:
								((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).ListViewItem.Group = project_pool.Groups[5];
								break;
							case ObjectType.Keyboard:
								((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).ListViewItem.Group = project_pool.Groups[6];
								break;
							case ObjectType.Statusbar:
								((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).ListViewItem.Group = project_pool.Groups[7];
								break;
							case ObjectType.WebBrowser:
								((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).ListViewItem.Group = project_pool.Groups[8];
								break;
							case ObjectType.DesignBed:
								((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).ListViewItem.Group = project_pool.Groups[9];
								break;
							case ObjectType.Chart:
								((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).ListViewItem.Group = project_pool.Groups[10];
								break;
						}
					
						// The Contains check keeps an item from being added twice.
						if (!project_pool.Items.Contains(((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).ListViewItem)) 
							project_pool.Items.Add(((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).ListViewItem);
						((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).ListViewItem.Selected = selected;
					}
					catch (Exception) { }
				}

				// Sorts with the ascending order set above.
				project_pool.Sort();
				project_pool.Invalidate();
			}
			project_pool.SelectedIndexChanged += new EventHandler(project_pool_SelectedIndexChanged);
		}


		/// <summary>
		/// Ignored when the project is set for an Apple device. Otherwise the chosen tab becomes
		/// the active page, the page is placed at the top left of its panel, and the UPnP admin is
		/// hidden.
		/// </summary>
		private void project_pageselector_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!Project.IsAppleDevice)
			{
				Project.ActivePageIndex = this.project_pageselector.SelectedIndex;
				this.UpdatePageSelectors();
				this.ObjectPropertyListUpdate();

				Project.ActivePage.Location = new System.Drawing.Point(0, 0);

				Project.OnPageChanged();
				HideUPnPAdmin(null, null);
			}
		}

		/// <summary>
		/// Rebuilds SelectedObjects from the pool's selected rows: matching controls are selected
		/// and appended in control order, others are unselected, and the first match becomes
		/// FocusedItem. A non-SCObject control or a bad page index ends the loop through the empty
		/// catch, keeping what was gathered so far.
		/// </summary>
		private void project_pool_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SelectedObjects = new SCObject[0];
			if (Project != null)
			{
				Project.FocusedItem = null;
				try
				{
					for (int i = 0; i < Project.Pages[Project.ActivePageIndex].Controls.Count; i++)
					{				
						if ( project_pool.SelectedItems.Contains( ((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).ListViewItem ) )
						{
							((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).Select();
							SelectedObjects = add(SelectedObjects, (SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]);
							Project.FocusedItem = SelectedObjects[0];
						}
						else
						{
							((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).UnSelect();
						}
					}
				}
				catch (Exception) { }
			}
			ObjectPropertyListUpdate();
		}


		/// <summary>
		/// Restarting the timer means several calls in quick succession produce a single tick.
		/// </summary>
		private void ObjectPropertyListUpdate()
		{
			timer_update_object_property_list.Enabled = false;
			timer_update_object_property_list.Enabled = true;
		}


		/// <summary>
		/// One-shot tick. With exactly one selected object the property and event panels are
		/// enabled and filled; otherwise they are reset. The undo/redo/cut/paste states are
		/// refreshed either way.
		/// </summary>
		private void timer_update_object_property_list_Tick(object sender, EventArgs e)
		{
			this.timer_update_object_property_list.Enabled = false;
			
			if (SelectedObjects.Length == 1)
			{
				this.panel_events.Enabled = true;
				this.panel_properties.Enabled = true;
			
				this.properties_tree.BackColor = System.Drawing.Color.White;
				this.properties_events.BackColor = System.Drawing.Color.White;

				ObjectPropertyListShow(SelectedObjects[0]);
			}
			else
			{
				ObjectPropertyListReset();
			}
			timer_redo_undo_cut_paste_Tick(null, null);
		}


		private void ObjectPropertyListReset()
		{
			this.label_properties.Text					= RM.GetString("PROPERTIES");
			this.properties_tree.BackColor				= SystemColors.Control;
			this.properties_events.BackColor			= SystemColors.Control;

			this.panel_events.Enabled					= false;
			this.panel_properties.Enabled				= false;

			this.properties_tree.Items.Clear();
			this.properties_events.Items.Clear();
		}


		/// <summary>
		/// Linear search that calls each element's Equals; a null element throws.
		/// </summary>
		public bool ArrayContains(object[] haystack, object needle)
		{
			for (int i = 0; i < haystack.Length; i++)
			{
				if (haystack[i].Equals(needle)) return true;
			}
			return false;
		}




		private void project_pool_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				if (project_pool.SelectedItems.Count > 0)
				{
					for (int i = 0; i < Project.Pages[Project.ActivePageIndex].Controls.Count; i++)
					{
						((SCObject)Project.Pages[Project.ActivePageIndex].Controls[i]).ListViewItem.Equals(project_pool.SelectedItems[0]);
						// Right now dbl-click does nothing.
					}
				}
			}
			catch (Exception) { }
		}



		/// <summary>
		/// Accepts names of 1 to 100 characters that are not reserved and contain none of the
		/// characters in SCDesigner.InvalidChars; null, empty or longer names fail. A 101-character
		/// name fails on length before any character is checked.
		/// </summary>
		public static bool ValidateName(string name)
		{
			if (name != null)
			{
				if (name.Length > 0 && name.Length <= 100)
				{
					if (name.Equals("Value") || name.Equals("Logik") || name.Equals("Logic")) return false; // this is taken as a system variable.

					char[] invalidChars = SCDesigner.InvalidChars.ToCharArray();

					for (int i = 0; i < invalidChars.Length; i++)
					{
						if (name.IndexOf(invalidChars[i]) > -1) return false;
					}

					return true;
				}
			}
			return false;
		}





		/// <summary>
		/// Refills both template lists, the project's templates and the defaults, each cast to
		/// ListViewItem; without a project both lists keep their rows.
		/// </summary>
		public void UpdateTemplateList()
		{
			if (Project != null)
			{
				template_pool.Items.Clear();
				for (int i = 0; i < Project.Templates.Length; i++)
				{
					template_pool.Items.Add((ListViewItem)Project.Templates[i]);
				}

				template_standard_pool.Items.Clear();
				for (int i = 0; i < DefaultTemplates.Length; i++)
				{
					template_standard_pool.Items.Add((ListViewItem)DefaultTemplates[i]);
				}
			}
		}


		/// <summary>
		/// Dragging a template switches a designer in View mode back to Edit and carries the
		/// template's text as the drag data.
		/// </summary>
		private void template_pool_ItemDrag(object sender, ItemDragEventArgs e)
		{
			if (Mode == DesignerMode.View) Mode = DesignerMode.Edit;
			template_pool.DoDragDrop(((ListViewItem)e.Item).Text, DragDropEffects.All);
		}



                
		private void template_pool_DoubleClick(object sender, EventArgs e)
		{
			TemplateProperties();
		}


		/// <summary>
		/// Edits the one selected template, then selects the row at the same index again and
		/// scrolls to it if it still exists; with zero or several selected rows nothing happens.
		/// </summary>
		private void TemplateProperties()
		{
			if (template_pool.SelectedItems.Count == 1)
			{
				int selection_index = template_pool.SelectedIndices[0];

				TemplateEdit((SCObjectTemplate)template_pool.SelectedItems[0]);

				try
				{
					// Selects the Item after editing a Template
					if (template_pool.Items.Count > selection_index) 
					{
						template_pool.Items[selection_index].Selected = true;
						template_pool.Items[selection_index].EnsureVisible();
					}
				}
				catch (Exception) { }
			}
		}
	}
}
