using System;
using System.Drawing;
using System.Windows.Forms;
using SharedLibrary.Code.Properties;
using SCDesigner.App.TCForms;

namespace SCDesigner.App.TCControls.PropertiesUI
{
    /// <summary>
    /// Condition under which an element is visible: value 1 (usually a variable) compared with
    /// value 2 by the operator. Both values empty means always visible.
    /// </summary>
    public class VisiblityEditor : BaseWindow
    {
        private TextBox txtCondition1;
        private ComboBox comboOperator;
        private TextBox txtCondition2;

        /// <summary>
        /// Read Condition1, Condition2 and Operat after the dialog closes with OK.
        /// </summary>
        public VisiblityEditor(string condition1, string condition2, IfClauseType operat)
        {
            // Both texts are returned exactly as typed, without trimming.
            txtCondition1 = SimpleDialogLayout.TextBox(condition1, 12, 12, 130);
            comboOperator = new ComboBox();
            comboOperator.DropDownStyle = ComboBoxStyle.DropDownList;
            comboOperator.Location = new Point(150, 12);
            comboOperator.Width = 120;
            // The items are the enum values themselves, so SelectedItem casts back to
            // IfClauseType.
            foreach (IfClauseType t in Enum.GetValues(typeof(IfClauseType)))
                comboOperator.Items.Add(t);
            // An operator that is not in the list leaves nothing selected, and Operat then gives
            // Equal.
            comboOperator.SelectedItem = operat;
            txtCondition2 = SimpleDialogLayout.TextBox(condition2, 278, 12, 130);
            Button btnOK = SimpleDialogLayout.Button("OK", 222, 46, DialogResult.OK);
            Button btnCancel = SimpleDialogLayout.Button("Cancel", 318, 46, DialogResult.Cancel);
            SimpleDialogLayout.Finish(this, "Visibility", new Size(420, 83), btnOK, btnCancel, txtCondition1, comboOperator, txtCondition2, btnOK, btnCancel);
            // With Manual, the window opens at Location instead of being centred.
            this.StartPosition = FormStartPosition.Manual;
        }

        public string Condition1
        {
            get { return txtCondition1.Text; }
        }

        public string Condition2
        {
            get { return txtCondition2.Text; }
        }

        public IfClauseType Operat
        {
            get { return comboOperator.SelectedItem != null ? (IfClauseType)comboOperator.SelectedItem : IfClauseType.Equal; }
        }
    }
}
