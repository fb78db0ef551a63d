namespace SCDesigner.App.TCControls
{
    partial class DeviceParametersKeyboard
    {
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceParametersKeyboard));
            this.tabbedPanel3 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.tabbedPanel4 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.listViewAssignments = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.radio4 = new System.Windows.Forms.RadioButton();
            this.radio12 = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.radio16 = new System.Windows.Forms.RadioButton();
            this.comboBoxMacroNames = new SharedLibrary.Controls.ImageCombo();
            this.comboBoxPortNumber = new SharedLibrary.Controls.ImageCombo();
            this.SuspendLayout();
            // 
            // tabbedPanel3
            // 
            resources.ApplyResources(this.tabbedPanel3, "tabbedPanel3");
            this.tabbedPanel3.Name = "tabbedPanel3";
            // 
            // tabbedPanel4
            // 
            resources.ApplyResources(this.tabbedPanel4, "tabbedPanel4");
            this.tabbedPanel4.Name = "tabbedPanel4";
            // 
            // listViewAssignments
            // 
            this.listViewAssignments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewAssignments.FullRowSelect = true;
            this.listViewAssignments.GridLines = true;
            this.listViewAssignments.HideSelection = false;
            resources.ApplyResources(this.listViewAssignments, "listViewAssignments");
            this.listViewAssignments.MultiSelect = false;
            this.listViewAssignments.Name = "listViewAssignments";
            this.listViewAssignments.UseCompatibleStateImageBehavior = false;
            this.listViewAssignments.View = System.Windows.Forms.View.Details;
            this.listViewAssignments.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listViewAssignments.Leave += new System.EventHandler(this.listViewAssignments_Leave);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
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
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // radio4
            // 
            resources.ApplyResources(this.radio4, "radio4");
            this.radio4.Checked = true;
            this.radio4.Name = "radio4";
            this.radio4.TabStop = true;
            this.radio4.UseVisualStyleBackColor = true;
            this.radio4.Click += new System.EventHandler(this.radio4_Click);
            // 
            // radio12
            // 
            resources.ApplyResources(this.radio12, "radio12");
            this.radio12.Name = "radio12";
            this.radio12.UseVisualStyleBackColor = true;
            this.radio12.Click += new System.EventHandler(this.radio12_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // radio16
            // 
            resources.ApplyResources(this.radio16, "radio16");
            this.radio16.Name = "radio16";
            this.radio16.UseVisualStyleBackColor = true;
            this.radio16.Click += new System.EventHandler(this.radio16_Click);
            // 
            // comboBoxMacroNames
            // 
            this.comboBoxMacroNames.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxMacroNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMacroNames.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMacroNames, "comboBoxMacroNames");
            this.comboBoxMacroNames.Name = "comboBoxMacroNames";
            this.comboBoxMacroNames.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // comboBoxPortNumber
            // 
            this.comboBoxPortNumber.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxPortNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPortNumber.FormattingEnabled = true;
            this.comboBoxPortNumber.Items.AddRange(new object[] {
            resources.GetString("comboBoxPortNumber.Items"),
            resources.GetString("comboBoxPortNumber.Items1"),
            resources.GetString("comboBoxPortNumber.Items2"),
            resources.GetString("comboBoxPortNumber.Items3"),
            resources.GetString("comboBoxPortNumber.Items4"),
            resources.GetString("comboBoxPortNumber.Items5"),
            resources.GetString("comboBoxPortNumber.Items6"),
            resources.GetString("comboBoxPortNumber.Items7"),
            resources.GetString("comboBoxPortNumber.Items8")});
            resources.ApplyResources(this.comboBoxPortNumber, "comboBoxPortNumber");
            this.comboBoxPortNumber.Name = "comboBoxPortNumber";
            this.comboBoxPortNumber.SelectedIndexChanged += new System.EventHandler(this.comboBoxPortNumber_SelectedIndexChanged);
            // 
            // DeviceParametersKeyboard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.radio16);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.radio12);
            this.Controls.Add(this.radio4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxMacroNames);
            this.Controls.Add(this.listViewAssignments);
            this.Controls.Add(this.comboBoxPortNumber);
            this.Name = "DeviceParametersKeyboard";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private SharedLibrary.Controls.ImageCombo comboBoxPortNumber;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel3;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel4;
        private SharedLibrary.Controls.ImageCombo comboBoxMacroNames;
        private System.Windows.Forms.ListView listViewAssignments;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton radio4;
        private System.Windows.Forms.RadioButton radio12;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton radio16;
    }
}
