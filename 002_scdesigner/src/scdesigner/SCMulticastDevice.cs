/*
 * One ListView row for a device found on the network. The row text holds the name, and three
 * subitems after it hold the device type, the IP and the last-seen tick count, all stored as text.
 * The properties read and write those subitems directly, and the type setter also picks the row
 * icon.
 */
using System;
using System.Windows.Forms;

namespace scdesigner
{
    public class SCMulticastDevice: ListViewItem
    {
        public SCMulticastDevice(string Name, string IP, MulticastDeviceType DeviceType)
        {
            // After clearing, the first of the four subitems added serves as the row text, so
            // indexes 1, 2 and 3 are the type, IP and tick columns the properties use.
            this.SubItems.Clear();
            this.SubItems.Add("");
            this.SubItems.Add("");
            this.SubItems.Add("");
            this.SubItems.Add(DateTime.Now.Ticks + "");
            this.Name = Name;
            this.DeviceType = DeviceType;
            this.IP = IP;
            LastTick = DateTime.Now.Ticks;
        }

        public string Name
        {
            get { return this.Text; }
            set { this.Text = value; }
        }
        /// <summary>
        /// Reads and writes subitem 2 as plain text, without checking the format.
        /// </summary>
        public string IP
        {
            get { return this.SubItems[2].Text; }
            set { this.SubItems[2].Text = value; }
        }
        public MulticastDeviceType DeviceType
        {
            // Maps the stored text back to the enum; any text not listed, including an empty cell,
            // gives Unknown.
            get { 
                switch (this.SubItems[1].Text)
                {
                    case "Server": return MulticastDeviceType.Server;
                    case "Ixvara": return MulticastDeviceType.Ixvara;
                    case "MediaEngine": return MulticastDeviceType.MediaEngine;
                    case "iPhone": return MulticastDeviceType.iPhone;
                    case "iPodTouch": return MulticastDeviceType.iPodTouch;
                    default: return MulticastDeviceType.Unknown;                        
                }
            }
            set { 
                // value + "" stores the enum member's name, the same text the getter matches.
                this.SubItems[1].Text = value + "";
                switch (this.SubItems[1].Text)
                {
                    // Server, the phone-type devices and MediaEngine each get their own icon
                    // index; Unknown matches no case and keeps the previous icon.
                    case "Server": this.ImageIndex = 22; break;
                    case "Ixvara":
                    case "iPhone":
                    case "iPodTouch": this.ImageIndex = 44; break;
                    case "MediaEngine": this.ImageIndex = 88; break;
                }
            }
        }
        /// <summary>
        /// Ticks when the device was last seen; the constructor writes this column twice, once as
        /// it adds the subitem and again here.
        /// </summary>
        public long LastTick
        {
            get 
            {
                try
                {
                    // Text that does not parse as a long gives 0 in place of an exception.
                    return long.Parse(SubItems[3].Text);
                }
                catch (Exception)
                { }
                return 0;
            }
            set { SubItems[3].Text = value + ""; }
        }
    }
}
