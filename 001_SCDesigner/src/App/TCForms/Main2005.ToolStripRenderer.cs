/*
 * Paints toolbar button backgrounds for the main form. A hovered (Selected) item gets a flat gray
 * fill. An item that is pressed but not hovered gets a top-to-bottom gradient from Gray to
 * DimGray. Any other item gets no background.
 */
using System.Drawing;
using System.Windows.Forms;
using SCDesigner.App.TCForms.New;
using Microsoft.Win32;
using System.Resources;
using SCDesigner.App.TCControls;
using SCDesigner.App.SCControls;
using System.Reflection.Emit;
using SharedLibrary.Code;
using SCDesigner.Properties;

namespace SCDesigner.App.TCForms 
{
    public partial class Main2005 : Form {
        private class MyToolStripRenderer : System.Windows.Forms.ToolStripRenderer {
            protected override void OnRenderButtonBackground(System.Windows.Forms.ToolStripItemRenderEventArgs e)
            {
                // Selected is tested first, so an item that is both hovered and pressed gets the
                // flat gray fill, not the gradient.
                if (e.Item.Selected)
                {
                    System.Drawing.Brush b = new System.Drawing.SolidBrush(System.Drawing.Color.Gray);
                    e.Graphics.FillRectangle(b, 0, 0, e.Item.Width, e.Item.Height);
                }
                else if (e.Item.Pressed)
                {
                    System.Drawing.Drawing2D.LinearGradientBrush LB;
                    // An angle of 90 degrees runs the gradient downward, because the angle is
                    // measured clockwise from the x-axis.
                    LB = new System.Drawing.Drawing2D.LinearGradientBrush(e.Item.Bounds, System.Drawing.Color.Gray, System.Drawing.Color.DimGray, 90);
                    e.Graphics.FillRectangle(LB, 0, 0, e.Item.Width, e.Item.Height);
                }
            }
        }
    }
}
