/*
 * Edits the properties of a status bar control and writes each change back to the shared props
 * object, then reports it through CallChangedEvent with a property type. The constructor builds
 * the controls, moves the top-level panels into flowLayoutPanel1 and fills the controls from props
 * through UpdateSubControls. Each numeric box reaches props through an Update method that is
 * called on both ValueChanged and KeyUp and only acts when the box and props differ. The radio
 * buttons do not check themselves, so their Click handlers set every related button, panel and
 * props field by hand.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SharedLibrary.Code.Properties;

namespace SCDesigner.App.TCControls.PropertiesUI
{
    public partial class ControlPropertiesStatusbarUI : ControlPropertiesUI
    {
        /// <summary>
        /// Stays false until InitializeComponent has created the controls, so a call to
        /// UpdateSubControls made before that, such as one from the base constructor, does nothing
        /// instead of touching null fields.
        /// </summary>
        bool initialized = false;
        public ControlPropertiesStatusbarUI(ControlPropertiesStatusbar props)
            : base(props)
        {
            InitializeComponent();

            initialized = true;

            // The panels are gathered first and moved afterwards, because removing items from
            // Controls while enumerating it would break the foreach; panelUpDown and
            // panelLeftRight sit inside panel7, so they move with it.
            List<Panel> panelsToMove = new List<Panel>();
            foreach (var c in Controls)
            {
                if (c is Panel)
                {
                    if (!(c is FlowLayoutPanel))
                    {
                        panelsToMove.Add((Panel)c);
                    }
                }
            }
            foreach(Panel panelToMove in panelsToMove)
            {
                Controls.Remove(panelToMove);
                flowLayoutPanel1.Controls.Add(panelToMove);
            }

            // Both direction panels share one spot, and only one of them is visible at a time.
            panelUpDown.Location = panelLeftRight.Location;

            UpdateSubControls();
        }

        protected override void UpdateSubControls()
        {
            if (initialized)
            {
                // NumericUpDown.Value throws if the value is outside Minimum and Maximum; setting
                // it also raises ValueChanged, but the Update methods then see equal values and
                // raise no change event.
                numUpdateInterval.Value = props.UpdateInterval;
                // A start value outside ±1000000, or one that fails the int cast, falls back to 50
                // instead of throwing.
                try
                {
                    numStartValue.Value = (int)props.InitialValue;
                }
                catch
                {
                    numStartValue.Value = 50;
                }

                numMaxValue.Value = props.MaxValue;
                numMinValue.Value = props.MinValue;

                // Horizontal alignment checks radioHorizontal and shows the left/right panel; any
                // other alignment counts as vertical and shows the up/down panel.
                radioHorizontal.Checked = panelLeftRight.Visible = ((ControlPropertiesStatusbar)props).Alignment == System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
                radioVertical.Checked = !radioHorizontal.Checked;
                panelUpDown.Visible = !panelLeftRight.Visible;

                // Both button pairs mirror the single LeftToRight flag, so switching orientation
                // keeps the chosen direction.
                radioLeftToRight1.Checked = radioLeftToRight2.Checked = ((ControlPropertiesStatusbar)props).LeftToRight;
                radioRightToLeft1.Checked = radioRightToLeft2.Checked = !radioLeftToRight2.Checked;
            }
        }

        private void UpdateInterval()
        {
            // This comparison is what keeps the reload in UpdateSubControls from sending change
            // events back out.
            if (numUpdateInterval.Value != props.UpdateInterval)
            {
                props.UpdateInterval = (int)numUpdateInterval.Value;
                CallChangedEvent(ControlPropertiesUI.PropertyType.UpdateInterval);
            }
        }

        private void numUpdateInterval_ValueChanged(object sender, EventArgs e)
        {
            UpdateInterval();
        }

        /// <summary>
        /// KeyUp runs the same check, so typed input reaches props without waiting for
        /// ValueChanged.
        /// </summary>
        private void numUpdateInterval_KeyUp(object sender, KeyEventArgs e)
        {
            UpdateInterval();
        }

        private void UpdateStartValue()
        {
            if (numStartValue.Value != (int)props.InitialValue)
            {
                // The current Value is reset together with InitialValue, so a new start value is
                // also applied to the current value at once.
                props.InitialValue = props.Value = (int)numStartValue.Value;
                CallChangedEvent(ControlPropertiesUI.PropertyType.InitialValue);
            }
        }

        private void numStartValue_ValueChanged(object sender, EventArgs e)
        {
            UpdateStartValue();
        }

        private void numStartValue_KeyUp(object sender, KeyEventArgs e)
        {
            UpdateStartValue();
        }

        private void UpdateMaxValue()
        {
            if (numMaxValue.Value != props.MaxValue)
            {
                props.MaxValue = (int)numMaxValue.Value;
                CallChangedEvent(ControlPropertiesUI.PropertyType.Maximum);
            }
        }

        private void numMaxValue_ValueChanged(object sender, EventArgs e)
        {
            UpdateMaxValue();
        }

        private void numMaxValue_KeyUp(object sender, KeyEventArgs e)
        {
            UpdateMaxValue();
        }

        private void UpdateMinValue()
        {
            if (numMinValue.Value != props.MinValue)
            {
                props.MinValue = (int)numMinValue.Value;
                CallChangedEvent(ControlPropertiesUI.PropertyType.Minimum);
            }
        }

        private void numMinValue_ValueChanged(object sender, EventArgs e)
        {
            UpdateMinValue();
        }

        private void numMinValue_KeyUp(object sender, KeyEventArgs e)
        {
            UpdateMinValue();
        }

        /// <summary>
        /// AutoCheck is off, so this handler sets the check marks itself, and it raises the
        /// Orientation event on every click, even when Horizontal is already selected.
        /// </summary>
        private void radioHorizontal_Click(object sender, EventArgs e)
        {
            radioHorizontal.Checked = true;
            radioVertical.Checked = false;
            panelLeftRight.Visible = true;
            panelUpDown.Visible = false;
            ((ControlPropertiesStatusbar)props).Alignment = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            CallChangedEvent(ControlPropertiesUI.PropertyType.Orientation);
        }

        private void radioVertical_Click(object sender, EventArgs e)
        {
            radioHorizontal.Checked = false;
            radioVertical.Checked = true;
            panelLeftRight.Visible = false;
            panelUpDown.Visible = true;
            ((ControlPropertiesStatusbar)props).Alignment = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            CallChangedEvent(ControlPropertiesUI.PropertyType.Orientation);
        }

        /// <summary>
        /// The designer also wires radioLeftToRight2 to this handler, so a click in either panel
        /// sets both pairs.
        /// </summary>
        private void radioLeftToRight1_Click(object sender, EventArgs e)
        {
            radioLeftToRight1.Checked = radioLeftToRight2.Checked = true;
            radioRightToLeft1.Checked = radioRightToLeft2.Checked = false;
            ((ControlPropertiesStatusbar)props).LeftToRight = true;
            CallChangedEvent(ControlPropertiesUI.PropertyType.Direction);
        }

        private void radioRightToLeft1_Click(object sender, EventArgs e)
        {
            radioLeftToRight1.Checked = radioLeftToRight2.Checked = false;
            radioRightToLeft1.Checked = radioRightToLeft2.Checked = true;
            ((ControlPropertiesStatusbar)props).LeftToRight = false;
            CallChangedEvent(ControlPropertiesUI.PropertyType.Direction);
        }
    }
}
