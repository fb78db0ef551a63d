using System.Collections.Generic;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;

namespace SCDesigner.App.TCControls.PropertiesUI
{
    /// <summary>
    /// Property editor of an indicator: state, how its commands follow the state, update interval.
    /// </summary>
    public class ControlPropertiesIndicatorUI : ControlPropertiesUI
    {
        public ControlPropertiesIndicatorUI(ControlPropertiesIndicator props)
            : base(props)
        {
            PropertyRows rows = new PropertyRows();
            // Each row writes into props and then names the changed property for CallChangedEvent.
            rows.Check("On", props.StateIsOn, v => { props.StateIsOn = v; CallChangedEvent(PropertyType.Status); });
            rows.Choice<CommandsLinkMode>("Commands", props.CommandsLinkMode, m => { props.CommandsLinkMode = m; CallChangedEvent(PropertyType.CommandsLinkMode); });
            // 0 to 3600000 ms is at most one hour.
            rows.Number("Update interval (ms)", 0, 3600000, props.UpdateInterval, v => { props.UpdateInterval = v; CallChangedEvent(PropertyType.UpdateInterval); });
            flowLayoutPanel1.Controls.Add(rows);
        }

        public ControlPropertiesIndicatorUI(ControlPropertiesIndicator props, List<bool> sameValues)
            : this(props)
        {
            // The chained constructor builds the rows first.
            InitializeSameValues(sameValues);
        }
    }
}
