/*
 * Holds a project's settings as public fields, with its pages, events, connections, media and
 * schedules kept as untyped object arrays. The dispose methods only drop references to some of
 * those arrays.
 */
using System;
namespace scdesigner
{
	public class SCProjectXML : IDisposable
	{
		public int Active;
		public string Name;
		public int DesignerVersionNumber;
		public int PageCount;
		public int ResolutionX;
		public int ResolutionY;
		public int StartPage;
		public bool ShowScheduledOperationsInCalendar = false;
		/// <summary>
		/// An empty array of object arrays stored as object[], so Pages, Events and Connections
		/// start non-null and empty rather than null.
		/// </summary>
		public object[] Pages = new object[0][];
		public object[] Events = new object[0][];
		public object[] Connections = new object[0][];
		public string DesignerVersionString = "";
		public int CalendarStartEndAction;
		public int CalendarTriggerStop;
		public object[] CalendarRenderer;	// [Time, CalendarID, RendererID]
		public int[] Widths;
		public object[] ProjectImages = new object[0];
		public object[] Audio = new object[0];
		public int WaitTimeBetweenTLs;
		public int CalendarTriggerStopDuration;
		public object[] Timers = new object[0];
		public int NoImageOperation = 0;
		public int DefaultImageIndex;
		public object[] ScheduledOperations = new object[0];
		public object[] MacroFunctions;
		public object[] SystemVariables = new object[0];
		public bool MediaLogEnable = false;
		public bool AllowPlaybackViewerListNavigation = true;
		public string MediaLogFormat = "CSV";
		public int JukeboxStartMarker=253;
		public int JukeboxTimeout;
		public int PlaylistEndMacroFunction = -1;
		public bool ShowCalendar = false;
		public bool ShowPlaybackViewer = false;
		public bool ShowPlaylistEditor = false;
		public int WingsPlatinumConnectionIndex;
		public string ListBackground;
		public string ListText;
		public string ListTextInactive;
		public string ListFontName;
		public float ListFontSize;
		public int ListFontStyle;
		private bool disposed;
		
		public SCProjectXML()
		{
			
		}
		/// <summary>
		/// Runs only if Dispose() was never called, because Dispose() suppresses finalization.
		/// </summary>
		~SCProjectXML()
		{
			Dispose(false);
		}
		public void Dispose()
		{ 
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The disposing flag is not read, so both paths clear the same fields.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// Only the first call clears the arrays. After that, the listed fields are null and
			// readers must check for it.
			if (!this.disposed)
			{
				Pages = null;
				Events = null;
				Connections = null;
				ProjectImages = null;
				Audio = null;
				Timers = null;
				ScheduledOperations = null;
			}
			this.disposed = true;
		}
	}
}
