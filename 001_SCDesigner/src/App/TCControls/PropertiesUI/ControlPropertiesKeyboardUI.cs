using System.Collections.Generic;
using SharedLibrary.Code.Properties;

namespace SCDesigner.App.TCControls.PropertiesUI
{
    /// <summary>
    /// Property editor of a keyboard: its keys and the number of key rows and columns.
    /// </summary>
    public class ControlPropertiesKeyboardUI : ControlPropertiesUI
    {
        public ControlPropertiesKeyboardUI(ControlPropertiesKeyboard props)
            : base(props)
        {
            PropertyRows rows = new PropertyRows();
            // The text is compared first, since both Enter and leaving the box report it.
            rows.Text("Keys", props.Keys, s => { if (s != props.Keys) { props.Keys = s; CallChangedEvent(PropertyType.Keys); } });
            // At least one column and one row, so the key grid is never empty; at most 50 of each.
            rows.Number("Columns", 1, 50, props.ButtonCountHoriz, v => { props.ButtonCountHoriz = v; CallChangedEvent(PropertyType.NumberOfCols); });
            rows.Number("Rows", 1, 50, props.ButtonCountVert, v => { props.ButtonCountVert = v; CallChangedEvent(PropertyType.NumberOfRows); });
            flowLayoutPanel1.Controls.Add(rows);
        }
    }
}
