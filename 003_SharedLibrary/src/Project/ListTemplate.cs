using System;
using System.Drawing;

namespace SharedLibrary.Code.Properties
{
    /// <summary>
    /// Colours and font of the jukebox playlist lists.
    /// </summary>
    [Serializable]
    public class ListTemplate
    {
        public Color BackColor = Color.White;
        public Color ForeColor = Color.Black;
        public Color ForeColorInactive = Color.LightGray;
        public Font Font = new Font("Trebuchet MS", 10f);
    }
}
