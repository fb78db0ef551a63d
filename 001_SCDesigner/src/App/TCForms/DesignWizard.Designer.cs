namespace SCDesigner.App.TCForms
{
    partial class DesignWizard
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DesignWizard));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnPage = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnButton = new System.Windows.Forms.ToolStripButton();
            this.btnFader = new System.Windows.Forms.ToolStripButton();
            this.btnTextfield = new System.Windows.Forms.ToolStripButton();
            this.btnKeyboard = new System.Windows.Forms.ToolStripButton();
            this.btnLabel = new System.Windows.Forms.ToolStripButton();
            this.btnIndicator = new System.Windows.Forms.ToolStripButton();
            this.btnStatusbar = new System.Windows.Forms.ToolStripButton();
            this.btnMediafield = new System.Windows.Forms.ToolStripButton();
            this.btnDiagram = new System.Windows.Forms.ToolStripButton();
            this.label1 = new System.Windows.Forms.Label();
            this.panelTemplatePlaceholder = new System.Windows.Forms.Panel();
            this.txtDesignName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).BeginInit();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // commandBarManagerDefault
            // 
            this.commandBarManagerDefault.NextButtonID = 13;
            this.commandBarManagerDefault.NextToolBarID = 2;
            this.commandBarManagerDefault.UpdateCmdUI += new BCGSoft.ControlBars.UpdateCmdUIHandler(this.OnUpdateCmdUIHandler);
            this.commandBarManagerDefault.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.OnExecuteCommand);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(63)))), ((int)(((byte)(77)))));
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPage,
            this.toolStripSeparator1,
            this.btnButton,
            this.btnFader,
            this.btnTextfield,
            this.btnKeyboard,
            this.btnLabel,
            this.btnIndicator,
            this.btnStatusbar,
            this.btnMediafield,
            this.btnDiagram});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Stretch = true;
            this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // btnPage
            // 
            this.btnPage.Image = global::SCDesigner.Properties.Resources.window;
            resources.ApplyResources(this.btnPage, "btnPage");
            this.btnPage.Name = "btnPage";
            this.btnPage.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.btnPage.Click += new System.EventHandler(this.btnPage_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // btnButton
            // 
            this.btnButton.Image = global::SCDesigner.Properties.Resources.element1;
            resources.ApplyResources(this.btnButton, "btnButton");
            this.btnButton.Name = "btnButton";
            this.btnButton.Click += new System.EventHandler(this.btnButton_Click);
            // 
            // btnFader
            // 
            this.btnFader.Image = global::SCDesigner.Properties.Resources.sort_up_down;
            resources.ApplyResources(this.btnFader, "btnFader");
            this.btnFader.Name = "btnFader";
            this.btnFader.Click += new System.EventHandler(this.btnFader_Click);
            // 
            // btnTextfield
            // 
            this.btnTextfield.Image = global::SCDesigner.Properties.Resources.text2;
            resources.ApplyResources(this.btnTextfield, "btnTextfield");
            this.btnTextfield.Name = "btnTextfield";
            this.btnTextfield.Click += new System.EventHandler(this.btnTextfield_Click);
            // 
            // btnKeyboard
            // 
            this.btnKeyboard.Image = global::SCDesigner.Properties.Resources.keyboard1;
            resources.ApplyResources(this.btnKeyboard, "btnKeyboard");
            this.btnKeyboard.Name = "btnKeyboard";
            this.btnKeyboard.Click += new System.EventHandler(this.btnKeyboard_Click);
            // 
            // btnLabel
            // 
            this.btnLabel.Image = global::SCDesigner.Properties.Resources.font1;
            resources.ApplyResources(this.btnLabel, "btnLabel");
            this.btnLabel.Name = "btnLabel";
            this.btnLabel.Click += new System.EventHandler(this.btnLabel_Click);
            // 
            // btnIndicator
            // 
            this.btnIndicator.Image = global::SCDesigner.Properties.Resources.bullet_ball_blue;
            resources.ApplyResources(this.btnIndicator, "btnIndicator");
            this.btnIndicator.Name = "btnIndicator";
            this.btnIndicator.Click += new System.EventHandler(this.btnIndicator_Click);
            // 
            // btnStatusbar
            // 
            this.btnStatusbar.Image = global::SCDesigner.Properties.Resources.battery_yellow_331;
            resources.ApplyResources(this.btnStatusbar, "btnStatusbar");
            this.btnStatusbar.Name = "btnStatusbar";
            this.btnStatusbar.Click += new System.EventHandler(this.btnStatusbar_Click);
            // 
            // btnMediafield
            // 
            this.btnMediafield.Image = global::SCDesigner.Properties.Resources.photo_landscape;
            resources.ApplyResources(this.btnMediafield, "btnMediafield");
            this.btnMediafield.Name = "btnMediafield";
            this.btnMediafield.Click += new System.EventHandler(this.btnMediafield_Click);
            // 
            // btnDiagram
            // 
            this.btnDiagram.Image = global::SCDesigner.Properties.Resources.chart_line;
            resources.ApplyResources(this.btnDiagram, "btnDiagram");
            this.btnDiagram.Name = "btnDiagram";
            this.btnDiagram.Click += new System.EventHandler(this.btnDiagram_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panelTemplatePlaceholder
            // 
            resources.ApplyResources(this.panelTemplatePlaceholder, "panelTemplatePlaceholder");
            this.panelTemplatePlaceholder.Name = "panelTemplatePlaceholder";
            // 
            // txtDesignName
            // 
            resources.ApplyResources(this.txtDesignName, "txtDesignName");
            this.txtDesignName.Name = "txtDesignName";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.Image = global::SCDesigner.Properties.Resources.check;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Image = global::SCDesigner.Properties.Resources.delete;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // pictureBoxPreview
            // 
            resources.ApplyResources(this.pictureBoxPreview, "pictureBoxPreview");
            this.pictureBoxPreview.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxPreview.Name = "pictureBoxPreview";
            this.pictureBoxPreview.TabStop = false;
            // 
            // DesignWizard
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtDesignName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pictureBoxPreview);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panelTemplatePlaceholder);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Name = "DesignWizard";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnLoadForm);
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnPage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnButton;
        private System.Windows.Forms.ToolStripButton btnFader;
        private System.Windows.Forms.ToolStripButton btnTextfield;
        private System.Windows.Forms.ToolStripButton btnKeyboard;
        private System.Windows.Forms.ToolStripButton btnLabel;
        private System.Windows.Forms.ToolStripButton btnIndicator;
        private System.Windows.Forms.ToolStripButton btnStatusbar;
        private System.Windows.Forms.ToolStripButton btnMediafield;
        private System.Windows.Forms.ToolStripButton btnDiagram;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panelTemplatePlaceholder;
        private System.Windows.Forms.TextBox txtDesignName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBoxPreview;
    }
}
