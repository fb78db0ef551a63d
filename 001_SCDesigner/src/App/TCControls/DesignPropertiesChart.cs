/*
 * Provides a scrollable property editor panel for a chart template. UpdateControls copies the
 * template's font, colors, image, fill mode, gradient direction and line width into the child
 * controls, and each control's handler writes the edited value back. Every handler compares the
 * new value with the template first and calls CallChangedEvent only when it differs, so a handler
 * that runs while controls are being filled finds the values equal and stays silent.
 * Chart-specific properties are read through a cast to ControlTemplateChart.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Windows.Forms;
using SharedLibrary.Code.Templates;

namespace SCDesigner.App.TCControls
{
	/// <summary>
	/// Overrides UpdateControls from DesignPropertiesBase to fill its controls from the chart
	/// template.
	/// </summary>
	public class DesignPropertiesChart : DesignPropertiesBase
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private ColorPanel panelBorderColor;
		private	ColorPanel panelFontcolor;
		private Label label23;
		private Label label3;
		private Label labelFontname;
		private Button btnChangeFont;
		private Label label1;

		private RadioButton radioImage;
		private RadioButton radioColors;
		private Panel panel1;
		private Label label7;

		private ColorPanel panelBGColor2;
		private ColorPanel panelBGColor1;
		private ComboBox comboGradient;
		private Label label8;
		private Label label10;
		private Label label9;
		private Panel panelColors;
		private Panel panelImages;
		private PictureBox pictureBoxImage;
		private Label label18;
		private Label label2;
		private NumericUpDown numLineWidth;
		
		public DesignPropertiesChart()
		{
			InitializeComponent();
			// Places the image panel on the colors panel's spot, so switching modes only swaps
			// which panel is visible in the same area.
			panelImages.Location = panelColors.Location;
			this.AutoScroll = true;
		}

		/// <summary>
		/// Chains to the parameterless constructor so every child control exists before the
		/// template is assigned.
		/// </summary>
		public DesignPropertiesChart(ControlTemplateChart template)
			: this()
		{
			this.Template = template;
		}

		protected override void UpdateControls()
		{
			// Shows the font as name plus size; for example Arial at size 10 gives "Arial (10)".
			labelFontname.Text = this.Template.Font.Name + " (" + this.Template.Font.Size + ")";
            panelBGColor1.Color	= this.Template.BackColor;
			panelBGColor2.Color = ((ControlTemplateChart)this.Template).BackColor2;
			panelBorderColor.Color	= this.Template.LineColor;
			panelFontcolor.Color	= this.Template.ForeColor;

			pictureBoxImage.Image	= ((ControlTemplateChart)this.Template).Image;

			// UseColors picks one of two exclusive modes; each radio button and its panel are set
			// together so they cannot disagree.
			if(((ControlTemplateChart)this.Template).UseColors)
			{
				panelColors.Visible = radioColors.Checked = true;
				panelImages.Visible = radioImage.Checked = false;
			}
			else
			{
				panelColors.Visible = radioColors.Checked = false;
				panelImages.Visible = radioImage.Checked = true;
			}

			// Uses the same index order that comboGradient_SelectedIndexChanged_1 maps back from;
			// any mode other than the first three, such as ForwardDiagonal, lands on index 3.
			if(((ControlTemplateChart)this.Template).GradientMode == LinearGradientMode.Horizontal)
				comboGradient.SelectedIndex = 0;
			else if(((ControlTemplateChart)this.Template).GradientMode == LinearGradientMode.Vertical)
				comboGradient.SelectedIndex = 1;
			else if(((ControlTemplateChart)this.Template).GradientMode == LinearGradientMode.BackwardDiagonal)
				comboGradient.SelectedIndex = 2;
			else
				comboGradient.SelectedIndex = 3;

			// The control's range is 1 to 25, so a template width outside it makes this assignment
			// throw; an equal width makes numLineWidth_ValueChanged raise nothing.
			numLineWidth.Value = ((ControlTemplateChart)this.Template).LineWidth;
		}

		private void btnChangeFont_Click(object sender, EventArgs e)
		{
			fontDialog1.Font = this.Template.Font;

			// Only an OK result with a font different from the current one updates the template
			// and notifies listeners.
			if(fontDialog1.ShowDialog(this)	== DialogResult.OK)
			{
				if(this.Template.Font != fontDialog1.Font)
				{
                    this.Template.Font = fontDialog1.Font;
					labelFontname.Text = this.Template.Font.Name + " (" + this.Template.Font.SizeInPoints + ")";

					CallChangedEvent();
				}
			}
		}

		private void panelBorderColor_ColorChanged()
		{
			if (this.Template.LineColor != panelBorderColor.Color)
			{
                this.Template.LineColor = panelBorderColor.Color;
			
				CallChangedEvent();
			}
		}

		/// <summary>
		/// AutoCheck is off for both radio buttons, so this handler sets Checked itself; clicking
		/// the mode that is already active does nothing.
		/// </summary>
		private void radioColors_Click(object sender, EventArgs e)
		{
			if(((ControlTemplateChart)this.Template).UseColors == false)
			{
				radioColors.Checked = panelColors.Visible = true;
				radioImage.Checked = panelImages.Visible = false;

                ((ControlTemplateChart)this.Template).UseColors = true;
				
				CallChangedEvent();
			}
		}

		private void radioImage_Click(object sender, EventArgs e)
		{
			if(((ControlTemplateChart)this.Template).UseColors)
			{	
				radioColors.Checked = panelColors.Visible = false;
				radioImage.Checked = panelImages.Visible = true;

                ((ControlTemplateChart)this.Template).UseColors = false;

				CallChangedEvent();
			}
		}

		private void panelBGColor1_ColorChanged()
		{
			if (this.Template.BackColor != panelBGColor1.Color)
			{
                this.Template.BackColor = panelBGColor1.Color;

				CallChangedEvent();
			}
		}

		private void panelBGColor2_ColorChanged()
		{
			if (((ControlTemplateChart)this.Template).BackColor2 != panelBGColor2.Color)
			{
                ((ControlTemplateChart)this.Template).BackColor2 = panelBGColor2.Color;

				CallChangedEvent();
			}
		}

		/// <summary>
		/// Mirrors UpdateControls: index 1 sets Vertical and raises a change only if the template
		/// was not already Vertical, and any index past 2 becomes ForwardDiagonal.
		/// </summary>
		private void comboGradient_SelectedIndexChanged_1(object sender, EventArgs e)
		{
			LinearGradientMode l = LinearGradientMode.Horizontal;

			if(comboGradient.SelectedIndex == 0)
				l = LinearGradientMode.Horizontal;
			else if(comboGradient.SelectedIndex == 1)
				l = LinearGradientMode.Vertical;
			else if(comboGradient.SelectedIndex == 2)
				l = LinearGradientMode.BackwardDiagonal;
			else
				l = LinearGradientMode.ForwardDiagonal;

			if(((ControlTemplateChart)this.Template).GradientMode != l)
			{
                ((ControlTemplateChart)this.Template).GradientMode = l;
				CallChangedEvent();
			}
		}

		private void pictureBoxImage_Click(object sender, System.EventArgs e)
		{
			// The dialog opens in the folder last used for images, and the chosen file's folder is
			// stored back for the next pick.
			openFileDialog1.InitialDirectory =  SCDesigner.Program.LastUsedPathImages; 
			if(openFileDialog1.ShowDialog(this) == DialogResult.OK)
			{
				// Image.FromFile throws on a missing or unreadable file, which leaves the template
				// and the stored folder unchanged.
				Image image = Image.FromFile(openFileDialog1.FileName);

				if(((ControlTemplateChart)this.Template).Image != image)
				{
					((ControlTemplateChart)this.Template).Image = image;
					pictureBoxImage.Image = ((ControlTemplateChart)this.Template).Image;
								
					CallChangedEvent();
				}

				SCDesigner.Program.LastUsedPathImages = System.IO.Path.GetDirectoryName(openFileDialog1.FileName);
			}
		}

		private void panelFontcolor_ColorChanged()
		{
			if (this.Template.ForeColor != panelFontcolor.Color)
			{
                this.Template.ForeColor = panelFontcolor.Color;
			
				CallChangedEvent();
			}
		}

		private void numLineWidth_ValueChanged(object sender, EventArgs e)
		{
			if (((ControlTemplateChart)this.Template).LineWidth != numLineWidth.Value)
			{
                ((ControlTemplateChart)this.Template).LineWidth = (int)numLineWidth.Value;

				CallChangedEvent();
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit dispose releases the component container; the base call runs in
			// both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DesignPropertiesChart));
			this.label23 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.labelFontname = new System.Windows.Forms.Label();
			this.btnChangeFont = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.radioImage = new System.Windows.Forms.RadioButton();
			this.radioColors = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label7 = new System.Windows.Forms.Label();
			this.comboGradient = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.panelColors = new System.Windows.Forms.Panel();
			this.panelBGColor2 = new SCDesigner.App.TCControls.ColorPanel();
			this.panelBGColor1 = new SCDesigner.App.TCControls.ColorPanel();
			this.panelImages = new System.Windows.Forms.Panel();
			this.pictureBoxImage = new System.Windows.Forms.PictureBox();
			this.label18 = new System.Windows.Forms.Label();
			this.panelBorderColor = new SCDesigner.App.TCControls.ColorPanel();
			this.panelFontcolor = new SCDesigner.App.TCControls.ColorPanel();
			this.label2 = new System.Windows.Forms.Label();
			this.numLineWidth = new System.Windows.Forms.NumericUpDown();
			this.panelColors.SuspendLayout();
			this.panelImages.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numLineWidth)).BeginInit();
			this.SuspendLayout();
			// 
			// label23
			// 
			resources.ApplyResources(this.label23, "label23");
			this.label23.Name = "label23";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// labelFontname
			// 
			resources.ApplyResources(this.labelFontname, "labelFontname");
			this.labelFontname.Name = "labelFontname";
			// 
			// btnChangeFont
			// 
			this.btnChangeFont.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(115)), ((System.Byte)(119)));
			resources.ApplyResources(this.btnChangeFont, "btnChangeFont");
			this.btnChangeFont.Name = "btnChangeFont";
			this.btnChangeFont.UseVisualStyleBackColor = false;
			this.btnChangeFont.Click += new System.EventHandler(this.btnChangeFont_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// radioImage
			// 
			this.radioImage.AutoCheck = false;
			resources.ApplyResources(this.radioImage, "radioImage");
			this.radioImage.Name = "radioImage";
			this.radioImage.UseVisualStyleBackColor = true;
			this.radioImage.Click += new System.EventHandler(this.radioImage_Click);
			// 
			// radioColors
			// 
			this.radioColors.AutoCheck = false;
			resources.ApplyResources(this.radioColors, "radioColors");
			this.radioColors.Checked = true;
			this.radioColors.Name = "radioColors";
			this.radioColors.TabStop = true;
			this.radioColors.UseVisualStyleBackColor = true;
			this.radioColors.Click += new System.EventHandler(this.radioColors_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// comboGradient
			// 
			this.comboGradient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboGradient.FormattingEnabled = true;
			this.comboGradient.Items.AddRange(new object[] {
            resources.GetString("comboGradient.Items"),
            resources.GetString("comboGradient.Items1"),
            resources.GetString("comboGradient.Items2"),
            resources.GetString("comboGradient.Items3")});
			resources.ApplyResources(this.comboGradient, "comboGradient");
			this.comboGradient.Name = "comboGradient";
			this.comboGradient.SelectedIndexChanged += new System.EventHandler(this.comboGradient_SelectedIndexChanged_1);
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// panelColors
			// 
			this.panelColors.Controls.Add(this.label10);
			this.panelColors.Controls.Add(this.panelBGColor2);
			this.panelColors.Controls.Add(this.label9);
			this.panelColors.Controls.Add(this.panelBGColor1);
			this.panelColors.Controls.Add(this.label8);
			this.panelColors.Controls.Add(this.comboGradient);
			resources.ApplyResources(this.panelColors, "panelColors");
			this.panelColors.Name = "panelColors";
			// 
			// panelBGColor2
			// 
			resources.ApplyResources(this.panelBGColor2, "panelBGColor2");
			this.panelBGColor2.Color = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.panelBGColor2.Name = "panelBGColor2";
			this.panelBGColor2.Transparency = 150;
			this.panelBGColor2.UseTransparency = true;
			this.panelBGColor2.ColorChanged += new SCDesigner.App.TCControls.ColorPanel.ColorCh(this.panelBGColor2_ColorChanged);
			// 
			// panelBGColor1
			// 
			resources.ApplyResources(this.panelBGColor1, "panelBGColor1");
			this.panelBGColor1.Color = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.panelBGColor1.Name = "panelBGColor1";
			this.panelBGColor1.Transparency = 150;
			this.panelBGColor1.UseTransparency = true;
			this.panelBGColor1.ColorChanged += new SCDesigner.App.TCControls.ColorPanel.ColorCh(this.panelBGColor1_ColorChanged);
			// 
			// panelImages
			// 
			this.panelImages.Controls.Add(this.pictureBoxImage);
			this.panelImages.Controls.Add(this.label18);
			resources.ApplyResources(this.panelImages, "panelImages");
			this.panelImages.Name = "panelImages";
			// 
			// pictureBoxImage
			// 
			this.pictureBoxImage.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.pictureBoxImage, "pictureBoxImage");
			this.pictureBoxImage.InitialImage = null;
			this.pictureBoxImage.Name = "pictureBoxImage";
			this.pictureBoxImage.TabStop = false;
			this.pictureBoxImage.Click += new System.EventHandler(this.pictureBoxImage_Click);
			// 
			// label18
			// 
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			// 
			// panelBorderColor
			// 
			resources.ApplyResources(this.panelBorderColor, "panelBorderColor");
			this.panelBorderColor.Color = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.panelBorderColor.Name = "panelBorderColor";
			this.panelBorderColor.Transparency = 150;
			this.panelBorderColor.UseTransparency = true;
			this.panelBorderColor.ColorChanged += new SCDesigner.App.TCControls.ColorPanel.ColorCh(this.panelBorderColor_ColorChanged);
			// 
			// panelFontcolor
			// 
			resources.ApplyResources(this.panelFontcolor, "panelFontcolor");
			this.panelFontcolor.Color = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.panelFontcolor.Name = "panelFontcolor";
			this.panelFontcolor.Transparency = 150;
			this.panelFontcolor.UseTransparency = true;
			this.panelFontcolor.ColorChanged += new SCDesigner.App.TCControls.ColorPanel.ColorCh(this.panelFontcolor_ColorChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// numLineWidth
			// 
			resources.ApplyResources(this.numLineWidth, "numLineWidth");
			this.numLineWidth.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
			this.numLineWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numLineWidth.Name = "numLineWidth";
			this.numLineWidth.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.numLineWidth.ValueChanged += new System.EventHandler(this.numLineWidth_ValueChanged);
			// 
			// DesignPropertiesChart
			// 
			this.Controls.Add(this.numLineWidth);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.panelImages);
			this.Controls.Add(this.panelColors);
			this.Controls.Add(this.radioImage);
			this.Controls.Add(this.radioColors);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.panelBorderColor);
			this.Controls.Add(this.panelFontcolor);
			this.Controls.Add(this.label23);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.labelFontname);
			this.Controls.Add(this.btnChangeFont);
			this.Controls.Add(this.label1);
			this.Name = "DesignPropertiesChart";
			resources.ApplyResources(this, "$this");
			this.panelColors.ResumeLayout(false);
			this.panelColors.PerformLayout();
			this.panelImages.ResumeLayout(false);
			this.panelImages.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numLineWidth)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
