using System.Drawing;
using System.Drawing.Drawing2D;
using SharedLibrary.Code.Templates;

namespace SCDesigner.App.TCControls
{
    /// <summary>
    /// Design editor of a keyboard template: font and the key colours (normal, mouse over, pressed).
    /// </summary>
    public class DesignPropertiesKeyboard : DesignPropertiesBase
    {
        public DesignPropertiesKeyboard(ControlTemplateKeyboard template)
        {
            // Rows act on whatever template is currently set.
            ControlTemplateKeyboard t() { return (ControlTemplateKeyboard)this.Template; }
            AddFontRow();
            AddColorRow("Font colour", () => t().ForeColor, c => t().ForeColor = c, false);
            // Key colours in all three states get alpha 150 when picked.
            AddColorRow("Keys", () => t().BackColor, c => t().BackColor = c, true);
            AddColorRow("Keys 2", () => t().BackColor2, c => t().BackColor2 = c, true);
            AddColorRow("Mouse over", () => t().Over_BackColor, c => t().Over_BackColor = c, true);
            AddColorRow("Mouse over 2", () => t().Over_BackColor2, c => t().Over_BackColor2 = c, true);
            AddColorRow("Pressed", () => t().Down_BackColor, c => t().Down_BackColor = c, true);
            AddColorRow("Pressed 2", () => t().Down_BackColor2, c => t().Down_BackColor2 = c, true);
            // The border keeps the colour as picked.
            AddColorRow("Border", () => t().LineColor, c => t().LineColor = c, false);
            // Limited to 0..100; larger stored radii are shown clamped.
            AddNumberRow("Corner radius", 0, 100, () => t().CornerRadius, r => t().CornerRadius = r);
            // Assigned last so every row is filled from it.
            this.Template = template;
        }
    }
}
