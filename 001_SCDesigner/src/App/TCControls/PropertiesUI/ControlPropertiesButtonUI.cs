/*
 * Edits the button-specific settings of a ControlPropertiesButton: text, toggle mode, wait
 * message, repeat interval, overlay image and overlay percentage. The constructor builds the
 * widgets, moves their panels into the inherited flow layout and fills them from props through
 * UpdateSubControls. An optional list of same-value flags then blanks the fields whose flag is
 * false and highlights them in yellow. Each widget handler writes its value back to props, raises
 * CallChangedEvent with the matching property type and clears the highlight.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SharedLibrary.Code.Properties;

namespace SCDesigner.App.TCControls.PropertiesUI
{
	public class ControlPropertiesButtonUI : ControlPropertiesUI
	{
		/// <summary>
		/// Stays false until InitializeComponent has created the widgets, so an earlier call to
		/// UpdateSubControls does nothing instead of touching null fields.
		/// </summary>
		private bool initialized;

		private IContainer components;

		private TextBox txtText;

		private Label label10;

		private Label label16;

		private NumericUpDown numRepeatInterval;

		private Label label17;

		private CheckBox chkToggle;

		private Label label18;

		private CheckBox chkShowWaitMessage;

		private Label label15;

		private Panel panel1;

		private Panel panel6;

		private Label label19;

		private PictureBox pictureBoxOverlayImage;

		private NumericUpDown numOverlayPercent;

		private Label label21;

		private Label label20;

		private PictureBox btnDeleteImage;

		private OpenFileDialog openFileDialog1;

		private ToolTip toolTip1;

		public ControlPropertiesButtonUI(ControlPropertiesButton props)
			: base(props)
		{
			InitializeComponent();
			initialized = true;
			// Panels are collected first and moved afterwards, because removing from base.Controls
			// while enumerating it would break the loop; FlowLayoutPanel is excluded so
			// flowLayoutPanel1 is not moved into itself.
			List<Panel> list = new List<Panel>();
			foreach (Control control in base.Controls)
			{
				if (control is Panel && !(control is FlowLayoutPanel))
				{
					list.Add((Panel)control);
				}
			}
			foreach (Panel item in list)
			{
				base.Controls.Remove(item);
				flowLayoutPanel1.Controls.Add(item);
			}
			UpdateSubControls();
		}

		public ControlPropertiesButtonUI(ControlPropertiesButton properties, List<bool> sameValues)
			: this(properties)
		{
			InitializeSameValues(sameValues);
			initializing = true;
			if (sameValues != null && sameValues.Count > 0)
			{
				// Flags 7 to 12 map to this class's six fields; for example, sameValues[8] false
				// leaves chkToggle unchecked and yellow until it is clicked. A list shorter than
				// 13 throws on indexing, the empty catch swallows it, and fields handled before
				// that point stay marked.
				try
				{
					if (!sameValues[7])
					{
						txtText.Text = "";
						txtText.BackColor = Color.Yellow;
					}
					if (!sameValues[8])
					{
						chkToggle.Checked = false;
						chkToggle.BackColor = Color.Yellow;
					}
					if (!sameValues[9])
					{
						chkShowWaitMessage.Checked = false;
						chkShowWaitMessage.BackColor = Color.Yellow;
					}
					if (!sameValues[10])
					{
						numRepeatInterval.Value = numRepeatInterval.Minimum;
						numRepeatInterval.BackColor = Color.Yellow;
					}
					if (!sameValues[11])
					{
						pictureBoxOverlayImage.Image = null;
						pictureBoxOverlayImage.BackColor = Color.Yellow;
					}
					if (!sameValues[12])
					{
						numOverlayPercent.Value = numOverlayPercent.Minimum;
						numOverlayPercent.BackColor = Color.Yellow;
					}
				}
				catch
				{
				}
			}
			initializing = false;
		}

		protected override void UpdateSubControls()
		{
			if (initialized)
			{
				txtText.Text = props.Text;
				chkToggle.Checked = ((ControlPropertiesButton)props).ButtonMode == ButtonMode.Toggle;
				chkShowWaitMessage.Checked = ((ControlPropertiesButton)props).ShowPleaseStandByMessage;
				// NumericUpDown rejects values outside its range, so RepeatTimerInterval must lie
				// between 0 and 3000 or this assignment throws; likewise OverlayPercent must lie
				// between 1 and 100.
				numRepeatInterval.Value = ((ControlPropertiesButton)props).RepeatTimerInterval;
				// If showing the stored image throws, the image is dropped from props and the
				// refresh goes on.
				try
				{
					btnDeleteImage.Visible = props.OverlayImage != null;
					pictureBoxOverlayImage.Image = props.OverlayImage;
				}
				catch
				{
					props.OverlayImage = null;
				}
				numOverlayPercent.Value = props.OverlayPercent;
			}
		}

		private void txtText_TextChanged(object sender, EventArgs e)
		{
			if (props.Text != txtText.Text)
			{
				props.Text = txtText.Text;
				CallChangedEvent(ControlPropertiesUI.PropertyType.Text);
				txtText.BackColor = Color.White;
			}
		}

		private void chkToggle_Click(object sender, EventArgs e)
		{
			// AutoCheck is off for this box, so the click flips Checked here, and the mode is
			// derived from the new state.
			chkToggle.Checked = !chkToggle.Checked;
			if (chkToggle.Checked)
			{
				((ControlPropertiesButton)props).ButtonMode = ButtonMode.Toggle;
			}
			else
			{
				((ControlPropertiesButton)props).ButtonMode = ButtonMode.Normal;
			}
			CallChangedEvent(ControlPropertiesUI.PropertyType.Toggle);
			chkToggle.BackColor = Color.Transparent;
		}

		private void chkShowWaitMessage_Click(object sender, EventArgs e)
		{
			chkShowWaitMessage.Checked = !chkShowWaitMessage.Checked;
			((ControlPropertiesButton)props).ShowPleaseStandByMessage = chkShowWaitMessage.Checked;
			CallChangedEvent(ControlPropertiesUI.PropertyType.ShowMessage);
			chkShowWaitMessage.BackColor = Color.Transparent;
		}

		private void UpdateInterval()
		{
			// The comparison stops a repeated change event when ValueChanged and KeyUp both fire
			// for the same value.
			if (numRepeatInterval.Value != ((ControlPropertiesButton)props).RepeatTimerInterval)
			{
				((ControlPropertiesButton)props).RepeatTimerInterval = (int)numRepeatInterval.Value;
				CallChangedEvent(ControlPropertiesUI.PropertyType.RepeatInterval);
				numRepeatInterval.BackColor = Color.White;
			}
		}

		private void numRepeatInterval_ValueChanged(object sender, EventArgs e)
		{
			UpdateInterval();
		}

		private void numRepeatInterval_KeyUp(object sender, KeyEventArgs e)
		{
			UpdateInterval();
		}

		private void btnDeleteImage_Click(object sender, EventArgs e)
		{
			// One assignment clears the image on both props and the preview.
			pictureBoxOverlayImage.Image = (props.OverlayImage = null);
			btnDeleteImage.Visible = false;
			CallChangedEvent(ControlPropertiesUI.PropertyType.OverlayImage);
			pictureBoxOverlayImage.BackColor = Color.Transparent;
		}

		private void UpdateOverlayPercentage()
		{
			if (numOverlayPercent.Value != props.OverlayPercent)
			{
				// Within the 1 to 100 range the cast to short loses nothing; the change is
				// reported as ImageSize.
				props.OverlayPercent = (short)numOverlayPercent.Value;
				CallChangedEvent(ControlPropertiesUI.PropertyType.ImageSize);
				numOverlayPercent.BackColor = Color.White;
			}
		}

		private void numOverlayPercent_ValueChanged(object sender, EventArgs e)
		{
			UpdateOverlayPercentage();
		}

		private void numOverlayPercent_KeyUp(object sender, KeyEventArgs e)
		{
			UpdateOverlayPercentage();
		}

		private void pictureBoxOverlayImage_Click(object sender, EventArgs e)
		{
			// On OK, loads the chosen file into props, shows it, reveals the delete button and
			// remembers the file's folder for the next dialog.
			openFileDialog1.InitialDirectory = Program.LastUsedPathImages;
			if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
			{
				((ControlPropertiesButton)props).OverlayImage = Image.FromFile(openFileDialog1.FileName);
				pictureBoxOverlayImage.Image = ((ControlPropertiesButton)props).OverlayImage;
				CallChangedEvent(ControlPropertiesUI.PropertyType.OverlayImage);
				btnDeleteImage.Visible = true;
				Program.LastUsedPathImages = System.IO.Path.GetDirectoryName(openFileDialog1.FileName);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates each widget, applies the localized resources, sets spinner ranges and
		/// increments, wires the handlers and places the widgets into panel1 and panel6.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SCDesigner.App.TCControls.PropertiesUI.ControlPropertiesButtonUI));
			this.txtText = new SCDesigner.App.TCControls.TextboxWithShortcuts();
			this.label10 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.numRepeatInterval = new System.Windows.Forms.NumericUpDown();
			this.label17 = new System.Windows.Forms.Label();
			this.chkToggle = new System.Windows.Forms.CheckBox();
			this.label18 = new System.Windows.Forms.Label();
			this.chkShowWaitMessage = new System.Windows.Forms.CheckBox();
			this.label15 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel6 = new System.Windows.Forms.Panel();
			this.btnDeleteImage = new System.Windows.Forms.PictureBox();
			this.numOverlayPercent = new System.Windows.Forms.NumericUpDown();
			this.label21 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.pictureBoxOverlayImage = new System.Windows.Forms.PictureBox();
			this.label19 = new System.Windows.Forms.Label();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.numRepeatInterval)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnDeleteImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numOverlayPercent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxOverlayImage)).BeginInit();
			base.SuspendLayout();
			resources.ApplyResources(this.txtText, "txtText");
			this.txtText.Name = "txtText";
			this.txtText.TextChanged += new System.EventHandler(txtText_TextChanged);
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			this.numRepeatInterval.Increment = new decimal(new int[4] { 100, 0, 0, 0 });
			resources.ApplyResources(this.numRepeatInterval, "numRepeatInterval");
			this.numRepeatInterval.Maximum = new decimal(new int[4] { 3000, 0, 0, 0 });
			this.numRepeatInterval.Name = "numRepeatInterval";
			this.numRepeatInterval.Value = new decimal(new int[4] { 500, 0, 0, 0 });
			this.numRepeatInterval.ValueChanged += new System.EventHandler(numRepeatInterval_ValueChanged);
			this.numRepeatInterval.KeyUp += new System.Windows.Forms.KeyEventHandler(numRepeatInterval_KeyUp);
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			this.chkToggle.AutoCheck = false;
			resources.ApplyResources(this.chkToggle, "chkToggle");
			this.chkToggle.Name = "chkToggle";
			this.chkToggle.UseVisualStyleBackColor = true;
			this.chkToggle.Click += new System.EventHandler(chkToggle_Click);
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			this.chkShowWaitMessage.AutoCheck = false;
			resources.ApplyResources(this.chkShowWaitMessage, "chkShowWaitMessage");
			this.chkShowWaitMessage.Name = "chkShowWaitMessage";
			this.chkShowWaitMessage.UseVisualStyleBackColor = true;
			this.chkShowWaitMessage.Click += new System.EventHandler(chkShowWaitMessage_Click);
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			this.panel1.Controls.Add(this.txtText);
			this.panel1.Controls.Add(this.label10);
			this.panel1.Controls.Add(this.chkShowWaitMessage);
			this.panel1.Controls.Add(this.label18);
			this.panel1.Controls.Add(this.label15);
			this.panel1.Controls.Add(this.chkToggle);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.panel6.Controls.Add(this.btnDeleteImage);
			this.panel6.Controls.Add(this.numOverlayPercent);
			this.panel6.Controls.Add(this.label21);
			this.panel6.Controls.Add(this.label20);
			this.panel6.Controls.Add(this.pictureBoxOverlayImage);
			this.panel6.Controls.Add(this.label19);
			this.panel6.Controls.Add(this.label17);
			this.panel6.Controls.Add(this.numRepeatInterval);
			this.panel6.Controls.Add(this.label16);
			resources.ApplyResources(this.panel6, "panel6");
			this.panel6.Name = "panel6";
			this.btnDeleteImage.Image = SCDesigner.Properties.Resources.delete1;
			resources.ApplyResources(this.btnDeleteImage, "btnDeleteImage");
			this.btnDeleteImage.Name = "btnDeleteImage";
			this.btnDeleteImage.TabStop = false;
			this.toolTip1.SetToolTip(this.btnDeleteImage, resources.GetString("btnDeleteImage.ToolTip"));
			this.btnDeleteImage.Click += new System.EventHandler(btnDeleteImage_Click);
			this.numOverlayPercent.Increment = new decimal(new int[4] { 5, 0, 0, 0 });
			resources.ApplyResources(this.numOverlayPercent, "numOverlayPercent");
			this.numOverlayPercent.Minimum = new decimal(new int[4] { 1, 0, 0, 0 });
			this.numOverlayPercent.Name = "numOverlayPercent";
			this.numOverlayPercent.Value = new decimal(new int[4] { 80, 0, 0, 0 });
			this.numOverlayPercent.ValueChanged += new System.EventHandler(numOverlayPercent_ValueChanged);
			this.numOverlayPercent.KeyUp += new System.Windows.Forms.KeyEventHandler(numOverlayPercent_KeyUp);
			resources.ApplyResources(this.label21, "label21");
			this.label21.Name = "label21";
			resources.ApplyResources(this.label20, "label20");
			this.label20.Name = "label20";
			this.pictureBoxOverlayImage.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxOverlayImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.pictureBoxOverlayImage, "pictureBoxOverlayImage");
			this.pictureBoxOverlayImage.InitialImage = null;
			this.pictureBoxOverlayImage.Name = "pictureBoxOverlayImage";
			this.pictureBoxOverlayImage.TabStop = false;
			this.pictureBoxOverlayImage.Click += new System.EventHandler(pictureBoxOverlayImage_Click);
			resources.ApplyResources(this.label19, "label19");
			this.label19.Name = "label19";
			resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.panel1);
			base.Controls.Add(this.panel6);
			base.Name = "ControlPropertiesButtonUI";
			base.Controls.SetChildIndex(this.panel6, 0);
			base.Controls.SetChildIndex(this.panel1, 0);
			((System.ComponentModel.ISupportInitialize)(this.numRepeatInterval)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel6.ResumeLayout(false);
			this.panel6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnDeleteImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numOverlayPercent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxOverlayImage)).EndInit();
			base.ResumeLayout(false);
		}
	}
}
