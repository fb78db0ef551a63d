/*
 * Edits a ControlPropertiesMedia object through a WinForms panel with a start image, a
 * keep-aspect-ratio flag and an image show time. The constructor builds the designer controls,
 * moves the top-level panels into the inherited flowLayoutPanel1, then loads the current values
 * from props through UpdateSubControls. Each edit handler writes the new value into props and then
 * calls CallChangedEvent with the matching PropertyType. The overload that takes sameValues also
 * clears the image and aspect-ratio controls and tints them yellow where the list marks a value as
 * differing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SharedLibrary.Code.Properties;
using SCDesigner.App.TCControls.PropertiesUI;

namespace SCDesigner.App.TCControls.PropertiesUI
{
    public class ControlPropertiesMediaUI : ControlPropertiesUI 
    {
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.PictureBox pictureBoxStartimage;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panelBlend;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.NumericUpDown numShowtime;
        private System.Windows.Forms.NumericUpDown numFadetime;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label labelFadeTime;
        private System.Windows.Forms.Label label20;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem btnRemoveStartImage;
        private OpenFileDialog openFileDialog1;
        private PictureBox btnDeleteImage;
        private CheckBox chkKeepAspectRatio;
        private Label label21;
        /// <summary>
        /// Stays false until InitializeComponent has run, so UpdateSubControls does nothing if it
        /// is called before the designer controls exist.
        /// </summary>
        private bool initialized;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ControlPropertiesMediaUI(SharedLibrary.Code.Properties.ControlPropertiesMedia props)
            : base(props)
        {
            this.InitializeComponent();
            this.initialized = true;
            
            // Move flowlayout panels from ctrl to flowlayoutpanel
            List<Panel> Panels = new List<Panel>();
            // The panels are collected first and moved afterwards, because removing items from
            // Controls while a foreach walks it would change the collection during enumeration.
            foreach (Control ctrl in this.Controls)
            {
                // FlowLayoutPanel derives from Panel, so it is excluded here to keep
                // flowLayoutPanel1 from being moved into itself.
                if (ctrl is Panel && !(ctrl is FlowLayoutPanel))
                {
                    Panels.Add((Panel)ctrl);
                }
            }

            foreach (Panel p in Panels)
            {
                this.Controls.Remove(p);
                this.flowLayoutPanel1.Controls.Add(p);
            }

            // Runs after the panels are moved and after initialized is set, so the guard in
            // UpdateSubControls lets the values load.
            this.UpdateSubControls();

            panelBlend.Visible = true;
            // The fade-time input and its labels are hidden, so only the show time is shown in the
            // blend panel.
            this.numFadetime.Visible = this.labelFadeTime.Visible = this.label20.Visible = false;
        }

        public ControlPropertiesMediaUI(SharedLibrary.Code.Properties.ControlPropertiesMedia properties, List<bool> sameValues)
            : this(properties)
        {
            // The base class handles sameValues first, and then initializing stays set while the
            // two controls below are changed.
            this.InitializeSameValues(sameValues);
            initializing = true;

            if (sameValues != null && sameValues.Count > 0)
            {
                try
                {
                    // Index 7 drives the start image and index 8 drives the keep-aspect-ratio box.
                    // If the list has fewer entries, the indexer throws and the empty catch skips
                    // the remaining checks.
                    if (!sameValues[7])
                    {
                        pictureBoxStartimage.Image = null;
                        pictureBoxStartimage.BackColor = Color.Yellow;
                    }
                    if (!sameValues[8])
                    {
                        chkKeepAspectRatio.Checked = false;
                        chkKeepAspectRatio.BackColor = Color.Yellow;
                    }
                }
                catch { }
            }

            initializing = false;
        }

        protected override void UpdateSubControls()
        {
            if (this.initialized)
            {
                this.pictureBoxStartimage.Image = ((SharedLibrary.Code.Properties.ControlPropertiesMedia)props).Image;
                // The context menu and the delete icon can only be used while an image is present,
                // so nothing can be removed when there is no image.
                this.contextMenuStrip1.Enabled = this.btnDeleteImage.Visible = !(this.pictureBoxStartimage.Image == null);
                this.chkKeepAspectRatio.Checked = ((SharedLibrary.Code.Properties.ControlPropertiesMedia)props).KeepAspectRatio;
                // NumericUpDown.Value throws ArgumentOutOfRangeException for a value outside the
                // control's range, which the designer sets to a maximum of 600000 with the default
                // minimum of 0.
                this.numShowtime.Value = ((SharedLibrary.Code.Properties.ControlPropertiesMedia)props).ImageDuration;
            }
        }


        private void pictureBoxStartimage_Click(object sender, EventArgs e)
        {
            // The dialog opens in the last image directory, and on OK that directory is updated to
            // the folder of the chosen file.
            this.openFileDialog1.InitialDirectory = Program.LastUsedPathImages;
            if (this.openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                ((SharedLibrary.Code.Properties.ControlPropertiesMedia)props).Image = Image.FromFile(this.openFileDialog1.FileName);
                this.pictureBoxStartimage.Image = ((SharedLibrary.Code.Properties.ControlPropertiesMedia)props).Image;
                this.contextMenuStrip1.Enabled = this.btnDeleteImage.Visible = true;
                CallChangedEvent(ControlPropertiesUI.PropertyType.StartImage);
                Program.LastUsedPathImages = System.IO.Path.GetDirectoryName(this.openFileDialog1.FileName);
            }  

        }

        private void btnRemoveStartImage_Click(object sender, EventArgs e)
        {
            this.pictureBoxStartimage.Image = null;
            ((SharedLibrary.Code.Properties.ControlPropertiesMedia)props).Image = null;
            // Removing the image also turns off the ways to remove it again. The yellow
            // mixed-value marker is cleared because the image is now set to a single value.
            this.contextMenuStrip1.Enabled = this.btnDeleteImage.Visible = false;
            CallChangedEvent(ControlPropertiesUI.PropertyType.StartImage);
            this.pictureBoxStartimage.BackColor = Color.Transparent;
        }

        private void chkDrawingEnabled_Click(object sender, EventArgs e)
        {
            ((SharedLibrary.Code.Properties.ControlPropertiesMedia)props).AllowOverlayDrawing = true;
            CallChangedEvent(ControlPropertiesUI.PropertyType.AllowDrawing);
        }

        private void chkBlendEnabled_Click(object sender, EventArgs e)
        {
            ((SharedLibrary.Code.Properties.ControlPropertiesMedia)props).EnableD3D = true;
            CallChangedEvent(ControlPropertiesUI.PropertyType.EnableBlending);
        }

        private void UpdateShowTime()
        {
            // ValueChanged and KeyUp both call this method, so the comparison prevents a second
            // change event. For example, if an arrow key moves the value to 5100, ValueChanged
            // stores 5100, and the following KeyUp finds the values equal and raises nothing.
            if (this.numShowtime.Value != ((SharedLibrary.Code.Properties.ControlPropertiesMedia)props).ImageDuration)
            {
                ((SharedLibrary.Code.Properties.ControlPropertiesMedia)props).ImageDuration = (int)this.numShowtime.Value;
                CallChangedEvent(ControlPropertiesUI.PropertyType.HoldTime);
            }
        }

        private void numShowtime_ValueChanged(object sender, EventArgs e)
        {
            UpdateShowTime();
        }

        private void numShowtime_KeyUp(object sender, KeyEventArgs e)
        {
            UpdateShowTime();
        }

        private void UpdateFadeTime()
        {
            
        }

        private void numFadetime_ValueChanged(object sender, EventArgs e)
        {
            UpdateFadeTime();
        }

        private void numFadetime_KeyUp(object sender, KeyEventArgs e)
        {
            UpdateFadeTime();
        }

        private void chkKeepAspectRatio_Click(object sender, EventArgs e)
        {
            // The designer sets AutoCheck to false, so the click has to toggle the box here. The
            // new state is then stored and the yellow mixed-value marker is cleared.
            this.chkKeepAspectRatio.Checked = !this.chkKeepAspectRatio.Checked;
            ((SharedLibrary.Code.Properties.ControlPropertiesMedia)props).KeepAspectRatio = this.chkKeepAspectRatio.Checked;
            CallChangedEvent(ControlPropertiesUI.PropertyType.KeepAspectRatio);
            this.chkKeepAspectRatio.BackColor = Color.Transparent;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container holds contextMenuStrip1, so it is disposed only on an
            // explicit Dispose call and not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPropertiesMediaUI));
            this.panel6 = new System.Windows.Forms.Panel();
            this.btnDeleteImage = new System.Windows.Forms.PictureBox();
            this.pictureBoxStartimage = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnRemoveStartImage = new System.Windows.Forms.ToolStripMenuItem();
            this.label10 = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.chkKeepAspectRatio = new System.Windows.Forms.CheckBox();
            this.label21 = new System.Windows.Forms.Label();
            this.panelBlend = new System.Windows.Forms.Panel();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.numShowtime = new System.Windows.Forms.NumericUpDown();
            this.numFadetime = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.labelFadeTime = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStartimage)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panelBlend.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numShowtime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFadetime)).BeginInit();
            this.SuspendLayout();
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.btnDeleteImage);
            this.panel6.Controls.Add(this.pictureBoxStartimage);
            this.panel6.Controls.Add(this.label10);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // btnDeleteImage
            // 
            this.btnDeleteImage.Image = global::SCDesigner.Properties.Resources.delete1;
            resources.ApplyResources(this.btnDeleteImage, "btnDeleteImage");
            this.btnDeleteImage.Name = "btnDeleteImage";
            this.btnDeleteImage.TabStop = false;
            this.btnDeleteImage.Click += new System.EventHandler(this.btnRemoveStartImage_Click);
            // 
            // pictureBoxStartimage
            // 
            this.pictureBoxStartimage.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxStartimage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxStartimage.ContextMenuStrip = this.contextMenuStrip1;
            resources.ApplyResources(this.pictureBoxStartimage, "pictureBoxStartimage");
            this.pictureBoxStartimage.Name = "pictureBoxStartimage";
            this.pictureBoxStartimage.TabStop = false;
            this.pictureBoxStartimage.Click += new System.EventHandler(this.pictureBoxStartimage_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRemoveStartImage});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // btnRemoveStartImage
            // 
            this.btnRemoveStartImage.Image = global::SCDesigner.Properties.Resources.delete1;
            this.btnRemoveStartImage.Name = "btnRemoveStartImage";
            resources.ApplyResources(this.btnRemoveStartImage, "btnRemoveStartImage");
            this.btnRemoveStartImage.Click += new System.EventHandler(this.btnRemoveStartImage_Click);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.chkKeepAspectRatio);
            this.panel7.Controls.Add(this.label21);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // chkKeepAspectRatio
            // 
            this.chkKeepAspectRatio.AutoCheck = false;
            resources.ApplyResources(this.chkKeepAspectRatio, "chkKeepAspectRatio");
            this.chkKeepAspectRatio.Name = "chkKeepAspectRatio";
            this.chkKeepAspectRatio.UseVisualStyleBackColor = true;
            this.chkKeepAspectRatio.Click += new System.EventHandler(this.chkKeepAspectRatio_Click);
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // panelBlend
            // 
            this.panelBlend.Controls.Add(this.label20);
            this.panelBlend.Controls.Add(this.label19);
            this.panelBlend.Controls.Add(this.numShowtime);
            this.panelBlend.Controls.Add(this.numFadetime);
            this.panelBlend.Controls.Add(this.label17);
            this.panelBlend.Controls.Add(this.labelFadeTime);
            resources.ApplyResources(this.panelBlend, "panelBlend");
            this.panelBlend.Name = "panelBlend";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // numShowtime
            // 
            this.numShowtime.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            resources.ApplyResources(this.numShowtime, "numShowtime");
            this.numShowtime.Maximum = new decimal(new int[] {
            600000,
            0,
            0,
            0});
            this.numShowtime.Name = "numShowtime";
            this.numShowtime.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numShowtime.ValueChanged += new System.EventHandler(this.numShowtime_ValueChanged);
            this.numShowtime.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numShowtime_KeyUp);
            // 
            // numFadetime
            // 
            this.numFadetime.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(this.numFadetime, "numFadetime");
            this.numFadetime.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numFadetime.Name = "numFadetime";
            this.numFadetime.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numFadetime.ValueChanged += new System.EventHandler(this.numFadetime_ValueChanged);
            this.numFadetime.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numFadetime_KeyUp);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // labelFadeTime
            // 
            resources.ApplyResources(this.labelFadeTime, "labelFadeTime");
            this.labelFadeTime.Name = "labelFadeTime";
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // ControlPropertiesMediaUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panelBlend);
            this.MinimumSize = new System.Drawing.Size(86, 65);
            this.Name = "ControlPropertiesMediaUI";
            this.Controls.SetChildIndex(this.panelBlend, 0);
            this.Controls.SetChildIndex(this.panel7, 0);
            this.Controls.SetChildIndex(this.panel6, 0);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStartimage)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panelBlend.ResumeLayout(false);
            this.panelBlend.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numShowtime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFadetime)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
