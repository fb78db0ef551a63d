using System.Drawing;
using System.Drawing.Drawing2D;
using SharedLibrary.Code.Templates;

namespace SCDesigner.App.TCControls
{
    /// <summary>
    /// Design editor of a label template: font, colours and frame.
    /// </summary>
    public class DesignPropertiesLabel : DesignPropertiesBase
    {
        public DesignPropertiesLabel(ControlTemplateLabel template)
        {
            // Rows follow the template currently set.
            ControlTemplateLabel t() { return (ControlTemplateLabel)this.Template; }
            AddFontRow();
            AddColorRow("Font colour", () => t().ForeColor, c => t().ForeColor = c, false);
            AddColorRow("Background", () => t().BackColor, c => t().BackColor = c, true);
            // Unlike the border colour of the other editors, the frame colour gets alpha 150.
            AddColorRow("Frame", () => t().LineColor, c => t().LineColor = c, true);
            // Filling happens once all rows exist.
            this.Template = template;
        }
    }
}
