using System;
using System.Windows.Forms;

namespace scdesigner
{
	/// <summary>
	/// A timeline of the Wings Platinum project, known by its remote index. Offset and duration
	/// are in seconds. Playing it sends the Play command with the timeline's remote index.
	/// </summary>
	[Serializable]
	public class SCWingsPlatinumTimeline
	{
		public string Name = "";
		public int RemoteIndex;
		public double OffsetStart;
		public double Duration;
		[NonSerialized]
		public ListViewItem ListViewItem;
		public SCWingsPlatinumPlaylist ParentPlaylist;

		public SCWingsPlatinumTimeline()
		{
		}

		public SCWingsPlatinumTimeline(int RemoteIndex, string Name, double OffsetStart, double Duration)
		{
			this.RemoteIndex = RemoteIndex;
			this.Name = Name;
			this.OffsetStart = OffsetStart;
			this.Duration = Duration;
		}

		public SCWingsPlatinumTimeline Clone()
		{
			SCWingsPlatinumTimeline clone = new SCWingsPlatinumTimeline(RemoteIndex, Name, OffsetStart, Duration);
			clone.ParentPlaylist = ParentPlaylist;
			return clone;
		}

		public void UpdateListViewItem()
		{
			string[] columns = new string[] { Name, ParseTime(Duration - OffsetStart) };
			if (ListViewItem == null)
			{
				ListViewItem = new ListViewItem(columns, 91);
			}
			else
			{
				ListViewItem.SubItems[0].Text = columns[0];
				ListViewItem.SubItems[1].Text = columns[1];
			}
		}

		/// <summary>
		/// Sends Play (code 5) for this timeline to the project's Wings Platinum connection. With
		/// reset, a finish of the timeline playing before does not advance a playlist.
		/// </summary>
		public void Play(bool reset)
		{
			if (SCDesigner.Project == null || SCDesigner.Project.WingsPlatinumConnectionIndex < 0) return;
			SCDeviceConnectionController controller = SCDesigner.Project.Connections[SCDesigner.Project.WingsPlatinumConnectionIndex];
			SCDeviceProtocolWingsPlatinum protocol = controller.Connection == null ? null : controller.Connection.DeviceProtocol as SCDeviceProtocolWingsPlatinum;
			if (protocol != null)
			{
				if (reset && protocol.ApplicationStatus != SCDeviceProtocolWingsPlatinum.STATUS_APPLICATION_INACTIVE)
				{
					protocol.IgnoreOnFinish = true;
				}
				protocol.CurrentTimeline = RemoteIndex;
				protocol.CurrentTimelineOffset = OffsetStart;
				protocol.CurrentTimelineDuration = Duration;
			}
			controller.Send(new byte[] { 5, 0, (byte)RemoteIndex, 0, 0 });
		}

		/// <summary>
		/// Seconds as hh:mm:ss; the fraction is cut off.
		/// </summary>
		public static string ParseTime(double p)
		{
			int hours = (int)Math.Floor(p / 3600);
			int minutes = (int)Math.Floor(p / 60) - hours * 60;
			int seconds = (int)(p - hours * 3600 - minutes * 60);
			return hours.ToString("00") + ":" + minutes.ToString("00") + ":" + seconds.ToString("00");
		}
	}

	/// <summary>
	/// State of the Wings Platinum application as it reports it.
	/// </summary>
	public enum SCWingsApplicationStatus : int
	{
		Stopped = 0,
		Play = 1,
		Pause = 2,
		Record = 3,
		RecordPause = 4,
		Busy = 5,
	}

	/// <summary>
	/// State of a slave computer of a Wings Platinum network.
	/// </summary>
	public enum SCWingsPlayerStatus : long
	{
		Offline = 0,
		Online = 1,
	}

	/// <summary>
	/// A slave computer of the Wings Platinum network.
	/// </summary>
	public class SCWingsSlave
	{
		public int Id;
		public string Name = "";
		public string IP = "";
		public long Status = (long)SCWingsPlayerStatus.Offline;

		public string StatusText
		{
			get { return ((SCWingsPlayerStatus)Status).ToString(); }
		}
	}

	/// <summary>
	/// Audio, fader and switch values collected from Wings Platinum while connections run.
	/// </summary>
	[Serializable]
	public class SCWingsData
	{
	}
}
