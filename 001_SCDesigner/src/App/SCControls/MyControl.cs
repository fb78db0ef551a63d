using System.Drawing;
using System.Windows.Forms;

namespace SCDesigner.App.SCControls
{
    /// <summary>
    /// Base of the page elements: a double-buffered control that paints itself through OnDraw
    /// into graphics and sizes itself to the project's zoom through UpdateZoomedSize on each paint.
    /// </summary>
    public abstract class MyControl : Control
    {
        /// <summary>The surface OnDraw paints on; set only while OnPaint runs.</summary>
        protected Graphics graphics;

        protected MyControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>Sets location and size from the element's real ones and the project zoom.</summary>
        public abstract void UpdateZoomedSize();

        /// <summary>Paints the element into graphics.</summary>
        protected abstract void OnDraw();

        /// <summary>Writes text into graphics at location (used for the element names).</summary>
        protected void DrawText(string text, Font font, Brush brush, Point location)
        {
            graphics.DrawString(text, font, brush, location);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Callers change only the real location and size and then repaint, so the zoomed
            // bounds on screen follow them here.
            UpdateZoomedSize();
            graphics = e.Graphics;
            OnDraw();
            graphics = null;
            base.OnPaint(e);
        }
    }
}
