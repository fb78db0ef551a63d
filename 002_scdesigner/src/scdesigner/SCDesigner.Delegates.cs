/*
 * Declares the delegate types the designer form uses to pass calls with typed arguments, such as
 * page index, media playback, network messages, server buttons, progress and status. These calls
 * are usually marshalled onto the form's UI thread.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Net.Sockets;
using System.Drawing.Imaging;
using System.Resources;
using System.Management;

namespace scdesigner
{
    public partial class SCDesigner : System.Windows.Forms.Form, IMessageFilter
    {
        public delegate void ChangePageSelectorIndex(int index);
        /// <summary>
        /// Carries a slot index, a media path, looping and an is_ri flag, plus an embedded string;
        /// StopMedia's single int is named RI to match that flag.
        /// </summary>
        public delegate void PlayMedia(int index, String path, bool loop, bool is_ri, String embedded);
        public delegate void ProcessMulticastMessage(SCNetworkMessage val);
        public delegate void StopMedia(int RI);
        public delegate void UpdateNetworkServerControlButtons(bool transfer, bool start, bool stop);
        public delegate void UpdateProgress(int progress);
        public delegate void UpdateStatus(String status);
    }
}
