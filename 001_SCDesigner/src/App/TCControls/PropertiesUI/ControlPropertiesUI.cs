/*
 * Edits the common properties of one designer object, or of several at once, through a
 * ControlProperties instance. Assigning Properties copies its values into the input controls. The
 * initializing flag is raised meanwhile so that those programmatic assignments raise no change
 * notifications. User edits write back into props and raise PropertiesChangedEvent with a
 * PropertyType telling listeners which value changed. InitializeSameValues runs after construction
 * for a multi-selection: it blanks and marks in yellow the fields whose values differ, and the
 * edit handlers clear that marking once a new value is set. Subclasses refresh their own controls
 * in UpdateSubControls and report changes through CallChangedEvent.
 */
using SCDesigner.App.SCControls;
using SharedLibrary.Code.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SharedLibrary.Components;

namespace SCDesigner.App.TCControls.PropertiesUI
{
    public partial class ControlPropertiesUI : UserControl
    {
        #region Events
        /// <summary>
        /// Listeners get only the kind of change and read the new value from the ControlProperties
        /// they handed in.
        /// </summary>
        public delegate void PropertiesChanged(PropertyType type);
        public event PropertiesChanged PropertiesChangedEvent;
        /// <summary>
        /// This class raises only Name, Enabled, Locked, Width, Height, X, Y, RemoteIndex and
        /// Visibility; the rest are there for subclasses calling CallChangedEvent.
        /// </summary>
        public enum PropertyType
        {
            Name,
            Enabled,
            Locked,
            Width,
            Height,
            X,
            Y,
            RemoteIndex,
            Visibility,
            Text,
            Toggle,
            ShowMessage,
            RepeatInterval,
            OverlayImage,
            ImageSize,
            Direction,
            InitialValue,
            Maximum,
            Minimum,
            UpdateInterval,
            ShowKeyboard,
            TickerMode,
            TickerSpeed,
            NumberOfCols,
            NumberOfRows,
            Keys,
            Status,
            CommandsLinkMode,
            Orientation,
            StartImage,
            KeepAspectRatio,
            AllowDrawing,
            EnableBlending,
            HoldTime,
            FadeTime,
            UnitX,
            UnitY,
            Variablename,
            Scaling,
            EnableScrollbars,
            WebAddress,
            ZoomFactor,
            IsFirefoxBrowser,
            AllowEnter,
        }
        #endregion

        #region Attributes
        /// <summary>
        /// While true, CallChangedEvent stays silent and the size and position Update methods do
        /// nothing, so filling the controls from props does not echo back as user edits.
        /// </summary>
        protected bool initializing = false;
        protected ControlProperties props;
        /// <summary>
        /// Name text captured on focus entry; txtName_Leave compares against it so an unchanged
        /// name skips the availability check.
        /// </summary>
        private string oldName;
        #endregion

        #region Constructors
        protected ControlPropertiesUI()
            : base()
        {
            // The designer file sets the Lock, Activated and RemoteIndex checkboxes to AutoCheck
            // false, so their Click handlers below toggle Checked themselves.
            InitializeComponent();
        }

        /// <summary>
        /// The constructor
        /// </summary>
        public ControlPropertiesUI(ControlProperties properties)
            : this()
        {
            // Suppresses events while the Properties setter fills every control.
            initializing = true;

            this.AutoScroll = true;

            Properties = properties;
            // The same leave logic is hooked to LostFocus too; once a name is accepted oldName
            // equals the text, so a second call for the same exit does nothing.
            txtName.LostFocus += txtName_LostFocus;

            //special cases
            if (properties is ControlPropertiesButton)
            {
                // Non-Normal button types and designbeds keep their name fixed, so the name box is
                // disabled for them.
                if (((ControlPropertiesButton)properties).ButtonType != ButtonType.Normal)
                    txtName.Enabled = false; //always read only on main buttons
            }
            else if (properties is ControlPropertiesDesignbed)
                txtName.Enabled = false; //always read only on designbeds

            initializing = false;
        }

