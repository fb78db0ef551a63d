using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using SharedLibrary.Code.Properties;
using SharedLibrary.Code.Templates;
using Xunit;

namespace SCDesigner.Tests.SharedLibrary
{
    public class PagePropertiesTests
    {
        /// <summary>
        /// The media box covers x 40 to 190 and y 20 to 90 on a 200 by 100 page, so (170, 80) falls
        /// inside it and (5, 5) falls on the bare background.
        /// </summary>
        static PageProperties MakePage()
        {
            var page = new PageProperties("Start", new Size(200, 100));
            page.Template.BackColor1 = Color.Navy;
            var media = new ControlPropertiesMedia(40, 20, 150, 70);
            media.Name = "video";
            page.Controls.Add(media);
            return page;
        }

        [Fact]
        public void PreviewShowsBackgroundAndElementsAtTheirPlace()
        {
            var page = MakePage();

            // A zero size gives a preview at the page's own size, 200 by 100.
            var preview = (Bitmap)page.GeneratePreviewImage(new Size(0, 0), false, true);

            Assert.Equal(new Size(200, 100), preview.Size);
            Assert.Equal(Color.Navy.ToArgb(), preview.GetPixel(5, 5).ToArgb());
            // The media field without picture is a black box with a frame in its line colour.
            Assert.Equal(Color.Black.ToArgb(), preview.GetPixel(170, 80).ToArgb());
        }

        [Fact]
        public void PreviewOfInactivePasswordPageIsCrossedAndScaled()
        {
            var page = MakePage();
            page.IsActive = false;
            page.Password = "secret";

            // 100 by 50 is exactly half the page in each direction, so the scaled preview keeps
            // its aspect.
            var thumb = (Bitmap)page.GeneratePreviewImage(new Size(100, 50), true, true);
            Assert.Equal(new Size(100, 50), thumb.Size);

            var full = (Bitmap)page.GeneratePreviewImage(true, NoImageOperation.Text, null, "");
            // The corner-to-corner diagonal of the 200 by 100 page has slope 0.5, so x 20 gives y
            // 10 on the cross.
            Color onCross = full.GetPixel(20, 10);
            Assert.True(onCross.R > onCross.B, "the red cross runs from corner to corner");
        }

        [Fact]
        public void GradientAndTiledBackgroundsFollowThePageTemplate()
        {
            var page = new PageProperties("Bg", new Size(100, 100));
            page.Template.BackColor1 = Color.Black;
            page.Template.BackColor2 = Color.White;
            page.Template.BackgroundGradient = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            var gradient = (Bitmap)page.CreateBackgroundImage();
            // A vertical gradient runs from BackColor1 at the top to BackColor2 at the bottom, so
            // red rises from row 5 to row 95.
            Assert.True(gradient.GetPixel(50, 95).R > gradient.GetPixel(50, 5).R);

            // Ten 10 by 10 tiles fill each side of the page, so (95, 95) lies in the last tile.
            var tile = new Bitmap(10, 10);
            using (var g = Graphics.FromImage(tile)) g.Clear(Color.Lime);
            page.Template.BackgroundType = PageTemplate.BgType.Bitmap;
            page.Template.BackgroundImageMode = PageTemplate.BgMode.Tile;
            page.BackgroundImage = tile;
            var tiled = (Bitmap)page.CreateBackgroundImage();
            Assert.Equal(Color.Lime.ToArgb(), tiled.GetPixel(95, 95).ToArgb());

            // Centred, the tile covers 45 to 54 on both axes; (50, 50) is inside it and (5, 5)
            // shows BackColor1.
            page.Template.BackgroundImageMode = PageTemplate.BgMode.Center;
            var centered = (Bitmap)page.CreateBackgroundImage();
            Assert.Equal(Color.Lime.ToArgb(), centered.GetPixel(50, 50).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), centered.GetPixel(5, 5).ToArgb());
        }

        [Fact]
        public void PlaylistEditorPageKeepsItsFixedLayoutThroughCloneAndSave()
        {
            var page = new PagePlaylistEditorProperties("Editor", new Size(800, 600), 12,
                new ControlTemplateLabel(), new ControlTemplateButton());

            var clone = (PagePlaylistEditorProperties)page.Clone();
            PagePlaylistEditorProperties loaded;
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, page);
                stream.Position = 0;
                loaded = (PagePlaylistEditorProperties)new BinaryFormatter().Deserialize(stream);
            }

            // The clone and the binary round trip must both keep the id and the fixed,
            // position-locked controls.
            foreach (var copy in new[] { clone, loaded })
            {
                Assert.Equal(12, copy.UniqueID);
                Assert.Equal(page.Controls.Count, copy.Controls.Count);
                var add = (ControlPropertiesButton)copy.Controls[copy.FindControlIndexByName("btnAddToPlaylist")];
                Assert.Equal(ButtonType.AddToPlaylist, add.ButtonType);
                Assert.True(add.LockPositionAndSize);
                var timelines = (ControlPropertiesDesignbed)copy.Controls[copy.FindControlIndexByName("bedTimelines")];
                Assert.Equal(BedType.ListTimelines, timelines.BedType);
            }
        }

        [Fact]
        public void DesignIsSavedToAndLoadedFromATdeFile()
        {
            var design = new ProjectDesign();
            design.Name = "Dark";
            design.TemplatePage.BackColor1 = Color.Black;
            design.TemplateButton.Down_BackColor = Color.Orange;
            design.TemplateFader.LabelMax = "Max";

            // A fresh file name keeps parallel runs apart, and the finally block removes the file
            // even when an assert fails.
            string file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".tde");
            try
            {
                ProjectDesign.Serialize(design, file);
                var loaded = ProjectDesign.Deserialize(file);
                Assert.Equal("Dark", loaded.Name);
                Assert.Equal(Color.Black.ToArgb(), loaded.TemplatePage.BackColor1.ToArgb());
                Assert.Equal(Color.Orange.ToArgb(), loaded.TemplateButton.Down_BackColor.ToArgb());
                Assert.Equal("Max", loaded.TemplateFader.LabelMax);
            }
            finally { File.Delete(file); }

            // The copy's templates must not be shared, so changing the copy leaves the original
            // orange.
            var copy = design.Clone();
            copy.TemplateButton.Down_BackColor = Color.Gray;
            Assert.Equal(Color.Orange.ToArgb(), design.TemplateButton.Down_BackColor.ToArgb());
        }
    }
}
