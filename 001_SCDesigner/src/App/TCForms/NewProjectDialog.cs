/*
 * Asks whether a new project starts empty or through the wizard. Each side consists of a panel
 * with a picture and a label, and a click on any of them calls NewProject or NewProjectWithWizard.
 * That stores the choice in Action and sets DialogResult to OK, which closes a modally shown form,
 * so a caller can read Action once ShowDialog returns OK. The constructor picks the background
 * color from Program.Settings.Design.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SharedLibrary.Components;
using SCDesigner.Properties;
using SCDesigner.App.AppCode;

namespace SCDesigner.App.TCForms
{
    /// <summary>
    /// Zusammenfassung für NewProjectDialog.
    /// </summary>
    public class NewProjectDialog : BaseWindow
    {
        /// <summary>
        /// Set only when one of the six clickable controls is clicked; if the dialog is closed
        /// another way, it keeps its default value and DialogResult is not OK.
        /// </summary>
        public StartupAction Action;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureWizard;
        private System.Windows.Forms.Label lblWizard;
        private System.Windows.Forms.Panel panelWizard;
        private System.Windows.Forms.Panel panelNew;
        private System.Windows.Forms.PictureBox pictureNew;
        private System.Windows.Forms.Label lblNew;
        private System.Windows.Forms.ImageList imageList1;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public NewProjectDialog()
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            this.InitializeComponent();
            //
            // Add any constructor code after InitializeComponent call
            //
            if (this.DesignMode == true || Program.Settings.Design == "Carbon")
            {
                // The Carbon design, and design time, use the same dark color that
                // InitializeComponent sets; every other design switches to grey.
                this.BackColor = System.Drawing.Color.FromArgb(57, 63, 77);
            }
            else
            {
                this.BackColor = System.Drawing.Color.FromArgb(114, 115, 119);
            }

            // HelpTopicID setzen
            Program.HelpProvider.SetHelpKeyword(this, "100044");
            Program.HelpProvider.SetHelpNavigator(this, HelpNavigator.TopicId);
        }

        /// <summary>
        /// Setting DialogResult on a form shown with ShowDialog closes it once the click handler
        /// returns, and Action is set by then.
        /// </summary>
        private void NewProject()
        {
            this.Action = StartupAction.NewProject;
            this.DialogResult = DialogResult.OK;
        }

        private void NewProjectWithWizard()
        {
            this.Action = StartupAction.ProjectWizard;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The picture and the label need their own handlers that lead to the same choice, because
        /// a click on a child control does not raise the parent panel's Click.
        /// </summary>
        private void panelWizard_Click(object sender, System.EventArgs e)
        {
            this.NewProjectWithWizard();
        }

        private void lblWizard_Click(object sender, System.EventArgs e)
        {
            this.NewProjectWithWizard();
        }

        private void pictureWizard_Click(object sender, System.EventArgs e)
        {
            this.NewProjectWithWizard();
        }

        /// <summary>
        /// The "new" side mirrors the wizard side: panel, label and picture all lead to NewProject.
        /// </summary>
        private void panelNew_Click(object sender, System.EventArgs e)
        {
            this.NewProject();
        }

        private void lblNew_Click(object sender, System.EventArgs e)
        {
            this.NewProject();
        }

        private void pictureNew_Click(object sender, System.EventArgs e)
        {
            this.NewProject();
        }

        #region OnButton

        #region OnExecuteCommand

        /// <summary>
        /// Only the command bar's customize button ID opens its customize dialog; other IDs are
        /// ignored.
        /// </summary>
        private void OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            if (e.CommandID == commandBarManagerDefault.CustomizeButtonID)
            {
                commandBarManagerDefault.ShowCustomizeDialog();
            }
        }

        #endregion

        #region OnUpdateCmdUIHandler

        private void OnUpdateCmdUIHandler(object sender, BCGSoft.ControlBars.UpdateCmdUIEventArgs e)
        {
        }

        #endregion

        #endregion


        #region OnLoadForm

        private void OnLoadForm(object sender, System.EventArgs e)
        {
        }

        #endregion

        #region OnFormClosing

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
        }

        #endregion


        #region Dispose

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components, including imageList1, are released only on explicit disposal,
            // before the base class disposes the form.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NewProjectDialog));
            this.pictureWizard = new System.Windows.Forms.PictureBox();
            this.lblWizard = new System.Windows.Forms.Label();
            this.panelWizard = new System.Windows.Forms.Panel();
            this.panelNew = new System.Windows.Forms.Panel();
            this.pictureNew = new System.Windows.Forms.PictureBox();
            this.lblNew = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureWizard)).BeginInit();
            this.panelWizard.SuspendLayout();
            this.panelNew.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureNew)).BeginInit();
            this.SuspendLayout();
            // 
            // commandBarManagerDefault
            // 
            this.commandBarManagerDefault.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.OnExecuteCommand);
            this.commandBarManagerDefault.UpdateCmdUI += new BCGSoft.ControlBars.UpdateCmdUIHandler(this.OnUpdateCmdUIHandler);
            // 
            // pictureWizard
            // 
            this.pictureWizard.Image = global::SCDesigner.Properties.Resources.magic_wand1;
            this.pictureWizard.InitialImage = null;
            resources.ApplyResources(this.pictureWizard, "pictureWizard");
            this.pictureWizard.Name = "pictureWizard";
            this.pictureWizard.TabStop = false;
            this.pictureWizard.Click += new System.EventHandler(this.pictureWizard_Click);
            // 
            // lblWizard
            // 
            resources.ApplyResources(this.lblWizard, "lblWizard");
            this.lblWizard.ForeColor = System.Drawing.Color.White;
            this.lblWizard.Name = "lblWizard";
            this.lblWizard.Click += new System.EventHandler(this.lblWizard_Click);
            // 
            // panelWizard
            // 
            this.panelWizard.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelWizard.Controls.Add(this.pictureWizard);
            this.panelWizard.Controls.Add(this.lblWizard);
            resources.ApplyResources(this.panelWizard, "panelWizard");
            this.panelWizard.Name = "panelWizard";
            this.panelWizard.Click += new System.EventHandler(this.panelWizard_Click);
            // 
            // panelNew
            // 
            this.panelNew.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelNew.Controls.Add(this.pictureNew);
            this.panelNew.Controls.Add(this.lblNew);
            resources.ApplyResources(this.panelNew, "panelNew");
            this.panelNew.Name = "panelNew";
            this.panelNew.Click += new System.EventHandler(this.panelNew_Click);
            // 
            // pictureNew
            // 
            this.pictureNew.Image = global::SCDesigner.Properties.Resources.window_new;
            this.pictureNew.InitialImage = null;
            resources.ApplyResources(this.pictureNew, "pictureNew");
            this.pictureNew.Name = "pictureNew";
            this.pictureNew.TabStop = false;
            this.pictureNew.Click += new System.EventHandler(this.pictureNew_Click);
            // 
            // lblNew
            // 
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.ForeColor = System.Drawing.Color.White;
            this.lblNew.Name = "lblNew";
            this.lblNew.Click += new System.EventHandler(this.lblNew_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "window_black.png");
            // 
            // NewProjectDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(63)))), ((int)(((byte)(77)))));
            this.Controls.Add(this.panelNew);
            this.Controls.Add(this.panelWizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "NewProjectDialog";
            this.Load += new System.EventHandler(this.OnLoadForm);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureWizard)).EndInit();
            this.panelWizard.ResumeLayout(false);
            this.panelNew.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureNew)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
