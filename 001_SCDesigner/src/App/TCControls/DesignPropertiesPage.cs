using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SharedLibrary.Code.Templates;

namespace SCDesigner.App.TCControls
{
    /// <summary>
    /// Design editor of a page template: background colour (with second colour and gradient) or
    /// background picture with its layout. Every edit goes straight into the template and is
    /// announced by TemplateChangedEvent.
    /// </summary>
    public class DesignPropertiesPage : UserControl
    {
        /// <summary>
        /// Handler type of TemplateChangedEvent; it has no arguments.
        /// </summary>
        public delegate void TemplateChanged();
        public event TemplateChanged TemplateChangedEvent;

        private PageTemplate template;
        /// <summary>
        /// Set while UpdateControls fills the controls, so their change handlers do not write back
        /// or raise TemplateChangedEvent.
        /// </summary>
        private bool updating = false;

        private RadioButton radioColor;
        private RadioButton radioImage;
        private ColorPanel panelColor1;
        private ColorPanel panelColor2;
        private ComboBox comboGradient;
        private PictureBox pictureBoxImage;
        private ComboBox comboImageMode;
        // One dialog for all page editors: under Mono a file dialog keeps windows of its own for good.
        private static readonly OpenFileDialog openFileDialog1 = new OpenFileDialog();

        public DesignPropertiesPage()
        {
            InitializeComponent();
        }

        public DesignPropertiesPage(PageTemplate template) : this()
        {
            this.Template = template;
        }

        public PageTemplate Template
        {
            get { return template; }
            set
            {
                template = value;
                if (template != null)
                    UpdateControls();
            }
        }

        private void UpdateControls()
        {
            updating = true;
            // Both radios are set explicitly; a BackgroundType that is neither Color nor Bitmap
            // leaves both unchecked.
            radioColor.Checked = template.BackgroundType == PageTemplate.BgType.Color;
            radioImage.Checked = template.BackgroundType == PageTemplate.BgType.Bitmap;
            panelColor1.Color = template.BackColor1;
            panelColor2.Color = template.BackColor2;
            // Items are boxed LinearGradientMode values, matched by Equals.
            comboGradient.SelectedItem = template.BackgroundGradient;
            pictureBoxImage.Image = template.BackgroundImage;
            comboImageMode.SelectedItem = template.BackgroundImageMode;
            updating = false;
        }

        private void CallChangedEvent()
        {
            // Guards again so nothing is announced while filling, whichever handler calls it.
            if (!updating && TemplateChangedEvent != null)
                TemplateChangedEvent();
        }

        private void radio_CheckedChanged(object sender, EventArgs e)
        {
            // The radio being unchecked raises CheckedChanged too; only the one becoming checked
            // acts, so one switch gives one change.
            if (template == null || updating || !((RadioButton)sender).Checked)
                return;
            template.BackgroundType = radioImage.Checked ? PageTemplate.BgType.Bitmap : PageTemplate.BgType.Color;
            CallChangedEvent();
        }

        private void panelColor1_ColorChanged()
        {
            // An unchanged colour raises no change.
            if (template != null && !updating && template.BackColor1 != panelColor1.Color)
            {
                template.BackColor1 = panelColor1.Color;
                CallChangedEvent();
            }
        }

        private void panelColor2_ColorChanged()
        {
            if (template != null && !updating && template.BackColor2 != panelColor2.Color)
            {
                template.BackColor2 = panelColor2.Color;
                CallChangedEvent();
            }
        }

        private void comboGradient_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (template != null && !updating && comboGradient.SelectedItem != null)
            {
                template.BackgroundGradient = (LinearGradientMode)comboGradient.SelectedItem;
                CallChangedEvent();
            }
        }

