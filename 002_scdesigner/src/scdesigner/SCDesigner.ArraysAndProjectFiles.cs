/*
 * Holds the designer's array helpers and its project file handling. Every add overload returns a
 * new array one element longer with the item appended. Every remove overload returns a new array
 * without the first matching element, or the original array when nothing matches. Callers must
 * store the result back, as PageInsert does with Project.Pages. Saving runs through ProjectSave,
 * then ProjectSaveAs when there is no valid file name, then projectSerialize, which writes Project
 * with BinaryFormatter. Projects, object templates and designs are each read back by a
 * deserializer that sets ProjectSerializationBinder before deserializing and casts the result to
 * the expected type.
 */
using System;
using SharedLibrary.Controls;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Security.Cryptography;
using System.Text;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Resources;
using System.Management;

namespace scdesigner
{
	public partial class SCDesigner
	{
		/// <summary>
		/// Builds a copy one longer than src and puts ins in the last slot; src itself is not
		/// changed, so callers must keep the returned array. A src of length 2 gives a result of
		/// length 3 with ins at index 2. A null src throws on src.Length, while a null ins is
		/// simply stored.
		/// </summary>
		public static SCWingsPlatinumTimeline[] add(SCWingsPlatinumTimeline[] src, SCWingsPlatinumTimeline ins)
		{
			SCWingsPlatinumTimeline[] discard = new SCWingsPlatinumTimeline[src.Length+1];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			// Wrapping ins in a one-element array lets Array.Copy place it at index src.Length,
			// the first free slot of the new array.
			System.Array.Copy(new SCWingsPlatinumTimeline[]{ins}, 0, discard, src.Length, 1);
			return discard;
		}
		public static SCValuePoint[] add(SCValuePoint[] src, SCValuePoint ins)
		{
			SCValuePoint[] discard = new SCValuePoint[src.Length+1];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new SCValuePoint[]{ins}, 0, discard, src.Length, 1);
			return discard;
		}
		public static SCTimer[] add(SCTimer[] src, SCTimer ins)
		{
			SCTimer[] discard = new SCTimer[src.Length+1];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new SCTimer[]{ins}, 0, discard, src.Length, 1);
			return discard;
		}
		public static SCScheduledOperation[] add(SCScheduledOperation[] src, SCScheduledOperation ins)
		{
			SCScheduledOperation[] discard = new SCScheduledOperation[src.Length+1];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new SCScheduledOperation[]{ins}, 0, discard, src.Length, 1);
			return discard;
		}
		/// <summary>
		/// Appending 0x05 to {0x01, 0x02} gives {0x01, 0x02, 0x05}. Each call copies the whole
		/// array, so building n bytes one at a time this way copies about n*n/2 elements in total.
		/// </summary>
		public static byte[] add(byte[] src, byte ins)
		{
			byte[] discard = new byte[src.Length+1];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new byte[]{ins}, 0, discard, src.Length, 1);
			return discard;
		}
		public static SCSystemVariable[] add(SCSystemVariable[] src, SCSystemVariable ins)
		{
			SCSystemVariable[] discard = new SCSystemVariable[src.Length+1];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new SCSystemVariable[]{ins}, 0, discard, src.Length, 1);
			return discard;
		}
		public static SCImage[] add(SCImage[] src, SCImage ins)
		{
			SCImage[] discard = new SCImage[src.Length+1];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new SCImage[]{ins}, 0, discard, src.Length, 1);
			return discard;
		}
		/// <summary>
		/// The new row is the reference ins itself; the inner byte array is not copied, so later
		/// changes to it show through the result.
		/// </summary>
		public static byte[][] add(byte[][] src, byte[] ins)
		{
			byte[][] discard = new byte[src.Length+1][];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new byte[][]{ins}, 0, discard, src.Length, 1);
			return discard;
		}
		public static SCSerialDriverFunction[] add(SCSerialDriverFunction[] src, SCSerialDriverFunction ins)
		{
			SCSerialDriverFunction[] discard = new SCSerialDriverFunction[src.Length+1];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new SCSerialDriverFunction[]{ins}, 0, discard, src.Length, 1);
			return discard;
		}
		public static EventTrigger[] add(EventTrigger[] src, EventTrigger ins)
		{
			EventTrigger[] discard = new EventTrigger[src.Length+1];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new EventTrigger[]{ins}, 0, discard, src.Length, 1);
			return discard;
		}
		public static EventType[] add(EventType[] src, EventType ins)
		{
			EventType[] discard = new EventType[src.Length+1];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new EventType[]{ins}, 0, discard, src.Length, 1);
			return discard;
		}
		/// <summary>
		/// Finds del with Array.IndexOf, which compares with Equals and takes the first match, then
		/// copies every other element in order into an array one shorter. Removing b from {a, b, c,
		/// b} gives {a, c, b}: only the first duplicate goes. When del is absent, src itself is
		/// returned and the new array is dropped.
		/// </summary>
		public static SCSystemVariable[] remove(SCSystemVariable[] src, SCSystemVariable del)
		{
			// The buffer is sized before the search, so an empty src asks for length -1 and the
			// allocation throws OverflowException before any lookup happens.
			SCSystemVariable[] buffer = new SCSystemVariable[src.Length-1];
			int index = System.Array.IndexOf(src, del);
			if (index > -1)
			{
				// After the skipped slot, bufferindex trails i by one, which keeps the kept
				// elements packed from index 0 with no gap.
				int bufferindex = 0;
				for (int i = 0;i<src.Length;i++)
				{
					if (i != index)
					{
						buffer[bufferindex] = src[i];
						bufferindex++;
					}
				}
				return buffer;
			}
			else
			{
				// Returning the same reference lets callers assign the result back without
				// checking whether anything was removed.
				return src;
			}
		}
		public static SCMacroFunction[] remove(SCMacroFunction[] src, SCMacroFunction del)
		{
			SCMacroFunction[] buffer = new SCMacroFunction[src.Length-1];
			int index = System.Array.IndexOf(src, del);
			if (index > -1)
			{
				int bufferindex = 0;
				for (int i = 0;i<src.Length;i++)
				{
					if (i != index)
					{
						buffer[bufferindex] = src[i];
						bufferindex++;
					}
				}
				return buffer;
			}
			else
			{
				return src;
			}
		}
		public static SCWingsPlatinumPlaylist[] remove(SCWingsPlatinumPlaylist[] src, SCWingsPlatinumPlaylist del)
		{
			SCWingsPlatinumPlaylist[] buffer = new SCWingsPlatinumPlaylist[src.Length-1];
			int index = System.Array.IndexOf(src, del);
			if (index > -1)
			{
				int bufferindex = 0;
				for (int i = 0;i<src.Length;i++)
				{
					if (i != index)
					{
						buffer[bufferindex] = src[i];
						bufferindex++;
					}
				}
				return buffer;
			}
			else
			{
				return src;
			}
		}
		public static SCWingsPlatinumTimeline[] remove(SCWingsPlatinumTimeline[] src, SCWingsPlatinumTimeline del)
		{
			SCWingsPlatinumTimeline[] buffer = new SCWingsPlatinumTimeline[src.Length-1];
			int index = System.Array.IndexOf(src, del);
			if (index > -1)
			{
				int bufferindex = 0;
				for (int i = 0;i<src.Length;i++)
				{
					if (i != index)
					{
						buffer[bufferindex] = src[i];
						bufferindex++;
					}
				}
				return buffer;
			}
			else
			{
				return src;
			}
		}
		/// <summary>
		/// IndexOf on strings uses string equality, so any string with the same characters as del
		/// matches, not only the same instance.
		/// </summary>
		public static string[] remove(string[] src, string del)
		{
			string[] buffer = new string[src.Length-1];
			int index = System.Array.IndexOf(src, del);
			if (index > -1)
			{
				int bufferindex = 0;
				for (int i = 0;i<src.Length;i++)
				{
					if (i != index)
					{
						buffer[bufferindex] = src[i];
						bufferindex++;
					}
				}
				return buffer;
			}
			else
			{
				return src;
			}
		}
		/// <summary>
		/// For object arrays the match uses each element's own Equals, so a boxed 3 matches another
		/// boxed 3 even though they are different objects.
		/// </summary>
		public static object[] remove(object[] src, object del)
		{
			object[] buffer = new object[src.Length-1];
			int index = System.Array.IndexOf(src, del);
			if (index > -1)
			{
				int bufferindex = 0;
				for (int i = 0;i<src.Length;i++)
				{
					if (i != index)
					{
						buffer[bufferindex] = src[i];
						bufferindex++;
					}
				}
				return buffer;
			}
			else
			{
				return src;
			}
		}
		public static SCFileInfo[] remove(SCFileInfo[] src, SCFileInfo del)
		{
			SCFileInfo[] buffer = new SCFileInfo[src.Length-1];
			int index = System.Array.IndexOf(src, del);
			if (index > -1)
			{
				int bufferindex = 0;
				for (int i = 0;i<src.Length;i++)
				{
					if (i != index)
					{
						buffer[bufferindex] = src[i];
						bufferindex++;
					}
				}
				return buffer;
			}
			else
			{
				return src;
			}
		}
		/// <summary>
		/// Arrays compare by reference, so only the very same string[] instance is removed; another
		/// array with equal contents does not match.
		/// </summary>
		public static string[][] remove(string[][] src, string[] del)
		{
			string[][] buffer = new string[src.Length-1][];
			int index = System.Array.IndexOf(src, del);
			if (index > -1)
			{
				int bufferindex = 0;
				for (int i = 0;i<src.Length;i++)
				{
					if (i != index)
					{
						buffer[bufferindex] = src[i];
						bufferindex++;
					}
				}
				return buffer;
			}
			else
			{
				return src;
			}
		}
		public static SCScheduledOperation[] remove(SCScheduledOperation[] src, SCScheduledOperation del)
		{
			SCScheduledOperation[] buffer = new SCScheduledOperation[src.Length-1];
			int index = System.Array.IndexOf(src, del);
			if (index > -1)
			{
				int bufferindex = 0;
				for (int i = 0;i<src.Length;i++)
				{
					if (i != index)
					{
						buffer[bufferindex] = src[i];
						bufferindex++;
					}
				}
				return buffer;
			}
			else
			{
				return src;
			}
		}

		public static SCDeviceConnectionController[] add(SCDeviceConnectionController[] src, SCDeviceConnectionController ins)
		{
			SCDeviceConnectionController[] discard = new SCDeviceConnectionController[src.Length+1];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new SCDeviceConnectionController[]{ins}, 0, discard, src.Length, 1);
			return discard;
		}
		public static SCDeviceConnectionController[] remove(SCDeviceConnectionController[] src, SCDeviceConnectionController del)
		{
			SCDeviceConnectionController[] buffer = new SCDeviceConnectionController[src.Length-1];
			int index = System.Array.IndexOf(src, del);
			if (index > -1)
			{
				int bufferindex = 0;
				for (int i = 0;i<src.Length;i++)
				{
					if (i != index)
					{
						buffer[bufferindex] = src[i];
						bufferindex++;
					}
				}
				return buffer;
			}
			else
			{
				return src;
			}
		}		
		/// <summary>
		/// Only the array changes here; a page that is also a child of some control collection
		/// stays there until removed from it separately.
		/// </summary>
		public static SCPage[] remove(SCPage[] src, SCPage del)
		{
			SCPage[] buffer = new SCPage[src.Length-1];
			int index = System.Array.IndexOf(src, del);
			if (index > -1)
			{
				int bufferindex = 0;
				for (int i = 0;i<src.Length;i++)
				{
					if (i != index)
					{
						buffer[bufferindex] = src[i];
						bufferindex++;
					}
				}
				return buffer;
			}
			else
			{
				return src;
			}
		}
		public static SCFaderBase[] add(SCFaderBase[] src, SCFaderBase ins)
		{
			SCFaderBase[] discard = new SCFaderBase[src.Length+1];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new SCFaderBase[]{ins}, 0, discard, src.Length, 1);
			return discard;
		}
		public static SCParameter[] add(SCParameter[] src, SCParameter ins)
		{
			SCParameter[] discard = new SCParameter[src.Length+1];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new SCParameter[]{ins}, 0, discard, src.Length, 1);
			return discard;
		}
		public static SCButton[] add(SCButton[] src, SCButton ins)
		{
			SCButton[] discard = new SCButton[src.Length+1];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new SCButton[]{ins}, 0, discard, src.Length, 1);
			return discard;
		}
		public static Image[] add(Image[] src, Image ins)
		{
			Image[] discard = new Image[src.Length+1];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new Image[]{ins}, 0, discard, src.Length, 1);
			return discard;
		}
		public static SCObject[] remove(SCObject[] src, SCObject del)
		{
			SCObject[] buffer = new SCObject[src.Length-1];
			int index = System.Array.IndexOf(src, del);
			if (index > -1)
			{
				int bufferindex = 0;
				for (int i = 0;i<src.Length;i++)
				{
					if (i != index)
					{
						buffer[bufferindex] = src[i];
						bufferindex++;
					}
				}
				return buffer;
			}
			else
			{
				return src;
			}
		}
		public static SCTimer[] remove(SCTimer[] src, SCTimer del)
		{
			SCTimer[] buffer = new SCTimer[src.Length-1];
			int index = System.Array.IndexOf(src, del);
			if (index > -1)
			{
				int bufferindex = 0;
				for (int i = 0;i<src.Length;i++)
				{
					if (i != index)
					{
						buffer[bufferindex] = src[i];
						bufferindex++;
					}
				}
				return buffer;
			}
			else
			{
				return src;
			}
		}
		public static SCObject[] add(SCObject[] src, SCObject ins)
		{
			SCObject[] discard = new SCObject[src.Length+1];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new SCObject[]{ins}, 0, discard, src.Length, 1);
			return discard;
		}
		public static ImageComboItem[] add(ImageComboItem[] src, ImageComboItem ins)
		{
			ImageComboItem[] discard = new ImageComboItem[src.Length+1];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new ImageComboItem[]{ins}, 0, discard, src.Length, 1);
			return discard;
		}
		public static ListViewItem[] add(ListViewItem[] src, ListViewItem ins)
		{
			ListViewItem[] discard = new ListViewItem[src.Length+1];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new ListViewItem[]{ins}, 0, discard, src.Length, 1);
			return discard;
		}
		/// <summary>
		/// The item is dropped from the array only; a ListView that holds it is not touched by this
		/// method.
		/// </summary>
		public static ListViewItem[] remove(ListViewItem[] src, ListViewItem del)
		{
			ListViewItem[] buffer = new ListViewItem[src.Length-1];
			int index = System.Array.IndexOf(src, del);
			if (index > -1)
			{
				int bufferindex = 0;
				for (int i = 0;i<src.Length;i++)
				{
					if (i != index)
					{
						buffer[bufferindex] = src[i];
						bufferindex++;
					}
				}
				return buffer;
			}
			else
			{
				return src;
			}
		}
		public static SCObjectProperty[] add(SCObjectProperty[] src, SCObjectProperty ins)
		{
			SCObjectProperty[] discard = new SCObjectProperty[src.Length+1];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new SCObjectProperty[]{ins}, 0, discard, src.Length, 1);
			return discard;
		}
		public static SCTouchControl[] add(SCTouchControl[] src, SCTouchControl ins)
		{
			SCTouchControl[] discard = new SCTouchControl[src.Length+1];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new SCTouchControl[]{ins}, 0, discard, src.Length, 1);
			return discard;
		}
		public static SCTouchControl[] remove(SCTouchControl[] src, SCTouchControl del)
		{
			SCTouchControl[] buffer = new SCTouchControl[src.Length-1];
			int index = System.Array.IndexOf(src, del);
			if (index > -1)
			{
				int bufferindex = 0;
				for (int i = 0;i<src.Length;i++)
				{
					if (i != index)
					{
						buffer[bufferindex] = src[i];
						bufferindex++;
					}
				}
				return buffer;
			}
			else
			{
				return src;
			}
		}
		
		/// <summary>
		/// Appending 9 to {4, 7} gives {4, 7, 9}; the int is copied by value, so nothing is shared
		/// with the caller.
		/// </summary>
		public static int[] add(int[] src, int ins)
		{
			int[] discard = new int[src.Length+1];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new int[]{ins}, 0, discard, src.Length, 1);
			return discard;
		}

		public static SCObjectTemplate[] add(SCObjectTemplate[] src, SCObjectTemplate ins)
		{
			SCObjectTemplate[] discard = new SCObjectTemplate[src.Length+1];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new SCObjectTemplate[]{ins}, 0, discard, src.Length, 1);
			return discard;
		}
		public static SCObjectTemplate[] remove(SCObjectTemplate[] src, SCObjectTemplate del)
		{
			SCObjectTemplate[] buffer = new SCObjectTemplate[src.Length-1];
			int index = System.Array.IndexOf(src, del);
			if (index > -1)
			{
				int bufferindex = 0;
				for (int i = 0;i<src.Length;i++)
				{
					if (i != index)
					{
						buffer[bufferindex] = src[i];
						bufferindex++;
					}
				}
				return buffer;
			}
			else
			{
				return src;
			}
		}

		public static string[] add(string[] src, string ins)
		{
			string[] discard = new string[src.Length+1];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new string[]{ins}, 0, discard, src.Length, 1);
			return discard;
		}		

		public static TreeNode[] add(TreeNode[] src, TreeNode ins)
		{
			TreeNode[] discard = new TreeNode[src.Length+1];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new TreeNode[]{ins}, 0, discard, src.Length, 1);
			return discard;
		}

		public static SCEvent[] add(SCEvent[] src, SCEvent ins)
		{
			SCEvent[] discard = new SCEvent[src.Length+1];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new SCEvent[]{ins}, 0, discard, src.Length, 1);
			return discard;
		}
		public static SCEvent[] remove(SCEvent[] src, SCEvent del)
		{
			SCEvent[] buffer = new SCEvent[src.Length-1];
			int index = System.Array.IndexOf(src, del);
			if (index > -1)
			{
				int bufferindex = 0;
				for (int i = 0;i<src.Length;i++)
				{
					if (i != index)
					{
						buffer[bufferindex] = src[i];
						bufferindex++;
					}
				}
				return buffer;
			}
			else
			{
				return src;
			}
		}
		/// <summary>
		/// Removes the first event whose Name equals del, but only after FindEvent(src, del)
		/// returns non-null; otherwise src is returned unchanged.
		/// </summary>
		public static SCEvent[] remove(SCEvent[] src, string del)
		{
			SCEvent[] buffer = new SCEvent[src.Length-1];
			if (FindEvent(src, del) != null)
			{
				int bufferindex = 0;
				// found turns true at the first name match, and from then on every event is kept
				// even if it has the same name. For names {x, y, x} and del x, the result is {y,
				// x}.
				bool found = false;
				for (int i = 0;i<src.Length;i++)
				{
					// String.Equals here is ordinal and case-sensitive, so a name that differs
					// from del only in case is kept.
					if (src[i].Name.Equals(del) == false || found == true)
					{
						buffer[bufferindex] = src[i];
						bufferindex++;
					}
					else
					{
						found = true;
					}
				}
				return buffer;
			}
			else
			{
				return src;
			}
		}

		/// <summary>
		/// Appends a whole event list as one row; the row array is stored by reference, not copied.
		/// </summary>
		public static SCEvent[][] add(SCEvent[][] src, SCEvent[] ins)
		{
			SCEvent[][] discard = new SCEvent[src.Length+1][];
			System.Array.Copy(src, 0, discard, 0, src.Length);
			System.Array.Copy(new SCEvent[][]{ins}, 0, discard, src.Length, 1);
			return discard;
		}
		/// <summary>
		/// Appends a new page and makes it the active page and the only control shown in
		/// project_bg. It then records an undo step and refreshes the selectors, toolbox, property
		/// list and license state.
		/// </summary>
		private void PageInsert()
		{
			// The page number is read from Pages.Length before add runs, so with 3 pages the new
			// one is labelled 3 after the localized PAGE text. Its size is copied from page 0, so
			// at least one page must already exist.
			Project.Pages = add(Project.Pages, new SCPage(RM.GetString("PAGE") + " " + Project.Pages.Length, Project.Pages[0].Size));
			// After add the new page is the last element, so Length-1 addresses it in each of the
			// following lines.
			Project.Pages[Project.Pages.Length-1].DragEnter += new System.Windows.Forms.DragEventHandler(page_DragEnter);
			Project.Pages[Project.Pages.Length-1].AllowDrop = true;
			Project.Pages[Project.Pages.Length-1].BringToFront();
			Project.Pages[Project.Pages.Length-1].ApplyDesign(Project.Design);
			Project.ActivePageIndex = Project.Pages.Length-1;
			// Clearing project_bg first leaves the new page as its only child control.
			project_bg.Controls.Clear();
			project_bg.Controls.Add(Project.Pages[Project.Pages.Length-1]);
			// ActivePage is read after ActivePageIndex was set, so the undo step holds the new
			// page.
			UndoBuffer.AddStep(new SCUndoStep(UndoBuffer, SCUndoStep.TYPE_PAGE_INSERT, RM.GetString("INSERT"), new object[]{Project.ActivePage}));
			UpdatePageSelectors();
			InvalidateProject();
			Mode = Mode; //neccessary for toolbox update
			ObjectPropertyListUpdate();
			UpdateLicenseInfo();
			CheckLicense();
		}

		/// <summary>
		/// Counts events whose Value starts with byte 0x99, over every control on every page. The
		/// count only matters as zero or not zero.
		/// </summary>
		public bool ValidateProject(SCProject project)
		{
			int close = 0;

			for (int i = 0; i < project.Pages.Length; i++)
			{
				for (int j = 0; j < project.Pages[i].Controls.Count; j++)
				{
					// Controls that are not SCObject, or events with a null or empty Value, throw
					// inside this block. The empty catch then skips the rest of that control's
					// events and goes on with the next control.
					try
					{
						for (int k = 0; k < ((scdesigner.SCObject)(project.Pages[i].Controls[j])).events.Length; k++)
						{
							if (((scdesigner.SCObject)(project.Pages[i].Controls[j])).events[k].Value[0] == 0x99)
							{
								close++;
							}
						}
					}
					catch (Exception ex)
					{
					}
				}
			}

			// IsAppleDevice comes from the Project field. The result is false, after a message,
			// only for a non-Apple project whose count is zero; in every other case it is true.
			if (!Project.IsAppleDevice && close == 0)
			{
				System.Windows.Forms.MessageBox.Show(RM.GetString("ERROR_NO_PROGRAM_CLOSE"), System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Writes the project to Project.FileName. It falls back to ProjectSaveAs when no file name
		/// is set or when the name fails ValidateName.
		/// </summary>
		public void ProjectSave(bool addToMRU)
		{
			if (Project.FileName.Length == 0)
			{
				ProjectSaveAs(true);
			}
			else
			{
				// The project name is the file name with ".tpd" removed. Replace drops every
				// occurrence, so "a.tpd.tpd" yields "a".
				if (ValidateName(Path.GetFileName(Project.FileName).Replace(".tpd", "")) == true)
				{
					Project.Comment = comment.Text;
					Project.Name = Path.GetFileName(Project.FileName).Replace(".tpd", "");
					ProgressBar.Value = 20;
					ProgressBar.Visible = true;
					// ValidateProject only warns here: its result is not used, and the save goes
					// ahead either way.
					ValidateProject(Project);
					projectSerialize(Project.FileName);
					ProgressBar.Value = 100;
					if (addToMRU)
					{
						AddToMRU(Project.FileName);
					}
					// Remembers the folder of the saved file, which ProjectSaveAs later offers as
					// the start folder for a project without an existing file.
					LastUsedPathProjects = System.IO.Directory.GetParent(Project.FileName).FullName;
					// Clearing Invalidated marks the project as saved, and the window title is
					// then set to the project name.
					Project.Invalidated = false;
					Text = Project.Name + " - Ixvara Designer";
					ProgressBar.Value = 0;
					ProgressBar.Visible = false;
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(RM.GetString("ERROR_WRONG_PROJECT_NAME") + "\r\n(" + InvalidChars + ")", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					// A rejected name sends the user to Save As to choose another file name.
					ProjectSaveAs(true);
				}
			}
		}
		/// <summary>
		/// Shows the save dialog. On OK with a valid name, it stores the chosen path in
		/// Project.FileName and calls ProjectSave, which now finds a file name and writes it.
		/// Cancelling the dialog leaves everything unchanged.
		/// </summary>
		private void ProjectSaveAs(bool addToMru)
		{
			// An existing file preselects its full path; otherwise the dialog suggests the project
			// name with ".tpd" in the last used project folder.
			if (Project.FileName.Length > 0 && System.IO.File.Exists(Project.FileName))
			{
				DialogSave.FileName = Project.FileName;
			}
			else
			{
				DialogSave.FileName = Project.Name + ".tpd";
				DialogSave.InitialDirectory = LastUsedPathProjects;
			}
			DialogSave.Filter = "Ixvara Designer " + RM.GetString("PROJECT") + " (*.tpd)|*.tpd";
			DialogSave.Title = RM.GetString("SAVE_AS");
			// The dialog's own overwrite prompt is turned off because the code asks below, using
			// the REPLACE_EXISTING_FILE text.
			DialogSave.OverwritePrompt = false;
			if (DialogSave.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				if (System.IO.File.Exists(DialogSave.FileName))
				{
					if (System.Windows.Forms.MessageBox.Show(RM.GetString("REPLACE_EXISTING_FILE"), System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
					{
						// Any answer but Yes reopens the dialog through a recursive call, and the
						// return keeps this call from going on to save.
						ProjectSaveAs(addToMru);
						return;
					}
				}
				if (ValidateName(Path.GetFileName(DialogSave.FileName).Replace(".tpd", "")) == true)
				{					
					Project.FileName = DialogSave.FileName;
					ProjectSave(addToMru);
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(RM.GetString("ERROR_WRONG_PROJECT_NAME") + "\r\n(" + InvalidChars + ")", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					// An invalid name also reopens the dialog recursively, so each rejected try
					// adds one call level until the user picks a valid name or cancels.
					ProjectSaveAs(addToMru);
				}
			}
		}
		/// <summary>
		/// Writes Project to path with BinaryFormatter, and FileMode.Create replaces any existing
		/// file. The result is File.Exists(path), so with a null Project nothing is written and
		/// true comes back only if a file was already there. Errors are rethrown to the caller.
		/// </summary>
		public bool projectSerialize(String path)
		{
			Stream stream = null;
			try
			{
				if (Project != null)
				{
					stream = System.IO.File.Open(path, System.IO.FileMode.Create);
					BinaryFormatter binaryFormatter = new BinaryFormatter();
					binaryFormatter.Serialize(stream, Project);
					stream.Close();
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				// The stream may already be closed in the try block, and closing it again is
				// allowed; this close also covers the case where Serialize throws.
				if (stream != null)
					stream.Close();
			}
			return System.IO.File.Exists(path);
		}
		/// <summary>
		/// Exports the project as XML through SCProjectXMLWriter and returns what WriteXML reports.
		/// </summary>
		public bool projectSerializeXML(string filename)
		{
			SCProjectXMLWriter writer = new SCProjectXMLWriter(Project);
			return writer.WriteXML(filename);
		}
		/// <summary>
		/// Reads an SCProject from path. The binder is set before Deserialize so that type lookup
		/// goes through ProjectSerializationBinder. A file whose root object is another type fails
		/// the cast with InvalidCastException, and every error is rethrown.
		/// </summary>
		public SCProject projectDeserialize(String path)
		{
			Stream stream = null;
			SCProject ret = null;
			try
			{
				stream = System.IO.File.Open(path, System.IO.FileMode.Open);
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				binaryFormatter.Binder = new SharedLibrary.Helper.ProjectSerializationBinder();
				ret = (SCProject)binaryFormatter.Deserialize(stream);
				stream.Close();				
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (stream != null)
				{
					stream.Close();
				}
			}
			return ret;
		}

		/// <summary>
		/// Writes one template with BinaryFormatter, replacing any existing file, and reports
		/// whether the file exists afterwards.
		/// </summary>
		public bool TemplateSerialize(SCObjectTemplate template, String path)
		{
			Stream stream = null;
			try
			{
				stream = System.IO.File.Open(path, System.IO.FileMode.Create);
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				binaryFormatter.Serialize(stream, template);
				stream.Close();
				return System.IO.File.Exists(path);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (stream != null)
					stream.Close();
			}
		}
		/// <summary>
		/// Follows the same reading steps as projectDeserialize, with the result cast to
		/// SCObjectTemplate.
		/// </summary>
		public SCObjectTemplate TemplateDeserialize(String path)
		{
			Stream stream = null;
			try
			{
				stream = System.IO.File.Open(path, System.IO.FileMode.Open);
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				binaryFormatter.Binder = new SharedLibrary.Helper.ProjectSerializationBinder();
				SCObjectTemplate ret;
				ret = (SCObjectTemplate)binaryFormatter.Deserialize(stream);
				stream.Close();
				return ret;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (stream != null)
					stream.Close();
			}
		}

		/// <summary>
		/// Sets the design's Name from the file name minus ".tde" before writing, so the stored
		/// name matches the file: saving to "Dark.tde" stores "Dark". This changes the caller's
		/// design object even if the write then fails.
		/// </summary>
		public bool DesignSerialize(SCProjectDesign design, String path)
		{
			Stream stream = null;
			try
			{
				design.Name = Path.GetFileName(path).Replace(".tde", "");
				stream = System.IO.File.Open(path, System.IO.FileMode.Create);
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				binaryFormatter.Serialize(stream, design);
				stream.Close();
				return System.IO.File.Exists(path);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (stream != null)
					stream.Close();
			}
		}
		public SCProjectDesign DesignDeserialize(String path)
		{
			Stream stream = null;
			try
			{
				stream = System.IO.File.Open(path, System.IO.FileMode.Open);
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				binaryFormatter.Binder = new SharedLibrary.Helper.ProjectSerializationBinder();
				SCProjectDesign ret;
				ret = (SCProjectDesign)binaryFormatter.Deserialize(stream);
				stream.Close();
				// The name is set again from the file name after loading, so a renamed file wins
				// over the name stored inside it.
				ret.Name = Path.GetFileName(path).Replace(".tde", "");
				return ret;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (stream != null)
					stream.Close();
			}
		}
		
		/// <summary>
		/// Calls the two-argument ProjectOpen with true and returns its result.
		/// </summary>
		public bool ProjectOpen(String path)
		{
			return ProjectOpen(path, true);
		}
	}
}
