using System;
using System.Windows.Forms;

namespace SharedLibrary.Network
{
    /// <summary>
    /// A device found by multicast, as a list row: column 0 name, 1 type, 2 IP, 3 last-seen ticks.
    /// </summary>
    public class MulticastDevice : ListViewItem
    {
        public MulticastDevice(string name, string ip, MulticastDeviceType deviceType)
        {
            this.SubItems.Clear();
            this.SubItems.Add("");
            this.SubItems.Add("");
            this.SubItems.Add("");
            this.SubItems.Add("");
            this.Text = name;
            this.DeviceType = deviceType;
            this.IP = ip;
            LastTick = DateTime.Now.Ticks;
        }

        public string IP
        {
            get { return this.SubItems[2].Text; }
            set { this.SubItems[2].Text = value; }
        }

        /// <summary>
        /// Stored as the enum name in column 1; text that names no type gives Unknown.
        /// </summary>
        public MulticastDeviceType DeviceType
        {
            get
            {
                MulticastDeviceType type;
                return Enum.TryParse(this.SubItems[1].Text, out type) ? type : MulticastDeviceType.Unknown;
            }
            set { this.SubItems[1].Text = value.ToString(); }
        }

        /// <summary>
        /// Returns 0 when the stored text is not a number.
        /// </summary>
        public long LastTick
        {
            get
            {
                long ticks;
                return long.TryParse(SubItems[3].Text, out ticks) ? ticks : 0;
            }
            set { SubItems[3].Text = value + ""; }
        }
    }
}
