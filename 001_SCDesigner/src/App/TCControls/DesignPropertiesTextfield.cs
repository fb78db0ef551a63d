using System.Drawing;
using System.Drawing.Drawing2D;
using SharedLibrary.Code.Templates;

namespace SCDesigner.App.TCControls
{
    /// <summary>
    /// Design editor of a text field template: font, colours, alignment and border.
    /// </summary>
    public class DesignPropertiesTextfield : DesignPropertiesBase
    {
        public DesignPropertiesTextfield(ControlTemplateTextfield template)
        {
            // Rows follow the template currently set.
            ControlTemplateTextfield t() { return (ControlTemplateTextfield)this.Template; }
            AddFontRow();
            AddColorRow("Font colour", () => t().ForeColor, c => t().ForeColor = c, false);
            // Only the background colour gets alpha 150; font and border colours are taken as
            // picked.
            AddColorRow("Background", () => t().BackColor, c => t().BackColor = c, true);
            AddColorRow("Border", () => t().LineColor, c => t().LineColor = c, false);
            AddNumberRow("Border width", 0, 20, () => t().BorderWidth, w => t().BorderWidth = w);
            // Offers every StringAlignment value (Near, Center, Far).
            AddChoiceRow<StringAlignment>("Horizontal", () => t().AlignmentHorizontal, a => t().AlignmentHorizontal = a);
            AddChoiceRow<StringAlignment>("Vertical", () => t().AlignmentVertical, a => t().AlignmentVertical = a);
            // Assigned last so every row is filled.
            this.Template = template;
        }
    }
}
