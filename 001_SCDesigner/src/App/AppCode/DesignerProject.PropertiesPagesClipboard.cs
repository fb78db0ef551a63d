/*
 * Holds the DesignerProject state behind the editor: the active page and its SCPage view, grid and
 * zoom settings, lookups for the special pages, and project-level operations. Copying a project,
 * saving and loading project and template files, the recent-files list, cutting, copying and
 * pasting selected controls, and inserting or removing pages and devices all go through here.
 * Changes mark the project Invalidated, fire the change delegates and, when asked, record undo
 * steps in Program.UndoBuffer. Page removal also rewrites every PageJump target so command indices
 * keep pointing at the same pages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using SCDesigner.App.SCControls;
using SCDesigner.Properties;
using SharedLibrary;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Code.Templates;
using SharedLibrary.Components;
using SharedLibrary.Devices;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.IO;
using System.Drawing.Imaging;
using SCDesigner.IPhone;

namespace SCDesigner.App.AppCode
{
	public partial class DesignerProject : ISerializable, IDisposable
	{
		#region //--- attributes/properties ---//
		/// <summary>
		/// Returns the props field itself, so changes made through Properties and through props are
		/// the same.
		/// </summary>
		public ProjectProperties Properties
		{
			get { return props; }
		}

		/// <summary>
		/// Out-of-range values are ignored. Any accepted value, even the current one, disposes the
		/// old SCPage view and builds a new one from the page's properties. It then registers the
		/// view with the main application and fires selectionOfPageChanged.
		/// </summary>
		public int ActivePageIndex
		{
			get { return props.ActivePageIndex; }

			set
			{
				if (value >= 0 && value < Pages.Count)
				{
					props.ActivePageIndex = value;

					if (activePage != null)
					{
						activePage.Dispose();
						activePage = null;
						GC.Collect();
					}

					activePage = new SCPage(Pages[props.ActivePageIndex]);
					Program.MainApplication.AddPageToChangeEventListener(activePage);

					if (selectionOfPageChanged != null)
						selectionOfPageChanged();
				}
			}
		}
		private void activePage_ChangedEvent(bool selectCaption)
		{
		}

		public SCPage ActivePage
		{
			get
			{
				return activePage;
			}
		}


		/// <summary>
		/// Built lazily on first read with the current GridColor; the size, color and resolution
		/// setters rebuild it.
		/// </summary>
		public Image GridImage
		{
			get
			{
				if (gridImage == null)
				{
					gridImage = GenerateGridImage(GridColor);
				}

				return gridImage;
			}
		}

		/// <summary>
		/// Repaints the active page of Program.CurrentProject, which is this project's page only
		/// when this instance is the current project. Unlike GridSize, it does not set Invalidated.
		/// </summary>
		public bool ShowGrid
		{
			get { return showGrid; }
			set
			{
				if (showGrid != value)
				{
					showGrid = value;
					if (Program.CurrentProject.ActivePage != null)
						Program.CurrentProject.ActivePage.Invalidate();
				}
			}
		}

		/// <summary>
		/// A changed size rebuilds the grid image, marks the project Invalidated and repaints;
		/// setting the same size does nothing.
		/// </summary>
		public Size GridSize
		{
			get { return gridSize; }
			set
			{
				if (gridSize != value)
				{
					gridSize = value;
					gridImage = GenerateGridImage(GridColor);
					Invalidated = true;
					if (Program.CurrentProject.ActivePage != null)
						Program.CurrentProject.ActivePage.Invalidate();
				}
			}
		}

		public Color GridColor
		{
			get { return gridColor; }
			set
			{
				if (gridColor != value)
				{
					gridColor = value;
					gridImage = GenerateGridImage(value);
					Invalidated = true;
					if (Program.CurrentProject.ActivePage != null)
						Program.CurrentProject.ActivePage.Invalidate();
				}
			}
		}

		/// <summary>
		/// A new resolution is pushed to every page's Size and to the active view, which is told to
		/// regenerate its image. The grid image is then rebuilt, and both zoomValueChanged and
		/// pageAmountChanged fire.
		/// </summary>
		public Size Resolution
		{
			get { return props.Resolution; }
			set
			{
				if (props.Resolution != value)
				{
					props.Resolution = value;

					gridImage = GenerateGridImage(GridColor);

					if (activePage != null)
					{
						activePage.ForceImageRegeneration = true;
						activePage.RealSize = value;
						activePage.Invalidate();
					}

					foreach (PageProperties page in Pages)
					{
						page.Size = value;
					}

					Invalidated = true;
					if (zoomValueChanged != null)
						zoomValueChanged();
					if (pageAmountChanged != null)
						pageAmountChanged();
				}
			}
		}

		public int[] CustomColors
		{
			get
			{
				return customColors;
			}

			set
			{
				customColors = value;
			}
		}


		/// <summary>
		/// Clamps the value: a negative value becomes DIST and anything above 200 becomes 200, so
		/// 250 stores 200. zoomValueChanged fires on every set, even when the value did not change.
		/// </summary>
		public int ZoomValue
		{
			get { return zoomValue; }
			set
			{
				int newValue = value;
				if (newValue < 0)
					newValue = DIST;
				else if (newValue > 200)
					newValue = 200;

				if (newValue != zoomValue)
				{
					zoomValue = newValue;
				}

				if (zoomValueChanged != null)
					zoomValueChanged.Invoke();
			}
		}

		/// <summary>
		/// Returns the first calendar page in Pages, or null. The PlaylistEditor and PlaybackViewer
		/// getters and the Has properties below scan the same way.
		/// </summary>
		public PageCalendarProperties Calendar
		{
			get
			{
				foreach (PageProperties page in Pages)
				{
					if (page is PageCalendarProperties)
						return (PageCalendarProperties)page;
				}

				return null;
			}
		}

		public PagePlaylistEditorProperties PlaylistEditor
		{
			get
			{
				foreach (PageProperties page in Pages)
				{
					if (page is PagePlaylistEditorProperties)
						return (PagePlaylistEditorProperties)page;
				}

				return null;
			}
		}

		public PagePlaybackViewerProperties PlaybackViewer
		{
			get
			{
				foreach (PageProperties page in Pages)
				{
					if (page is PagePlaybackViewerProperties)
						return (PagePlaybackViewerProperties)page;
				}

				return null;
			}
		}

		/// <summary>
		/// focusedItemChanged fires only when a different object is assigned. The object !=
		/// operator compares references here.
		/// </summary>
		public object FocusedItem
		{
			get { return focusedItem; }
			set
			{
				if (focusedItem != value)
				{
					focusedItem = value;
					if (focusedItemChanged != null)
						focusedItemChanged.Invoke();
				}
			}
		}

		public bool HasPlaybackViewer
		{
			get
			{
				foreach (PageProperties page in Pages)
				{
					if (page is PagePlaybackViewerProperties)
						return true;
				}

				return false;
			}
		}

		public bool HasPlaylistEditor
		{
			get
			{
				foreach (PageProperties page in Pages)
				{
					if (page is PagePlaylistEditorProperties)
						return true;
				}

				return false;
			}
		}

		public bool HasCalendar
		{
			get
			{
				foreach (PageProperties page in Pages)
				{
					if (page is PageCalendarProperties)
						return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Searches only the top-level Commands of page controls for one named ProgramClose. Macro
		/// commands and project-level command lists are not searched.
		/// </summary>
		public bool HasExitFunction
		{
			get
			{
				foreach (PageProperties page in Pages)
				{
					foreach (ControlProperties ctl in page.Controls)
					{
						foreach (IxvaraCommand cmd in ctl.Commands)
						{
							if (cmd.Name == "ProgramClose")
								return true;
						}
					}
				}

				return false;
			}
		}
		#endregion

		#region //--- methods ---//
		/// <summary>
		/// Only dest's devices are cleared first, from the last index down so each RemoveDeviceAt
		/// sees a valid index. Macros, pages, variables, timers, templates, iPhone floors and the
		/// other source lists are appended after whatever dest already holds. Each item goes
		/// through dest's insert methods without an undo step.
		/// </summary>
		public static void CopyProject(DesignerProject source, DesignerProject dest)
		{
			int DevicesCCount = dest.props.Devices.Count;
			for (int i = DevicesCCount - 1; i >= 0; i--)
			{
				dest.RemoveDeviceAt(i, false);
			}

			foreach (IxvaraDevice device in source.props.Devices)
			{
				dest.InsertDevice(device, dest.Devices.Count, false);
			}

			foreach (MacroFunction macro in source.props.MacroFunctions)
			{
				dest.InsertMacroFunction(macro, dest.props.MacroFunctions.Count, false);
			}

			// InsertPage makes the last page active on every call. The active index is set to the
			// source's value further down, and that value is ignored if it is out of range for
			// dest.
			foreach (PageProperties page in source.Pages)
			{
				dest.InsertPage(dest.props.Pages.Count, page, false);
			}

			foreach (SystemVariable variable in source.props.SystemVariables)
			{
				dest.InsertSystemVariable(variable, dest.props.SystemVariables.Count, false);
			}

			foreach (IxvaraTimer timer in source.props.Timers)
			{
				dest.InsertTimer(timer, dest.props.Timers.Count, false);
			}

			dest.AddTemplates(source.props.Templates);

			foreach (Floor _Floor in source.IPhoneStructure)
			{
				dest.IPhoneStructure.Add(_Floor);
			}

			foreach (IxvaraCommand hardwareCommand in source.props.HardwareCommands)
			{
				dest.InsertHardwareCommand(hardwareCommand, dest.Properties.HardwareCommands.Count, false);
			}

			foreach (IxvaraCommand onLoadCommand in source.props.OnLoadCommands)
			{
				dest.InsertOnLoadCommand(onLoadCommand, dest.props.OnLoadCommands.Count, false);
			}

			foreach (String audioFile in source.props.AudioFiles)
			{
				dest.InsertAudioFile(audioFile, dest.props.AudioFiles.Count, false);
			}

			foreach (ScheduledOperations scheduledCommands in source.props.ScheduledCommands)
			{
				dest.InsertScheduledCommand(scheduledCommands, dest.props.ScheduledCommands.Count, false);
			}

			dest.ActivePageIndex = source.ActivePageIndex;
			dest.props.AllowedCommandTypes = source.props.AllowedCommandTypes;
			dest.props.AllowPlaybackViewerListNavigation = source.props.AllowPlaybackViewerListNavigation;
			dest.props.CalendarTemplate = source.props.CalendarTemplate;
			dest.props.ListTemplate = source.props.ListTemplate;
			dest.props.CalendarTriggerStop = source.props.CalendarTriggerStop;
			dest.props.CalendarTriggerStopDuration = source.props.CalendarTriggerStopDuration;
			dest.props.CalendarStartEndAction = source.props.CalendarStartEndAction;
			dest.CompressImages = source.CompressImages;

			dest.props.DefaultImage = source.props.DefaultImage;
			dest.props.DefaultImageText = source.props.DefaultImageText;
			dest.props.IxvaraVersion = source.props.IxvaraVersion;
			dest.Design = source.Design;
			dest.DesignerVersionNumber = source.DesignerVersionNumber;
			dest.DesignerVersionString = source.DesignerVersionString;
			dest.EngineVersionNumber = source.EngineVersionNumber;
			dest.props.Name = source.props.Name;
			dest.props.FileName = source.props.FileName;
			dest.FocusedItem = source.FocusedItem;
			dest.GridColor = source.GridColor;
			dest.GridSize = source.GridSize;
			dest.IsAppleDevice = source.IsAppleDevice;
			dest.props.IsDigitalSignageSlave = source.props.IsDigitalSignageSlave;
			dest.props.JukeboxStartMarker = source.props.JukeboxStartMarker;

			// copy the controls calendar and list
			dest.props.CalendarTemplate = source.props.CalendarTemplate;
			dest.props.ListTemplate = source.props.ListTemplate;

			dest.props.MediaLogEnable = source.props.MediaLogEnable;
			dest.props.MediaLogFormat = source.props.MediaLogFormat;
			dest.props.MIX16x4ZonChas = source.props.MIX16x4ZonChas;
			dest.Name = source.Name;
			dest.props.NoImageOperation = source.props.NoImageOperation;
			dest.props.PlaylistEndMacroFunctionIndex = source.props.PlaylistEndMacroFunctionIndex;
			dest.props.PleaseStandByImage = source.props.PleaseStandByImage;
			dest.props.PleaseStandByOperation = source.props.PleaseStandByOperation;
			// Resolution goes through its setter, so when it differs every dest page is resized
			// and the zoom and page-count listeners fire.
			dest.Resolution = source.props.Resolution;
			dest.ShowCalendar = source.ShowCalendar;
			dest.ShowPlaybackViewer = source.ShowPlaybackViewer;
			dest.ShowPlaylistEditor = source.ShowPlaylistEditor;
			dest.props.ShowScheduledOperationsInCalendar = source.props.ShowScheduledOperationsInCalendar;
			dest.props.StartPageIndex = source.props.StartPageIndex;
			dest.props.TemporarySystemVariable = source.props.TemporarySystemVariable;
			dest.props.Triggers = source.props.Triggers;
			dest.UseJukebox = source.UseJukebox;
			dest.props.WaitTimeBetweenTLs = source.props.WaitTimeBetweenTLs;
			dest.props.WingsPlatinumConnectionIndex = source.props.WingsPlatinumConnectionIndex;
			dest.ZoomValue = source.ZoomValue;
			dest.CustomColors = source.CustomColors;
			// Cleared last because the insert methods and setters above set Invalidated to true.
			dest.Invalidated = false;
		}

		/// <summary>
		/// Reads a template list written by SaveTemplates, using the same binder as project
		/// loading. Any failure, including a missing file or a wrong root type, returns null.
		/// </summary>
		public static List<ControlTemplate> LoadTemplates(string path)
		{
			System.IO.Stream stream = null;
			List<ControlTemplate> _templates = new List<ControlTemplate>();

			// Deserialize the templates buffer
			try
			{
				stream = System.IO.File.Open(path, FileMode.Open);
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Binder = new SharedLibrary.Helper.ProjectSerializationBinder();
				_templates = (List<ControlTemplate>)formatter.Deserialize(stream);
				stream.Close();
				return _templates;
			}
			catch (Exception exc)
			{
				return null;
			}
			finally
			{
				if (stream != null)
					stream.Close();
			}
		}
		#endregion

		#region //--- project ---//
		/***
		 * Name: Save
		 * Parameters: (string) Speicherort
		 * Results: (bool) true wenn speichern erfolgreich
		 * Remarks: Projekt auf dem Speicherort Path speichern
		 */
		public bool Save(string path)
		{
			// The old file is deleted first because Serialize opens it with File.OpenWrite, which
			// would leave the trailing bytes of a longer previous file.
			Cursor.Current = Cursors.WaitCursor;

			if (System.IO.File.Exists(path))
				System.IO.File.Delete(path);

			bool succeeded = Serialize(path);

			if (succeeded)
			{
				// Digital signage slave projects also get a properties-only copy. String.Replace
				// changes every occurrence of .tcp in the path, not just the extension.
				if (this.Properties.IsDigitalSignageSlave)
				{
					SaveForDebugViewer(path.Replace(".tcp", ".tcpd"));
				}

				// Any path containing Backup, in a folder or a file name, skips clearing
				// Invalidated and the MRU update. A backup write therefore leaves the unsaved
				// state and the recent list untouched.
				if (!path.Contains("Backup"))	// for not saving some stuff in the backup thread
				{
					Invalidated = false;
					AddToMRU(path);
				}
			}

			Cursor.Current = Cursors.Default;
			return succeeded;
		}


		/***
		 * Name: SaveForDebugViewer
		 * Parameters: (string) Speicherort
		 * Results: (bool) true wenn speichern erfolgreich
		 * Remarks: Projekt auf dem Speicherort Path speichern
		 */
		public bool SaveForDebugViewer(string path)
		{
			// Writes only ProjectProperties through its own Serialize, deleting an existing file
			// first.
			if (System.IO.File.Exists(path))
				System.IO.File.Delete(path);

			return this.Properties.Serialize(path);
		}

		public bool SaveTemplates(List<ControlTemplate> templates, string path)
		{
			System.IO.Stream stream = null;

			// Serialize the templates buffer
			try
			{
				// FileMode.Create creates or truncates the file, so no delete is needed here.
				// Success means the file exists after writing; any exception returns false.
				stream = System.IO.File.Open(path, FileMode.Create);
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Serialize(stream, templates);
				stream.Close();
				return System.IO.File.Exists(path);
			}
			catch (Exception exc)
			{
				return false;
			}
			finally
			{
				if (stream != null)
					stream.Close();
			}
		}

		/***
		 * Name: AddToMRU
		 * Parameters: (string) Speicherort
		 * Results: Projekt in der Liste mit zuletzt verwendeten Projekten an letzter Stelle einfügen
		 */
		public void AddToMRU(string path)
		{
			// The path preview is never recorded. Entries equal to path are dropped, path is
			// appended as the newest, and the oldest entries are cut from the front down to
			// MaxMRUEntries. Example with maximum 3: [a,b,c] plus b gives [a,c,b]; adding d then
			// gives [a,c,b,d], and a is removed, leaving [c,b,d].
			if (!path.Equals("preview"))
			{
				List<string> tmp = new List<string>();
				foreach (string file in Program.Settings.MRU)
				{
					if (!file.Equals(path))
					{
						tmp.Add(file);
					}
				}
				Program.Settings.MRU = tmp;
				Program.Settings.MRU.Add(path);


				while (Program.Settings.MRU.Count > Program.Settings.MaxMRUEntries)
				{

					Program.Settings.MRU.RemoveAt(0);
				}
			}
		}
		#endregion

		#region //--- cut/copy/paste ---//
		public void Cut()
		{
			// alreadyPasted false lets the first paste after a cut keep the original control Ids,
			// since the originals are removed from the page. Later pastes get new Ids.
			alreadyPasted = false;
			bool lockedObjects = false;

			try
			{
				// If any selected object is locked or is an SCDesignBed, nothing is cut and an
				// error box is shown. A missing active page throws, and the empty catch swallows
				// it.
				List<SCObject> objs = ActivePage.SelectedObjects;
				foreach (SCObject selectedObject in objs)
					if (selectedObject.LockPositionAndSize || selectedObject is SCDesignBed)
						lockedObjects = true;

				if (!lockedObjects)
				{
					if (objs.Count > 0)
					{
						// Passing true keeps the clipboard data after the application exits.
						// PasteDistance 0 makes the first paste on the same page land at the
						// original position.
						Clipboard.SetDataObject(new DataObject(objs), true);
						PasteDistance = 0;
						List<ControlProperties> props = new List<ControlProperties>();
						List<int> positions = new List<int>();
						cutOrCopyPageIndex = ActivePageIndex;

						foreach (Control selectedObject in objs)
						{
							if (!((SCObject)selectedObject).LockPositionAndSize)
							{
								// Each entry goes to the front, so props and positions end up in
								// reverse selection order. A control that RemoveControl refuses is
								// taken back out of both lists.
								props.Insert(0, ((SCObject)selectedObject).Properties);
								positions.Insert(0, ActivePage.Properties.Controls.IndexOf(((SCObject)selectedObject).Properties));
								if (!ActivePage.RemoveControl(selectedObject, false))
								{
									props.RemoveAt(0);
									positions.RemoveAt(0);
								}
							}
						}

						Program.CurrentProject.FocusedItem = ActivePage;
						ActivePage.CallPageChangedEvent(true);

						// The undo step holds the page index, the removed properties and their
						// former positions in Controls. It is added only when something was
						// removed.
						if (props.Count > 0)
							Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep
								(TCUndoBuffer.TCUndoStep.UndoStepType.ObjectsRemoved,
								new List<object> { ActivePageIndex, props, positions }));
					}
				}
				else
				{
					MessageBox.Show(RM.GetString("OBJECT_LOCKED"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			catch
			{
				// There are no items selected.
			}
		}

		public void Copy()
		{
			// Copy leaves the controls in place, so every paste must assign new Ids, which
			// alreadyPasted true ensures. PasteDistance DIST offsets the first paste on the same
			// page by DIST on both axes.
			alreadyPasted = true;
			bool lockedObjects = false;

			try
			{
				List<SCObject> objs = ActivePage.SelectedObjects;
				foreach (SCObject selectedObject in objs)
				{
					if (selectedObject.LockPositionAndSize || selectedObject is SCDesignBed)
					{
						lockedObjects = true;
					}
				}

				if (!lockedObjects)
				{
					if (objs.Count > 0)
					{
						Clipboard.SetDataObject(new DataObject(objs), false);
						cutOrCopyPageIndex = ActivePageIndex;
						PasteDistance = DIST;
					}
				}
				else
				{
					MessageBox.Show(RM.GetString("OBJECT_LOCKED"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			catch
			{
				// There are no items selected.
			}
		}

		public void Paste()

		{
			// A null clipboard result becomes an empty DataObject, so the type check below fails
			// without an exception.
			IDataObject iData = Clipboard.GetDataObject() ?? new DataObject();

			if (iData.GetDataPresent(typeof(List<SCObject>)))
			{
				if (ActivePage != null)
				{
					ActivePage.UnselectAllObjects();
					List<SCObject> objs = iData.GetData(typeof(List<SCObject>)) as List<SCObject>;

					List<ControlProperties> props = new List<ControlProperties>();

					// Objects are added from last to first. Each gets RemoteIndex 0, has commands
					// for missing devices removed, gets a name not yet used, and gets a new Id
					// unless this is the first paste after a cut.
					for (int i = objs.Count - 1; i >= 0; i--)
					{
						SCObject obj = objs[i];

						props.Add(obj.Properties);

						obj.RemoteIndex = 0;
						CorrectObjectEvents(obj);
						obj.Name = CreateDistinctObjectName(obj.Name, true);

						if (alreadyPasted)
							obj.Id = this.props.CreateUniqueId();

						alreadyPasted = true;
						obj.Selected = true;

						// The offset applies only when pasting into the page the objects came
						// from. PasteDistance grows by DIST after each paste. After a copy,
						// repeated pastes land at DIST, twice DIST, three times DIST from the
						// source; after a cut, at 0, DIST, twice DIST.
						if (cutOrCopyPageIndex == ActivePageIndex)
							obj.RealLocation = new Point(obj.RealLocation.X + PasteDistance, obj.RealLocation.Y + PasteDistance);
						
						obj.ForceImageRegeneration = true;
						ActivePage.AddControl(obj, false);
					}

					// One undo step covers the whole paste, recording the page index and the
					// pasted properties.
					Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep
						(TCUndoBuffer.TCUndoStep.UndoStepType.ObjectsInserted,
						new List<object> { ActivePageIndex, props }));

					PasteDistance += DIST;

					if (objs.Count > 0)
						FocusedItem = objs[0];

					if (objs.Count == 0)
						objs[0].Focus();

					ActivePage.CallPageChangedEvent(true);
				}
			}
		}

		/// <summary>
		/// Drops commands whose ConnectionIndex is not below the device count of
		/// Program.CurrentProject; with 4 devices, a command bound to index 4 or higher is removed.
		/// Removals are gathered first because changing the list inside its own foreach would
		/// throw. On any exception the command list is replaced by an empty one.
		/// </summary>
		private void CorrectObjectEvents(SCObject obj)
		{
			try
			{
				if (obj != null && obj.Commands != null)
				{
					List<IxvaraCommand> deleteCommands = new List<IxvaraCommand>();
					foreach (IxvaraCommand cmd in obj.Commands)
					{
						if (cmd.ConnectionIndex >= Program.CurrentProject.Devices.Count)
						{
							deleteCommands.Add(cmd);
						}
					}

					foreach (IxvaraCommand cmd in deleteCommands)
					{
						obj.Commands.Remove(cmd);
					}
				}
			}
			catch (Exception exc)
			{
				obj.Commands = new List<IxvaraCommand>();
			}
		}

		/// <summary>
		/// Moves an object that starts at or beyond the right or bottom edge of the resolution to
		/// the centre of that axis, then scales by the zoom. Example: width 800, object width 200
		/// and X 900 give x 300, and at zoom 150 RealLocation.X becomes 450. When one axis changes,
		/// the other axis keeps its Location value but is scaled as well.
		/// </summary>
		private void CheckObjectLocation(SCObject obj)
		{
			bool changed = false;
			int x = (obj.Location.X);
			int y = (obj.Location.Y);

			if (obj.Location.X >= props.Resolution.Width)
			{
				changed = true;
				x = (props.Resolution.Width - obj.Size.Width) / 2;
			}
			if (obj.Location.Y >= props.Resolution.Height)
			{
				changed = true;
				y = (props.Resolution.Height - obj.Size.Height) / 2;
			}

			if (changed)
			{
				double zoomFactor = ((double)ZoomValue / 100);
				x = (int)(x * zoomFactor);
				y = (int)(y * zoomFactor);
				obj.RealLocation = new Point(x, y);
			}
		}
		#endregion

		#region //--- pages ---//
		/// <summary>
		/// A null page is ignored. The page is inserted at index, but the last page becomes active
		/// afterwards, which is the inserted page only when index equals the old page count.
		/// </summary>
		public void InsertPage(int index, PageProperties page, bool addToUndoBuffer)
		{
			if (page != null)
			{
				Invalidated = true;
				Pages.Insert(index, page);

				if (addToUndoBuffer)
					Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.PageInserted,
						new List<object> { index, page }));

				if (pageAmountChanged != null)
					pageAmountChanged.Invoke();

				ActivePageIndex = Pages.Count - 1;
			}
		}

		/// <summary>
		/// Adds changeValue to every PageJump target at or above index. This covers hardware
		/// commands, on-load commands, timers, macro functions, system variables including their
		/// value source command, scheduled operations and all page controls. Example with index 3
		/// and changeValue -1: targets 3 and 5 become 2 and 4, and target 2 stays.
		/// </summary>
		private void UpdatePageJumpIndizes(int index, int changeValue)
		{
			if (this.Properties.HardwareCommands != null)
			{
				foreach (IxvaraCommand command in this.Properties.HardwareCommands)
				{
					// Because of the else branch, a command's macro list is checked only when the
					// command itself was not shifted.
					if (command.Name.Equals("PageJump") && (int)command.Parameters[0].Value >= index)
					{
						command.Parameters[0].Value = (int)command.Parameters[0].Value + changeValue;
					}
					else if (command.MakroCommands != null)
					{
						foreach (IxvaraCommand macroCommand in command.MakroCommands)
						{
							if (macroCommand.Name.Equals("PageJump") && (int)macroCommand.Parameters[0].Value >= index)
							{
								macroCommand.Parameters[0].Value = (int)macroCommand.Parameters[0].Value + changeValue;
							}
						}
					}
				}
			}

			if (this.Properties.OnLoadCommands != null)
			{
				foreach (IxvaraCommand command in this.Properties.OnLoadCommands)
				{
					if (command.Name.Equals("PageJump") && (int)command.Parameters[0].Value >= index)
					{
						command.Parameters[0].Value = (int)command.Parameters[0].Value + changeValue;
					}
					else if (command.MakroCommands != null)
					{
						foreach (IxvaraCommand macroCommand in command.MakroCommands)
						{
							if (macroCommand.Name.Equals("PageJump") && (int)macroCommand.Parameters[0].Value >= index)
							{
								macroCommand.Parameters[0].Value = (int)macroCommand.Parameters[0].Value + changeValue;
							}
						}
					}
				}
			}

			if (this.Properties.Timers != null)
			{
				foreach (IxvaraTimer timer in this.Properties.Timers)
				{
					foreach (IxvaraCommand command in timer.Commands)
					{
						if (command.Name.Equals("PageJump") && (int)command.Parameters[0].Value >= index)
						{
							command.Parameters[0].Value = (int)command.Parameters[0].Value + changeValue;
						}
						else if (command.MakroCommands != null)
						{
							foreach (IxvaraCommand macroCommand in command.MakroCommands)
							{
								if (macroCommand.Name.Equals("PageJump") && (int)macroCommand.Parameters[0].Value >= index)
								{
									macroCommand.Parameters[0].Value = (int)macroCommand.Parameters[0].Value + changeValue;
								}
							}
						}
					}
				}
			}

			if (this.Properties.MacroFunctions != null)
			{
				foreach (MacroFunction macroFct in this.Properties.MacroFunctions)
				{
					foreach (IxvaraCommand command in macroFct.Commands)
					{
						if (command.Name.Equals("PageJump") && (int)command.Parameters[0].Value >= index)
						{
							command.Parameters[0].Value = (int)command.Parameters[0].Value + changeValue;
						}
						else if (command.MakroCommands != null)
						{
							foreach (IxvaraCommand macroCommand in command.MakroCommands)
							{
								if (macroCommand.Name.Equals("PageJump") && (int)macroCommand.Parameters[0].Value >= index)
								{
									macroCommand.Parameters[0].Value = (int)macroCommand.Parameters[0].Value + changeValue;
								}
							}
						}
					}
				}
			}

			if (this.Properties.SystemVariables != null)
			{
				foreach (SystemVariable sysVar in this.Properties.SystemVariables)
				{
					if (sysVar.ValueSourceCommand != null &&
						sysVar.ValueSourceCommand.Name.Equals("PageJump") && (int)sysVar.ValueSourceCommand.Parameters[0].Value >= index)
					{
						sysVar.ValueSourceCommand.Parameters[0].Value = (int)sysVar.ValueSourceCommand.Parameters[0].Value + changeValue;
					}
					foreach (IxvaraCommand command in sysVar.Commands)
					{
						if (command.Name.Equals("PageJump") && (int)command.Parameters[0].Value >= index)
						{
							command.Parameters[0].Value = (int)command.Parameters[0].Value + changeValue;
						}
						else if (command.MakroCommands != null)
						{
							foreach (IxvaraCommand macroCommand in command.MakroCommands)
							{
								if (macroCommand.Name.Equals("PageJump") && (int)macroCommand.Parameters[0].Value >= index)
								{
									macroCommand.Parameters[0].Value = (int)macroCommand.Parameters[0].Value + changeValue;
								}
							}
						}
					}
				}
			}

			if (this.Properties.ScheduledCommands != null)
			{
				foreach (ScheduledOperations schedOps in this.Properties.ScheduledCommands)
				{
					foreach (IxvaraCommand command in schedOps.Commands)
					{
						if (command.Name.Equals("PageJump") && (int)command.Parameters[0].Value >= index)
						{
							command.Parameters[0].Value = (int)command.Parameters[0].Value + changeValue;
						}
						else if (command.MakroCommands != null)
						{
							foreach (IxvaraCommand macroCommand in command.MakroCommands)
							{
								if (macroCommand.Name.Equals("PageJump") && (int)macroCommand.Parameters[0].Value >= index)
								{
									macroCommand.Parameters[0].Value = (int)macroCommand.Parameters[0].Value + changeValue;
								}
							}
						}
					}
				}
			}

			foreach (PageProperties page in Pages)
			{
				foreach (ControlProperties ctrl in page.Controls)
				{
					foreach (IxvaraCommand command in ctrl.Commands)
					{
						if (command.Name.Equals("PageJump") && (int)command.Parameters[0].Value >= index)
						{
							command.Parameters[0].Value = (int)command.Parameters[0].Value + changeValue;
						}
						else if (command.MakroCommands != null)
						{
							foreach (IxvaraCommand macroCommand in command.MakroCommands)
							{
								if (macroCommand.Name.Equals("PageJump") && (int)macroCommand.Parameters[0].Value >= index)
								{
									macroCommand.Parameters[0].Value = (int)macroCommand.Parameters[0].Value + changeValue;
								}
							}
						}
					}
				}
			}
		}

		/***
		 * Name: RemovePageAt
		 * Parameters: (int) index Seiten-Index
		 *			   (bool) addToUndoBuffer
		 * Results: (bool) true wenn entfernen erfolgreich
		 * Remarks: Seite mit dem Index index entfernen
		 */
		public bool RemovePageAt(int index, bool addToUndoBuffer, bool useAreYouSureDialog)
		{
			// When PageUsage is not empty, the removal is refused with a message listing the
			// places that use the page. Once the page is unused the method returns true, even when
			// the user answers No in the dialog.
			if (index >= 0 && index < Pages.Count)
			{
				PageProperties page = Pages[index];

				List<string> usage = PageUsage(index);
				if (usage.Count == 0)
				{
					Boolean deletePage = true;
					if (useAreYouSureDialog)
						if (MessageBox.Show(RM.GetString("DELETE_PAGE_1") + page.Name + RM.GetString("DELETE_PAGE_2"),
							RM.GetString("DELETE_PAGE_TITLE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
							deletePage = false;

					if (deletePage)
					{
						Invalidated = true;
						// Targets are shifted right after the removal so PageJumps to later pages
						// still reach the same page.
						Pages.RemoveAt(index);

						UpdatePageJumpIndizes(index, -1);

						if (addToUndoBuffer)
							Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.PageRemoved,
								new List<object> { index, page }));

						if (pageAmountChanged != null)
							pageAmountChanged.Invoke();

						// The start page moves down one when it lay after the removed page, or was
						// the removed page and not page 0. Start 4 with page 2 removed gives 3;
						// start 2 with page 2 removed gives 1; start 0 with page 0 removed stays
						// 0. The page now at StartPageIndex is marked IsActive.
						if (this.Properties.StartPageIndex > index || (this.Properties.StartPageIndex == index && this.Properties.StartPageIndex > 0))
						{
							this.Properties.StartPageIndex--;
							this.Properties.Pages[this.Properties.StartPageIndex].IsActive = true;
						}

						// The previous page becomes active. Removing page 0 keeps index 0 and
						// fires selectionOfPageChanged explicitly. If no page is left, the
						// ActivePageIndex setter ignores 0 as out of range.
						if (index != 0)
							index--;
						else
						{
							if (selectionOfPageChanged != null)
								selectionOfPageChanged.Invoke();
						}

						ActivePageIndex = index;
					}

					return true;
				}
				else
				{
					string usageString = RM.GetString("ERROR_CANNOT_DELETE_PAGE_USED") + "\r\n\r\n";
					foreach (string str in usage)
					{
						usageString += str + "\r\n";
					}
					MessageBox.Show(usageString);
				}
			}

			return false;
		}
		#endregion

		#region //--- devices ---//
		/// <summary>
		/// A null device is ignored. Otherwise it is inserted at insertIndex, an undo step with
		/// position and device is added when asked, and devicesChanged fires.
		/// </summary>
		public void InsertDevice(IxvaraDevice device, int insertIndex, bool addToUndoBuffer)
		{
			if (device != null)
			{
				Invalidated = true;
				Devices.Insert(insertIndex, device);

				if (addToUndoBuffer)
					Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.DeviceInserted,
						new List<object> { insertIndex, device }));

				if (devicesChanged != null)
					devicesChanged.Invoke();
			}
		}
		public void UpdateDevice(int index, IxvaraDevice device, bool addToUndoBuffer)
		{
			if (device != null)
			{
				Invalidated = true;

				// The undo step is recorded before the assignment so it captures the device being
				// replaced.
				if (addToUndoBuffer)
					Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.DeviceChanged,
						new List<object> { index, Devices[index] }));

				Devices[index] = device;

				if (devicesChanged != null)
					devicesChanged.Invoke();
			}
		}
		#endregion
	}
}
