// Stands in for the Appointment class of the Calendar DayView control library, with the series,
// weekday and playlist members the designer's calendar pages use.
using System;
using System.Drawing;

namespace Calendar
{
	/// <summary>
	/// What the program behind the calendar does for an appointment: it tells whether a title names
	/// a playlist or timeline, and runs the appointment's start and end events.
	/// </summary>
	public interface IAppointmentHost
	{
		bool IsPlaylistOrTimeline(string title);
		void ExecuteStartEvents(Appointment appointment);
		void ExecuteEndEvents(Appointment appointment);
	}

	/// <summary>
	/// One entry of the day view. A series keeps its weekdays as flags; Weekdays gives them as a
	/// string of DayOfWeek numbers (Sunday is 0), as the pages match them.
	/// </summary>
	public class Appointment
	{
		/// <summary>
		/// Set by the program; without it no title counts as a playlist and no events run.
		/// </summary>
		public static IAppointmentHost Host;

		private string title = "No Playlist selected";
		private bool loop;
		private bool playlistOrTimelineSet;

		public DateTime StartDate;
		public DateTime EndDate;
		public Color Color = Color.White;
		public Color BorderColor = Color.Blue;
		public Color TextColor = Color.Black;
		public bool Locked;

		public Appointment ParentSeriesAppointment;
		public bool Series;
		public bool Monday;
		public bool Tuesday;
		public bool Wednesday;
		public bool Thursday;
		public bool Friday;
		public bool Saturday;
		public bool Sunday;
		public string ExcludedDays = "";
		public DateTime ExpirationDate = DateTime.Now.Date;
		public bool ExpirationDateUsed;
		public bool StartEventsExecuted;
		public bool EndEventsExecuted;

		/// <summary>
		/// Setting the title looks up again whether it names a playlist or timeline.
		/// </summary>
		public string Title
		{
			get { return title; }
			set
			{
				title = value;
				playlistOrTimelineSet = Host != null && value != null && Host.IsPlaylistOrTimeline(value);
			}
		}

		public bool Loop
		{
			get { return loop; }
			set { loop = value; }
		}

		public bool PlaylistOrTimelineSet
		{
			get { return playlistOrTimelineSet; }
		}

		public string Weekdays
		{
			get
			{
				string days = "";
				if (Sunday) days += (int)DayOfWeek.Sunday;
				if (Monday) days += (int)DayOfWeek.Monday;
				if (Tuesday) days += (int)DayOfWeek.Tuesday;
				if (Wednesday) days += (int)DayOfWeek.Wednesday;
				if (Thursday) days += (int)DayOfWeek.Thursday;
				if (Friday) days += (int)DayOfWeek.Friday;
				if (Saturday) days += (int)DayOfWeek.Saturday;
				return days;
			}
		}

		/// <summary>
		/// The time span as shown under the title, e.g. "09:00 - 10:30".
		/// </summary>
		public string DateRange
		{
			get { return StartDate.ToShortTimeString() + " - " + EndDate.ToShortTimeString(); }
		}

		public void ExecuteStartEvents()
		{
			if (Host != null) Host.ExecuteStartEvents(this);
		}

		public void ExecuteEndEvents()
		{
			if (Host != null) Host.ExecuteEndEvents(this);
		}
	}
}
