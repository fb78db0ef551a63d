using System.Drawing;
using System.Drawing.Drawing2D;
using SharedLibrary.Code.Templates;

namespace SCDesigner.App.TCControls
{
    /// <summary>
    /// Design editor of a fader template: font, colours of track and knob, pictures.
    /// </summary>
    public class DesignPropertiesFader : DesignPropertiesBase
    {
        public DesignPropertiesFader(ControlTemplateFader template)
        {
            // Reads Template on each call, so the row delegates act on the template currently set,
            // not on the constructor argument.
            ControlTemplateFader t() { return (ControlTemplateFader)this.Template; }
            // Rows appear top to bottom in the order they are added.
            AddFontRow();
            AddColorRow("Font colour", () => t().ForeColor, c => t().ForeColor = c, false);
            AddCheckRow("Use colours", () => t().UseColors, v => t().UseColors = v);
            // True gives picked colours alpha 150. Font and border colours are taken as picked.
            AddColorRow("Background", () => t().BackColor, c => t().BackColor = c, true);
            AddColorRow("Background 2", () => t().BackColor2, c => t().BackColor2 = c, true);
            AddCheckRow("Vertical gradient", () => t().GradientVertical, v => t().GradientVertical = v);
            AddColorRow("Pressed", () => t().Down_BackColor, c => t().Down_BackColor = c, true);
            AddColorRow("Pressed 2", () => t().Down_BackColor2, c => t().Down_BackColor2 = c, true);
            AddColorRow("Knob", () => t().Knob_BackColor, c => t().Knob_BackColor = c, true);
            AddColorRow("Border", () => t().BorderColor, c => t().BorderColor = c, false);
            AddTextRow("Label min.", () => t().LabelMin, s => t().LabelMin = s);
            AddTextRow("Label max.", () => t().LabelMax, s => t().LabelMax = s);
            AddImageRow("Picture", () => t().Image, i => t().Image = i);
            AddImageRow("Picture pressed", () => t().Down_Image, i => t().Down_Image = i);
            // Set last so that UpdateControls fills every row already added; until then the row
            // events are ignored.
            this.Template = template;
        }
    }
}
