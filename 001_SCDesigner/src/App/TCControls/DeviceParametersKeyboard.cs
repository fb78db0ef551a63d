/*
 * Edits a keyboard device's settings: its port number, its key count (4, 12 or 16) and the macro
 * name assigned to each key. The constructor loads the device values into the controls, then
 * builds the key list and the macro choices. Selecting a key row shows its macro in the macro
 * combo. Picking a macro writes it into that row, then copies every row back into the device's
 * Assignments array by position; leaving the list does the same copy. The key-count radio handlers
 * change NumberOfKeys and rebuild the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SCDesigner.App;

using SharedLibrary.Devices;
using SharedLibrary.Controls;

namespace SCDesigner.App.TCControls
{
    public partial class DeviceParametersKeyboard : UserControl, IParameterControl
    {
        #region Components
        /// <summary>
        /// The device being edited. Handlers write into it directly, so changes reach it without a
        /// separate save step; the Properties getter returns this same object.
        /// </summary>
        private DeviceKeyboard properties;

        public DeviceParametersKeyboard(DeviceKeyboard props)
        {
            // Must run first, because it creates the controls that the following lines fill.
            InitializeComponent();
            properties = props;
            comboBoxPortNumber.Text = props.PortNumber;
            // A count other than 4, 12 or 16 leaves all three radios unchecked. Setting Checked
            // here does not raise Click, so NumberOfKeys is not written back.
            this.radio4.Checked = (props.NumberOfKeys == 4);
            this.radio12.Checked = (props.NumberOfKeys == 12);
            this.radio16.Checked = (props.NumberOfKeys == 16);
            FillListViewAssignments();
            FillComboBoxMacroNames();
        }
        #endregion
        #region Additional Control Functions
        /// <summary>
        /// Always returns a new, empty list, so this control reports no unfilled fields.
        /// </summary>
        public List<string> GetEmptyControlNames()
        {
            List<string> l = new List<string>();
            return l;
        }

        public IxvaraDevice Properties
        {
            get { return properties; }
        }
        #endregion 
        #region User Defined functions
        /// <summary>
        /// Row i always shows Assignments[i], which the copy-back loops depend on. For 4 keys, rows
        /// F1–F4 need at least four entries. Otherwise digit rows 0–9 need at least twelve entries;
        /// "#" and "*" follow only for 12 keys, and A–F only when the array has exactly 16 entries.
        /// For example, NumberOfKeys 16 with a 12-entry array shows only the ten digit rows.
        /// </summary>
        private void FillListViewAssignments()
        {
            listViewAssignments.Items.Clear();
            if (properties.NumberOfKeys == 4 && properties.Assignments.Length >= 4)
            {
                listViewAssignments.Items.Add(new ListViewItem(new string[] { "F1", properties.Assignments[0] }));
                listViewAssignments.Items.Add(new ListViewItem(new string[] { "F2", properties.Assignments[1] }));
                listViewAssignments.Items.Add(new ListViewItem(new string[] { "F3", properties.Assignments[2] }));
                listViewAssignments.Items.Add(new ListViewItem(new string[] { "F4", properties.Assignments[3] }));
            }
            else if (properties.Assignments.Length >= 12)
            {
                for (int i = 0; i < 10; i++)
                {
                    listViewAssignments.Items.Add(new ListViewItem(new string[] { i.ToString(), properties.Assignments[i] }));
                }
                    if (properties.NumberOfKeys == 12)
                {
                    listViewAssignments.Items.Add(new ListViewItem(new string[] { "#", properties.Assignments[10] }));
                    listViewAssignments.Items.Add(new ListViewItem(new string[] { "*", properties.Assignments[11] }));
                }
                else if (properties.Assignments.Length == 16)
                {
                    listViewAssignments.Items.Add(new ListViewItem(new string[] { "A", properties.Assignments[10] }));
                    listViewAssignments.Items.Add(new ListViewItem(new string[] { "B", properties.Assignments[11] }));
                    listViewAssignments.Items.Add(new ListViewItem(new string[] { "C", properties.Assignments[12] }));
                    listViewAssignments.Items.Add(new ListViewItem(new string[] { "D", properties.Assignments[13] }));
                    listViewAssignments.Items.Add(new ListViewItem(new string[] { "E", properties.Assignments[14] }));
                    listViewAssignments.Items.Add(new ListViewItem(new string[] { "F", properties.Assignments[15] }));
                }
            }
        }

        private void FillComboBoxMacroNames()
        {
            comboBoxMacroNames.Items.Clear();
            if (Program.CurrentProject != null)
            {
                // The leading empty entry lets a key's macro be cleared. With no current project,
                // the combo stays empty.
                comboBoxMacroNames.Items.Add(String.Empty);
                foreach (String s in Program.CurrentProject.GetAllMacroFunctionNames())
                    comboBoxMacroNames.Items.Add(s);
            }
        }
        #endregion
        #region User Interface Events

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewAssignments.SelectedItems.Count > 0)
            {
                // Column 1 holds the macro name; column 0 holds the key label.
                comboBoxMacroNames.Text = listViewAssignments.SelectedItems[0].SubItems[1].Text;
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewAssignments.SelectedItems.Count > 0)
            {
                listViewAssignments.SelectedItems[0].SubItems[1].Text = comboBoxMacroNames.Text;
            }
            // Copies every row, not just the edited one, relying on row order matching array
            // order.
            for (int i = 0; i < listViewAssignments.Items.Count; i++)
            {
                properties.Assignments[i] = listViewAssignments.Items[i].SubItems[1].Text;
            }
        }

        private void listViewAssignments_Leave(object sender, EventArgs e)
        {
            // Saves the rows again when focus leaves the list.
            for (int i = 0; i < listViewAssignments.Items.Count; i++)
            {
                properties.Assignments[i] = listViewAssignments.Items[i].SubItems[1].Text;
            }
        }

        private void radio4_Click(object sender, EventArgs e)
        {
            properties.NumberOfKeys = 4;
            this.radio4.Checked = true;
            this.radio12.Checked = this.radio16.Checked = false;
            // Rebuilding the list clears its rows, so any row selection is lost.
            FillListViewAssignments();
        }

        private void radio12_Click(object sender, EventArgs e)
        {
            properties.NumberOfKeys = 12;
            this.radio12.Checked = true;
            this.radio4.Checked = this.radio16.Checked = false;
            FillListViewAssignments();
        }

        private void radio16_Click(object sender, EventArgs e)
        {
            properties.NumberOfKeys = 16;
            this.radio16.Checked = true;
            this.radio4.Checked = this.radio12.Checked = false;
            FillListViewAssignments();
        }

        private void comboBoxPortNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes only when the text differs, so choosing the same port again leaves the device
            // unchanged.
            if (comboBoxPortNumber.Text != properties.PortNumber)
            {
                properties.PortNumber = comboBoxPortNumber.Text;
            }
        }

        #endregion
    }
}
