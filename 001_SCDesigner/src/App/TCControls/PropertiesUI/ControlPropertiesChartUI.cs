using System.Collections.Generic;
using SharedLibrary.Code.Properties;

namespace SCDesigner.App.TCControls.PropertiesUI
{
    /// <summary>
    /// Property editor of a chart: the logged variable, the time scale, the value range and the
    /// units of the axes.
    /// </summary>
    public class ControlPropertiesChartUI : ControlPropertiesUI
    {
        public ControlPropertiesChartUI(ControlPropertiesChart props)
            : base(props)
        {
            // Each setter writes into props and then names the changed property.
            PropertyRows rows = new PropertyRows();
            // Text rows report both on Enter and on leaving the box, so a change is raised only
            // when the text differs.
            rows.Text("Variable", props.LoggedValueString, s => { if (s != props.LoggedValueString) { props.LoggedValueString = s; CallChangedEvent(PropertyType.Variablename); } });
            rows.Choice<ChartScaling>("Scale", props.Scaling, s => { props.Scaling = s; CallChangedEvent(PropertyType.Scaling); });
            // Number and choice rows raise a change on every step of the control, with no
            // comparison.
            rows.Number("Minimum", -1000000, 1000000, props.MinValue, v => { props.MinValue = v; CallChangedEvent(PropertyType.Minimum); });
            rows.Number("Maximum", -1000000, 1000000, props.MaxValue, v => { props.MaxValue = v; CallChangedEvent(PropertyType.Maximum); });
            rows.Text("Unit X", props.UnitX, s => { if (s != props.UnitX) { props.UnitX = s; CallChangedEvent(PropertyType.UnitX); } });
            rows.Text("Unit Y", props.UnitY, s => { if (s != props.UnitY) { props.UnitY = s; CallChangedEvent(PropertyType.UnitY); } });
            flowLayoutPanel1.Controls.Add(rows);
        }
    }
}
