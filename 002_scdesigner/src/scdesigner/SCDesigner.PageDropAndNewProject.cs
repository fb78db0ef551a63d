/*
 * Handles drag-and-drop onto the active design page, builds a fresh project, and keeps the
 * designer's menus, edit mode, lists and license label in step with the current Project. A dropped
 * image file becomes an image object. A dropped template file is registered and then routed, as a
 * template name, into the same path that handles template names dragged as text. A dropped project
 * file is opened. Each new object gets a name and id from FindUniqueIndex, is added to the active
 * page, has its page and object events rewired, and is recorded in UndoBuffer. The static add
 * overloads each return a new array one element longer, so callers must store the result.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Resources;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Data;

namespace scdesigner
{
	/// <summary>
	/// Summary description for SCDesigner.
	/// </summary>
	public partial class SCDesigner : System.Windows.Forms.Form, IMessageFilter
	{
		
		/// <summary>
		/// Returns the first counter i for which prefix+i is not found past the start of items,
		/// counting up from 0. With items "x;button_0;button_1" and prefix "button_" it finds
		/// button_0 and button_1 and returns 2. With an empty prefix it searches for the bare
		/// digits "0", "1", and so on, which is how object ids are chosen.
		/// </summary>
		public int FindUniqueIndex(string items, string prefix)
		{			
			int i = 0;
			bool found = false;
			while (!found)
			{
				if (items.IndexOf(prefix + i) > 0)
				{
					i++;
				}
				else
				{
					found = true;
					break;
				}
			}          
			return i;          
		}		
		
		/// <summary>
		/// Every drag over a page is offered as a copy, whatever data it carries; the drop handler
		/// decides what to do with it.
		/// </summary>
		private void page_DragEnter(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.Copy;

		}
		
		/// <summary>
		/// Event-handler form of LoadTimerList, so it can be attached to an event; the sender and
		/// arguments are ignored.
		/// </summary>
		public void LoadTimerList( object src, EventArgs e )
		{
			LoadTimerList();
		}
		private void LoadTimerList()
		{
			// Clearing first lets this be called repeatedly without duplicating rows; one row is
			// added per project timer, showing its name and status.
			project_timer.Items.Clear();
			for (int i = 0; i < Project.Timers.Length; i++)
			{
				project_timer.Items.Add(new ListViewItem(new string[]{Project.Timers[i].Name,Project.Timers[i].Status},85));  
			}
		}

		private void LoadMacroFunctionList()
		{
			// Rebuilds the list from scratch, with one row per macro function showing its name,
			// remote index and event string.
			macro_functions.Items.Clear();
			for (int i = 0; i < Project.MacroFunctions.Length; i++)
			{
				macro_functions.Items.Add(new ListViewItem(new string[]{Project.MacroFunctions[i].Name,Project.MacroFunctions[i].RemoteIndex.ToString(),Project.MacroFunctions[i].EventString},98));  
			}
		}
		
		private void LoadSystemVariableList()
		{
			system_variables.Items.Clear();
			for (int i = 0; i < Project.SystemVariables.Length; i++)
			{
				// Each name is shown wrapped in percent signs, so a variable named x appears as
				// %x%. The third column is the number of events attached to the variable.
				system_variables.Items.Add(new ListViewItem(new string[]{"%" + Project.SystemVariables[i].Name + "%",Project.SystemVariables[i].Value.ToString(), Project.SystemVariables[i].Events.Length.ToString()},41));
				
			}
		}
		/// <summary>
		/// Drops are ignored unless a project with an active page exists. File drops are handled in
		/// the try block, and everything that is not an image or project file ends up in the outer
		/// catch, which does the template insertion.
		/// </summary>
		private void page_DragDrop(object sender, DragEventArgs e)
		{
			IDataObject d=e.Data;
			string[] sa;
			if(Project != null && Project.ActivePage != null)
			{			
				try
				{
                    string path;
					// Drag data that carries no file names makes this cast or the index below
					// throw, so text drags such as a template name go straight to the template
					// handling in the catch.
					sa = (string[])d.GetData("FileNameW");
					path = sa[0];
					// The extension test is case-insensitive, so "PHOTO.JPG" is accepted as an
					// image.
					if ((path.ToLower().EndsWith(".bmp"))||(path.ToLower().EndsWith(".jpg"))||(path.ToLower().EndsWith(".tif"))||(path.ToLower().EndsWith(".png"))||(path.ToLower().EndsWith(".jpeg"))||(path.ToLower().EndsWith(".gif")))
					{
						try
						{

							// Converts the drop position from screen coordinates to page
							// coordinates.
							Point p = Project.ActivePage.PointToClient(new Point(e.X,e.Y));
							if(Project.ActivePage.Snap2Grid)
							{
								int sw,sh,x2,y2;
								sw = Project.ActivePage.GridSize.Width;
								sh = Project.ActivePage.GridSize.Height;
								// The division is on integers, so with a grid width of 10 an x of
								// 37 becomes 3 and then 30; the point moves to the grid line at or
								// before it.
								x2 = (int)Math.Round((double)(p.X / sw)) * sw;
								y2 = (int)Math.Round((double)(p.Y / sh)) * sh;

								p = new Point(x2,y2);
							}				
							
							SCImage ns = new SCImage(null,0,0,p.X,p.Y);
							// Name and text are computed before the object is added to the page,
							// so both calls see the same names and yield the same number, for
							// example media_2 and "Media 2".
							ns.Name = "media_"+FindUniqueIndex(Project.getAllObjectNames(),"media_");
							ns.Text = "Media "+FindUniqueIndex(Project.getAllObjectNames(),"media_");	

							Image im = Image.FromFile(path);
							ns.Image = im;

							// The id is the first number that does not yet appear in the string of
							// all object ids.
							ns.Id = FindUniqueIndex(Project.getAllObjectIds(),"");
							ns.AllowDrop = true;
							Project.ActivePage.Controls.Add(ns);
							ns.BringToFront();
							ns.Select();

							// The page's object set has changed, so the object list is refreshed
							// and the mouse and page events are rebuilt to include the new
							// control.
							UpdateObjectList();
							RemoveAllExistingObjectMouseMove();
							AddAllPageAndObjectEvents();
							project_pool_SelectedIndexChanged(null,null);
				
							
							// The control is sized to the image's own pixel size.
							// ForceImageRegeneration together with Invalidate makes it redraw with
							// the new image.
							ns.Size = im.Size;
							ns.ForceImageRegeneration = true;
							ns.Invalidate();
							ns.Select();
											
							// Records the insertion on the active page so it can be undone. The
							// step holds the page and a one-element array containing the new
							// object.
							UndoBuffer.AddStep(new SCUndoStep(UndoBuffer, SCUndoStep.TYPE_OBJECT_INSERT,RM.GetString("INSERT"), new object[] {Project.Pages[Project.ActivePageIndex] , new SCObject[] {ns}}));
							UpdateHistory();
						}
						catch(Exception)
						{
						}
					}			
					// A template file is loaded and added to the project only if
					// ValidateTemplateName accepts its name. Otherwise the project's existing
					// template of that name is used.
					if (path.ToLower().EndsWith(".tte"))
					{
						SCObjectTemplate t = App.TemplateDeserialize(path);	
						if (t != null && ValidateTemplateName(t.Name))
						{
							Project.Templates = (SCObjectTemplate[])SCDesigner.add(Project.Templates,t);
							UpdateTemplateList();
						}
						else
							t = FindTemplate(t.Name);
						// Replaces the drag data with the template name as a string and throws on
						// purpose. The catch below then inserts an object from that template
						// exactly as if the name had been dragged from a list.
						d = new DataObject("System.String",t.Name);
						throw new Exception(""); 
					}
					if (path.ToLower().EndsWith(".tpd"))
					{
						// Opens the dropped project file.
						App.ProjectOpen(path);
					}
				}
				catch(Exception)
				{				
					// Second stage of the drop: the drag data is either a template name string, or
					// the replacement set up after a template file was loaded.
					try
					{
						//TEMPLATE Handling
						if(d.GetFormats()[0].Equals("System.String"))
						{
							string s;														
							// The dragged text is the template name to look up.
							s = (string)d.GetData(DataFormats.Text);
							
							int i = 0;
							SCObjectTemplate t = null;
							SCObject ns = null;						
							Point p = Project.ActivePage.PointToClient(new Point(e.X,e.Y));
							if(Project.ActivePage.Snap2Grid)
							{
								int sw,sh,x2,y2;
								sw = Project.ActivePage.GridSize.Width;
								sh = Project.ActivePage.GridSize.Height;
								x2 = (int)Math.Round((double)(p.X / sw)) * sw;
								y2 = (int)Math.Round((double)(p.Y / sh)) * sh;

								p = new Point(x2,y2);
							}				

							// Project templates are searched first, and i records a hit, so a
							// project template shadows a default template with the same name.
							for (int j = 0;j < Project.Templates.Length; j++)
							{
								if(Project.Templates[j].Name.Equals(s))
								{
									t = Project.Templates[j];
									i++;
									break;
								}
							}
							// DefaultTemplates is searched only when no project template matched.
							if (i == 0)
							{
								for (int x = 0;x < DefaultTemplates.Length; x++)
								{
									if(DefaultTemplates[x].Name.Equals(s))
									{
										t = DefaultTemplates[x];
										break;
									}
								}
							}						
							if (t != null)
							{
								// Creates a control of the template's type at the drop point. Each
								// case derives its name and caption from the next free index for
								// its prefix, so a second button becomes button_1 and "Button 1".
								switch(t.Type)
								{
									case ObjectType.Button:	ns = new SCButton(0,0,p.X,p.Y);
										ns.Text = "Button "+FindUniqueIndex(Project.getAllObjectNames(),"button_");	
										ns.Name = "button_"+FindUniqueIndex(Project.getAllObjectNames(),"button_");
										break;
									case ObjectType.FaderVertical:	ns = new SCFaderVertical(0,0,p.X,p.Y);
										ns.Text = "Fader "+FindUniqueIndex(Project.getAllObjectNames(),"fader_");	
										ns.Name = "fader_"+FindUniqueIndex(Project.getAllObjectNames(),"fader_");
										// New faders start with a value range of 0 to 32767.
										ns.MaxValue = 32767;
										ns.MinValue = 0;
										break;
									case ObjectType.FaderHorizontal:	ns = new SCFaderHorizontal(0,0,p.X,p.Y);
										ns.Text = "Fader "+FindUniqueIndex(Project.getAllObjectNames(),"fader_");	
										ns.Name = "fader_"+FindUniqueIndex(Project.getAllObjectNames(),"fader_");
										ns.MaxValue = 32767;
										ns.MinValue = 0;
										break;
									case ObjectType.Label:		ns = new SCLabel(0,0,p.X,p.Y,"Label "+FindUniqueIndex(Project.getAllObjectNames(),"label_"));
										ns.Name = "label_"+FindUniqueIndex(Project.getAllObjectNames(),"label_");										
										break;
									case ObjectType.Indicator:	ns = new SCIndicator(0,0,p.X,p.Y);
										ns.Name = "indicator_"+FindUniqueIndex(Project.getAllObjectNames(),"indicator_");
										ns.Text = "Indicator "+FindUniqueIndex(Project.getAllObjectNames(),"indicator_");										
										break;
									case ObjectType.Image:		ns = new SCImage(null,0,0,p.X,p.Y);
										ns.Name = "media_"+FindUniqueIndex(Project.getAllObjectNames(),"media_");
										ns.Text = "Media "+FindUniqueIndex(Project.getAllObjectNames(),"media_");
										break;									
									case ObjectType.Textfield:		ns = new SCTextfield(0,0,p.X,p.Y,"Textfield "+FindUniqueIndex(Project.getAllObjectNames(),"textfield_"));										
										ns.Name = "textfield_"+FindUniqueIndex(Project.getAllObjectNames(),"textfield_");
										ns.Text = "Textfield "+FindUniqueIndex(Project.getAllObjectNames(),"textfield_");	
										break;
									case ObjectType.Keyboard:		ns = new SCKeyboard(0,0,p.X,p.Y,"0123456789 *#-abcdefghijklmnopqrstuvwxyz",6,6);										
										ns.Name = "keyboard_"+FindUniqueIndex(Project.getAllObjectNames(),"keyboard_");
                                        ns.Text = "Keyboard "+FindUniqueIndex(Project.getAllObjectNames(),"keyboard_");	
										break;
									case ObjectType.Statusbar:	ns = new SCStatusBar(0,0,p.X,p.Y);
										ns.Name = "statusbar_"+FindUniqueIndex(Project.getAllObjectNames(),"statusbar_");
										ns.Text = "Statusbar "+FindUniqueIndex(Project.getAllObjectNames(),"statusbar_");	
										break;
								}
								if(ns != null)
								{
									// Adds the new control to the active page and wires it up, the
									// same way the image branch above does.
									ns.Id = FindUniqueIndex(Project.getAllObjectIds(),"");
									ns.AllowDrop = true;
									Project.ActivePage.Controls.Add(ns);
									ns.BringToFront();
									ns.Select();

									UpdateObjectList();
									RemoveAllExistingObjectMouseMove();
									AddAllPageAndObjectEvents();
									project_pool_SelectedIndexChanged(null,null);
								}

								// The template supplies the size, colours and font, and these
								// replace the values set by the constructor. Forcing image
								// regeneration before Invalidate makes the control redraw in the
								// template's look.
								ns.Template = t;
								ns.Size = ns.Template.Size;
								ns.BackColor = ns.Template.BackColor;
								ns.ForeColor = ns.Template.ForeColor;
								ns.Font = ns.Template.Font;
                                ns.ForceImageRegeneration = true;
								ns.Invalidate();
								ns.Select();
											
								// Records the insertion as an undoable step, in the same shape as
								// for image drops.
								UndoBuffer.AddStep(new SCUndoStep(UndoBuffer, SCUndoStep.TYPE_OBJECT_INSERT,RM.GetString("INSERT"), new object[] {Project.Pages[Project.ActivePageIndex] , new SCObject[] {ns}}));
								UpdateHistory();
								i++;
							}
							else
								MessageBox.Show(RM.GetString("TEMPLATE_NOT_FOUND"),Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Error);
						}
						else
						{
							if(d.GetFormats()[1].Equals("System.Windows.Forms.ListViewItem"))
							{
								ListViewItem x = (ListViewItem)d.GetData(typeof(ListViewItem));
                                x.ListView.Name.Equals("device_pool");
							}
						}
					}						
					catch(Exception ex2)
					{
						// Any failure during template insertion is reported with the message of
						// the exception that caused it.
						MessageBox.Show(RM.GetString("ERROR_INSERT")+"\r\n"+ex2.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Error);	
					}
				}
			}
		}	
		private void UpdateMenu()
		{
			// The three device toolbar buttons start out disabled.
			tb_run_on_device.Enabled = false;
			tb_send_to_device.Enabled = false;
			tb_close_on_device.Enabled = false;
			// Assigns menu icons by position in the icons16 image list, so reordering that list
			// changes these icons.
			mi_new.Image = this.icons16.Images[24];
			mi_open.Image = this.icons16.Images[25];			
			mi_save.Image = this.icons16.Images[26];
			mi_object_props.Image = this.icons16.Images[31];
			mi_page_props.Image = this.icons16.Images[31];
			mi_page_new.Image = this.icons16.Images[74];
			mi_page_del.Image = this.icons16.Images[45];
			mi_project_props.Image = this.icons16.Images[31];
			mi_network_manager.Image = this.icons16.Images[6];
			mi_options.Image = this.icons16.Images[31];
			mi_help_content.Image = this.icons16.Images[39];
			mi_internet.Image = this.icons16.Images[43];
			mi_internet_news.Image = this.icons16.Images[43];
			mi_internet_workshop.Image = this.icons16.Images[43];
			mi_internet_home.Image = this.icons16.Images[43];	
			mi_internet_tc.Image = this.icons16.Images[43];
			mi_internet_tc_download.Image = this.icons16.Images[43];
			mi_object_to_front.Image = this.icons16.Images[46];
			mi_object_to_back.Image = this.icons16.Images[47];
			mi_object_delete.Image = this.icons16.Images[45];		
			mi_undo.Image = this.icons16.Images[49];
			mi_redo.Image = this.icons16.Images[50];
			mi_cut.Image = this.icons16.Images[51];
			mi_copy.Image = this.icons16.Images[42];
			mi_paste.Image = this.icons16.Images[52];
			mi_delete.Image = this.icons16.Images[45];
			mi_page_setup.Image = this.icons16.Images[83];
			mi_print.Image = this.icons16.Images[84];
			mi_export_image.Image = this.icons16.Images[13];
			mi_updates.Image = this.icons16.Images[6];
            mi_driver_overview.Image = this.icons16.Images[78];

			int r = 0;
			// The mi_platinum3 entry stays only if its executable exists under the configured
			// path; otherwise it is removed from the File menu.
			if(System.IO.File.Exists(Settings.PathWingsPlatinum3+"\\Platinum.exe"))
			{
				mi_platinum3.Image = this.icons16.Images[32];	
			}
			else
			{				
				this.menu_entry_file.DropDownItems.Remove(mi_platinum3);
				r++;
			}
			// The viewer entry and the export entry both depend on the same executable, so both
			// are removed together when it is missing.
			if(System.IO.File.Exists(Settings.PathSCViewerXP+"\\SCViewerXP.exe"))
			{
				mi_viewer.Image = this.icons16.Images[44];
				mi_export_to_ixvara.Image = this.icons16.Images[44];
			}
			else
			{
				this.menu_entry_file.DropDownItems.Remove(mi_viewer);
				this.menu_entry_extras.DropDownItems.Remove(this.mi_export_to_ixvara);
				r++;
			}
			if(r == 4)
			{
				this.menu_entry_file.DropDownItems.Remove(ext_program_separator);
			}

			// Context-menu icons, taken from the same image list positions as the matching
			// main-menu items.
			cmi_del.Image = this.icons16.Images[45];
			cmi_to_front.Image = this.icons16.Images[46];
			cmi_to_back.Image = this.icons16.Images[47];
			cmi_props.Image = this.icons16.Images[31];
			cmi_cut.Image = this.icons16.Images[51];
			cmi_copy.Image = this.icons16.Images[42];
			cmi_page_paste.Image = this.icons16.Images[52];
			cmi_page_props.Image = this.icons16.Images[31];
			cmi_page_new.Image = this.icons16.Images[74];
			cmi_page_remove.Image = this.icons16.Images[45];
			cmi_remove_device.Image = this.icons16.Images[45];
			cmi_device_props.Image = this.icons16.Images[31];
			cmi_template_properties.Image = this.icons16.Images[31];
			cmi_template_duplicate.Image = this.icons16.Images[42];			
			cmi_template_delete.Image = this.icons16.Images[45];
			cmi_template_new.Image = this.icons16.Images[24];

            cmi_variables_properties.Image = this.icons16.Images[31];
            cmi_macro_functions_props.Image = this.icons16.Images[31];
            cmi_timer_properties.Image = this.icons16.Images[31];
            cmi_variables_del.Image = this.icons16.Images[45];
            cmi_macro_functions_del.Image = this.icons16.Images[45];
            cmi_timer_del.Image = this.icons16.Images[45];

			cmi_object_lock.Image = this.icons16.Images[48];
			cmi_connection_log.Image = this.icons16.Images[78];

			cmi_event_copy.Image = this.icons16.Images[42];
			cmi_event_cut.Image = this.icons16.Images[51];
			cmi_event_del.Image = this.icons16.Images[45];
			cmi_event_paste.Image = this.icons16.Images[52];
			cmi_event_properties.Image = this.icons16.Images[31];
		}

		/// <summary>
		/// Setting Mode rewires the pages at once. Edit enables snapping and attaches the
		/// designer's mouse handlers. View clears the tool selection, detaches the editing events,
		/// unselects objects and restores the objects' initial values.
		/// </summary>
		public DesignerMode Mode
		{		
			get { return innerMode; }
			set 
			{
				innerMode = value;
				switch(innerMode)
				{
					case DesignerMode.Edit:
							tb_button_snap2grid.Enabled = true;
							tb_button_edit.Checked = true;
							if(Project != null && Project.ActivePage != null)
							{
								Project.ActivePage.Invalidate();
							}
							// Exactly one checked tool means a tool is armed for placing objects:
							// pages get a crosshair and the designer's mouse-down handler.
							// Otherwise the pages keep their own handler.
							if(CountSelectedToolbarButtons() == 1)
							{
								this.SetCursor(Cursors.Cross);
								this.AddMouseDownEvent();
							}
							else
							{
								this.SetCursor(Cursors.Default);
								this.RemoveMouseDownEvent();
							}
							AddAllPageAndObjectEvents();
						break;
					case DesignerMode.View:
							// Unchecking all tool buttons first means the count below is normally
							// 0. If any button is still checked, the setter re-enters itself with
							// Edit.
							RaiseAllToolbarButtons();
							tb_button_snap2grid.Enabled = false;
							if(CountSelectedToolbarButtons() == 0)
							{
								tb_button_edit.Checked = false;
								if(Project != null && Project.Pages.Length > 0)
								{
									Project.ActivePage.Invalidate();
								}
								this.SetCursor(Cursors.Default);
								this.RemoveMouseDownEvent();
								RemoveAllPageAndObjectEvents();
								if(Project != null)
								{
									Project.UnselectAllObjects();
									Project.RemoveAllContextMenus();
									Project.SetAllInitialValues();
								}
							}
							else
							{
								Mode = DesignerMode.Edit;
							}
						break;
				}
			}
 		}
		
		/// <summary>
		/// Counts checked ToolStripButtons among toolbar items 6 to 17. Other item types in that
		/// range, such as separators, are skipped. The toolbar must have at least 18 items.
		/// </summary>
		private int CountSelectedToolbarButtons()
		{
			int r = 0;

			for (int i = 6; i < 18; i++)
			{
				if (toolBar.Items[i].GetType() == typeof(ToolStripButton))
					if (((ToolStripButton)toolBar.Items[i]).Checked) r++;
			}
			return r;
		}
		
		/// <summary>
		/// Builds a slash-separated label with one slot per license model, from smallest to
		/// largest. Each slot shows the model's name if the project fits that model, or "-" if it
		/// does not, and "/Premium" is always appended. A project that fits only the two largest
		/// models reads "-/-/&lt;Advanced name&gt;/&lt;Pro name&gt;/Premium".
		/// </summary>
		private void UpdateLicenseInfo()
		{
			label_license_minimum.Text = "";
			Status.ShowItemToolTips = true;
			label_license_minimum.ToolTipText = RM.GetString("LICENSE_INFO2");
			SCLicenseModelLite licModelLite = new SCLicenseModelLite();
			SCLicenseModelLiteDS licModelLiteDS = new SCLicenseModelLiteDS();
			SCLicenseModelAdvanced licModelAdvanced = new SCLicenseModelAdvanced();
			SCLicenseModelPro licModelPro = new SCLicenseModelPro();
			
			int ok = 0;
			//LITE
			if (Project.PageCount <= licModelLite.MaxPages && (Project.Connections.Length-2) <= licModelLite.MaxConnections && CheckLicenseToConnectionTypes(licModelLite))
			{
				// A model fits when the page count and the connection count minus two are within
				// its limits, and no connection uses an excluded device type. The two subtracted
				// connections match the two built-in ones that AddDefaultDevices creates.
				label_license_minimum.Text += licModelLite.Name+"/";
				ok++;
			}
			else
				label_license_minimum.Text += "-/";

			//LITE DS
			if (Project.PageCount <= licModelLiteDS.MaxPages && (Project.Connections.Length-2) <= licModelLiteDS.MaxConnections && CheckLicenseToConnectionTypes(licModelLiteDS))
			{
				label_license_minimum.Text += licModelLiteDS.Name+"/";
				ok++;
			}
			else
				label_license_minimum.Text += "-/";
			//ADVANCED
			if (Project.PageCount <= licModelAdvanced.MaxPages && (Project.Connections.Length-2) <= licModelAdvanced.MaxConnections && CheckLicenseToConnectionTypes(licModelAdvanced))
			{
				label_license_minimum.Text += licModelAdvanced.Name+"/";
				ok++;
			}
			else
				label_license_minimum.Text += "-/";
			//PRO
			if (Project.PageCount <= licModelPro.MaxPages && (Project.Connections.Length-2) <= licModelPro.MaxConnections && CheckLicenseToConnectionTypes(licModelPro))
			{
				label_license_minimum.Text += licModelPro.Name;
				ok++;
			}
			else
				label_license_minimum.Text += "-";
			//PREMIUM
			label_license_minimum.Text += "/Premium";
		}

		/// <summary>
		/// Returns false as soon as any project connection has a device type on the license's
		/// excluded list. A null list excludes nothing. Every connection is checked, including the
		/// built-in ones.
		/// </summary>
		private bool CheckLicenseToConnectionTypes(SCLicenseModel license)
		{
			if (license.ExludedDeviceTypes != null)
			{
				for (int i = 0; i < license.ExludedDeviceTypes.Length; i++ )
				{
					for (int j = 0; j < Project.Connections.Length; j++ )
					{
						if (Project.Connections[j].DeviceType == license.ExludedDeviceTypes[i])
						{
							return false;
						}
					}
				}
			}
			return true;
		}
		
		/// <summary>
		/// Each handler is removed before it is added, so repeated calls leave exactly one
		/// subscription per page; removing a delegate that was never attached does nothing. The
		/// page's own SCPage_MouseDown is detached so that the designer's handler receives the
		/// clicks instead.
		/// </summary>
		private void AddMouseDownEvent()
		{
			try
			{
				if(Project.Pages.Length > 0)
				{
					for (int i = 0; i < Project.Pages.Length; i++)
					{
						Project.Pages[i].MouseDown -= new MouseEventHandler(this.page_mouse_down);
						Project.Pages[i].MouseDown -= new MouseEventHandler(Project.Pages[i].SCPage_MouseDown);
						Project.Pages[i].MouseUp -= new MouseEventHandler(this.page_MouseUp);
						Project.Pages[i].MouseDown += new MouseEventHandler(this.page_mouse_down);
						Project.Pages[i].MouseUp += new MouseEventHandler(this.page_MouseUp);
					}
				}
			}
			catch(Exception)
			{
			}
		}
		/// <summary>
		/// Reverses AddMouseDownEvent. The page's own mouse-down handler is removed and then
		/// re-added, so it ends up attached once however often this runs.
		/// </summary>
		private void RemoveMouseDownEvent()
		{
			try
			{
				if(Project.Pages.Length > 0)
				{
					for (int i = 0; i < Project.Pages.Length; i++)
					{
						
						Project.Pages[i].MouseDown -= new MouseEventHandler(this.page_mouse_down);
						Project.Pages[i].MouseUp -= new MouseEventHandler(this.page_MouseUp);

						Project.Pages[i].MouseDown -= new MouseEventHandler(Project.Pages[i].SCPage_MouseDown);
						Project.Pages[i].MouseDown += new MouseEventHandler(Project.Pages[i].SCPage_MouseDown);

						
					}
				}
			}
			catch(Exception)
			{
			}
		}
		/// <summary>
		/// Applies the same cursor to every page, not only to the active one.
		/// </summary>
		private void SetCursor(Cursor cur)
		{
			try
			{
				if(Project.Pages.Length > 0)
				{
					for (int i = 0; i < Project.Pages.Length; i++)
					{
						Project.Pages[i].Cursor = cur;
					}				
				}
			}
			catch(Exception)
			{
			}
		}
		
		/// <summary>
		/// Unchecks every ToolStripButton in toolbar items 6 to 17, the same range that
		/// CountSelectedToolbarButtons inspects.
		/// </summary>
		private void RaiseAllToolbarButtons()
		{
			for (int i = 6; i < 18; i++)
			{
				if (toolBar.Items[i].GetType() == typeof(ToolStripButton))
					((ToolStripButton)toolBar.Items[i]).Checked = false;
			}
		}
		
		private void ProjectNew(bool show_properties)
		{	
				ResetCommentText();
				bool result = true;
				if(Project != null && Project.Invalidated)
				{
					DialogResult res = MessageBox.Show(RM.GetString("QUESTION_SAVE_PART1")+" "+Project.Name+" "+RM.GetString("QUESTION_SAVE_PART2"),Application.ProductName,MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
					
					switch (res)
					{
						// Cancel keeps the current project. No discards its changes, and Yes saves
						// before continuing, or keeps the project when the save did not happen.
						case DialogResult.Cancel: result = false; break;
						// After saving, a project that is still marked as changed means the save
						// did not complete, and the new project is abandoned.
						case DialogResult.Yes: ProjectSave(true); if (Project.Invalidated) result = false; break;						
					}					
				}
				if(result)
				{	
					// The page selector's change handler is detached while its tabs are cleared
					// and rebuilt, so it does not fire against a half-built project; it is
					// attached again once the first page exists.
					project_pageselector.SelectedIndexChanged -= new System.EventHandler(this.project_pageselector_SelectedIndexChanged);		
				
					if(Project != null)
					{					
						// Connections are stopped before the old project's controls are disposed
						// and the reference is dropped.
						ConnectionsStop();
						
						project_pageselector.TabPages.Clear();
						Project.DisposeAll();
						Project = null;
						System.GC.Collect();
					}
					LastDeviceIndex = 0;
					Project = new SCProject();
					Project.Name = RM.GetString("NEW_PROJECT");
					
					this.project_pageselector.TabPages.Clear();
					// The first page is named from the page count at the moment it is created,
					// which is 0, giving for example "Page 0".
					Project.Pages = (SCPage[])SCDesigner.add(Project.Pages,new SCPage(RM.GetString("PAGE")+" "+Project.Pages.Length, Settings.ProjectDefaultSize));
					project_bg.Controls.Clear();
					project_bg.Controls.Add(Project.Pages[0]);
					Project.Pages[0].AllowDrop = true;
					Project.Pages[0].BringToFront();
					Project.Pages[0].Invalidate();

                    UpdateTemplateList();
                    UpdateObjectList();
					UpdatePageSelectors();

					project_pageselector.SelectedIndexChanged += new System.EventHandler(this.project_pageselector_SelectedIndexChanged);

					// The undo history is replaced, so steps from the previous project cannot be
					// applied to the new one. Default devices are added after this.
					UndoBuffer = new SCUndoBuffer();
					AddDefaultDevices();
					Project.GridSize = Settings.GridSize;

					if (show_properties)
						ProjectWizard();

					this.UpdateDeviceList();
                    AddAllPageAndObjectEvents();						

					// The selection is reset to an empty array before the object list and property
					// view are refreshed. The two timer handlers are then run once directly to
					// update the connection state and the edit buttons.
					SelectedObjects = new SCObject[] {};
					UpdateObjectList();
										
					ObjectPropertyListUpdate();
					connection_state_timer_Tick(null,null);
					timer_redo_undo_cut_paste_Tick(null,null);

                    project_connections.Items.Clear();
					LoadTimerList();
                    LoadSystemVariableList();
					LoadMacroFunctionList();
					LastUsedPathProjects = Settings.PathProjects;

					// The license label is computed from the new project's pages and its two
					// default connections.
					UpdateLicenseInfo();
					this.Text = Project.Name+" - Ixvara Designer";

					if(Project.IsAppleDevice)
					{
						this.OpenIPhoneView();
					}
					else
					{
						this.CloseIPhoneView();
					}
				}
		}
		
		private void ProjectWizard()
		{	
				
		}
		
		private void ResetCommentText()
		{
			this.comment.Text = "";
		}

		/// <summary>
		/// An empty connection list receives a self device at index 0 and a logic device at index
		/// 1, each with its list icon. The second block then adds a logic connection to any
		/// non-empty list that has none.
		/// </summary>
		private void AddDefaultDevices()
		{
			if (Project != null && Project.Connections.Length == 0)
			{
				Project.Connections = (SCDeviceConnectionController[])SCDesigner.add(Project.Connections, new SCDeviceConnectionController(DeviceSocketType.None,DeviceProtocolType.OwnDevice,"",0,RM.GetString("STRING_DEVICE_SELF"),3600));
				Project.Connections[0].ListViewItem.ImageIndex = 44;
				Project.Connections = (SCDeviceConnectionController[])SCDesigner.add(Project.Connections, new SCDeviceConnectionController(DeviceSocketType.None,DeviceProtocolType.Logic,"",0,RM.GetString("STRING_LOGIC"),3600));
				Project.Connections[1].ListViewItem.ImageIndex = 87;
			}
			if (Project != null && Project.Connections.Length > 0)
			{
				int m = 0;
				for (int i = 0; i < Project.Connections.Length; i++)
				{
					// Only presence matters, so the scan stops at the first logic connection.
					if (Project.Connections[i].DeviceType == DeviceProtocolType.Logic) {m++; break;}
				}
				if (m == 0)
				{
					Project.Connections = (SCDeviceConnectionController[])SCDesigner.add(Project.Connections, new SCDeviceConnectionController(DeviceSocketType.None,DeviceProtocolType.Logic,"",0,RM.GetString("STRING_LOGIC"),3600));
				}
			}
		}
		
		/// <summary>
		/// Nimmt ein SCOfflineOutlookAppointment Element mit in ein SCOfflineOutlookAppointment Array auf 
		/// </summary>
		/// <param name="src"> das Array </param>
		/// <param name="ins"> das Element </param>
		/// <returns> returns das neue Array </returns>
		public static SCOfflineOutlookAppointment[] add(SCOfflineOutlookAppointment[] src,SCOfflineOutlookAppointment ins)
		{
			// Allocates one extra slot, copies src into it and puts ins last; for example, a
			// 2-element array becomes 3 elements with ins at index 2. src itself is left
			// unchanged, and a null src fails at src.Length.
			SCOfflineOutlookAppointment[] o = new SCOfflineOutlookAppointment[src.Length + 1];
			Array.Copy(src,0,o,0,src.Length);
			Array.Copy(new SCOfflineOutlookAppointment[] {ins},0,o,src.Length,1);
			return o;
		}		
		/// <summary>
		/// Nimmt ein SCWingsPlatinumSlave Element mit in ein SCWingsPlatinumSlave Array auf 
		/// </summary>
		/// <param name="src"> das Array </param>
		/// <param name="ins"> das Element </param>
		/// <returns> returns das neue Array </returns>
		public static SCWingsPlatinumSlave[] add(SCWingsPlatinumSlave[] src,SCWingsPlatinumSlave ins)
		{
			// Same one-element growth as the overload above: a new array with ins at the end, and
			// src unchanged.
			SCWingsPlatinumSlave[] o = new SCWingsPlatinumSlave[src.Length + 1];
			Array.Copy(src,0,o,0,src.Length);
			Array.Copy(new SCWingsPlatinumSlave[] {ins},0,o,src.Length,1);
			return o;
		}
		/// <summary>
		/// Nimmt ein TDISCOVERY_STRUCT Element mit in ein TDISCOVERY_STRUCT Array auf 
		/// </summary>
		/// <param name="src"> das Array </param>
		/// <param name="ins"> das Element </param>
		/// <returns> returns das neue Array </returns>
		public static TDISCOVERY_STRUCT[] add(TDISCOVERY_STRUCT[] src,TDISCOVERY_STRUCT ins)
		{
			// Copies into a new array one longer than src and places ins at index src.Length.
			TDISCOVERY_STRUCT[] o = new TDISCOVERY_STRUCT[src.Length + 1];
			Array.Copy(src,0,o,0,src.Length);
			Array.Copy(new TDISCOVERY_STRUCT[] {ins},0,o,src.Length,1);
			return o;
		}
		/// <summary>
		/// Nimmt ein SCPage Element mit in ein SCPage Array auf 
		/// </summary>
		/// <param name="src"> das Array </param>
		/// <param name="ins"> das Element </param>
		/// <returns> returns das neue Array </returns>
		public static SCPage[] @add(SCPage[] src,SCPage ins)
		{
			
			// Used by ProjectNew for the first page. The caller must assign the returned array
			// back to Project.Pages.
			SCPage[] o = new SCPage[src.Length + 1];
			Array.Copy(src,0,o,0,src.Length);
			Array.Copy(new SCPage[] {ins},0,o,src.Length,1);
			return o;
		}
		/// <summary>
		/// Nimmt ein SCMacroFunction Element mit in ein SCMacroFunction Array auf 
		/// </summary>
		/// <param name="src"> das Array </param>
		/// <param name="ins"> das Element </param>
		/// <returns> returns das neue Array </returns>
		public static SCMacroFunction[] @add(SCMacroFunction[] src,SCMacroFunction ins)
		{
			// Each call copies the whole array, so adding n functions one at a time copies on the
			// order of n squared elements in total.
			SCMacroFunction[] o = new SCMacroFunction[src.Length + 1];
			Array.Copy(src,0,o,0,src.Length);
			Array.Copy(new SCMacroFunction[] {ins},0,o,src.Length,1);
			return o;
		}
		/// <summary>
		/// Nimmt ein SCEIBGroupAddress Element mit in ein SCEIBGroupAddress Array auf 
		/// </summary>
		/// <param name="src"> das Array </param>
		/// <param name="ins"> das Element </param>
		/// <returns> returns das neue Array </returns>
		public static SCEIBGroupAddress[] @add(SCEIBGroupAddress[] src,SCEIBGroupAddress ins)
		{
			// A new array with ins appended. References in src are copied into it, and the
			// elements themselves are shared.
			SCEIBGroupAddress[] o = new SCEIBGroupAddress[src.Length + 1];
			Array.Copy(src,0,o,0,src.Length);
			Array.Copy(new SCEIBGroupAddress[] {ins},0,o,src.Length,1);
			return o;
		}
		

		/// <summary>
		/// Nimmt ein string Array mit in ein Array von string Arrays auf 
		/// </summary>
		/// <param name="src"> das Array </param>
		/// <param name="ins"> das Element </param>
		/// <returns> returns das neue Array </returns>
		public static string[][] @add(string[][] src, string[] ins)
		{
			// The inner array ins is stored by reference as the last row, not copied.
			string[][] o = new string[src.Length + 1][];
			Array.Copy(src,0,o,0,src.Length);
			Array.Copy(new string[][] {ins},0,o,src.Length,1);
			return o;
		}
		/// <summary>
		/// Nimmt ein object Element mit in ein object Array auf 
		/// </summary>
		/// <param name="src"> das Array </param>
		/// <param name="ins"> das Element </param>
		/// <returns> returns das neue Array </returns>
		public static object[] @add(object[] src,object ins)
		{
			// Boxes value-type arguments on insertion, because the result is an object array.
			object[] o = new object[src.Length + 1];
			Array.Copy(src,0,o,0,src.Length);
			Array.Copy(new object[] {ins},0,o,src.Length,1);
			return o;
		}
		/// <summary>
		/// Nimmt ein SCLANListener Element mit in ein SCLANListener Array auf 
		/// </summary>
		/// <param name="src"> das Array </param>
		/// <param name="ins"> das Element </param>
		/// <returns> returns das neue Array </returns>
		public static SCLANListener[] @add(SCLANListener[] src,SCLANListener ins)
		{
			// Returns a fresh array; src keeps its original length.
			SCLANListener[] o = new SCLANListener[src.Length + 1];
			Array.Copy(src,0,o,0,src.Length);
			Array.Copy(new SCLANListener[] {ins},0,o,src.Length,1);
			return o;
		}
		/// <summary>
		/// Nimmt ein SCDeviceProtocolSCLan Element mit in ein SCDeviceProtocolSCLan Array auf 
		/// </summary>
		/// <param name="src"> das Array </param>
		/// <param name="ins"> das Element </param>
		/// <returns> returns das neue Array </returns>
		public static SCDeviceProtocolSCLan[] @add(SCDeviceProtocolSCLan[] src,SCDeviceProtocolSCLan ins)
		{
			// Same pattern: allocate src.Length + 1 slots, copy src, and set the last slot to ins.
			SCDeviceProtocolSCLan[] o = new SCDeviceProtocolSCLan[src.Length + 1];
			Array.Copy(src,0,o,0,src.Length);
			Array.Copy(new SCDeviceProtocolSCLan[] {ins},0,o,src.Length,1);
			return o;
		}
		/// <summary>
		/// Nimmt ein SCWingsPlatinumPlaylist Element mit in ein SCWingsPlatinumPlaylist Array auf 
		/// </summary>
		/// <param name="src"> das Array </param>
		/// <param name="ins"> das Element </param>
		/// <returns> returns das neue Array </returns>
		public static SCWingsPlatinumPlaylist[] @add(SCWingsPlatinumPlaylist[] src,SCWingsPlatinumPlaylist ins)
		{
			// Appends ins to a copy of src; the caller must keep the returned array.
			SCWingsPlatinumPlaylist[] o = new SCWingsPlatinumPlaylist[src.Length + 1];
			Array.Copy(src,0,o,0,src.Length);
			Array.Copy(new SCWingsPlatinumPlaylist[] {ins},0,o,src.Length,1);
			return o;
		}
		
	}
}
