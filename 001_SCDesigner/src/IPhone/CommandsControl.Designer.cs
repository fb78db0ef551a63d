namespace SCDesigner.IPhone
{
    partial class CommandsControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandsControl));
            this.lblTitle = new System.Windows.Forms.Label();
            this.ctxMenuEvents = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnEditCommand = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRemoveCommands = new System.Windows.Forms.ToolStripMenuItem();
            this.btnMoveUpCommands = new System.Windows.Forms.ToolStripMenuItem();
            this.btnMoveDownCommands = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCutCommands = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCopyCommands = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPasteCommands = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAddCommand = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddWaitCommand = new System.Windows.Forms.ToolStripMenuItem();
            this.listBoxEvents = new System.Windows.Forms.ListBox();
            this.btnAddCommandsConnection = new System.Windows.Forms.Button();
            this.btnAddWaitCommand2 = new System.Windows.Forms.Button();
            this.btnAddCommand2 = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ctxMenuEvents.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AccessibleDescription = null;
            this.lblTitle.AccessibleName = null;
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Font = null;
            this.lblTitle.Name = "lblTitle";
            this.toolTip1.SetToolTip(this.lblTitle, resources.GetString("lblTitle.ToolTip"));
            // 
            // ctxMenuEvents
            // 
            this.ctxMenuEvents.AccessibleDescription = null;
            this.ctxMenuEvents.AccessibleName = null;
            resources.ApplyResources(this.ctxMenuEvents, "ctxMenuEvents");
            this.ctxMenuEvents.BackgroundImage = null;
            this.ctxMenuEvents.Font = null;
            this.ctxMenuEvents.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnEditCommand,
            this.btnRemoveCommands,
            this.btnMoveUpCommands,
            this.btnMoveDownCommands,
            this.toolStripSeparator9,
            this.btnCutCommands,
            this.btnCopyCommands,
            this.btnPasteCommands,
            this.toolStripSeparator5,
            this.btnAddCommand,
            this.btnAddWaitCommand});
            this.ctxMenuEvents.Name = "ctxMenuEvents";
            this.toolTip1.SetToolTip(this.ctxMenuEvents, resources.GetString("ctxMenuEvents.ToolTip"));
            // 
            // btnEditCommand
            // 
            this.btnEditCommand.AccessibleDescription = null;
            this.btnEditCommand.AccessibleName = null;
            resources.ApplyResources(this.btnEditCommand, "btnEditCommand");
            this.btnEditCommand.BackgroundImage = null;
            this.btnEditCommand.Image = global::SCDesigner.Properties.Resources.preferences;
            this.btnEditCommand.Name = "btnEditCommand";
            this.btnEditCommand.ShortcutKeyDisplayString = null;
            this.btnEditCommand.Click += new System.EventHandler(this.btnEditCmd_Click);
            // 
            // btnRemoveCommands
            // 
            this.btnRemoveCommands.AccessibleDescription = null;
            this.btnRemoveCommands.AccessibleName = null;
            resources.ApplyResources(this.btnRemoveCommands, "btnRemoveCommands");
            this.btnRemoveCommands.BackgroundImage = null;
            this.btnRemoveCommands.Image = global::SCDesigner.Properties.Resources.flash_yellow_delete3;
            this.btnRemoveCommands.Name = "btnRemoveCommands";
            this.btnRemoveCommands.Click += new System.EventHandler(this.btnRemoveCmds_Click);
            // 
            // btnMoveUpCommands
            // 
            this.btnMoveUpCommands.AccessibleDescription = null;
            this.btnMoveUpCommands.AccessibleName = null;
            resources.ApplyResources(this.btnMoveUpCommands, "btnMoveUpCommands");
            this.btnMoveUpCommands.BackgroundImage = null;
            this.btnMoveUpCommands.Image = global::SCDesigner.Properties.Resources.arrow_up_blue;
            this.btnMoveUpCommands.Name = "btnMoveUpCommands";
            this.btnMoveUpCommands.ShortcutKeyDisplayString = null;
            this.btnMoveUpCommands.Click += new System.EventHandler(this.btnMoveUpCmds_Click);
            // 
            // btnMoveDownCommands
            // 
            this.btnMoveDownCommands.AccessibleDescription = null;
            this.btnMoveDownCommands.AccessibleName = null;
            resources.ApplyResources(this.btnMoveDownCommands, "btnMoveDownCommands");
            this.btnMoveDownCommands.BackgroundImage = null;
            this.btnMoveDownCommands.Image = global::SCDesigner.Properties.Resources.arrow_down_blue;
            this.btnMoveDownCommands.Name = "btnMoveDownCommands";
            this.btnMoveDownCommands.ShortcutKeyDisplayString = null;
            this.btnMoveDownCommands.Click += new System.EventHandler(this.btnMoveDownCmds_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.AccessibleDescription = null;
            this.toolStripSeparator9.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // btnCutCommands
            // 
            this.btnCutCommands.AccessibleDescription = null;
            this.btnCutCommands.AccessibleName = null;
            resources.ApplyResources(this.btnCutCommands, "btnCutCommands");
            this.btnCutCommands.BackgroundImage = null;
            this.btnCutCommands.Image = global::SCDesigner.Properties.Resources.cut1;
            this.btnCutCommands.Name = "btnCutCommands";
            this.btnCutCommands.ShortcutKeyDisplayString = null;
            this.btnCutCommands.Click += new System.EventHandler(this.btnCutCmds_Click);
            // 
            // btnCopyCommands
            // 
            this.btnCopyCommands.AccessibleDescription = null;
            this.btnCopyCommands.AccessibleName = null;
            resources.ApplyResources(this.btnCopyCommands, "btnCopyCommands");
            this.btnCopyCommands.BackgroundImage = null;
            this.btnCopyCommands.Image = global::SCDesigner.Properties.Resources.copy1;
            this.btnCopyCommands.Name = "btnCopyCommands";
            this.btnCopyCommands.ShortcutKeyDisplayString = null;
            this.btnCopyCommands.Click += new System.EventHandler(this.btnCopyCmds_Click);
            // 
            // btnPasteCommands
            // 
            this.btnPasteCommands.AccessibleDescription = null;
            this.btnPasteCommands.AccessibleName = null;
            resources.ApplyResources(this.btnPasteCommands, "btnPasteCommands");
            this.btnPasteCommands.BackgroundImage = null;
            this.btnPasteCommands.Image = global::SCDesigner.Properties.Resources.paste1;
            this.btnPasteCommands.Name = "btnPasteCommands";
            this.btnPasteCommands.ShortcutKeyDisplayString = null;
            this.btnPasteCommands.Click += new System.EventHandler(this.btnPasteCmds_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.AccessibleDescription = null;
            this.toolStripSeparator5.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // btnAddCommand
            // 
            this.btnAddCommand.AccessibleDescription = null;
            this.btnAddCommand.AccessibleName = null;
            resources.ApplyResources(this.btnAddCommand, "btnAddCommand");
            this.btnAddCommand.BackgroundImage = null;
            this.btnAddCommand.Image = global::SCDesigner.Properties.Resources.flash_yellow_add1;
            this.btnAddCommand.Name = "btnAddCommand";
            this.btnAddCommand.ShortcutKeyDisplayString = null;
            this.btnAddCommand.Click += new System.EventHandler(this.btnAddCmd_Click);
            // 
            // btnAddWaitCommand
            // 
            this.btnAddWaitCommand.AccessibleDescription = null;
            this.btnAddWaitCommand.AccessibleName = null;
            resources.ApplyResources(this.btnAddWaitCommand, "btnAddWaitCommand");
            this.btnAddWaitCommand.BackgroundImage = null;
            this.btnAddWaitCommand.Image = global::SCDesigner.Properties.Resources.timer;
            this.btnAddWaitCommand.Name = "btnAddWaitCommand";
            this.btnAddWaitCommand.ShortcutKeyDisplayString = null;
            this.btnAddWaitCommand.Click += new System.EventHandler(this.btnAddWait_Click);
            // 
            // listBoxEvents
            // 
            this.listBoxEvents.AccessibleDescription = null;
            this.listBoxEvents.AccessibleName = null;
            resources.ApplyResources(this.listBoxEvents, "listBoxEvents");
            this.listBoxEvents.BackgroundImage = null;
            this.listBoxEvents.ContextMenuStrip = this.ctxMenuEvents;
            this.listBoxEvents.Font = null;
            this.listBoxEvents.FormattingEnabled = true;
            this.listBoxEvents.Name = "listBoxEvents";
            this.listBoxEvents.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.toolTip1.SetToolTip(this.listBoxEvents, resources.GetString("listBoxEvents.ToolTip"));
            this.listBoxEvents.Leave += new System.EventHandler(this.lstEvents_Leave);
            this.listBoxEvents.DoubleClick += new System.EventHandler(this.btnEditCmd_Click);
            this.listBoxEvents.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstEvents_MouseDown);
            this.listBoxEvents.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstEvents_KeyUp);
            // 
            // btnAddCommandsConnection
            // 
            this.btnAddCommandsConnection.AccessibleDescription = null;
            this.btnAddCommandsConnection.AccessibleName = null;
            resources.ApplyResources(this.btnAddCommandsConnection, "btnAddCommandsConnection");
            this.btnAddCommandsConnection.BackgroundImage = null;
            this.btnAddCommandsConnection.Font = null;
            this.btnAddCommandsConnection.Image = global::SCDesigner.Properties.Resources.logic_and;
            this.btnAddCommandsConnection.Name = "btnAddCommandsConnection";
            this.toolTip1.SetToolTip(this.btnAddCommandsConnection, resources.GetString("btnAddCommandsConnection.ToolTip"));
            this.btnAddCommandsConnection.UseVisualStyleBackColor = true;
            this.btnAddCommandsConnection.Click += new System.EventHandler(this.btnAddConn_Click);
            // 
            // btnAddWaitCommand2
            // 
            this.btnAddWaitCommand2.AccessibleDescription = null;
            this.btnAddWaitCommand2.AccessibleName = null;
            resources.ApplyResources(this.btnAddWaitCommand2, "btnAddWaitCommand2");
            this.btnAddWaitCommand2.BackgroundImage = null;
            this.btnAddWaitCommand2.Font = null;
            this.btnAddWaitCommand2.Image = global::SCDesigner.Properties.Resources.clock;
            this.btnAddWaitCommand2.Name = "btnAddWaitCommand2";
            this.toolTip1.SetToolTip(this.btnAddWaitCommand2, resources.GetString("btnAddWaitCommand2.ToolTip"));
            this.btnAddWaitCommand2.UseVisualStyleBackColor = true;
            this.btnAddWaitCommand2.Click += new System.EventHandler(this.btnAddWait_Click);
            // 
            // btnAddCommand2
            // 
            this.btnAddCommand2.AccessibleDescription = null;
            this.btnAddCommand2.AccessibleName = null;
            resources.ApplyResources(this.btnAddCommand2, "btnAddCommand2");
            this.btnAddCommand2.BackgroundImage = null;
            this.btnAddCommand2.Font = null;
            this.btnAddCommand2.Image = global::SCDesigner.Properties.Resources.flash_yellow_add1;
            this.btnAddCommand2.Name = "btnAddCommand2";
            this.toolTip1.SetToolTip(this.btnAddCommand2, resources.GetString("btnAddCommand2.ToolTip"));
            this.btnAddCommand2.UseVisualStyleBackColor = true;
            this.btnAddCommand2.Click += new System.EventHandler(this.btnAddCmd_Click);
            // 
            // CommandsControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(115)))), ((int)(((byte)(119)))));
            this.BackgroundImage = null;
            this.Controls.Add(this.listBoxEvents);
            this.Controls.Add(this.btnAddCommandsConnection);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnAddWaitCommand2);
            this.Controls.Add(this.btnAddCommand2);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "CommandsControl";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ctxMenuEvents.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ContextMenuStrip ctxMenuEvents;
        private System.Windows.Forms.ToolStripMenuItem btnEditCommand;
        private System.Windows.Forms.ToolStripMenuItem btnRemoveCommands;
        private System.Windows.Forms.ToolStripMenuItem btnMoveUpCommands;
        private System.Windows.Forms.ToolStripMenuItem btnMoveDownCommands;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem btnCutCommands;
        private System.Windows.Forms.ToolStripMenuItem btnCopyCommands;
        private System.Windows.Forms.ToolStripMenuItem btnPasteCommands;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem btnAddCommand;
        private System.Windows.Forms.ToolStripMenuItem btnAddWaitCommand;
        private System.Windows.Forms.ListBox listBoxEvents;
        private System.Windows.Forms.Button btnAddCommand2;
        private System.Windows.Forms.Button btnAddWaitCommand2;
        private System.Windows.Forms.Button btnAddCommandsConnection;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
