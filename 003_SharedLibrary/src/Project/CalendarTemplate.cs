using System;
using System.Drawing;

namespace SharedLibrary.Code.Properties
{
    /// <summary>
    /// Colours and font of the jukebox calendar page.
    /// </summary>
    [Serializable]
    public class CalendarTemplate
    {
        public Color BackColor = Color.FromArgb(240, 240, 240);
        public Color WorkingHourColor = Color.FromArgb(255, 255, 255);
        public Color HourSeperateColor = Color.FromArgb(200, 200, 200);
        public Color HalfHourSeperateColor = Color.FromArgb(210, 210, 210);
        /// <summary>
        /// Alpha 76 of 255 is about 30% opaque, so entries show through the selection.
        /// </summary>
        public Color SelectionColor = Color.FromArgb(76, 49, 106, 197);
        public Color ForeColor = Color.FromArgb(150, 150, 150);
        /// <summary>
        /// Each instance creates its own Font.
        /// </summary>
        public Font Font = new Font("Trebuchet MS", 8.0f, FontStyle.Regular);
    }
}
