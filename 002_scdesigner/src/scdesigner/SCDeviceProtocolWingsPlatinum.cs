using System;
using System.Text;

namespace scdesigner
{
	/// <summary>
	/// Wings Platinum connects to the designer, which is the TCP server. Commands go out as the
	/// bytes of the SCWings events ({code, 0, parameters}). Each answer starts with the code of the
	/// Get command it answers, followed by its value:
	/// 76 status byte; 86 major, minor, revision; 87 loop flag; 88 locator position and 89 current
	/// timeline remote index, offset, duration (milliseconds, 4 bytes, most significant first);
	/// 84 text of the last error or warning; 90/91/92 slave id (4 bytes) then name, IP (text) or
	/// status byte; 93 one timeline: remote index, offset, duration, name.
	/// </summary>
	public class SCDeviceProtocolWingsPlatinum : SCDeviceProtocol
	{
		public const int STATUS_APPLICATION_INACTIVE = -1;

		public int ApplicationStatus = STATUS_APPLICATION_INACTIVE;
		public int Version = 0;
		public string VersionString = "";
		public string RevisionString = "";
		public string LastErrorOrWarningString = "";
		public double LocatorPosition;
		public int CurrentTimeline = -1;
		public double CurrentTimelineOffset;
		public double CurrentTimelineDuration;
		public bool LoopCurrentTimeline = false;
		public bool IgnoreOnFinish = false;
		public SCWingsPlatinumPlaylist CurrentPlayingPlaylist;
		public SCWingsPlatinumTimeline[] Timelines = new SCWingsPlatinumTimeline[0];
		private SCWingsSlave[] Slaves = new SCWingsSlave[0];

		public override void Initialize()
		{
			ApplicationStatus = STATUS_APPLICATION_INACTIVE;
		}

		public override byte[] ProcessOutput(byte[] bytes_out)
		{
			return bytes_out;
		}

		public override void ProcessInput(byte[] bytes_in)
		{
			if (bytes_in == null || bytes_in.Length < 2) return;
			switch (bytes_in[0])
			{
				case 76:
					SetApplicationStatus(bytes_in[1]);
					break;
				case 84:
					LastErrorOrWarningString = Text(bytes_in, 1);
					break;
				case 86:
					if (bytes_in.Length >= 4)
					{
						Version = bytes_in[1] * 100 + bytes_in[2];
						VersionString = bytes_in[1] + "." + bytes_in[2].ToString("00");
						RevisionString = "." + bytes_in[3];
					}
					break;
				case 87:
					LoopCurrentTimeline = bytes_in[1] != 0;
					break;
				case 88:
					LocatorPosition = Milliseconds(bytes_in, 1);
					break;
				case 89:
					if (bytes_in.Length >= 10)
					{
						CurrentTimeline = bytes_in[1];
						CurrentTimelineOffset = Milliseconds(bytes_in, 2);
						CurrentTimelineDuration = Milliseconds(bytes_in, 6);
					}
					break;
				case 90:
				case 91:
				case 92:
					if (bytes_in.Length >= 6)
					{
						SCWingsSlave slave = FindSlave((int)Milliseconds(bytes_in, 1, 1));
						if (slave.Id < 0)
						{
							slave.Id = (int)Milliseconds(bytes_in, 1, 1);
							Slaves = Slaves.add(slave);
						}
						if (bytes_in[0] == 90) slave.Name = Text(bytes_in, 5);
						else if (bytes_in[0] == 91) slave.IP = Text(bytes_in, 5);
						else slave.Status = bytes_in.Length > 5 ? bytes_in[5] : 0;
					}
					break;
				case 93:
					if (bytes_in.Length >= 10)
					{
						SCWingsPlatinumTimeline timeline = new SCWingsPlatinumTimeline(bytes_in[1], Text(bytes_in, 10), Milliseconds(bytes_in, 2), Milliseconds(bytes_in, 6));
						SCWingsPlatinumTimeline[] list = new SCWingsPlatinumTimeline[0];
						foreach (SCWingsPlatinumTimeline t in Timelines)
						{
							if (t.RemoteIndex != timeline.RemoteIndex) list = list.add(t);
						}
						Timelines = list.add(timeline);
					}
					break;
			}
		}

		/// <summary>
		/// A timeline that stops playing advances the playlist playing it, unless the stop was
		/// caused by starting another timeline (IgnoreOnFinish).
		/// </summary>
		private void SetApplicationStatus(int status)
		{
			int before = ApplicationStatus;
			ApplicationStatus = status;
			if (before == (int)SCWingsApplicationStatus.Play && status == (int)SCWingsApplicationStatus.Stopped)
			{
				if (IgnoreOnFinish)
				{
					IgnoreOnFinish = false;
				}
				else if (CurrentPlayingPlaylist != null && !CurrentPlayingPlaylist.Stopped)
				{
					CurrentPlayingPlaylist.PlayNext();
					UpdatePlaybackViewer();
				}
			}
		}

		public SCWingsSlave FindSlave(long id)
		{
			foreach (SCWingsSlave slave in Slaves)
			{
				if (slave.Id == id) return slave;
			}
			SCWingsSlave unknown = new SCWingsSlave();
			unknown.Id = -1;
			return unknown;
		}

		public void UpdatePlaybackViewer()
		{
			if (SCDesigner.Project != null && SCDesigner.App != null && SCDesigner.Project.UpdatePlaybackViewerDelegate != null)
			{
				SCDesigner.App.BeginInvoke(SCDesigner.Project.UpdatePlaybackViewerDelegate);
			}
		}

		public override void Shutdown()
		{
			ApplicationStatus = STATUS_APPLICATION_INACTIVE;
			CurrentPlayingPlaylist = null;
		}

		private static double Milliseconds(byte[] bytes, int start)
		{
			return Milliseconds(bytes, start, 1000);
		}

		private static double Milliseconds(byte[] bytes, int start, int divisor)
		{
			if (bytes.Length < start + 4) return 0;
			long value = ((long)bytes[start] << 24) | ((long)bytes[start + 1] << 16) | ((long)bytes[start + 2] << 8) | bytes[start + 3];
			return (double)value / divisor;
		}

		private static string Text(byte[] bytes, int start)
		{
			if (bytes.Length <= start) return "";
			return Encoding.Default.GetString(bytes, start, bytes.Length - start).TrimEnd('\0');
		}
	}
}
