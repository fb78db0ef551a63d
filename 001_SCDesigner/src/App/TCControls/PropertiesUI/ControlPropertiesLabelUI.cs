using System.Collections.Generic;
using SharedLibrary.Code.Properties;

namespace SCDesigner.App.TCControls.PropertiesUI
{
    /// <summary>
    /// Property editor of a label: its text.
    /// </summary>
    public class ControlPropertiesLabelUI : ControlPropertiesUI
    {
        public ControlPropertiesLabelUI(ControlPropertiesLabel props)
            : base(props)
        {
            PropertyRows rows = new PropertyRows();
            // The text is compared first because the row reports it on Enter and again on leaving
            // the box.
            rows.Text("Text", props.Text, s => { if (s != props.Text) { props.Text = s; CallChangedEvent(PropertyType.Text); } });
            flowLayoutPanel1.Controls.Add(rows);
        }

        public ControlPropertiesLabelUI(ControlPropertiesLabel props, List<bool> sameValues)
            : this(props)
        {
            // This runs after the rows exist, built by this(props).
            InitializeSameValues(sameValues);
        }
    }
}
