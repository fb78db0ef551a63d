namespace SCDesigner.App.TCControls.PropertiesUI
{
    partial class ControlPropertiesStatusbarUI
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPropertiesStatusbarUI));
            this.panel6 = new System.Windows.Forms.Panel();
            this.numMaxValue = new System.Windows.Forms.NumericUpDown();
            this.numMinValue = new System.Windows.Forms.NumericUpDown();
            this.numUpdateInterval = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.numStartValue = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panelUpDown = new System.Windows.Forms.Panel();
            this.radioRightToLeft2 = new System.Windows.Forms.RadioButton();
            this.radioLeftToRight2 = new System.Windows.Forms.RadioButton();
            this.label21 = new System.Windows.Forms.Label();
            this.panelLeftRight = new System.Windows.Forms.Panel();
            this.radioRightToLeft1 = new System.Windows.Forms.RadioButton();
            this.radioLeftToRight1 = new System.Windows.Forms.RadioButton();
            this.label20 = new System.Windows.Forms.Label();
            this.radioVertical = new System.Windows.Forms.RadioButton();
            this.radioHorizontal = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpdateInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartValue)).BeginInit();
            this.panel7.SuspendLayout();
            this.panelUpDown.SuspendLayout();
            this.panelLeftRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel6
            // 
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Controls.Add(this.numMaxValue);
            this.panel6.Controls.Add(this.numMinValue);
            this.panel6.Controls.Add(this.numUpdateInterval);
            this.panel6.Controls.Add(this.label16);
            this.panel6.Controls.Add(this.label19);
            this.panel6.Controls.Add(this.label17);
            this.panel6.Controls.Add(this.label18);
            this.panel6.Controls.Add(this.numStartValue);
            this.panel6.Controls.Add(this.label15);
            this.panel6.Name = "panel6";
            // 
            // numMaxValue
            // 
            resources.ApplyResources(this.numMaxValue, "numMaxValue");
            this.numMaxValue.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numMaxValue.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numMaxValue.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numMaxValue.Name = "numMaxValue";
            this.numMaxValue.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numMaxValue.ValueChanged += new System.EventHandler(this.numMaxValue_ValueChanged);
            this.numMaxValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numMaxValue_KeyUp);
            // 
            // numMinValue
            // 
            resources.ApplyResources(this.numMinValue, "numMinValue");
            this.numMinValue.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numMinValue.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numMinValue.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numMinValue.Name = "numMinValue";
            this.numMinValue.ValueChanged += new System.EventHandler(this.numMinValue_ValueChanged);
            this.numMinValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numMinValue_KeyUp);
            // 
            // numUpdateInterval
            // 
            resources.ApplyResources(this.numUpdateInterval, "numUpdateInterval");
            this.numUpdateInterval.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numUpdateInterval.Maximum = new decimal(new int[] {
            600000,
            0,
            0,
            0});
            this.numUpdateInterval.Name = "numUpdateInterval";
            this.numUpdateInterval.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numUpdateInterval.ValueChanged += new System.EventHandler(this.numUpdateInterval_ValueChanged);
            this.numUpdateInterval.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numUpdateInterval_KeyUp);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // numStartValue
            // 
            resources.ApplyResources(this.numStartValue, "numStartValue");
            this.numStartValue.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numStartValue.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numStartValue.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numStartValue.Name = "numStartValue";
            this.numStartValue.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numStartValue.ValueChanged += new System.EventHandler(this.numStartValue_ValueChanged);
            this.numStartValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numStartValue_KeyUp);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // panel7
            // 
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Controls.Add(this.panelUpDown);
            this.panel7.Controls.Add(this.panelLeftRight);
            this.panel7.Controls.Add(this.radioVertical);
            this.panel7.Controls.Add(this.radioHorizontal);
            this.panel7.Controls.Add(this.label10);
            this.panel7.Name = "panel7";
            // 
            // panelUpDown
            // 
            resources.ApplyResources(this.panelUpDown, "panelUpDown");
            this.panelUpDown.Controls.Add(this.radioRightToLeft2);
            this.panelUpDown.Controls.Add(this.radioLeftToRight2);
            this.panelUpDown.Controls.Add(this.label21);
            this.panelUpDown.Name = "panelUpDown";
            // 
            // radioRightToLeft2
            // 
            resources.ApplyResources(this.radioRightToLeft2, "radioRightToLeft2");
            this.radioRightToLeft2.AutoCheck = false;
            this.radioRightToLeft2.Name = "radioRightToLeft2";
            this.radioRightToLeft2.TabStop = true;
            this.radioRightToLeft2.UseVisualStyleBackColor = true;
            this.radioRightToLeft2.Click += new System.EventHandler(this.radioRightToLeft1_Click);
            // 
            // radioLeftToRight2
            // 
            resources.ApplyResources(this.radioLeftToRight2, "radioLeftToRight2");
            this.radioLeftToRight2.AutoCheck = false;
            this.radioLeftToRight2.Name = "radioLeftToRight2";
            this.radioLeftToRight2.TabStop = true;
            this.radioLeftToRight2.UseVisualStyleBackColor = true;
            this.radioLeftToRight2.Click += new System.EventHandler(this.radioLeftToRight1_Click);
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // panelLeftRight
            // 
            resources.ApplyResources(this.panelLeftRight, "panelLeftRight");
            this.panelLeftRight.Controls.Add(this.radioRightToLeft1);
            this.panelLeftRight.Controls.Add(this.radioLeftToRight1);
            this.panelLeftRight.Controls.Add(this.label20);
            this.panelLeftRight.Name = "panelLeftRight";
            // 
            // radioRightToLeft1
            // 
            resources.ApplyResources(this.radioRightToLeft1, "radioRightToLeft1");
            this.radioRightToLeft1.AutoCheck = false;
            this.radioRightToLeft1.Name = "radioRightToLeft1";
            this.radioRightToLeft1.TabStop = true;
            this.radioRightToLeft1.UseVisualStyleBackColor = true;
            this.radioRightToLeft1.Click += new System.EventHandler(this.radioRightToLeft1_Click);
            // 
            // radioLeftToRight1
            // 
            resources.ApplyResources(this.radioLeftToRight1, "radioLeftToRight1");
            this.radioLeftToRight1.AutoCheck = false;
            this.radioLeftToRight1.Name = "radioLeftToRight1";
            this.radioLeftToRight1.TabStop = true;
            this.radioLeftToRight1.UseVisualStyleBackColor = true;
            this.radioLeftToRight1.Click += new System.EventHandler(this.radioLeftToRight1_Click);
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // radioVertical
            // 
            resources.ApplyResources(this.radioVertical, "radioVertical");
            this.radioVertical.AutoCheck = false;
            this.radioVertical.Name = "radioVertical";
            this.radioVertical.TabStop = true;
            this.radioVertical.UseVisualStyleBackColor = true;
            this.radioVertical.Click += new System.EventHandler(this.radioVertical_Click);
            // 
            // radioHorizontal
            // 
            resources.ApplyResources(this.radioHorizontal, "radioHorizontal");
            this.radioHorizontal.AutoCheck = false;
            this.radioHorizontal.Name = "radioHorizontal";
            this.radioHorizontal.TabStop = true;
            this.radioHorizontal.UseVisualStyleBackColor = true;
            this.radioHorizontal.Click += new System.EventHandler(this.radioHorizontal_Click);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // ControlPropertiesStatusbarUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panel6);
            this.Name = "ControlPropertiesStatusbarUI";
            this.Controls.SetChildIndex(this.panel6, 0);
            this.Controls.SetChildIndex(this.panel7, 0);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpdateInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartValue)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panelUpDown.ResumeLayout(false);
            this.panelUpDown.PerformLayout();
            this.panelLeftRight.ResumeLayout(false);
            this.panelLeftRight.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.NumericUpDown numStartValue;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown numMaxValue;
        private System.Windows.Forms.NumericUpDown numMinValue;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown numUpdateInterval;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panelLeftRight;
        private System.Windows.Forms.RadioButton radioRightToLeft1;
        private System.Windows.Forms.RadioButton radioLeftToRight1;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.RadioButton radioVertical;
        private System.Windows.Forms.RadioButton radioHorizontal;
        private System.Windows.Forms.Panel panelUpDown;
        private System.Windows.Forms.RadioButton radioRightToLeft2;
        private System.Windows.Forms.RadioButton radioLeftToRight2;
        private System.Windows.Forms.Label label21;
    }
}
