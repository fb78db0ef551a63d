using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SCDesigner.App.SCControls;
using SCDesigner.Tests.Designer001;
using Xunit;

namespace SCDesigner.Tests.UI001
{
    /// <summary>
    /// An element drawn on the page with the add-control tool is placed and sized in real
    /// (unzoomed) units; on screen it must stand where those units put it at the project's zoom.
    /// </summary>
    [Collection("Main window")]
    public class CanvasGeometryTests
    {
        private readonly MainWindowFixture window;

        public CanvasGeometryTests(MainWindowFixture window)
        {
            this.window = window;
        }

        [Fact]
        public void AnElementGivenARealLocationAndSizeIsShownThereAtTheZoom()
        {
            window.Call("CreateNewProject");
            Program.CurrentProject.ZoomValue = 50;
            SCPage page = Program.CurrentProject.ActivePage;
            var button = new SCButton { Id = Program.CurrentProject.Properties.CreateUniqueId() };
            button.RealSize = new Size(200, 100);
            button.RealLocation = new Point(120, 60);
            page.AddControl(button, true);

            // The page repaints the element, as after a click or drag of the add-control tool.
            using (Bitmap bitmap = new Bitmap(300, 300))
            using (Graphics g = Graphics.FromImage(bitmap))
                typeof(Control).GetMethod("OnPaint", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(button, new object[] { new PaintEventArgs(g, new Rectangle(0, 0, 300, 300)) });

            Assert.Equal(new Rectangle(60, 30, 100, 50), ((Control)button).Bounds);
        }
    }
}
