using System.Drawing;
using System.Drawing.Drawing2D;
using SharedLibrary.Code.Templates;

namespace SCDesigner.App.TCControls
{
    /// <summary>
    /// Design editor of a status bar template: colours of background and bar, border, pictures.
    /// </summary>
    public class DesignPropertiesStatusbar : DesignPropertiesBase
    {
        /// <summary>
        /// Rows act on the template currently set.
        /// </summary>
        public DesignPropertiesStatusbar(ControlTemplateStatusbar template)
        {
            ControlTemplateStatusbar t() { return (ControlTemplateStatusbar)this.Template; }
            AddFontRow();
            AddCheckRow("Use colours", () => t().UseColors, v => t().UseColors = v);
            AddColorRow("Background", () => t().BackColor, c => t().BackColor = c, true);
            AddColorRow("Background 2", () => t().BackColor2, c => t().BackColor2 = c, true);
            AddCheckRow("Vertical gradient", () => t().GradientVertical, v => t().GradientVertical = v);
            // This editor has no font colour row; ForeColor and ForeColor2 are the bar colours and
            // get alpha 150 when picked.
            AddColorRow("Bar", () => t().ForeColor, c => t().ForeColor = c, true);
            AddColorRow("Bar 2", () => t().ForeColor2, c => t().ForeColor2 = c, true);
            AddCheckRow("Bar vertical gradient", () => t().Foreground_GradientVertical, v => t().Foreground_GradientVertical = v);
            // The border colour is taken as picked.
            AddColorRow("Border", () => t().LineColor, c => t().LineColor = c, false);
            // Limited to 0..20 px; stored values outside are shown clamped.
            AddNumberRow("Border width", 0, 20, () => t().BorderWidth, w => t().BorderWidth = w);
            AddImageRow("Background picture", () => t().Background_Image, i => t().Background_Image = i);
            AddImageRow("Bar picture", () => t().Foreground_Image, i => t().Foreground_Image = i);
            // Set after the rows so all of them are filled.
            this.Template = template;
        }
    }
}
