using System;
namespace SCDesigner.IPhone
{
    partial class WaitCommandDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitCommandDialog));
            button_cancel = new System.Windows.Forms.Button();
            button_ok = new System.Windows.Forms.Button();
            label = new System.Windows.Forms.Label();
            numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)commandBarManagerDefault).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDown1).BeginInit();
            SuspendLayout();
            // 
            // commandBarManagerDefault
            // 
            commandBarManagerDefault.ExecuteCommand += OnExecuteCommand;
            commandBarManagerDefault.UpdateCmdUI += OnUpdateCmdUIHandler;
            // 
            // button_cancel
            // 
            button_cancel.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            button_cancel.ForeColor = System.Drawing.Color.Black;
            button_cancel.Image = SCDesigner.Properties.Resources.delete;
            resources.ApplyResources(button_cancel, "button_cancel");
            button_cancel.Name = "button_cancel";
            button_cancel.UseVisualStyleBackColor = false;
            button_cancel.Click += new EventHandler(button_cancel_Click);
            // 
            // button_ok
            // 
            button_ok.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            button_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(button_ok, "button_ok");
            button_ok.ForeColor = System.Drawing.Color.Black;
            button_ok.Image = SCDesigner.Properties.Resources.check;
            button_ok.Name = "button_ok";
            button_ok.UseVisualStyleBackColor = false;
            button_ok.Click += new EventHandler(button_ok_Click);
            // 
            // label
            // 
            resources.ApplyResources(label, "label");
            label.Name = "label";
            // 
            // numericUpDown1
            // 
            numericUpDown1.Increment =  new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(numericUpDown1, "numericUpDown1");
            numericUpDown1.Name = "numericUpDown1";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // WaitCommandDialog
            // 
            AcceptButton = button_ok;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = button_cancel;
            Controls.Add(label1);
            Controls.Add(numericUpDown1);
            Controls.Add(label);
            Controls.Add(button_cancel);
            Controls.Add(button_ok);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Name = "WaitCommandDialog";
            ShowIcon = false;
            Load += new EventHandler(OnLoadForm);
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(OnFormClosing);
            ((System.ComponentModel.ISupportInitialize)commandBarManagerDefault).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDown1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Label label1;
    }
}
