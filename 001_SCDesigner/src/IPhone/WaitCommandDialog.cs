/*
 * Asks the user for one integer and exposes it through Value, starting from the number passed to
 * the constructor. The OK and Cancel buttons set DialogResult, which tells the caller whether to
 * read Value after the dialog closes.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using SCDesigner.App.TCForms;
using SCDesigner.Properties;
using SharedLibrary.Code;
using SharedLibrary.Components;
using Microsoft.Win32;
using BCGSoft.Controls.Shared;
using BCGSoft.ControlBars;

namespace SCDesigner.IPhone
{
	public partial class WaitCommandDialog : BaseWindow
	{
        /// <summary>
        /// The cast to int fits because the constructor caps Maximum at int.MaxValue.
        /// </summary>
        public int Value { get { return (int)numericUpDown1.Value; } }

        #region Constructors
        public WaitCommandDialog(int value)
        {
            InitializeComponent();
            // Maximum is raised before Value is assigned because NumericUpDown throws when Value
            // lies outside Minimum..Maximum. With the default Maximum of 100, a starting value of
            // 500 would throw here.
            numericUpDown1.Maximum = int.MaxValue;
            numericUpDown1.Value = value;
        }
        #endregion
        #region Event definition
        private void button_ok_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #region Excute Command
        /// <summary>
        /// Command IDs other than the customize button are ignored.
        /// </summary>
        private void OnExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            // We show the customize dialog.
            if (e.CommandID == this.commandBarManagerDefault.CustomizeButtonID)
            {
                this.commandBarManagerDefault.ShowCustomizeDialog();
            }
        }
        #endregion
        #region Update Cmd UI
        private void OnUpdateCmdUIHandler(Object sender, UpdateCmdUIEventArgs e)
        {
        }
        #endregion
        #region Event OnLoad,OnClosing
        private void OnLoadForm(object sender, EventArgs e)
        {
        }

        private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
        }
        #endregion
        #endregion
    }
}
