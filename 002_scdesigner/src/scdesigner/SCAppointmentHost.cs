using System;
using Calendar;

namespace scdesigner
{
	/// <summary>
	/// What a calendar appointment does in the designer: its title names a playlist of the
	/// project or a Wings Platinum timeline; the start plays it (looping as the appointment says),
	/// the end stops it.
	/// </summary>
	public class SCAppointmentHost : IAppointmentHost
	{
		public bool IsPlaylistOrTimeline(string title)
		{
			return FindPlaylist(title) != null || FindTimeline(title) != null;
		}

		public void ExecuteStartEvents(Appointment appointment)
		{
			SCWingsPlatinumPlaylist playlist = FindPlaylist(appointment.Title);
			if (playlist != null)
			{
				playlist.ParentAppointment = appointment;
				playlist.Stopped = false;
				playlist.Play(true);
				return;
			}
			SCWingsPlatinumTimeline timeline = FindTimeline(appointment.Title);
			if (timeline != null)
			{
				timeline.Play(true);
			}
		}

		public void ExecuteEndEvents(Appointment appointment)
		{
			SCProject project = SCDesigner.Project;
			if (project == null || project.ParentWP == null) return;
			if (project.ParentWP.CurrentPlayingPlaylist != null)
			{
				project.ParentWP.CurrentPlayingPlaylist.Stop();
				project.ParentWP.CurrentPlayingPlaylist = null;
			}
			else if (FindTimeline(appointment.Title) != null)
			{
				project.Connections[project.WingsPlatinumConnectionIndex].Send(SCWings.Stop.Value);
			}
		}

		private static SCWingsPlatinumPlaylist FindPlaylist(string title)
		{
			SCProject project = SCDesigner.Project;
			if (project == null || title == null) return null;
			try
			{
				foreach (SCWingsPlatinumPlaylist playlist in project.Playlists)
				{
					if (playlist.Name == title) return playlist;
				}
			}
			catch (Exception)
			{
				// a project without playlist editor holds no playlists
			}
			return null;
		}

		private static SCWingsPlatinumTimeline FindTimeline(string title)
		{
			SCProject project = SCDesigner.Project;
			if (project == null || title == null || project.ParentWP == null) return null;
			foreach (SCWingsPlatinumTimeline timeline in project.ParentWP.Timelines)
			{
				if (timeline.Name == title) return timeline;
			}
			return null;
		}
	}
}
