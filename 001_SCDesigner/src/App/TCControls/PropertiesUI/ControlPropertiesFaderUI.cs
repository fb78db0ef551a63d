using System.Collections.Generic;
using System.Drawing.Drawing2D;
using SharedLibrary.Code.Properties;

namespace SCDesigner.App.TCControls.PropertiesUI
{
    /// <summary>
    /// Property editor of a fader: start value, range, orientation and update interval.
    /// </summary>
    public class ControlPropertiesFaderUI : ControlPropertiesUI
    {
        public ControlPropertiesFaderUI(ControlPropertiesFader props)
            : base(props)
        {
            // Each setter writes into props and then names the changed property.
            PropertyRows rows = new PropertyRows();
            // Unlike text rows, number rows raise a change on every value step.
            rows.Number("Start value", -1000000, 1000000, props.Value, v => { props.Value = v; CallChangedEvent(PropertyType.InitialValue); });
            rows.Number("Minimum", -1000000, 1000000, props.MinValue, v => { props.MinValue = v; CallChangedEvent(PropertyType.Minimum); });
            rows.Number("Maximum", -1000000, 1000000, props.MaxValue, v => { props.MaxValue = v; CallChangedEvent(PropertyType.Maximum); });
            // Orientation uses the directions of LinearGradientMode.
            rows.Choice<LinearGradientMode>("Orientation", props.Alignment, a => { props.Alignment = a; CallChangedEvent(PropertyType.Orientation); });
            // 0 to 3600000 ms is at most one hour.
            rows.Number("Update interval (ms)", 0, 3600000, props.UpdateInterval, v => { props.UpdateInterval = v; CallChangedEvent(PropertyType.UpdateInterval); });
            flowLayoutPanel1.Controls.Add(rows);
        }

        public ControlPropertiesFaderUI(ControlPropertiesFader props, List<bool> sameValues)
            : this(props)
        {
            // This runs after this(props) has built the rows.
            InitializeSameValues(sameValues);
        }
    }
}
