/*
 * Holds an ordered list of timelines for one project and plays them one at a time through the
 * WingsPlatinum connection. CurrentPlayingIndex selects the timeline: Play either starts it and
 * registers this playlist as the protocol's current one, or calls OnFinish once the index passes
 * the end. OnFinish clears that registration and restarts from index 0 when the owning appointment
 * loops or, if there is no appointment, when the protocol's LoopCurrentTimeline is set.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
namespace scdesigner
{	
	public class SCWingsPlatinumPlaylist
	{
		public string ProjectName = "";
        public SCWingsPlatinumTimeline[] Timelines = new SCWingsPlatinumTimeline[0];
        public string Name = "";
		public int ConnectionIndex;
		public ListViewItem ListViewItem;
		public int CurrentPlayingIndex;
        public Calendar.Appointment ParentAppointment; 
        public bool Stopped;
        public SCWingsPlatinumPlaylist()
        {
        }
        public SCWingsPlatinumPlaylist(string ProjectName, int ConnectionIndex, string PlaylistName)
        {
            this.ProjectName = ProjectName;
            this.ConnectionIndex = ConnectionIndex;
            this.Name = PlaylistName;
        }
        public string DurationString
        {
            get 
            { 
                return ParseTime(this.DurationSum);   
            }
        }
        public void UpdateListViewItem()
        {
            if (this.ListViewItem == null)
            {
                this.ListViewItem = new ListViewItem(new string[] { this.Name, ParseTime(this.DurationSum) }, (int)SCDesignerItemImages.Playlist);
            }
            else
            {
                this.ListViewItem.SubItems[0].Text = this.Name;
                this.ListViewItem.SubItems[1].Text = ParseTime(this.DurationSum);               
            }
        }
        /// <summary>
        /// Sums each timeline's Duration, which ParseTime reads as seconds; an empty list gives 0.
        /// </summary>
        public double DurationSum
        {
            get
            {
                double d = 0;
                for (int i = 0; i < this.Timelines.Length; i++)
                {
                    d += this.Timelines[i].Duration;
                }
                return d;
            }
        }
        /// <summary>
        /// Splits seconds into zero-padded hh:mm:ss and drops fractions: 3725.9 gives 1 hour, 62 -
        /// 60 = 2 minutes and 5 seconds, so the result is 01:02:05. Hours above 99 print with more
        /// digits.
        /// </summary>
        private string ParseTime(double p)
        {
            int hour = (int) Math.Floor((p / 3600));
            int min = (int) Math.Floor((p / 60))-(hour * 60);
            int sec = (int) (p-(hour*3600)-(min*60));
            string h = hour + "";
            if (h.Length == 1) h = "0" + h;
            string m = min + "";
            if (m.Length == 1) m = "0" + m;
            string s = sec + "";
            if (s.Length == 1) s = "0" + s;
            return h + ":" + m + ":" + s;
        }
        /// <summary>
        /// Does nothing when there are no timelines or the index is negative, as after PlayPrev
        /// from 0. If the protocol's application is not inactive, IgnoreOnFinish is set before the
        /// timeline starts.
        /// </summary>
        internal void Play(bool reset)
        {
            if (reset) this.Reset();
            if (this.Timelines.Length > 0 && this.CurrentPlayingIndex > -1)
            {
                if (this.CurrentPlayingIndex < this.Timelines.Length)
                {
                    if (this.ParentWingsPlatinum == null) return;
                    if (((SCDeviceProtocolWingsPlatinum)(this.ParentWingsPlatinum.Connection.DeviceProtocol)).ApplicationStatus != SCDeviceProtocolWingsPlatinum.STATUS_APPLICATION_INACTIVE)
                    {
                        ((SCDeviceProtocolWingsPlatinum)(this.ParentWingsPlatinum.Connection.DeviceProtocol)).IgnoreOnFinish = true;
                    }
                    ((SCDeviceProtocolWingsPlatinum)(this.ParentWingsPlatinum.Connection.DeviceProtocol)).CurrentPlayingPlaylist = this;
                    this.Timelines[this.CurrentPlayingIndex].Play(true);
                }
                else
                {
                    // An index past the end means the list has finished.
                    this.OnFinish();
                }
            }
        }
        /// <summary>
        /// Looks up the connection through the project's WingsPlatinumConnectionIndex, not this
        /// playlist's ConnectionIndex; any exception during the lookup, such as an index out of
        /// range, yields null.
        /// </summary>
        public SCDeviceConnectionController ParentWingsPlatinum
        {
            get 
            {
                try
                {
                    return SCDesigner.Project.Connections[SCDesigner.Project.WingsPlatinumConnectionIndex];
                }
                catch (Exception) { }
                return null;
            }
        }
		/// <summary>
		/// Stopped is set only when a connection is found, and CurrentPlayingIndex is left as it
		/// is.
		/// </summary>
		public void Stop()
		{
            if (this.ParentWingsPlatinum != null)
            {
				this.Stopped = true;
                this.ParentWingsPlatinum.Send(SCWings.Stop.Value);
            }
		}
        private void OnFinish()
        {
            if (this.ParentWingsPlatinum != null)
            {
                ((SCDeviceProtocolWingsPlatinum)(this.ParentWingsPlatinum.Connection.DeviceProtocol)).CurrentPlayingPlaylist = null;
            }
            // When there is an appointment, its Loop setting alone decides; the protocol's loop
            // flag is checked only when there is no appointment.
            if (this.ParentAppointment != null)
            {
                if (this.ParentAppointment.Loop)
                {
                    this.Play(true);
                }
            }
            else if (this.ParentWingsPlatinum != null && ((SCDeviceProtocolWingsPlatinum)(this.ParentWingsPlatinum.Connection.DeviceProtocol)).LoopCurrentTimeline)
            {
                this.Play(true);
            }
        }
        /// <summary>
        /// Moving past the last timeline reaches OnFinish through Play.
        /// </summary>
        public void PlayNext()
        {
            this.CurrentPlayingIndex++;
            this.Play(false);
        }
        public void PlayPrev()
        {
            this.CurrentPlayingIndex--;
            this.Play(false);
        }
        public void Reset()
        {
            this.CurrentPlayingIndex = 0;
        }
	}
}
