/*
 * Dialog in which the user describes a problem and may pick a file to attach; OK builds a
 * plain-text message and hands it to a MAPI mail dialog addressed to Program.SupportMailAddress.
 * The body joins the localized header, the user's text between marker lines, system information
 * (OS version, product version and the executable's last write time) and the localized footer. The
 * current project file is attached too when it has a name. Any exception while building or showing
 * the mail is shown in a message box and leaves the dialog open.
 */
using System;
using System.Windows.Forms;
using SharedLibrary.Components;
using System.IO;
using System.Reflection;
using SCDesigner.Helper;
using BCGSoft.Controls.Shared;
using BCGSoft.ControlBars;


namespace SCDesigner.App.TCForms
{
	public class BugReport : BaseWindow
	{
		private bool mailSent = false;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtImprovementText;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button btnOpen;
		private System.Windows.Forms.TextBox txtAttachment;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;

		public BugReport()
		{
			InitializeComponent();

			// Ties the form's help button and F1 to a help topic looked up by ID.
			Program.HelpProvider.SetHelpKeyword(this, "100046");
			Program.HelpProvider.SetHelpNavigator(this, HelpNavigator.TopicId);
		}

		private void btnOpen_Click(object sender, EventArgs e)
		{
			// The path only changes on OK, so cancelling the file dialog keeps any earlier choice.
			if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
				txtAttachment.Text = openFileDialog1.FileName;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
                string text = txtImprovementText.Text;
				string msgBody = RM.GetString("MAIL_HEADER") + "\n";
                string sys_info = RM.GetString("SYSTEM_INFORMATION") + "\n";
                sys_info += "\tPC-Version:   " + Environment.OSVersion.VersionString + "\n";
				sys_info += "\tIxvara-Version: Ixvara Designer " + Application.ProductVersion + ", " + new FileInfo(Assembly.GetExecutingAssembly().Location).LastWriteTime + "\n";
                
                string footer = RM.GetString("MAIL_FOOTER") + "\n";
                string msg = msgBody + "\n\n----------- Ihre Nachricht -----------\n" + 
                    text + "\n--------------------------------------\n\n" + 
                    sys_info + "\n" + footer;

                MapiMailMessage oMsg = new MapiMailMessage("Ixvara: Fehlerbericht | Bug report", msg);
                oMsg.Recipients.Add(Program.SupportMailAddress);

                // Empty path fields are skipped; any other text is passed to the mail message as a
                // file path without checking that it exists.
                if (txtAttachment.Text != "")
                    oMsg.Files.Add(txtAttachment.Text);

                if (Program.CurrentProject.Properties.FileName != "")
                    oMsg.Files.Add(Program.CurrentProject.Properties.FileName);
                
                oMsg.ShowDialog();

				// Reached only after the mail dialog returns without throwing; setting
				// DialogResult closes this modal dialog.
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		private void client_SendCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
		{
			String token = (string)e.UserState;

			if (e.Cancelled)
			{
				MessageBox.Show("Send canceled.");
			}

			if (e.Error != null)
			{
				MessageBox.Show(e.Error.ToString());
			}
			else
			{
				MessageBox.Show("Message sent.");
				DialogResult = DialogResult.OK;
			}

			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// The base class already subscribed its own handler to the same manager event, so both run
		/// for each command.
		/// </summary>
		private void OnExecuteCommand(object sender, ExecuteCommandEventArgs e)
		{
			if (e.CommandID == commandBarManagerDefault.CustomizeButtonID)
			{
				commandBarManagerDefault.ShowCustomizeDialog();
			}
		}

		private void OnUpdateCmdUIHandler(object sender, UpdateCmdUIEventArgs e)
		{
		}

		private void OnLoadForm(object sender, EventArgs e)
		{
		}

		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The base constructor has already created commandBarManagerDefault, so this only adds the
		/// derived handlers to it.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BugReport));
			this.label1 = new System.Windows.Forms.Label();
			this.txtImprovementText = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtAttachment = new System.Windows.Forms.TextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.btnOpen = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).BeginInit();
			this.SuspendLayout();
			// 
			// commandBarManagerDefault
			// 
			this.commandBarManagerDefault.UpdateCmdUI += new BCGSoft.ControlBars.UpdateCmdUIHandler(this.OnUpdateCmdUIHandler);
			this.commandBarManagerDefault.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.OnExecuteCommand);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			// 
			// txtImprovementText
			// 
			this.txtImprovementText.AcceptsReturn = true;
			this.txtImprovementText.AcceptsTab = true;
			resources.ApplyResources(this.txtImprovementText, "txtImprovementText");
			this.txtImprovementText.Name = "txtImprovementText";
			this.toolTip1.SetToolTip(this.txtImprovementText, resources.GetString("txtImprovementText.ToolTip"));
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
			// 
			// txtAttachment
			// 
			resources.ApplyResources(this.txtAttachment, "txtAttachment");
			this.txtAttachment.Name = "txtAttachment";
			this.toolTip1.SetToolTip(this.txtAttachment, resources.GetString("txtAttachment.ToolTip"));
			// 
			// btnOpen
			// 
			resources.ApplyResources(this.btnOpen, "btnOpen");
			this.btnOpen.ForeColor = System.Drawing.Color.Black;
			this.btnOpen.Image = global::SCDesigner.Properties.Resources.folder1;
			this.btnOpen.Name = "btnOpen";
			this.toolTip1.SetToolTip(this.btnOpen, resources.GetString("btnOpen.ToolTip"));
			this.btnOpen.UseVisualStyleBackColor = true;
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.ForeColor = System.Drawing.Color.Black;
			this.btnOK.Image = global::SCDesigner.Properties.Resources.check;
			this.btnOK.Name = "btnOK";
			this.toolTip1.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ForeColor = System.Drawing.Color.Black;
			this.btnCancel.Image = global::SCDesigner.Properties.Resources.delete;
			this.btnCancel.Name = "btnCancel";
			this.toolTip1.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
			// 
			// BugReport
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.txtImprovementText);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnOpen);
			this.Controls.Add(this.txtAttachment);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Name = "BugReport";
			this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.Load += new System.EventHandler(this.OnLoadForm);
			((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
