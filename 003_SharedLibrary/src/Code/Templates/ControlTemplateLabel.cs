using System;
using System.Drawing;

namespace SharedLibrary.Code.Templates
{
    /// <summary>
    /// Look of a label: text on a transparent background.
    /// </summary>
    [Serializable]
    public class ControlTemplateLabel : ControlTemplate
    {
        public ControlTemplateLabel() : base(new Size(50, 20))
        {
            BackColor = Color.Transparent;
        }
    }
}
