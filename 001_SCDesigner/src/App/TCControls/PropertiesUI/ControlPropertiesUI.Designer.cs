using SCDesigner.App.SCControls;
using SharedLibrary.Components;

namespace SCDesigner.App.TCControls.PropertiesUI
{
    partial class ControlPropertiesUI
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPropertiesUI));
            this.label1 = new System.Windows.Forms.Label();
            this.txtName = new TextboxWithShortcuts();
            this.label2 = new System.Windows.Forms.Label();
            this.chkLock = new System.Windows.Forms.CheckBox();
            this.groupSize = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.numHeight = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numWidth = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.groupPosition = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.numY = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.numX = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.numRemoteIndex = new System.Windows.Forms.NumericUpDown();
            this.chkRemoteIndex = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.chkActivated = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.btnVisibility = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.txtVisibility = new TextboxWithShortcuts();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).BeginInit();
            this.groupPosition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRemoteIndex)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            this.txtName.Leave += new System.EventHandler(this.txtName_Leave);
            this.txtName.Enter += new System.EventHandler(this.txtName_Enter);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // chkLock
            // 
            this.chkLock.AutoCheck = false;
            resources.ApplyResources(this.chkLock, "chkLock");
            this.chkLock.Name = "chkLock";
            this.chkLock.UseVisualStyleBackColor = true;
            this.chkLock.Click += new System.EventHandler(this.chkLock_Click);
            // 
            // groupSize
            // 
            this.groupSize.Controls.Add(this.label5);
            this.groupSize.Controls.Add(this.numHeight);
            this.groupSize.Controls.Add(this.label6);
            this.groupSize.Controls.Add(this.label4);
            this.groupSize.Controls.Add(this.numWidth);
            this.groupSize.Controls.Add(this.label3);
            this.groupSize.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.groupSize, "groupSize");
            this.groupSize.Name = "groupSize";
            this.groupSize.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // numHeight
            // 
            this.numHeight.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            resources.ApplyResources(this.numHeight, "numHeight");
            this.numHeight.Maximum = new decimal(new int[] { 9600, 0, 0, 0 });
            this.numHeight.Name = "numHeight";
            this.numHeight.Value = new decimal(new int[] { 999, 0, 0, 0 });
            this.numHeight.ValueChanged += new System.EventHandler(this.numHeight_ValueChanged);
            this.numHeight.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numHeight_KeyUp);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numWidth
            // 
            this.numWidth.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            resources.ApplyResources(this.numWidth, "numWidth");
            this.numWidth.Maximum = new decimal(new int[] { 9600, 0, 0, 0 });
            this.numWidth.Name = "numWidth";
            this.numWidth.Value = new decimal(new int[] { 999, 0, 0, 0 });
            this.numWidth.ValueChanged += new System.EventHandler(this.numWidth_ValueChanged);
            this.numWidth.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numWidth_KeyUp);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // groupPosition
            // 
            resources.ApplyResources(this.groupPosition, "groupPosition");
            this.groupPosition.Controls.Add(this.label11);
            this.groupPosition.Controls.Add(this.numY);
            this.groupPosition.Controls.Add(this.label12);
            this.groupPosition.Controls.Add(this.label13);
            this.groupPosition.Controls.Add(this.numX);
            this.groupPosition.Controls.Add(this.label14);
            this.groupPosition.ForeColor = System.Drawing.Color.White;
            this.groupPosition.Name = "groupPosition";
            this.groupPosition.TabStop = false;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // numY
            // 
            this.numY.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            resources.ApplyResources(this.numY, "numY");
            this.numY.Maximum = new decimal(new int[] { 9600, 0, 0, 0 });
            this.numY.Minimum = new decimal(new int[] { 9600, 0, 0, -2147483648 });
            this.numY.Name = "numY";
            this.numY.Value = new decimal(new int[] { 999, 0, 0, 0 });
            this.numY.ValueChanged += new System.EventHandler(this.numY_ValueChanged);
            this.numY.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numY_KeyUp);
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
            // numX
            // 
            this.numX.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            resources.ApplyResources(this.numX, "numX");
            this.numX.Maximum = new decimal(new int[] { 9600, 0, 0, 0 });
            this.numX.Minimum = new decimal(new int[] { 9600, 0, 0, -2147483648 });
            this.numX.Name = "numX";
            this.numX.Value = new decimal(new int[] { 999, 0, 0, 0 });
            this.numX.ValueChanged += new System.EventHandler(this.numX_ValueChanged);
            this.numX.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numX_KeyUp);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // numRemoteIndex
            // 
            resources.ApplyResources(this.numRemoteIndex, "numRemoteIndex");
            this.numRemoteIndex.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numRemoteIndex.Name = "numRemoteIndex";
            this.numRemoteIndex.ValueChanged += new System.EventHandler(this.numRemoteIndex_ValueChanged);
            this.numRemoteIndex.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numRemoteIndex_KeyUp);
            // 
            // chkRemoteIndex
            // 
            this.chkRemoteIndex.AutoCheck = false;
            resources.ApplyResources(this.chkRemoteIndex, "chkRemoteIndex");
            this.chkRemoteIndex.Name = "chkRemoteIndex";
            this.chkRemoteIndex.UseVisualStyleBackColor = true;
            this.chkRemoteIndex.Click += new System.EventHandler(this.chkRemoteIndex_Click);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // chkActivated
            // 
            this.chkActivated.AutoCheck = false;
            resources.ApplyResources(this.chkActivated, "chkActivated");
            this.chkActivated.Checked = true;
            this.chkActivated.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkActivated.Name = "chkActivated";
            this.chkActivated.UseVisualStyleBackColor = true;
            this.chkActivated.Click += new System.EventHandler(this.chkActivated_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // btnVisibility
            // 
            resources.ApplyResources(this.btnVisibility, "btnVisibility");
            this.btnVisibility.BackColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.btnVisibility.Name = "btnVisibility";
            this.btnVisibility.UseVisualStyleBackColor = false;
            this.btnVisibility.Click += new System.EventHandler(this.btnVisibility_Click);
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.panel2);
            this.flowLayoutPanel1.Controls.Add(this.panel3);
            this.flowLayoutPanel1.Controls.Add(this.panel4);
            this.flowLayoutPanel1.Controls.Add(this.panel5);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.txtName);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.chkLock);
            this.panel2.Controls.Add(this.chkActivated);
            this.panel2.Controls.Add(this.label7);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupSize);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.groupPosition);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.txtVisibility);
            this.panel5.Controls.Add(this.panel1);
            this.panel5.Controls.Add(this.btnVisibility);
            this.panel5.Controls.Add(this.numRemoteIndex);
            this.panel5.Controls.Add(this.label9);
            this.panel5.Controls.Add(this.chkRemoteIndex);
            this.panel5.Controls.Add(this.label8);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // txtVisibility
            // 
            resources.ApplyResources(this.txtVisibility, "txtVisibility");
            this.txtVisibility.Name = "txtVisibility";
            this.txtVisibility.ReadOnly = true;
            this.txtVisibility.Click += new System.EventHandler(this.btnVisibility_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // ControlPropertiesUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.Controls.Add(this.flowLayoutPanel1);
            this.ForeColor = System.Drawing.Color.White;
            this.MinimumSize = new System.Drawing.Size(100, 75);
            this.Name = "ControlPropertiesUI";
            this.groupSize.ResumeLayout(false);
            this.groupSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).EndInit();
            this.groupPosition.ResumeLayout(false);
            this.groupPosition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRemoteIndex)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkLock;
        private System.Windows.Forms.GroupBox groupSize;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numHeight;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numWidth;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupPosition;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown numY;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown numX;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown numRemoteIndex;
        private System.Windows.Forms.CheckBox chkRemoteIndex;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkActivated;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnVisibility;
        protected System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtVisibility;
    }
}
