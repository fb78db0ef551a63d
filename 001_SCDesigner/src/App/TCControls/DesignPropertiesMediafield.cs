/*
 * Edits the border colour and optional default image of a media control template, writing each
 * change straight into Template and raising CallChangedEvent. UpdateControls copies the template's
 * values into the colour panel and picture box, and the delete button shows only while an image is
 * set. Clicking the picture opens the file dialog, loads the chosen file into the template and
 * remembers its folder for the next dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SharedLibrary.Code;
using SharedLibrary.Code.Templates;


namespace SCDesigner.App.TCControls
{
    public partial class DesignPropertiesMediafield : DesignPropertiesBase
    {

        #region Constructor

        public DesignPropertiesMediafield()
        {
            InitializeComponent();
            // Lets the panel scroll when its controls extend past the visible area.
            this.AutoScroll = true;
        }

        public DesignPropertiesMediafield(ControlTemplateMedia template)
            : this()
        {
            // Chained through this(), so the controls already exist when the template is assigned.
            this.Template = template;
        }

        #endregion

        #region Update Controls

        protected override void UpdateControls()
        {
            panelBorderColor.Color = this.Template.LineColor;

            pictureBoxDefaultImage.Image = ((ControlTemplateMedia)Template).DefaultImage;
            btnDeleteImage.Visible = pictureBoxDefaultImage.Image != null;
        }

        #endregion

        #region Actions

        private void panelBorderColor_ColorChanged()
        {
            // Skips an unchanged colour, so no changed event is raised when the panel reports its
            // current value.
            if (Template.LineColor != panelBorderColor.Color)
            {
                Template.LineColor = panelBorderColor.Color;
                CallChangedEvent();
            }
        }

        private void pictureBoxDefaultImage_Click(object sender, EventArgs e)
        {
            openFileDialog1.InitialDirectory = Program.LastUsedPathImages;
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                Image img = Image.FromFile(openFileDialog1.FileName);
                if (((ControlTemplateMedia)Template).DefaultImage != img)
                {
                    ((ControlTemplateMedia)Template).DefaultImage = img;
                    pictureBoxDefaultImage.Image = ((ControlTemplateMedia)Template).DefaultImage;
                    CallChangedEvent();
                    btnDeleteImage.Visible = true;
                }
                // Stored even when the image is unchanged, so the next dialog opens in this
                // folder.
                Program.LastUsedPathImages = System.IO.Path.GetDirectoryName(openFileDialog1.FileName);
            }
        }

        private void btnDeleteImage_Click(object sender, EventArgs e)
        {
            ((ControlTemplateMedia)Template).DefaultImage = pictureBoxDefaultImage.Image = null;
            CallChangedEvent();
            btnDeleteImage.Visible = false;
        }

        #endregion
    }
}