        /// <summary>
        /// The constructor for more objects selected
        /// </summary>
        public ControlPropertiesUI(ControlProperties properties, List<bool> sameValues)
            : this(properties)
        {
            // Runs after the single-object constructor has filled the controls from the
            // representative properties.
            InitializeSameValues(sameValues);
        }

        /// <summary>
        /// Expects flags in this order: 0 enabled, 1 lock, 2 width, 3 height, 4 x, 5 y, 6
        /// visibility; a false flag means the selected objects disagree on that value. A null or
        /// empty list changes nothing.
        /// </summary>
        public void InitializeSameValues(List<bool> sameValues)
        {
            //set initializing to true
            initializing = true;

            //set yellow backcollor for "different values" on affected controls
            if (sameValues != null && sameValues.Count > 0)
            {
                //always false with more objects selected
                txtName.Text = "";
                // A name and a remote index belong to a single object, so they cannot be edited
                // for a multi-selection.
                txtName.Enabled = false;

                chkRemoteIndex.Enabled = numRemoteIndex.Enabled = false;

                // If the list has fewer than seven entries, the failing index ends the block and
                // the remaining fields keep their values.
                try
                {
                    //highlight all non-equal values in the gui
                    if (!sameValues[0])
                    {
                        chkActivated.Checked = false;
                        chkActivated.BackColor = Color.Yellow;
                    }
                    if (!sameValues[1])
                    {
                        chkLock.Checked = false;
                        chkLock.BackColor = Color.Yellow; // as special case, this is yellow
                    }
                    if (!sameValues[2])
                    {
                        // Width and height are set to the minimum (1 after UpdateControls) because
                        // 0 is outside their range; props is untouched since initializing is true.
                        numWidth.Value = (int)numWidth.Minimum;
                        numWidth.BackColor = Color.Yellow;
                    }
                    if (!sameValues[3])
                    {
                        numHeight.Value = (int)numHeight.Minimum;
                        numHeight.BackColor = Color.Yellow;
                    }
                    if (!sameValues[4])
                    {
                        numX.Value = 0;
                        numX.BackColor = Color.Yellow;
                    }
                    if (!sameValues[5])
                    {
                        numY.Value = 0;
                        numY.BackColor = Color.Yellow;
                    }
                    if (!sameValues[6])
                    {
                        txtVisibility.Text = "";
                        txtVisibility.BackColor = Color.Yellow;
                    }
                }
                catch { }
            }

            initializing = false;
        }
        #endregion

        #region Double buffering
        /// <summary>
        /// Adds the extended window style 0x02000000 (WS_EX_COMPOSITED), which makes Windows paint
        /// this control and its children composited to reduce flicker.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }
        #endregion

        #region Properties
        private void txtName_LostFocus(object sender, EventArgs e)
        {
            txtName_Leave(sender, e);
        }

        public ControlProperties Properties
        {
            get { return props; }
            // Every assignment refreshes all controls, including subclass ones through
            // UpdateSubControls.
            set { props = value; UpdateControls(); }
        }
        #endregion

        #region Methods
        protected void CallChangedEvent(PropertyType type)
        {
            // The null check avoids invoking the event when nobody has subscribed.
            if (!initializing && PropertiesChangedEvent != null)
            {
                PropertiesChangedEvent(type);
            }
        }

