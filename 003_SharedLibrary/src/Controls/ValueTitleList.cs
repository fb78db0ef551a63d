using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SharedLibrary.Controls
{
    /// <summary>
    /// Editable list of value/title pairs for a select control. Each edit rebuilds Entries and
    /// raises ChangedEvent.
    /// </summary>
    public class ValueTitleList : UserControl
    {
        public delegate void Changed();
        public event Changed ChangedEvent;

        private DataGridView grid = new DataGridView();
        /// <summary>
        /// True only while the Entries setter refills the grid, so that refill raises no
        /// ChangedEvent.
        /// </summary>
        private bool filling = false;

        public ValueTitleList()
        {
            grid.Dock = DockStyle.Fill;
            grid.Columns.Add("Value", "Value");
            grid.Columns.Add("Title", "Title");
            grid.CellEndEdit += new DataGridViewCellEventHandler(grid_CellEndEdit);
            grid.UserDeletedRow += new DataGridViewRowEventHandler(grid_UserDeletedRow);
            Controls.Add(grid);
        }

        public Dictionary<int, string> Entries
        {
            get
            {
                // Built fresh on each read, so changing the returned dictionary does not change
                // the grid.
                Dictionary<int, string> result = new Dictionary<int, string>();
                foreach (DataGridViewRow row in grid.Rows)
                {
                    int value;
                    // Rows with an empty Value cell or a Value that is not an int, such as "abc",
                    // are left out without notice.
                    if (row.IsNewRow || row.Cells[0].Value == null) continue;
                    if (!Int32.TryParse(row.Cells[0].Value.ToString(), out value)) continue;
                    // With two rows of value 3, the lower row's title is kept. An empty title cell
                    // becomes "".
                    result[value] = row.Cells[1].Value == null ? "" : row.Cells[1].Value.ToString();
                }
                return result;
            }
            set
            {
                filling = true;
                grid.Rows.Clear();
                if (value != null)
                {
                    foreach (KeyValuePair<int, string> entry in value)
                        grid.Rows.Add(entry.Key.ToString(), entry.Value);
                }
                filling = false;
            }
        }

        private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (!filling && ChangedEvent != null) ChangedEvent();
        }

        private void grid_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            if (!filling && ChangedEvent != null) ChangedEvent();
        }
    }
}