        private void comboImageMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (template != null && !updating && comboImageMode.SelectedItem != null)
            {
                template.BackgroundImageMode = (PageTemplate.BgMode)comboImageMode.SelectedItem;
                CallChangedEvent();
            }
        }

        /// <summary>
        /// Picking a picture also switches the background to Bitmap. UpdateControls then checks the
        /// radio and shows the preview without the handlers firing.
        /// </summary>
        private void pictureBoxImage_Click(object sender, EventArgs e)
        {
            openFileDialog1.InitialDirectory = Program.LastUsedPathImages;
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // If loading fails, the template and the remembered folder stay unchanged.
                template.BackgroundImage = Image.FromFile(openFileDialog1.FileName);
                template.BackgroundType = PageTemplate.BgType.Bitmap;
                Program.LastUsedPathImages = System.IO.Path.GetDirectoryName(openFileDialog1.FileName);
                UpdateControls();
                CallChangedEvent();
            }
        }

        /// <summary>
        /// panelColor2 uses transparency but keeps the default Transparency of 255, so its picked
        /// colours stay opaque.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            radioColor = new RadioButton();
            radioColor.Text = "Colour";
            radioColor.ForeColor = Color.White;
            radioColor.Location = new Point(6, 6);
            radioColor.AutoSize = true;
            radioColor.CheckedChanged += new EventHandler(radio_CheckedChanged);
            panelColor1 = new ColorPanel();
            panelColor1.Location = new Point(90, 30);
            panelColor1.Size = new Size(40, 20);
            panelColor1.ColorChanged += new ColorPanel.ColorCh(panelColor1_ColorChanged);
            panelColor2 = new ColorPanel();
            panelColor2.Location = new Point(140, 30);
            panelColor2.Size = new Size(40, 20);
            panelColor2.UseTransparency = true;
            panelColor2.ColorChanged += new ColorPanel.ColorCh(panelColor2_ColorChanged);
            comboGradient = new ComboBox();
            comboGradient.DropDownStyle = ComboBoxStyle.DropDownList;
            comboGradient.Location = new Point(90, 56);
            comboGradient.Width = 120;
            foreach (LinearGradientMode m in Enum.GetValues(typeof(LinearGradientMode)))
                comboGradient.Items.Add(m);
            comboGradient.SelectedIndexChanged += new EventHandler(comboGradient_SelectedIndexChanged);

            radioImage = new RadioButton();
            radioImage.Text = "Picture";
            radioImage.ForeColor = Color.White;
            radioImage.Location = new Point(6, 90);
            radioImage.AutoSize = true;
            radioImage.CheckedChanged += new EventHandler(radio_CheckedChanged);
            pictureBoxImage = new PictureBox();
            pictureBoxImage.BorderStyle = BorderStyle.FixedSingle;
            pictureBoxImage.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBoxImage.Cursor = Cursors.Hand;
            pictureBoxImage.Location = new Point(90, 114);
            pictureBoxImage.Size = new Size(80, 60);
            pictureBoxImage.Click += new EventHandler(pictureBoxImage_Click);
            comboImageMode = new ComboBox();
            comboImageMode.DropDownStyle = ComboBoxStyle.DropDownList;
            comboImageMode.Location = new Point(90, 180);
            comboImageMode.Width = 120;
            foreach (PageTemplate.BgMode m in Enum.GetValues(typeof(PageTemplate.BgMode)))
                comboImageMode.Items.Add(m);
            comboImageMode.SelectedIndexChanged += new EventHandler(comboImageMode_SelectedIndexChanged);

            openFileDialog1.Filter = "Image Files|*.jpg;*.gif;*.bmp;*.png;*.jpeg|All Files|*.*";

            this.Controls.AddRange(new Control[] { radioColor, TCForms.SimpleDialogLayout.Label("Colours", 20, 33), panelColor1, panelColor2,
                TCForms.SimpleDialogLayout.Label("Gradient", 20, 59), comboGradient, radioImage, TCForms.SimpleDialogLayout.Label("Picture", 20, 117), pictureBoxImage,
                TCForms.SimpleDialogLayout.Label("Layout", 20, 183), comboImageMode });
            this.BackColor = Color.Transparent;
            this.Size = new Size(230, 210);
            this.Name = "DesignPropertiesPage";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
