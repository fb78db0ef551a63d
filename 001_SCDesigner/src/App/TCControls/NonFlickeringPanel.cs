using System.Windows.Forms;

namespace SCDesigner.App.TCControls
{
    /// <summary>
    /// Panel that paints double-buffered, so that the page view does not flicker while elements
    /// are moved or the zoom changes.
    /// </summary>
    public class NonFlickeringPanel : Panel
    {
        public NonFlickeringPanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            UpdateStyles();
        }
    }
}
