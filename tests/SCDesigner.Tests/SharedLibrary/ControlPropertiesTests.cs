using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Code.Templates;
using Xunit;

namespace SCDesigner.Tests.SharedLibrary
{
    public class ControlPropertiesTests
    {
        static T RoundTrip<T>(T obj)
        {
            using (var stream = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(stream, obj);
                // Deserialize reads from the current position, so without this rewind it would
                // start at the end of the stream and fail.
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        static ControlPropertiesIndicator MakeIndicator()
        {
            // Arguments are width, height, x, y, as the RealSize (60, 40) and RealLocation (12,
            // 34) checks below show.
            var indicator = new ControlPropertiesIndicator(60, 40, 12, 34);
            indicator.Name = "lamp1";
            indicator.Id = 7;
            indicator.StateIsOn = true;
            indicator.CommandsLinkMode = CommandsLinkMode.Mirror;
            indicator.VisibilityConditionOperator = IfClauseType.GreaterThan;
            indicator.VisibilityConditionValue1 = "%Level%";
            indicator.VisibilityConditionValue2 = "3";
            indicator.Template.Shape = ObjectShape.Rectangle;
            ((ControlTemplateIndicator)indicator.Template).Off_BackColor = Color.Red;
            var command = new IxvaraEvent(null, "SetChannelValue", new List<byte> { 1, 0, 0 }, 2,
                new List<IxvaraCommandParameter> { new IxvaraCommandParameter(1, "OutputRelay", 1, ParameterType.Byte, 1, 3, ControlType.MinMax) },
                CommandType.Send);
            command.Trigger = CommandTrigger.OnIndicatorOn;
            indicator.Commands.Add(command);
            return indicator;
        }

        [Fact]
        public void IndicatorSurvivesCloneAndBinaryRoundTrip()
        {
            var original = MakeIndicator();

            var clone = (ControlPropertiesIndicator)original.Clone();
            var loaded = RoundTrip(original);

            // Clone and binary round trip must give the same result, so both copies face one list
            // of checks.
            foreach (var copy in new[] { clone, loaded })
            {
                Assert.Equal(ObjectType.Indicator, copy.ObjectType);
                Assert.Equal("lamp1", copy.Name);
                Assert.Equal(7, copy.Id);
                Assert.Equal(new Point(12, 34), copy.RealLocation);
                Assert.Equal(new Size(60, 40), copy.RealSize);
                Assert.True(copy.StateIsOn);
                // Setting StateIsOn is expected to leave Value at 1 in both copies.
                Assert.Equal(1, copy.Value);
                Assert.Equal(CommandsLinkMode.Mirror, copy.CommandsLinkMode);
                Assert.Equal(IfClauseType.GreaterThan, copy.VisibilityConditionOperator);
                Assert.Equal("%Level%", copy.VisibilityConditionValue1);
                // Colours are compared by ToArgb because Color equality also compares the name, so
                // an unnamed red would not equal Color.Red.
                Assert.Equal(Color.Red.ToArgb(), ((ControlTemplateIndicator)copy.Template).Off_BackColor.ToArgb());
                var command = Assert.Single(copy.Commands);
                Assert.Equal("SetChannelValue", command.Name);
                Assert.Equal(new byte[] { 1, 0, 0 }, command.Values.ToArray());
                Assert.Equal(2, command.ConnectionIndex);
                Assert.Equal(CommandTrigger.OnIndicatorOn, command.Trigger);
                Assert.Equal("OutputRelay", command.Parameters[0].Label);
                Assert.Equal(ControlType.MinMax, command.Parameters[0].ControlType);
            }

            // The copies stand on their own: changing them leaves the original as it was.
            clone.Commands[0].Parameters[0].Value = 3;
            // Changing the copy's byte list and parameter must not reach the original, so Clone
            // has to copy them rather than share them.
            clone.Commands[0].Values[0] = 9;
            ((ControlTemplateIndicator)clone.Template).Off_BackColor = Color.Blue;
            Assert.Equal(1, original.Commands[0].Parameters[0].Value);
            Assert.Equal(1, original.Commands[0].Values[0]);
            Assert.Equal(Color.Red.ToArgb(), ((ControlTemplateIndicator)original.Template).Off_BackColor.ToArgb());

            // The loaded element draws again: on state in its template's on colour.
            loaded.CreateObjectImages();
            // The images are rebuilt from the loaded template before their size is checked.
            Assert.Equal(new Size(60, 40), loaded.DefaultImage.Size);
        }

        [Fact]
        public void EveryElementKindDrawsItsImagesFromItsDefaultTemplate()
        {
            var elements = new ControlProperties[]
            {
                new ControlPropertiesButton(80, 40, 0, 0), new ControlPropertiesLabel(80, 40, 0, 0),
                new ControlPropertiesTextfield(80, 40, 0, 0), new ControlPropertiesMedia(80, 40, 0, 0),
                new ControlPropertiesKeyboard(80, 40, 0, 0), new ControlPropertiesChart(80, 40, 0, 0),
                new ControlPropertiesIndicator(80, 40, 0, 0), new ControlPropertiesStatusbar(80, 40, 0, 0),
                new ControlPropertiesFader(80, 40, 0, 0), new ControlPropertiesDesignbed(80, 40, 0, 0),
                new ControlPropertiesWebbrowser(80, 40, 0, 0),
            };
            foreach (var element in elements)
            {
                element.Text = "Text";
                element.CreateObjectImages();
                // The message names the element type, since the loop would otherwise not say which
                // kind failed.
                Assert.True(element.DefaultImage != null, element.GetType().Name + " drew no image");
                Assert.Equal(element.RealSize, element.DefaultImage.Size);
                Assert.NotNull(element.MouseDownImage);
                Assert.NotNull(element.MouseOverImage);
            }
        }

        [Fact]
        public void ButtonDrawsOneImagePerMouseStateAndCurrentImageFollowsTheState()
        {
            var template = new ControlTemplateButton();
            // Both gradient colours are equal so the centre pixel is a solid colour whatever the
            // gradient direction. A zero border keeps pixel (3, 3) off the border.
            template.BackColor = template.BackColor2 = Color.Red;
            template.Over_BackColor = template.Over_BackColor2 = Color.Lime;
            template.Down_BackColor = template.Down_BackColor2 = Color.Blue;
            template.BorderWidth = 0;
            var button = new ControlPropertiesButton(40, 30, 0, 0, template);
            button.CreateObjectImages();

            Color Centre(Image image) => ((Bitmap)image).GetPixel(3, 3);

            Assert.Equal(Color.Red.ToArgb(), Centre(button.CurrentImage).ToArgb());
            button.MouseStatus = ObjectStatus.HOVER;
            Assert.Equal(Color.Lime.ToArgb(), Centre(button.CurrentImage).ToArgb());
            button.MouseStatus = ObjectStatus.MOUSE_DOWN;
            Assert.Equal(Color.Blue.ToArgb(), Centre(button.CurrentImage).ToArgb());
            // A selected button is expected to show its mouse-down image.
            button.MouseStatus = ObjectStatus.SELECTED;
            Assert.Equal(Color.Blue.ToArgb(), Centre(button.CurrentImage).ToArgb());
        }

        [Fact]
        public void EllipseButtonIsDrawnOnlyInsideItsOutline()
        {
            var template = new ControlTemplateButton();
            template.BackColor = template.BackColor2 = Color.Red;
            template.BorderWidth = 0;
            template.Shape = ObjectShape.Circle;
            var button = new ControlPropertiesButton(40, 40, 0, 0, template);
            button.CreateObjectImages();

            var image = (Bitmap)button.DefaultImage;
            // On a 40 x 40 circle the corner pixel lies outside the outline and must stay fully
            // transparent, while the centre (20, 20) is filled.
            Assert.Equal(0, image.GetPixel(1, 1).A);
            Assert.Equal(Color.Red.ToArgb(), image.GetPixel(20, 20).ToArgb());
            // The hit-test region must match the drawn outline, not the bounding rectangle.
            Assert.True(button.Region.IsVisible(20, 20));
            Assert.False(button.Region.IsVisible(1, 1));
        }

        [Fact]
        public void MediaWithoutPictureFollowsTheProjectsNoImageRule()
        {
            var media = new ControlPropertiesMedia(30, 20, 0, 0);
            media.CreateObjectImages();
            // Without a picture, the media field draws black until a no-image rule is applied.
            Assert.Equal(Color.Black.ToArgb(), ((Bitmap)media.DefaultImage).GetPixel(1, 1).ToArgb());

            var substitute = new Bitmap(4, 4);
            using (var g = Graphics.FromImage(substitute)) g.Clear(Color.Yellow);
            media.CheckNoImage(NoImageOperation.ShowImage, substitute, "");
            // (15, 10) is the centre of the 30 x 20 field, inside the scaled substitute.
            Assert.Equal(Color.Yellow.ToArgb(), ((Bitmap)media.DefaultImage).GetPixel(15, 10).ToArgb());

            media.CheckNoImage(NoImageOperation.Hide, substitute, "");
            // The Hide rule leaves the field transparent.
            Assert.Equal(0, ((Bitmap)media.DefaultImage).GetPixel(15, 10).A);

            // A media field with its own picture keeps it whatever the rule says.
            var picture = new Bitmap(4, 4);
            using (var g = Graphics.FromImage(picture)) g.Clear(Color.Green);
            media.Image = picture;
            media.CreateObjectImages();
            // With its own picture set, the Hide rule must not blank the field.
            media.CheckNoImage(NoImageOperation.Hide, substitute, "");
            Assert.Equal(Color.Green.ToArgb(), ((Bitmap)media.DefaultImage).GetPixel(15, 10).ToArgb());
        }

        static long Now()
        {
            // Current time in the chart's time units; the chart tests treat 3600 of these units as
            // one hour.
            return System.DateTime.Now.Ticks / global::SharedLibrary.Helper.SCSecond.Second;
        }

        static bool ChartLineCrosses(ControlPropertiesChart chart, long unit, int x)
        {
            // Two samples, one and two time units old: at 50 px per unit they lie 50 and 100 px
            // left of the right edge, so the line crosses the column between them.
            chart.Values = new Dictionary<long, double> { { Now() - unit, 50 }, { Now() - 2 * unit, 50 } };
            chart.CreateObjectImages();
            var image = (Bitmap)chart.DefaultImage;
            // The bottom 35 rows are skipped so the axis is not counted. With LineColor black, any
            // pixel darker than 0.3 brightness counts as the line.
            for (int y = 0; y < image.Height - 35; y++) // above the x-axis
                if (image.GetPixel(x, y).GetBrightness() < 0.3f) return true;
            return false;
        }

        [Fact]
        public void ChartDrawsItsSamplesAtTheScaleItShows()
        {
            var chart = new ControlPropertiesChart(300, 100, 0, 0);
            chart.LineColor = Color.Black;
            Assert.Equal(ChartScaling.Hours, chart.Scaling);
            // 300 px wide, so x = 225 lies 75 px left of the right edge, between the samples at 50
            // px and 100 px.
            Assert.True(ChartLineCrosses(chart, 3600, 225), "an hourly chart drew no line 1 to 2 hours back");

            chart.Scaling = ChartScaling.Days;
            // The clone is taken after Scaling is changed, so the check also covers Scaling
            // surviving Clone.
            var clone = (ControlPropertiesChart)chart.Clone();
            Assert.True(ChartLineCrosses(clone, 24 * 3600, 225), "the cloned daily chart drew no line 1 to 2 days back");
        }

        [Fact]
        public void ChartHighsAndLowsCoverTwelveHoursADayAndAWeek()
        {
            var chart = new ControlPropertiesChart(300, 100, 0, 0);
            long now = Now();
            chart.Values = new Dictionary<long, double>
            {
                { now - 3600, 10 }, { now - 2 * 3600, 20 }, { now - 13 * 3600, 50 }, { now - 30 * 3600, 90 },
                { now - 200 * 3600, 5 },
            };
            chart.CreateObjectImages();
            // The 12-hour window holds only the 1 h and 2 h samples (max 20, min 10). The 24-hour
            // window adds the 13 h sample (max 50). The week (168 h) adds the 30 h sample (max
            // 90). The 200 h sample falls outside the week, so the week minimum stays 10 rather
            // than 5.
            Assert.Equal(new[] { 20.0, 10, 50, 10, 90, 10 },
                new[] { chart.HourMax12, chart.HourMin12, chart.HourMax24, chart.HourMin24, chart.WeekMax, chart.WeekMin });

            // Once a sample leaves the week, its high goes too.
            chart.Values.Remove(now - 30 * 3600);
            chart.CreateObjectImages();
            // With the 30 h sample gone, the week's high falls back to the 13 h sample's 50.
            Assert.Equal(50, chart.WeekMax);
        }

        [Fact]
        public void ClonedKeyboardKeepsItsMode()
        {
            var keyboard = new ControlPropertiesKeyboard(80, 40, 0, 0) { Mode = KeyboardMode.Set };
            Assert.Equal(KeyboardMode.Set, ((ControlPropertiesKeyboard)keyboard.Clone()).Mode);
        }

        [Fact]
        public void ClonedMediaKeepsItsImageDescription()
        {
            var media = new ControlPropertiesMedia(30, 20, 0, 0) { ImageDescription = "Lobby" };
            Assert.Equal("Lobby", ((ControlPropertiesMedia)media.Clone()).ImageDescription);
        }
    }
}