        private void UpdateControls()
        {
            //update gui
            initializing = true;

            txtName.Text = props.Name;
            chkActivated.Checked = props.Enabled;
            // The lock state is read from the project's focused item, not from props.
            chkLock.Checked = ((SCObject)Program.CurrentProject.FocusedItem).LockPositionAndSize;

            // NumericUpDown.Value throws when assigned outside Minimum..Maximum. props is
            // therefore clamped to these ranges first, and the clamped value is written back into
            // props.
            numWidth.Minimum = numHeight.Minimum = 1;
            groupSize.Enabled = groupPosition.Enabled = !chkLock.Checked;

            // Designer ranges are width and height 1..9600, X and Y -9600..9600. Example: a width
            // of 0 becomes 1 and a width of 12000 becomes 9600.
            if (props.RealSize.Width < numWidth.Minimum)
                props.RealSize = new Size((int)numWidth.Minimum, props.RealSize.Height);
            else if (props.RealSize.Width > numWidth.Maximum)
                props.RealSize = new Size((int)numWidth.Maximum, props.RealSize.Height);
            if (props.RealSize.Height < numHeight.Minimum)
                props.RealSize = new Size(props.RealSize.Width, (int)numHeight.Minimum);
            else if (props.RealSize.Height > numHeight.Maximum)
                props.RealSize = new Size(props.RealSize.Width, (int)numHeight.Maximum);

            numWidth.Value = props.RealSize.Width;
            numHeight.Value = props.RealSize.Height;

            if (props.RealLocation.X < numX.Minimum)
                props.RealLocation = new Point((int)numX.Minimum, props.RealLocation.Y);
            else if (props.RealLocation.X > numX.Maximum)
                props.RealLocation = new Point((int)numX.Maximum, props.RealLocation.Y);

            if (props.RealLocation.Y < numY.Minimum)
                props.RealLocation = new Point(props.RealLocation.X, (int)numY.Minimum);
            else if (props.RealLocation.Y > numY.Maximum)
                props.RealLocation = new Point(props.RealLocation.X, (int)numY.Maximum);

            numX.Value = props.RealLocation.X;
            numY.Value = props.RealLocation.Y;
            // Setting this can fire ValueChanged; UpdateRemoteIndex has no initializing check of
            // its own, but CallChangedEvent's check still suppresses the event here.
            numRemoteIndex.Value = props.RemoteIndex;
            // A remote index of 0 means none, so the checkbox is cleared and the spinner hidden.
            chkRemoteIndex.Checked = numRemoteIndex.Visible = (props.RemoteIndex > 0);
            UpdateVisibilityText();

            // Called while initializing is still true, so subclass assignments raise no events.
            UpdateSubControls();

            initializing = false;
        }

        /// <summary>
        /// This method only gets called when properties change. Overriders should refresh ALL subcontrol values by using props.
        /// </summary>
        protected virtual void UpdateSubControls() { }

        private void UpdateVisibilityText()
        {
            // Operators not listed below, including the default case, display as "=".
            string symbol = "=";

            switch (props.VisibilityConditionOperator)
            {
                case IfClauseType.GreaterThan:
                    symbol = ">";
                    break;
                case IfClauseType.GreaterThanOrEqual:
                    symbol = ">=";
                    break;
                case IfClauseType.LessThan:
                    symbol = "<";
                    break;
                case IfClauseType.LessThanOrEqual:
                    symbol = "<=";
                    break;
                case IfClauseType.NotEqual:
                    symbol = "<>";
                    break;
                default:
                    break;
            }

            // Example: values "a" and "5" with GreaterThan give "a > 5".
            txtVisibility.Text = props.VisibilityConditionValue1 + " " + symbol + " " + props.VisibilityConditionValue2;
            txtVisibility.Visible = true;
        }
        #endregion

        #region Eventhandlers for Gui
        /// <summary>
        /// Name has changed
        /// </summary>
        private void txtName_Enter(object sender, EventArgs e)
        {
            oldName = txtName.Text;
        }

