/*
 * An editor panel for a ControlTemplateButton that works in two directions. UpdateControls copies
 * the template's font, colours, border, alignment, shape, radius, shine intensity, fill mode,
 * gradient modes and images into the widgets, and each event handler writes one edited widget
 * value back into the template. Most handlers first compare the widget with the template, and only
 * on a difference assign the value and call CallChangedEvent, so echoed or repeated events raise
 * no extra notification. The normal, over and down states each get two background colours and a
 * gradient mode, or one image, depending on the Colors/Images choice. InitializeComponent must run
 * before any widget is touched, which both constructors ensure.
 */
namespace SCDesigner.App.TCControls
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using SharedLibrary.Code.Templates;
	
	/// <summary>
	/// Reaches the button-specific settings by casting this.Template to ControlTemplateButton on
	/// each access, so a template of any other type makes those casts throw InvalidCastException.
	/// </summary>
	public class DesignPropertiesButton : DesignPropertiesBase
	{
		private System.ComponentModel.IContainer components;
		
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label labelFontname;
		private System.Windows.Forms.Button btnChangeFont;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnAlignLeft;
		private System.Windows.Forms.Button btnAlignCenter;
		private System.Windows.Forms.Button btnAlignRight;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnShapeEllipse;
		private System.Windows.Forms.Button btnShapeRounded;
		private System.Windows.Forms.Button btnShapeRect;
		private System.Windows.Forms.Label labelRadius;
		private System.Windows.Forms.NumericUpDown numericUpDownRadius;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.NumericUpDown numericUpDownIntensity;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton radioImage;
		private System.Windows.Forms.RadioButton radioColors;
		private System.Windows.Forms.ComboBox comboGradient;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		/// <summary>
		/// panelColors and panelImages are placed on the same spot by the constructor, and exactly
		/// one of them is visible, chosen by the template's UseColors flag.
		/// </summary>
		private System.Windows.Forms.Panel panelColors;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ComboBox comboGradientOver;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.ComboBox comboGradientDown;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Panel panelImages;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.PictureBox pictureBoxImage;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.PictureBox pictureBoxImageOver;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.PictureBox pictureBoxImageDown;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.NumericUpDown numericUpDownBorder;
		/// <summary>
		/// These colour panels hold the two gradient colours for the normal, over and down states
		/// plus the font and border colours; each raises ColorChanged, which InitializeComponent
		/// wires to the matching handler in the colour region.
		/// </summary>
		private ColorPanel panelBGColor2;
		private ColorPanel panelBGColor1;
		private ColorPanel panelBGOver2;
		private ColorPanel panelBGOver1;
		private ColorPanel panelBGDown2;
		private ColorPanel panelBGDown1;
		private ColorPanel panelFontcolor;
		private ColorPanel panelBorderColor;
		
		public DesignPropertiesButton() : base()
		{
			// Must come first, because every widget field used below is created and wired here.
			this.InitializeComponent();
			
			openFileDialog1.FileName = "";
			// This start folder holds only until the first image box click, which replaces it with
			// Program.LastUsedPathImages.
			openFileDialog1.InitialDirectory = Program.Settings.PathImages;
			openFileDialog1.Filter = "Image Files|*.jpg;*.gif;*.bmp;*.png;*.jpeg|All Files|*.*";
			
			// Stacks the images panel onto the colours panel so that toggling Visible swaps one
			// for the other in place.
			panelImages.Location = panelColors.Location;
			this.AutoScroll = true;
		}
		
		/// <summary>
		/// Chains to the parameterless constructor, so the widgets already exist when Template is
		/// assigned.
		/// </summary>
		public DesignPropertiesButton(ControlTemplateButton template) : this()
		{
			this.Template = template;
		}
		
		#region Abstract methods

		/// <summary>
		/// Setting Value, Checked or SelectedIndex here fires the same events as a user edit, and
		/// the compare-before-assign guards in the handlers turn those echoes into no-ops when the
		/// template already holds the value. NumericUpDown.Value throws ArgumentOutOfRangeException
		/// outside Minimum..Maximum; for example, a template border width of 30 against the maximum
		/// of 25 set in InitializeComponent.
		/// </summary>
		protected override void UpdateControls()
		{
			labelFontname.Text = this.Template.Font.Name + " (" + this.Template.Font.Size.ToString() + ")";
			panelFontcolor.Color = this.Template.ForeColor;
			panelBorderColor.Color = this.Template.LineColor;
			numericUpDownBorder.Value = ((ControlTemplateButton)this.Template).BorderWidth;
			
			// Near maps to the left button, Center to the center button, and any other value (Far)
			// to the right button; the active button is drawn Flat and the other two Popup.
			if (((ControlTemplateButton)this.Template).AlignmentHorizontal == StringAlignment.Near)
			{
				btnAlignCenter.FlatStyle = btnAlignRight.FlatStyle = FlatStyle.Popup;
				btnAlignLeft.FlatStyle = FlatStyle.Flat;
			}
			else if (((ControlTemplateButton)this.Template).AlignmentHorizontal == StringAlignment.Center)
			{
				btnAlignLeft.FlatStyle = btnAlignRight.FlatStyle = FlatStyle.Popup;
				btnAlignCenter.FlatStyle = FlatStyle.Flat;
			}
			else
			{
				btnAlignCenter.FlatStyle = btnAlignLeft.FlatStyle = FlatStyle.Popup;
				btnAlignRight.FlatStyle = FlatStyle.Flat;
			}
			
			// The radius box starts disabled and is enabled only for RoundedRectangle; any shape
			// other than Rectangle or RoundedRectangle is shown as Ellipse.
			numericUpDownRadius.Enabled = false;
			if (this.Template.Shape == ObjectShape.Rectangle)
			{
				btnShapeEllipse.FlatStyle = btnShapeRounded.FlatStyle = FlatStyle.Popup;
				btnShapeRect.FlatStyle = FlatStyle.Flat;
			}
			else if (this.Template.Shape == ObjectShape.RoundedRectangle)
			{
				btnShapeEllipse.FlatStyle = btnShapeRect.FlatStyle = FlatStyle.Popup;
				btnShapeRounded.FlatStyle = FlatStyle.Flat;
				numericUpDownRadius.Enabled = true;
			}
			else
			{
				btnShapeRect.FlatStyle = btnShapeRounded.FlatStyle = FlatStyle.Popup;
				btnShapeEllipse.FlatStyle = FlatStyle.Flat;
			}
			// The radius is loaded even while its box is disabled, so it already holds the
			// template value if the user later switches to rounded corners.
			numericUpDownRadius.Value = this.Template.CornerRadius;
			numericUpDownIntensity.Value = this.Template.ShineIntensity;
			
			// Checked is set by hand because both radios have AutoCheck turned off in
			// InitializeComponent.
			if (((ControlTemplateButton)this.Template).UseColors == true)
			{
				radioColors.Checked = panelColors.Visible = true;
				radioImage.Checked = panelImages.Visible = false;
			}
			else
			{
				radioColors.Checked = panelColors.Visible = false;
				radioImage.Checked = panelImages.Visible = true;
			}
			
			panelBGColor1.Color = ((ControlTemplateButton)this.Template).BackColor;
			panelBGColor2.Color = ((ControlTemplateButton)this.Template).BackColor2;
			
			panelBGDown1.Color = ((ControlTemplateButton)this.Template).Down_BackColor;
			panelBGDown2.Color = ((ControlTemplateButton)this.Template).Down_BackColor2;
			
			panelBGOver1.Color = ((ControlTemplateButton)this.Template).Over_BackColor;
			panelBGOver2.Color = ((ControlTemplateButton)this.Template).Over_BackColor2;
			
			// Combo indexes 0 to 3 stand for Horizontal, Vertical, BackwardDiagonal and
			// ForwardDiagonal, and any mode other than the first three lands on index 3. The over
			// and down combos use the same mapping, and the SelectedIndexChanged handlers reverse
			// it.
			if (((ControlTemplateButton)this.Template).GradientMode == LinearGradientMode.Horizontal)
			{
				comboGradient.SelectedIndex = 0;
			}
			else if (((ControlTemplateButton)this.Template).GradientMode == LinearGradientMode.Vertical)
			{
				comboGradient.SelectedIndex = 1;
			}
			else if (((ControlTemplateButton)this.Template).GradientMode == LinearGradientMode.BackwardDiagonal)
			{
				comboGradient.SelectedIndex = 2;
			}
			else
			{
				comboGradient.SelectedIndex = 3;
			}
			
			if (((ControlTemplateButton)this.Template).Over_GradientMode == LinearGradientMode.Horizontal)
			{
				comboGradientOver.SelectedIndex = 0;
			}
			else if (((ControlTemplateButton)this.Template).Over_GradientMode == LinearGradientMode.Vertical)
			{
				comboGradientOver.SelectedIndex = 1;
			}
			else if (((ControlTemplateButton)this.Template).Over_GradientMode == LinearGradientMode.BackwardDiagonal)
			{
				comboGradientOver.SelectedIndex = 2;
			}
			else
			{
				comboGradientOver.SelectedIndex = 3;
			}
			
			if (((ControlTemplateButton)this.Template).Down_GradientMode == LinearGradientMode.Horizontal)
			{
				comboGradientDown.SelectedIndex = 0;
			}
			else if (((ControlTemplateButton)this.Template).Down_GradientMode == LinearGradientMode.Vertical)
			{
				comboGradientDown.SelectedIndex = 1;
			}
			else if (((ControlTemplateButton)this.Template).Down_GradientMode == LinearGradientMode.BackwardDiagonal)
			{
				comboGradientDown.SelectedIndex = 2;
			}
			else
			{
				comboGradientDown.SelectedIndex = 3;
			}
			
			// If reading an image property throws, both the preview box and that template image
			// are cleared, and the editor carries on with no image for that state.
			try {
				pictureBoxImage.Image = ((ControlTemplateButton)this.Template).Image;
			} catch {
				pictureBoxImage.Image = null;
				((ControlTemplateButton)this.Template).Image = null;
			}
			try {
				pictureBoxImageDown.Image = ((ControlTemplateButton)this.Template).Down_Image;
			} catch {
				pictureBoxImageDown.Image = null;
				((ControlTemplateButton)this.Template).Down_Image = null;
			}
			try {
				pictureBoxImageOver.Image = ((ControlTemplateButton)this.Template).Over_Image;
			} catch {
				pictureBoxImageOver.Image = null;
				((ControlTemplateButton)this.Template).Over_Image = null;
			}
		}
		
		#endregion
		
		/// <summary>
		/// The dialog opens preset to the template font, and the template changes only on OK with a
		/// font object that differs by reference. The label here uses SizeInPoints, while
		/// UpdateControls uses Font.Size; for a font sized in points, such as 9 pt, both print 9.
		/// </summary>
		void BtnChangeFontClick(object sender, System.EventArgs e)
		{
			fontDialog1.Font = this.Template.Font;
			if (fontDialog1.ShowDialog(this) == DialogResult.OK && this.Template.Font != fontDialog1.Font)
			{
				this.Template.Font = fontDialog1.Font;
				labelFontname.Text = this.Template.Font.Name + " (" + this.Template.Font.SizeInPoints.ToString() + ")";
				
				CallChangedEvent();
			}
		}
		
		/// <summary>
		/// Shared by ValueChanged and KeyUp. The decimal is truncated to int (3.7 becomes 3) and
		/// written only when it differs, so when both events fire for one edit the change is raised
		/// once.
		/// </summary>
		void UpdateBorderWidth()
		{
			if (((ControlTemplateButton)this.Template).BorderWidth != (int)numericUpDownBorder.Value)
			{
				((ControlTemplateButton)this.Template).BorderWidth = (int)numericUpDownBorder.Value;
				CallChangedEvent();
			}
		}
		
		void NumericUpDownBorderValueChanged(object sender, EventArgs e)
		{
			this.UpdateBorderWidth();
		}
		
		/// <summary>
		/// KeyUp covers typing, so the template follows keystrokes in the box as well as spinner
		/// clicks.
		/// </summary>
		void NumericUpDownBorderKeyUp(object sender, KeyEventArgs e)
		{
			this.UpdateBorderWidth();
		}
		
		/// <summary>
		/// Each alignment button does nothing when its alignment is already set; otherwise it
		/// restyles all three buttons, stores the alignment and raises the change.
		/// </summary>
		void BtnAlignLeftClick(object sender, EventArgs e)
		{
			if (((ControlTemplateButton)this.Template).AlignmentHorizontal != StringAlignment.Near)
			{
				btnAlignCenter.FlatStyle = btnAlignRight.FlatStyle = FlatStyle.Popup;
				btnAlignLeft.FlatStyle = FlatStyle.Flat;
				
				((ControlTemplateButton)this.Template).AlignmentHorizontal = StringAlignment.Near;
				CallChangedEvent();
			}
		}
		
		void BtnAlignCenterClick(object sender, EventArgs e)
		{
			if (((ControlTemplateButton)this.Template).AlignmentHorizontal != StringAlignment.Center)
			{
				btnAlignLeft.FlatStyle = btnAlignRight.FlatStyle = FlatStyle.Popup;
				btnAlignCenter.FlatStyle = FlatStyle.Flat;
				
				((ControlTemplateButton)this.Template).AlignmentHorizontal = StringAlignment.Center;
				CallChangedEvent();
			}
		}
		
		void BtnAlignRightClick(object sender, EventArgs e)
		{
			if (((ControlTemplateButton)this.Template).AlignmentHorizontal != StringAlignment.Far)
			{
				btnAlignLeft.FlatStyle = btnAlignCenter.FlatStyle = FlatStyle.Popup;
				btnAlignRight.FlatStyle = FlatStyle.Flat;
				
				((ControlTemplateButton)this.Template).AlignmentHorizontal = StringAlignment.Far;
				CallChangedEvent();
			}
		}
		
		/// <summary>
		/// The shape buttons follow the same pattern and also enable the radius box only while the
		/// shape is RoundedRectangle.
		/// </summary>
		void BtnShapeRectClick(object sender, EventArgs e)
		{
			if (this.Template.Shape != ObjectShape.Rectangle)
			{
				btnShapeEllipse.FlatStyle = btnShapeRounded.FlatStyle = FlatStyle.Popup;
				btnShapeRect.FlatStyle = FlatStyle.Flat;
				
				this.Template.Shape = ObjectShape.Rectangle;
				numericUpDownRadius.Enabled = false;
				CallChangedEvent();
			}
		}
		
		void BtnShapeRoundedClick(object sender, EventArgs e)
		{
			if (this.Template.Shape != ObjectShape.RoundedRectangle)
			{
				btnShapeEllipse.FlatStyle = btnShapeRect.FlatStyle = FlatStyle.Popup;
				btnShapeRounded.FlatStyle = FlatStyle.Flat;
				
				this.Template.Shape = ObjectShape.RoundedRectangle;
				numericUpDownRadius.Enabled = true;
				CallChangedEvent();
			}
		}
		
		void BtnShapeEllipseClick(object sender, EventArgs e)
		{
			if (this.Template.Shape != ObjectShape.Ellipse)
			{
				btnShapeRect.FlatStyle = btnShapeRounded.FlatStyle = FlatStyle.Popup;
				btnShapeEllipse.FlatStyle = FlatStyle.Flat;
				
				this.Template.Shape = ObjectShape.Ellipse;
				numericUpDownRadius.Enabled = false;
				CallChangedEvent();
			}
		}
		
		/// <summary>
		/// Uses the same guard as UpdateBorderWidth, truncating the radius to int before comparing
		/// and storing.
		/// </summary>
		void UpdateRadius()
		{
			if (this.Template.CornerRadius != (int)numericUpDownRadius.Value)
			{
				this.Template.CornerRadius = (int)numericUpDownRadius.Value;
				CallChangedEvent();
			}
		}
		
		void NumericUpDownRadiusValueChanged(object sender, EventArgs e)
		{
			this.UpdateRadius();
		}
		
		void NumericUpDownRadiusKeyUp(object sender, KeyEventArgs e)
		{
			this.UpdateRadius();
		}
		
		/// <summary>
		/// Intensity is compared and stored as a short, and both of the box's events route through
		/// here.
		/// </summary>
		void UpdateIntensity()
		{
			if (this.Template.ShineIntensity != (short)numericUpDownIntensity.Value)
			{
				this.Template.ShineIntensity = (short)numericUpDownIntensity.Value;
				CallChangedEvent();
			}
		}
		
		void NumericUpDownIntensityValueChanged(object sender, EventArgs e)
		{
			this.UpdateIntensity();
		}
		
		void NumericUpDownIntensityKeyUp(object sender, KeyEventArgs e)
		{
			this.UpdateIntensity();
		}
		
		/// <summary>
		/// With AutoCheck off, a click on the already-selected radio leaves everything untouched;
		/// otherwise both radios and both panels are flipped together before UseColors is stored.
		/// </summary>
		void RadioColorsClick(object sender, EventArgs e)
		{
			if (((ControlTemplateButton)this.Template).UseColors == false)
			{
				radioColors.Checked = true;
				radioImage.Checked = false;
				panelColors.Visible = true;
				panelImages.Visible = false;
				
				((ControlTemplateButton)this.Template).UseColors = true;
				CallChangedEvent();
			}
		}
		
		void RadioImageClick(object sender, EventArgs e)
		{
			if (((ControlTemplateButton)this.Template).UseColors == true)
			{
				radioColors.Checked = false;
				radioImage.Checked = true;
				panelColors.Visible = false;
				panelImages.Visible = true;
				
				((ControlTemplateButton)this.Template).UseColors = false;
				CallChangedEvent();
			}
		}
		
		/// <summary>
		/// Any index outside 0..2, including -1 when nothing is selected, maps to ForwardDiagonal.
		/// For example, index 1 gives Vertical, which is stored and announced only if the
		/// template's mode differs.
		/// </summary>
		void ComboGradientSelectedIndexChanged(object sender, EventArgs e)
		{
			LinearGradientMode mode = LinearGradientMode.Horizontal;
			if (comboGradient.SelectedIndex == 0)
			{
				mode = LinearGradientMode.Horizontal;
			}
			else if (comboGradient.SelectedIndex == 1)
			{
				mode = LinearGradientMode.Vertical;
			}
			else if (comboGradient.SelectedIndex == 2)
			{
				mode = LinearGradientMode.BackwardDiagonal;
			}
			else
			{
				mode = LinearGradientMode.ForwardDiagonal;
			}
			
			if (((ControlTemplateButton)this.Template).GradientMode != mode)
			{
				((ControlTemplateButton)this.Template).GradientMode = mode;
				CallChangedEvent();
			}
		}
		
		/// <summary>
		/// Uses the same mapping and guard as the normal-state combo, applied to Over_GradientMode.
		/// </summary>
		void ComboGradientOverSelectedIndexChanged(object sender, EventArgs e)
		{
			LinearGradientMode mode = LinearGradientMode.Horizontal;
			if (comboGradientOver.SelectedIndex == 0)
			{
				mode = LinearGradientMode.Horizontal;
			}
			else if (comboGradientOver.SelectedIndex == 1)
			{
				mode = LinearGradientMode.Vertical;
			}
			else if (comboGradientOver.SelectedIndex == 2)
			{
				mode = LinearGradientMode.BackwardDiagonal;
			}
			else
			{
				mode = LinearGradientMode.ForwardDiagonal;
			}
			
			if (((ControlTemplateButton)this.Template).Over_GradientMode != mode)
			{
				((ControlTemplateButton)this.Template).Over_GradientMode = mode;
				CallChangedEvent();
			}
		}
		
		/// <summary>
		/// Uses the same index mapping, but this handler assigns Down_GradientMode and calls
		/// CallChangedEvent on every index change without comparing first, including changes made
		/// by UpdateControls.
		/// </summary>
		void ComboGradientDownSelectedIndexChanged(object sender, EventArgs e)
		{
			if (comboGradientDown.SelectedIndex == 0)
			{
				((ControlTemplateButton)this.Template).Down_GradientMode = LinearGradientMode.Horizontal;
			}
			else if (comboGradientDown.SelectedIndex == 1)
			{
				((ControlTemplateButton)this.Template).Down_GradientMode = LinearGradientMode.Vertical;
			}
			else if (comboGradientDown.SelectedIndex == 2)
			{
				((ControlTemplateButton)this.Template).Down_GradientMode = LinearGradientMode.BackwardDiagonal;
			}
			else
			{
				((ControlTemplateButton)this.Template).Down_GradientMode = LinearGradientMode.ForwardDiagonal;
			}
			CallChangedEvent();
		}
		
		#region Object images
		
		/// <summary>
		/// Opens the shared file dialog at the last used folder and, on OK, loads the chosen file
		/// into the template's normal-state image and its preview box.
		/// </summary>
		void PictureBoxImageClick(object sender, EventArgs e)
		{
			openFileDialog1.InitialDirectory = Program.LastUsedPathImages;
			
			if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
			{
				// Image.FromFile keeps the file open for as long as the image lives. A file that
				// is not a valid image is ignored.
				Image img;
				try {
					img = Image.FromFile(openFileDialog1.FileName);
				} catch {
					// A failed load returns before the folder is recorded, so LastUsedPathImages
					// keeps its previous value.
					return;
				}
				if (((ControlTemplateButton)this.Template).Image != img)
				{
					((ControlTemplateButton)this.Template).Image = img;
					pictureBoxImage.Image = ((ControlTemplateButton)this.Template).Image;
					
					CallChangedEvent();
				}
				// Remembers the folder of the chosen file. For example, a file "dir\\sub\\a.png"
				// stores "dir\\sub".
				Program.LastUsedPathImages = System.IO.Path.GetDirectoryName(openFileDialog1.FileName);
			}
		}
		
		/// <summary>
		/// Follows the same flow as PictureBoxImageClick, but for the over-state image and preview.
		/// </summary>
		void PictureBoxImageOverClick(object sender, EventArgs e)
		{
			openFileDialog1.InitialDirectory = Program.LastUsedPathImages;
			
			if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
			{
				Image img;
				try {
					img = Image.FromFile(openFileDialog1.FileName);
				} catch {
					return;
				}
				if (((ControlTemplateButton)this.Template).Over_Image != img)
				{
					((ControlTemplateButton)this.Template).Over_Image = img;
					pictureBoxImageOver.Image = ((ControlTemplateButton)this.Template).Over_Image;
					
					CallChangedEvent();
				}
				Program.LastUsedPathImages = System.IO.Path.GetDirectoryName(openFileDialog1.FileName);
			}
		}
		
		/// <summary>
		/// Follows the same flow as PictureBoxImageClick, but for the down-state image and preview.
		/// </summary>
		void PictureBoxImageDownClick(object sender, EventArgs e)
		{
			openFileDialog1.InitialDirectory = Program.LastUsedPathImages;
			
			if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
			{
				Image img;
				try {
					img = Image.FromFile(openFileDialog1.FileName);
				} catch {
					return;
				}
				if (((ControlTemplateButton)this.Template).Down_Image != img)
				{
					((ControlTemplateButton)this.Template).Down_Image = img;
					pictureBoxImageDown.Image = ((ControlTemplateButton)this.Template).Down_Image;
					
					CallChangedEvent();
				}
				Program.LastUsedPathImages = System.IO.Path.GetDirectoryName(openFileDialog1.FileName);
			}
		}
		
		#endregion
		
		#region Color handling

		/// <summary>
		/// Each colour handler runs when its ColorPanel raises ColorChanged, writes that panel's
		/// Color into one template property only when the Color values differ, and then raises the
		/// change.
		/// </summary>
		void panelBGColor1_ColorChanged()
		{
			if (((ControlTemplateButton)this.Template).BackColor != panelBGColor1.Color)
			{
				((ControlTemplateButton)this.Template).BackColor = panelBGColor1.Color;
				CallChangedEvent();
			}
		}
		void panelBGColor2_ColorChanged()
		{
			if (((ControlTemplateButton)this.Template).BackColor2 != panelBGColor2.Color)
			{
				((ControlTemplateButton)this.Template).BackColor2 = panelBGColor2.Color;
				CallChangedEvent();
			}
		}
		
		void panelBGOver1_ColorChanged()
		{
			
			if (((ControlTemplateButton)this.Template).Over_BackColor != panelBGOver1.Color)
			{
				((ControlTemplateButton)this.Template).Over_BackColor = panelBGOver1.Color;
				CallChangedEvent();
			}
		}
		void panelBGOver2_ColorChanged()
		{
			if (((ControlTemplateButton)this.Template).Over_BackColor2 != panelBGOver2.Color)
			{
				((ControlTemplateButton)this.Template).Over_BackColor2 = panelBGOver2.Color;
				CallChangedEvent();
			}
		}
		
		void panelBGDown1_ColorChanged()
		{
			if (((ControlTemplateButton)this.Template).Down_BackColor != panelBGDown1.Color)
			{
				((ControlTemplateButton)this.Template).Down_BackColor = panelBGDown1.Color;
				CallChangedEvent();
			}
		}
		void panelBGDown2_ColorChanged()
		{
			if (((ControlTemplateButton)this.Template).Down_BackColor2 != panelBGDown2.Color)
			{
				((ControlTemplateButton)this.Template).Down_BackColor2 = panelBGDown2.Color;
				CallChangedEvent();
			}
		}

		/// <summary>
		/// Font and border colours map to ForeColor and LineColor on the base template, so these
		/// two handlers need no cast.
		/// </summary>
		void panelFontColor_ColorChanged_1()
		{
			if (this.Template.ForeColor != panelFontcolor.Color) {
				this.Template.ForeColor = panelFontcolor.Color;
				this.CallChangedEvent();
			}
		}
		
		void panelBorderColor_ColorChanged_1()
		{
			if (this.Template.LineColor != panelBorderColor.Color) {
				this.Template.LineColor = panelBorderColor.Color;
				this.CallChangedEvent();
			}
		}



		#endregion
		
		/// <summary>
		/// When disposing explicitly, this releases the designer components container if one
		/// exists, then lets the base class dispose the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Builds the designer layout: texts, sizes and positions come from the resource file via
		/// ApplyResources, each gradient combo receives four resource strings matching indexes 0 to
		/// 3, and every handler above is wired here. The initial values (radius 10, intensity 50 in
		/// steps of 5, border 2 with maximum 25, colour panels at transparency 150) are overwritten
		/// when UpdateControls runs.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DesignPropertiesButton));
			this.label3 = new System.Windows.Forms.Label();
			this.labelFontname = new System.Windows.Forms.Label();
			this.btnChangeFont = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.btnShapeEllipse = new System.Windows.Forms.Button();
			this.btnShapeRounded = new System.Windows.Forms.Button();
			this.btnShapeRect = new System.Windows.Forms.Button();
			this.labelRadius = new System.Windows.Forms.Label();
			this.numericUpDownRadius = new System.Windows.Forms.NumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.numericUpDownIntensity = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnAlignLeft = new System.Windows.Forms.Button();
			this.btnAlignCenter = new System.Windows.Forms.Button();
			this.btnAlignRight = new System.Windows.Forms.Button();
			this.radioImage = new System.Windows.Forms.RadioButton();
			this.radioColors = new System.Windows.Forms.RadioButton();
			this.comboGradient = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.panelColors = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.panelBGOver2 = new SCDesigner.App.TCControls.ColorPanel();
			this.panelBGOver1 = new SCDesigner.App.TCControls.ColorPanel();
			this.comboGradientOver = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.panelBGDown2 = new SCDesigner.App.TCControls.ColorPanel();
			this.panelBGDown1 = new SCDesigner.App.TCControls.ColorPanel();
			this.comboGradientDown = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panelBGColor2 = new SCDesigner.App.TCControls.ColorPanel();
			this.panelBGColor1 = new SCDesigner.App.TCControls.ColorPanel();
			this.panelImages = new System.Windows.Forms.Panel();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.pictureBoxImageOver = new System.Windows.Forms.PictureBox();
			this.label17 = new System.Windows.Forms.Label();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.pictureBoxImageDown = new System.Windows.Forms.PictureBox();
			this.label19 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.pictureBoxImage = new System.Windows.Forms.PictureBox();
			this.label18 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.numericUpDownBorder = new System.Windows.Forms.NumericUpDown();
			this.panelBorderColor = new SCDesigner.App.TCControls.ColorPanel();
			this.panelFontcolor = new SCDesigner.App.TCControls.ColorPanel();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRadius)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIntensity)).BeginInit();
			this.panelColors.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.panelImages.SuspendLayout();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxImageOver)).BeginInit();
			this.groupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxImageDown)).BeginInit();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBorder)).BeginInit();
			this.SuspendLayout();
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
			this.btnChangeFont.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(115)))), ((int)(((byte)(119)))));
			resources.ApplyResources(this.btnChangeFont, "btnChangeFont");
			this.btnChangeFont.Name = "btnChangeFont";
			this.btnChangeFont.UseVisualStyleBackColor = false;
			this.btnChangeFont.Click += new System.EventHandler(this.BtnChangeFontClick);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// btnShapeEllipse
			// 
			this.btnShapeEllipse.BackColor = System.Drawing.Color.White;
			this.btnShapeEllipse.FlatAppearance.BorderColor = System.Drawing.Color.GreenYellow;
			this.btnShapeEllipse.FlatAppearance.BorderSize = 2;
			resources.ApplyResources(this.btnShapeEllipse, "btnShapeEllipse");
			this.btnShapeEllipse.Image = global::SCDesigner.Properties.Resources.shape_ellipse;
			this.btnShapeEllipse.Name = "btnShapeEllipse";
			this.btnShapeEllipse.UseVisualStyleBackColor = false;
			this.btnShapeEllipse.Click += new System.EventHandler(this.BtnShapeEllipseClick);
			// 
			// btnShapeRounded
			// 
			this.btnShapeRounded.BackColor = System.Drawing.Color.White;
			this.btnShapeRounded.FlatAppearance.BorderColor = System.Drawing.Color.GreenYellow;
			this.btnShapeRounded.FlatAppearance.BorderSize = 2;
			resources.ApplyResources(this.btnShapeRounded, "btnShapeRounded");
			this.btnShapeRounded.Image = global::SCDesigner.Properties.Resources.shape_rounded_rectangle;
			this.btnShapeRounded.Name = "btnShapeRounded";
			this.btnShapeRounded.UseVisualStyleBackColor = false;
			this.btnShapeRounded.Click += new System.EventHandler(this.BtnShapeRoundedClick);
			// 
			// btnShapeRect
			// 
			this.btnShapeRect.BackColor = System.Drawing.Color.White;
			this.btnShapeRect.FlatAppearance.BorderColor = System.Drawing.Color.GreenYellow;
			this.btnShapeRect.FlatAppearance.BorderSize = 2;
			resources.ApplyResources(this.btnShapeRect, "btnShapeRect");
			this.btnShapeRect.Image = global::SCDesigner.Properties.Resources.shape_rectangle;
			this.btnShapeRect.Name = "btnShapeRect";
			this.btnShapeRect.UseVisualStyleBackColor = false;
			this.btnShapeRect.Click += new System.EventHandler(this.BtnShapeRectClick);
			// 
			// labelRadius
			// 
			resources.ApplyResources(this.labelRadius, "labelRadius");
			this.labelRadius.Name = "labelRadius";
			// 
			// numericUpDownRadius
			// 
			resources.ApplyResources(this.numericUpDownRadius, "numericUpDownRadius");
			this.numericUpDownRadius.Name = "numericUpDownRadius";
			this.numericUpDownRadius.Value = new decimal(new int[] {
									10,
									0,
									0,
									0});
			this.numericUpDownRadius.ValueChanged += new System.EventHandler(this.NumericUpDownRadiusValueChanged);
			this.numericUpDownRadius.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NumericUpDownRadiusKeyUp);
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// numericUpDownIntensity
			// 
			this.numericUpDownIntensity.Increment = new decimal(new int[] {
									5,
									0,
									0,
									0});
			resources.ApplyResources(this.numericUpDownIntensity, "numericUpDownIntensity");
			this.numericUpDownIntensity.Name = "numericUpDownIntensity";
			this.numericUpDownIntensity.Value = new decimal(new int[] {
									50,
									0,
									0,
									0});
			this.numericUpDownIntensity.ValueChanged += new System.EventHandler(this.NumericUpDownIntensityValueChanged);
			this.numericUpDownIntensity.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NumericUpDownIntensityKeyUp);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// btnAlignLeft
			// 
			this.btnAlignLeft.BackColor = System.Drawing.Color.White;
			this.btnAlignLeft.FlatAppearance.BorderColor = System.Drawing.Color.GreenYellow;
			this.btnAlignLeft.FlatAppearance.BorderSize = 2;
			resources.ApplyResources(this.btnAlignLeft, "btnAlignLeft");
			this.btnAlignLeft.Image = global::SCDesigner.Properties.Resources.text_align_left;
			this.btnAlignLeft.Name = "btnAlignLeft";
			this.btnAlignLeft.UseVisualStyleBackColor = false;
			this.btnAlignLeft.Click += new System.EventHandler(this.BtnAlignLeftClick);
			// 
			// btnAlignCenter
			// 
			this.btnAlignCenter.BackColor = System.Drawing.Color.White;
			this.btnAlignCenter.FlatAppearance.BorderColor = System.Drawing.Color.GreenYellow;
			this.btnAlignCenter.FlatAppearance.BorderSize = 2;
			resources.ApplyResources(this.btnAlignCenter, "btnAlignCenter");
			this.btnAlignCenter.Image = global::SCDesigner.Properties.Resources.text_align_center;
			this.btnAlignCenter.Name = "btnAlignCenter";
			this.btnAlignCenter.UseVisualStyleBackColor = false;
			this.btnAlignCenter.Click += new System.EventHandler(this.BtnAlignCenterClick);
			// 
			// btnAlignRight
			// 
			this.btnAlignRight.BackColor = System.Drawing.Color.White;
			this.btnAlignRight.FlatAppearance.BorderColor = System.Drawing.Color.GreenYellow;
			this.btnAlignRight.FlatAppearance.BorderSize = 2;
			resources.ApplyResources(this.btnAlignRight, "btnAlignRight");
			this.btnAlignRight.Image = global::SCDesigner.Properties.Resources.text_align_right;
			this.btnAlignRight.Name = "btnAlignRight";
			this.btnAlignRight.UseVisualStyleBackColor = false;
			this.btnAlignRight.Click += new System.EventHandler(this.BtnAlignRightClick);
			// 
			// radioImage
			// 
			this.radioImage.AutoCheck = false;
			resources.ApplyResources(this.radioImage, "radioImage");
			this.radioImage.Name = "radioImage";
			this.radioImage.UseVisualStyleBackColor = true;
			this.radioImage.Click += new System.EventHandler(this.RadioImageClick);
			// 
			// radioColors
			// 
			this.radioColors.AutoCheck = false;
			resources.ApplyResources(this.radioColors, "radioColors");
			this.radioColors.Checked = true;
			this.radioColors.Name = "radioColors";
			this.radioColors.TabStop = true;
			this.radioColors.UseVisualStyleBackColor = true;
			this.radioColors.Click += new System.EventHandler(this.RadioColorsClick);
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
			this.comboGradient.SelectedIndexChanged += new System.EventHandler(this.ComboGradientSelectedIndexChanged);
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// panelColors
			// 
			this.panelColors.Controls.Add(this.groupBox2);
			this.panelColors.Controls.Add(this.groupBox3);
			this.panelColors.Controls.Add(this.groupBox1);
			resources.ApplyResources(this.panelColors, "panelColors");
			this.panelColors.Name = "panelColors";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.panelBGOver2);
			this.groupBox2.Controls.Add(this.panelBGOver1);
			this.groupBox2.Controls.Add(this.comboGradientOver);
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// panelBGOver2
			// 
			resources.ApplyResources(this.panelBGOver2, "panelBGOver2");
			this.panelBGOver2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.panelBGOver2.Name = "panelBGOver2";
			this.panelBGOver2.Transparency = 150;
			this.panelBGOver2.UseTransparency = true;
			this.panelBGOver2.ColorChanged += new SCDesigner.App.TCControls.ColorPanel.ColorCh(this.panelBGOver2_ColorChanged);
			// 
			// panelBGOver1
			// 
			resources.ApplyResources(this.panelBGOver1, "panelBGOver1");
			this.panelBGOver1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.panelBGOver1.Name = "panelBGOver1";
			this.panelBGOver1.Transparency = 150;
			this.panelBGOver1.UseTransparency = true;
			this.panelBGOver1.ColorChanged += new SCDesigner.App.TCControls.ColorPanel.ColorCh(this.panelBGOver1_ColorChanged);
			// 
			// comboGradientOver
			// 
			this.comboGradientOver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboGradientOver.FormattingEnabled = true;
			this.comboGradientOver.Items.AddRange(new object[] {
									resources.GetString("comboGradientOver.Items"),
									resources.GetString("comboGradientOver.Items1"),
									resources.GetString("comboGradientOver.Items2"),
									resources.GetString("comboGradientOver.Items3")});
			resources.ApplyResources(this.comboGradientOver, "comboGradientOver");
			this.comboGradientOver.Name = "comboGradientOver";
			this.comboGradientOver.SelectedIndexChanged += new System.EventHandler(this.ComboGradientOverSelectedIndexChanged);
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.panelBGDown2);
			this.groupBox3.Controls.Add(this.panelBGDown1);
			this.groupBox3.Controls.Add(this.comboGradientDown);
			this.groupBox3.Controls.Add(this.label14);
			this.groupBox3.Controls.Add(this.label15);
			this.groupBox3.Controls.Add(this.label16);
			this.groupBox3.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// panelBGDown2
			// 
			resources.ApplyResources(this.panelBGDown2, "panelBGDown2");
			this.panelBGDown2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.panelBGDown2.Name = "panelBGDown2";
			this.panelBGDown2.Transparency = 150;
			this.panelBGDown2.UseTransparency = true;
			this.panelBGDown2.ColorChanged += new SCDesigner.App.TCControls.ColorPanel.ColorCh(this.panelBGDown2_ColorChanged);
			// 
			// panelBGDown1
			// 
			resources.ApplyResources(this.panelBGDown1, "panelBGDown1");
			this.panelBGDown1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.panelBGDown1.Name = "panelBGDown1";
			this.panelBGDown1.Transparency = 150;
			this.panelBGDown1.UseTransparency = true;
			this.panelBGDown1.ColorChanged += new SCDesigner.App.TCControls.ColorPanel.ColorCh(this.panelBGDown1_ColorChanged);
			// 
			// comboGradientDown
			// 
			this.comboGradientDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboGradientDown.FormattingEnabled = true;
			this.comboGradientDown.Items.AddRange(new object[] {
									resources.GetString("comboGradientDown.Items"),
									resources.GetString("comboGradientDown.Items1"),
									resources.GetString("comboGradientDown.Items2"),
									resources.GetString("comboGradientDown.Items3")});
			resources.ApplyResources(this.comboGradientDown, "comboGradientDown");
			this.comboGradientDown.Name = "comboGradientDown";
			this.comboGradientDown.SelectedIndexChanged += new System.EventHandler(this.ComboGradientDownSelectedIndexChanged);
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.panelBGColor2);
			this.groupBox1.Controls.Add(this.panelBGColor1);
			this.groupBox1.Controls.Add(this.comboGradient);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// panelBGColor2
			// 
			resources.ApplyResources(this.panelBGColor2, "panelBGColor2");
			this.panelBGColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.panelBGColor2.Name = "panelBGColor2";
			this.panelBGColor2.Transparency = 150;
			this.panelBGColor2.UseTransparency = true;
			this.panelBGColor2.ColorChanged += new SCDesigner.App.TCControls.ColorPanel.ColorCh(this.panelBGColor2_ColorChanged);
			// 
			// panelBGColor1
			// 
			resources.ApplyResources(this.panelBGColor1, "panelBGColor1");
			this.panelBGColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.panelBGColor1.Name = "panelBGColor1";
			this.panelBGColor1.Transparency = 150;
			this.panelBGColor1.UseTransparency = true;
			this.panelBGColor1.ColorChanged += new SCDesigner.App.TCControls.ColorPanel.ColorCh(this.panelBGColor1_ColorChanged);
			// 
			// panelImages
			// 
			this.panelImages.Controls.Add(this.groupBox5);
			this.panelImages.Controls.Add(this.groupBox6);
			this.panelImages.Controls.Add(this.groupBox4);
			resources.ApplyResources(this.panelImages, "panelImages");
			this.panelImages.Name = "panelImages";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.pictureBoxImageOver);
			this.groupBox5.Controls.Add(this.label17);
			this.groupBox5.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.groupBox5, "groupBox5");
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.TabStop = false;
			// 
			// pictureBoxImageOver
			// 
			this.pictureBoxImageOver.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxImageOver.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.pictureBoxImageOver, "pictureBoxImageOver");
			this.pictureBoxImageOver.InitialImage = null;
			this.pictureBoxImageOver.Name = "pictureBoxImageOver";
			this.pictureBoxImageOver.TabStop = false;
			this.pictureBoxImageOver.Click += new System.EventHandler(this.PictureBoxImageOverClick);
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.pictureBoxImageDown);
			this.groupBox6.Controls.Add(this.label19);
			this.groupBox6.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.groupBox6, "groupBox6");
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.TabStop = false;
			// 
			// pictureBoxImageDown
			// 
			this.pictureBoxImageDown.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxImageDown.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.pictureBoxImageDown, "pictureBoxImageDown");
			this.pictureBoxImageDown.InitialImage = null;
			this.pictureBoxImageDown.Name = "pictureBoxImageDown";
			this.pictureBoxImageDown.TabStop = false;
			this.pictureBoxImageDown.Click += new System.EventHandler(this.PictureBoxImageDownClick);
			// 
			// label19
			// 
			resources.ApplyResources(this.label19, "label19");
			this.label19.Name = "label19";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.pictureBoxImage);
			this.groupBox4.Controls.Add(this.label18);
			this.groupBox4.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// pictureBoxImage
			// 
			this.pictureBoxImage.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.pictureBoxImage, "pictureBoxImage");
			this.pictureBoxImage.InitialImage = null;
			this.pictureBoxImage.Name = "pictureBoxImage";
			this.pictureBoxImage.TabStop = false;
			this.pictureBoxImage.Click += new System.EventHandler(this.PictureBoxImageClick);
			// 
			// label18
			// 
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			// 
			// label23
			// 
			resources.ApplyResources(this.label23, "label23");
			this.label23.Name = "label23";
			// 
			// label24
			// 
			resources.ApplyResources(this.label24, "label24");
			this.label24.Name = "label24";
			// 
			// numericUpDownBorder
			// 
			resources.ApplyResources(this.numericUpDownBorder, "numericUpDownBorder");
			this.numericUpDownBorder.Maximum = new decimal(new int[] {
									25,
									0,
									0,
									0});
			this.numericUpDownBorder.Name = "numericUpDownBorder";
			this.numericUpDownBorder.Value = new decimal(new int[] {
									2,
									0,
									0,
									0});
			this.numericUpDownBorder.ValueChanged += new System.EventHandler(this.NumericUpDownBorderValueChanged);
			this.numericUpDownBorder.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NumericUpDownBorderKeyUp);
			// 
			// panelBorderColor
			// 
			resources.ApplyResources(this.panelBorderColor, "panelBorderColor");
			this.panelBorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.panelBorderColor.Name = "panelBorderColor";
			this.panelBorderColor.Transparency = 150;
			this.panelBorderColor.UseTransparency = true;
			this.panelBorderColor.ColorChanged += new SCDesigner.App.TCControls.ColorPanel.ColorCh(this.panelBorderColor_ColorChanged_1);
			// 
			// panelFontcolor
			// 
			resources.ApplyResources(this.panelFontcolor, "panelFontcolor");
			this.panelFontcolor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.panelFontcolor.Name = "panelFontcolor";
			this.panelFontcolor.Transparency = 150;
			this.panelFontcolor.UseTransparency = true;
			this.panelFontcolor.ColorChanged += new SCDesigner.App.TCControls.ColorPanel.ColorCh(this.panelFontColor_ColorChanged_1);
			// 
			// DesignPropertiesButton
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(115)))), ((int)(((byte)(119)))));
			this.Controls.Add(this.panelBorderColor);
			this.Controls.Add(this.panelFontcolor);
			this.Controls.Add(this.label24);
			this.Controls.Add(this.numericUpDownBorder);
			this.Controls.Add(this.label23);
			this.Controls.Add(this.panelImages);
			this.Controls.Add(this.panelColors);
			this.Controls.Add(this.radioImage);
			this.Controls.Add(this.radioColors);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.numericUpDownIntensity);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.numericUpDownRadius);
			this.Controls.Add(this.labelRadius);
			this.Controls.Add(this.btnShapeEllipse);
			this.Controls.Add(this.btnShapeRounded);
			this.Controls.Add(this.btnShapeRect);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.btnAlignRight);
			this.Controls.Add(this.btnAlignCenter);
			this.Controls.Add(this.btnAlignLeft);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.labelFontname);
			this.Controls.Add(this.btnChangeFont);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			resources.ApplyResources(this, "$this");
			this.Name = "DesignPropertiesButton";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRadius)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIntensity)).EndInit();
			this.panelColors.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.panelImages.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxImageOver)).EndInit();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxImageDown)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBorder)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
