using System.Drawing;
using System.Drawing.Drawing2D;
using SharedLibrary.Code.Templates;

namespace SCDesigner.App.TCControls
{
    /// <summary>
    /// Design editor of an indicator template: colours and pictures of the on and off states.
    /// </summary>
    public class DesignPropertiesIndicator : DesignPropertiesBase
    {
        public DesignPropertiesIndicator(ControlTemplateIndicator template)
        {
            // Each call reads the current Template, so the rows follow a template assigned later.
            ControlTemplateIndicator t() { return (ControlTemplateIndicator)this.Template; }
            AddFontRow();
            AddColorRow("Font colour", () => t().ForeColor, c => t().ForeColor = c, false);
            AddCheckRow("Use colours", () => t().UseColors, v => t().UseColors = v);
            AddColorRow("On", () => t().BackColor, c => t().BackColor = c, true);
            AddColorRow("On 2", () => t().BackColor2, c => t().BackColor2 = c, true);
            // Offers every LinearGradientMode value.
            AddChoiceRow<LinearGradientMode>("On gradient", () => t().GradientMode, m => t().GradientMode = m);
            AddColorRow("Off", () => t().Off_BackColor, c => t().Off_BackColor = c, true);
            AddColorRow("Off 2", () => t().Off_BackColor2, c => t().Off_BackColor2 = c, true);
            AddChoiceRow<LinearGradientMode>("Off gradient", () => t().Off_GradientMode, m => t().Off_GradientMode = m);
            // The border colour is taken without alpha, unlike the state colours.
            AddColorRow("Border", () => t().LineColor, c => t().LineColor = c, false);
            // Limited to 0..20 px; a stored width outside is shown clamped.
            AddNumberRow("Border width", 0, 20, () => t().BorderWidth, w => t().BorderWidth = w);
            AddImageRow("Picture on", () => t().Image, i => t().Image = i);
            AddImageRow("Picture off", () => t().Off_Image, i => t().Off_Image = i);
            // Setting the template after all rows fills them in one pass.
            this.Template = template;
        }
    }
}