        private void txtName_Leave(object sender, EventArgs e)
        {
            if (txtName.Text != oldName)
            {
                // A rejected name leaves oldName unchanged, so the next exit from the box checks
                // the text again. Typing back the old name passes without any check.
                if (!Program.CurrentProject.IsObjectNameAvailable(txtName.Text))
                {
                    MessageBox.Show(RM.GetString("ERROR_INVALID_NAME"), Application.ProductName, MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    txtName.SelectAll();
                    return;
                }
                // oldName is updated together with props so the LostFocus call that follows Leave
                // finds no difference.
                props.Name = oldName = txtName.Text;
                CallChangedEvent(PropertyType.Name);

                //change name in tree as well
                Program.MainApplication.UpdateTreeViewControls();
            }
        }

        /// <summary>
        /// The width has changed
        /// </summary>
        private void UpdateWidth()
        {
            // ValueChanged and KeyUp both call this; comparing with props makes the second call
            // for the same value a no-op.
            if (!initializing && numWidth.Value != props.RealSize.Width)
            {
                props.RealSize = new Size((int)numWidth.Value, props.RealSize.Height);
                CallChangedEvent(PropertyType.Width);
                // Clears the yellow mixed-values marking set in InitializeSameValues.
                numWidth.BackColor = System.Drawing.Color.White; // was yellow, but now we have a new value
            }
        }

        private void numWidth_ValueChanged(object sender, EventArgs e)
        {
            UpdateWidth();
        }

        private void numWidth_KeyUp(object sender, KeyEventArgs e)
        {
            UpdateWidth();
        }

        /// <summary>
        /// The height has changed
        /// </summary>
        private void UpdateHeight()
        {
            // Same pattern as UpdateWidth, keeping the current width.
            if (!initializing && numHeight.Value != props.RealSize.Height)
            {
                props.RealSize = new Size(props.RealSize.Width, (int)numHeight.Value);
                CallChangedEvent(PropertyType.Height);
                numHeight.BackColor = System.Drawing.Color.White; // was yellow, but now we have a new value
            }
        }

        private void numHeight_ValueChanged(object sender, EventArgs e)
        {
            UpdateHeight();
        }

        private void numHeight_KeyUp(object sender, KeyEventArgs e)
        {
            UpdateHeight();
        }

        /// <summary>
        /// The x has changed
        /// </summary>
        private void UpdateX()
        {
            // X may be negative, down to -9600 per the designer range.
            if (!initializing && numX.Value != props.RealLocation.X)
            {
                props.RealLocation = new Point((int)numX.Value, props.RealLocation.Y);
                CallChangedEvent(PropertyType.X);
                numX.BackColor = System.Drawing.Color.White; // was yellow, but now we have a new value
            }
        }

        private void numX_ValueChanged(object sender, EventArgs e)
        {
            UpdateX();
        }

        private void numX_KeyUp(object sender, KeyEventArgs e)
        {
            UpdateX();
        }

        /// <summary>
        /// The y has changed
        /// </summary>
        private void UpdateY()
        {
            // Same pattern as UpdateX, keeping the current X.
            if (!initializing && numY.Value != props.RealLocation.Y)
            {
                props.RealLocation = new Point(props.RealLocation.X, (int)numY.Value);
                CallChangedEvent(PropertyType.Y);
                numY.BackColor = System.Drawing.Color.White; // was yellow, but now we have a new value
            }
        }

        private void numY_ValueChanged(object sender, EventArgs e)
        {
            UpdateY();
        }

        private void numY_KeyUp(object sender, KeyEventArgs e)
        {
            UpdateY();
        }

        /// <summary>
        /// The remote index was changed
        /// </summary>
        private void chkRemoteIndex_Click(object sender, EventArgs e)
        {
            // Checking assigns the project's first free index. That assignment fires ValueChanged,
            // and since the spinner is already visible, UpdateRemoteIndex stores it in props.
            chkRemoteIndex.Checked = !chkRemoteIndex.Checked;
            if (chkRemoteIndex.Checked)
            {
                numRemoteIndex.Visible = true;
                numRemoteIndex.Value = Program.CurrentProject.GetFirstAvailableRemoteIndex();
            }
            else
            {
                // When unchecking, props is cleared and the spinner hidden before Value is set to
                // 0. UpdateRemoteIndex then sees an invisible spinner and does not write or
                // refresh again.
                props.RemoteIndex = 0;
                numRemoteIndex.Visible = false;
                numRemoteIndex.Value = 0;
            }
            // Fires even if the spinner value did not change, so listeners always hear about the
            // toggle.
            CallChangedEvent(PropertyType.RemoteIndex);
        }

        private void UpdateRemoteIndex()
        {
            // Visibility stands for the checkbox state: a hidden spinner means no remote index, so
            // its value is ignored.
            if (numRemoteIndex.Visible)
            {
                props.RemoteIndex = (int)numRemoteIndex.Value;
                CallChangedEvent(PropertyType.RemoteIndex);
                // The tree view is refreshed as well, because the remote index is shown there.
                Program.MainApplication.UpdateTreeViewControls();
            }
        }

        private void numRemoteIndex_ValueChanged(object sender, EventArgs e)
        {
            UpdateRemoteIndex();
        }

        private void numRemoteIndex_KeyUp(object sender, KeyEventArgs e)
        {
            UpdateRemoteIndex();
        }

        /// <summary>
        /// Visiblity edit dialog open
        /// </summary>
        private void btnVisibility_Click(object sender, EventArgs e)
        {
            // The text box's Click is wired to this handler too. The using block disposes the
            // dialog after it closes.
            using (VisiblityEditor frmVisib = new VisiblityEditor(props.VisibilityConditionValue1, props.VisibilityConditionValue2, props.VisibilityConditionOperator))
            {
                // The screen point is the base for placing the dialog next to the button.
                Point p = btnVisibility.PointToScreen(this.Location);

                // If there is room to the left, the dialog's right edge lines up with the button's
                // right edge. Example: p.X 800, dialog width 300, button width 75 gives X 575. The
                // dialog always opens just below the button.
                if (p.X > frmVisib.Width)
                {
                    p = new Point(p.X - frmVisib.Width + btnVisibility.Width, p.Y + btnVisibility.Height);
                }
                else
                {
                    p = new Point(p.X, p.Y + btnVisibility.Height);
                }
                
                frmVisib.DesktopLocation = p;

                // Only OK changes anything; on Cancel props and the text stay as they were.
                if (frmVisib.ShowDialog(this) == DialogResult.OK)
                {
                    props.VisibilityConditionValue1 = frmVisib.Condition1;
                    props.VisibilityConditionValue2 = frmVisib.Condition2;
                    props.VisibilityConditionOperator = frmVisib.Operat;

                    UpdateVisibilityText();

                    CallChangedEvent(PropertyType.Visibility);
                    // Resets the yellow mixed-values marking.
                    txtVisibility.BackColor = System.Drawing.Color.LightGray;
                }
            }
        }

        /// <summary>
        /// Is the object activated?
        /// </summary>
        private void chkActivated_Click(object sender, EventArgs e)
        {
            // AutoCheck is off, so the click toggles the box here before its state is copied into
            // props.
            chkActivated.Checked = !chkActivated.Checked;
            props.Enabled = chkActivated.Checked;
            CallChangedEvent(PropertyType.Enabled);
            chkActivated.BackColor = System.Drawing.Color.Transparent; //undo coloring when multiple are selected
        }

        /// <summary>
        /// Should the size and position be locked?
        /// </summary>
        private void chkLock_Click(object sender, EventArgs e)
        {
            chkLock.Checked = !chkLock.Checked;
            // A locked object's size and position fields are disabled.
            groupPosition.Enabled = groupSize.Enabled = !chkLock.Checked;
            props.LockPositionAndSize = chkLock.Checked;
            // Besides props, the lock is written to every object selected on the active page, so a
            // multi-selection is locked or unlocked together.
            var objs = Program.CurrentProject.ActivePage.SelectedObjects;
            foreach(var obj in objs)
            {
                obj.LockPositionAndSize = chkLock.Checked;
            }
            // A single Locked event is raised for the whole selection.
            CallChangedEvent(PropertyType.Locked);
            chkLock.BackColor = System.Drawing.Color.Transparent; //undo coloring when multiple are selected
        }
        #endregion
    }
}
