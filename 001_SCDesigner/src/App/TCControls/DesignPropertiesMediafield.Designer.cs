namespace SCDesigner.App.TCControls
{
    partial class DesignPropertiesMediafield
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DesignPropertiesMediafield));
            this.label3 = new System.Windows.Forms.Label();
            this.chkImageblend = new System.Windows.Forms.CheckBox();
            this.panelImageblend = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownBlendtime = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownShowtime = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.pictureBoxDefaultImage = new System.Windows.Forms.PictureBox();
            this.panelBorderColor = new SCDesigner.App.TCControls.ColorPanel();
            this.btnDeleteImage = new System.Windows.Forms.PictureBox();
            this.panelImageblend.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlendtime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownShowtime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDefaultImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteImage)).BeginInit();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // chkImageblend
            // 
            this.chkImageblend.AccessibleDescription = null;
            this.chkImageblend.AccessibleName = null;
            resources.ApplyResources(this.chkImageblend, "chkImageblend");
            this.chkImageblend.BackgroundImage = null;
            this.chkImageblend.Font = null;
            this.chkImageblend.Name = "chkImageblend";
            this.toolTip1.SetToolTip(this.chkImageblend, resources.GetString("chkImageblend.ToolTip"));
            this.chkImageblend.UseVisualStyleBackColor = true;
            // 
            // panelImageblend
            // 
            this.panelImageblend.AccessibleDescription = null;
            this.panelImageblend.AccessibleName = null;
            resources.ApplyResources(this.panelImageblend, "panelImageblend");
            this.panelImageblend.BackgroundImage = null;
            this.panelImageblend.Controls.Add(this.label2);
            this.panelImageblend.Controls.Add(this.numericUpDownBlendtime);
            this.panelImageblend.Font = null;
            this.panelImageblend.Name = "panelImageblend";
            this.toolTip1.SetToolTip(this.panelImageblend, resources.GetString("panelImageblend.ToolTip"));
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // numericUpDownBlendtime
            // 
            this.numericUpDownBlendtime.AccessibleDescription = null;
            this.numericUpDownBlendtime.AccessibleName = null;
            resources.ApplyResources(this.numericUpDownBlendtime, "numericUpDownBlendtime");
            this.numericUpDownBlendtime.Font = null;
            this.numericUpDownBlendtime.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numericUpDownBlendtime.Name = "numericUpDownBlendtime";
            this.toolTip1.SetToolTip(this.numericUpDownBlendtime, resources.GetString("numericUpDownBlendtime.ToolTip"));
            this.numericUpDownBlendtime.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // numericUpDownShowtime
            // 
            this.numericUpDownShowtime.AccessibleDescription = null;
            this.numericUpDownShowtime.AccessibleName = null;
            resources.ApplyResources(this.numericUpDownShowtime, "numericUpDownShowtime");
            this.numericUpDownShowtime.Font = null;
            this.numericUpDownShowtime.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericUpDownShowtime.Name = "numericUpDownShowtime";
            this.toolTip1.SetToolTip(this.numericUpDownShowtime, resources.GetString("numericUpDownShowtime.ToolTip"));
            this.numericUpDownShowtime.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // label18
            // 
            this.label18.AccessibleDescription = null;
            this.label18.AccessibleName = null;
            resources.ApplyResources(this.label18, "label18");
            this.label18.Font = null;
            this.label18.Name = "label18";
            this.toolTip1.SetToolTip(this.label18, resources.GetString("label18.ToolTip"));
            // 
            // pictureBoxDefaultImage
            // 
            this.pictureBoxDefaultImage.AccessibleDescription = null;
            this.pictureBoxDefaultImage.AccessibleName = null;
            resources.ApplyResources(this.pictureBoxDefaultImage, "pictureBoxDefaultImage");
            this.pictureBoxDefaultImage.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxDefaultImage.BackgroundImage = null;
            this.pictureBoxDefaultImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxDefaultImage.Font = null;
            this.pictureBoxDefaultImage.ImageLocation = null;
            this.pictureBoxDefaultImage.InitialImage = null;
            this.pictureBoxDefaultImage.Name = "pictureBoxDefaultImage";
            this.pictureBoxDefaultImage.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxDefaultImage, resources.GetString("pictureBoxDefaultImage.ToolTip"));
            this.pictureBoxDefaultImage.Click += new System.EventHandler(this.pictureBoxDefaultImage_Click);
            // 
            // panelBorderColor
            // 
            this.panelBorderColor.AccessibleDescription = null;
            this.panelBorderColor.AccessibleName = null;
            resources.ApplyResources(this.panelBorderColor, "panelBorderColor");
            this.panelBorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panelBorderColor.Name = "panelBorderColor";
            this.toolTip1.SetToolTip(this.panelBorderColor, resources.GetString("panelBorderColor.ToolTip"));
            this.panelBorderColor.Transparency = 150;
            this.panelBorderColor.UseTransparency = true;
            this.panelBorderColor.ColorChanged += new SCDesigner.App.TCControls.ColorPanel.ColorCh(this.panelBorderColor_ColorChanged);
            // 
            // btnDeleteImage
            // 
            this.btnDeleteImage.AccessibleDescription = null;
            this.btnDeleteImage.AccessibleName = null;
            resources.ApplyResources(this.btnDeleteImage, "btnDeleteImage");
            this.btnDeleteImage.BackgroundImage = null;
            this.btnDeleteImage.Font = null;
            this.btnDeleteImage.Image = global::SCDesigner.Properties.Resources.delete1;
            this.btnDeleteImage.ImageLocation = null;
            this.btnDeleteImage.Name = "btnDeleteImage";
            this.btnDeleteImage.TabStop = false;
            this.toolTip1.SetToolTip(this.btnDeleteImage, resources.GetString("btnDeleteImage.ToolTip"));
            this.btnDeleteImage.Click += new System.EventHandler(this.btnDeleteImage_Click);
            // 
            // DesignPropertiesMediafield
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.btnDeleteImage);
            this.Controls.Add(this.pictureBoxDefaultImage);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.panelImageblend);
            this.Controls.Add(this.chkImageblend);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panelBorderColor);
            this.Controls.Add(this.numericUpDownShowtime);
            this.Controls.Add(this.label3);
            this.Name = "DesignPropertiesMediafield";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.panelImageblend.ResumeLayout(false);
            this.panelImageblend.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlendtime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownShowtime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDefaultImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ColorPanel panelBorderColor;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkImageblend;
        private System.Windows.Forms.Panel panelImageblend;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDownShowtime;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownBlendtime;
        private System.Windows.Forms.PictureBox pictureBoxDefaultImage;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.PictureBox btnDeleteImage;
    }
}
