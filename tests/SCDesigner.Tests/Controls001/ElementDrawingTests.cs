using System.Drawing;
using SharedLibrary.Code.Properties;
using SharedLibrary.Code.Templates;
using Xunit;

namespace SCDesigner.Tests.Controls001
{
    public class ElementDrawingTests
    {
        [Fact]
        public void AButtonBorderOfOnePixelIsDrawnOnAllFourSides()
        {
            var button = new ControlPropertiesButton(100, 50, 0, 0);
            ((ControlTemplateButton)button.Template).BorderWidth = 1;
            button.LineColor = Color.Red;
            button.CreateObjectImages();

            var image = (Bitmap)button.DefaultImage;
            // The four points are the middles of the edges. For a 100 by 50 image, x 0 and 99 are
            // the first and last columns, and y 0 and 49 are the first and last rows.
            foreach (Point p in new[] { new Point(0, 25), new Point(99, 25), new Point(50, 0), new Point(50, 49) })
            {
                Color c = image.GetPixel(p.X, p.Y);
                // The test checks for a strong red rather than an exact colour, so it does not
                // depend on the precise shade drawn.
                Assert.True(c.R > 150 && c.G < 100 && c.B < 100, p + ": " + c);
            }
        }

        [Fact]
        public void AChartCanBeScaledInDays()
        {
            var chart = new SCDesigner.App.SCControls.SCChart();
            chart.Scaling = ChartScaling.Days;
            Assert.Equal(ChartScaling.Days, chart.Scaling);
        }
    }
}
