/*
 * Builds two WinForms property panels for the designer: one edits a textfield control's settings
 * and one edits a web browser control's settings. Each constructor lays out the widgets, moves
 * every plain panel into flowLayoutPanel1, and then fills the widgets from the shared props object
 * through UpdateSubControls. Edit handlers cast props to the concrete properties type, write the
 * widget value back, and report which setting changed through CallChangedEvent with a
 * PropertyType. Check boxes and radio buttons have AutoCheck turned off, so their Click handlers
 * flip the state themselves. The textfield panel also has a constructor that blanks and marks in
 * yellow each field whose sameValues flag is false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SharedLibrary.Code;
using SharedLibrary.Code.Properties;

namespace SCDesigner.App.TCControls
{
    namespace PropertiesUI
    {
        /// <summary>
        /// Properties userControl of ControlTextfield
        /// </summary>
        public class ControlPropertiesTextfieldUI : ControlPropertiesUI
        {
            #region Attributes
            /// <summary>
            /// UpdateSubControls does nothing until this is true, so a call made before
            /// InitializeComponent has created the widgets never touches null fields.
            /// </summary>
            private bool initialized;
            #endregion

            #region Designer fields
            private System.ComponentModel.IContainer components = null;
            private System.Windows.Forms.Panel panel6;
            private System.Windows.Forms.Label label10;
            private System.Windows.Forms.Label label15;
            private System.Windows.Forms.NumericUpDown numUpdateInterval;
            private System.Windows.Forms.Label label19;
            private System.Windows.Forms.Label label18;
            private System.Windows.Forms.CheckBox chkTickerEnable;
            private System.Windows.Forms.Panel panelTicker;
            private System.Windows.Forms.Label label17;
            private System.Windows.Forms.NumericUpDown numTickerSpeed;
            private System.Windows.Forms.RadioButton radioVertical;
            private System.Windows.Forms.RadioButton radioHorizontal;
            private System.Windows.Forms.CheckBox chkShowOnScreenKeyboard;
            private System.Windows.Forms.Label label16;
            private TextboxWithShortcuts txtText;
            private System.Windows.Forms.CheckBox chkAllowEnterKey;
            private System.Windows.Forms.Label label20;
            #endregion

            #region Constructor
            /// <summary>
            /// Create properties userControl of ControlTextfield
            /// </summary>
            /// <param name="props">ControlPropertiesTextfield</param>
            public ControlPropertiesTextfieldUI(ControlPropertiesTextfield props)
                : base(props)
            {
                InitializeComponent();
                initialized = true;
                // Panels are collected first and moved in a second loop, so the Controls
                // collection is not changed while it is being enumerated.
                List<Panel> newPanels = new List<Panel>();
                foreach (Control control in this.Controls)
                {
                    // FlowLayoutPanel derives from Panel, so it is excluded here; otherwise the
                    // target container would be moved into itself.
                    if (control is Panel && !(control is FlowLayoutPanel))
                    {
                        newPanels.Add((Panel)control);
                    }
                }
                foreach (Panel control in newPanels)
                {
                    this.Controls.Remove(control);
                    flowLayoutPanel1.Controls.Add(control);
                }
                // Runs after initialized is set, so the widgets now show the current values from
                // props.
                this.UpdateSubControls();
            }
            /// <summary>
            /// Each index of sameValues holds one property; false means the selected controls
            /// disagree on it. This class reads indices 7 through 12, in order: text, update
            /// interval, on-screen keyboard, ticker mode, ticker speed and enter key.
            /// </summary>
            public ControlPropertiesTextfieldUI(ControlPropertiesTextfield properties, List<bool> sameValues)
                :this(properties)
            {
                this.InitializeSameValues(sameValues);
                initializing = true;
                if (sameValues != null && sameValues.Count > 0)
                {
                    // If sameValues has fewer than 13 entries, the first out-of-range index
                    // throws, the empty catch swallows it, and the remaining fields stay unmarked.
                    try
                    {
                        if (!sameValues[7])
                        {
                            // The value is reset before the colour is set, because the TextChanged
                            // handler turns BackColor white when the text changes; yellow must be
                            // applied last to stay visible.
                            txtText.Text = "";
                            txtText.BackColor = Color.Yellow;
                        }
                        if (!sameValues[8])
                        {
                            numUpdateInterval.Value = numUpdateInterval.Minimum;
                            numUpdateInterval.BackColor = Color.Yellow;
                        }
                        if (!sameValues[9]) 
                        {
                            chkShowOnScreenKeyboard.Checked = false;
                            chkShowOnScreenKeyboard.BackColor = Color.Yellow;
                        }
                        if (!sameValues[10]) 
                        {
                            // The chained assignment clears the enable box and both direction
                            // buttons, so no ticker mode is shown as selected.
                            chkTickerEnable.Checked = radioHorizontal.Checked = radioVertical.Checked = false;
                            chkTickerEnable.BackColor = radioHorizontal.BackColor = radioVertical.BackColor = Color.Yellow;
                        }
                        if (!sameValues[11]) 
                        {
                            numTickerSpeed.Value = numTickerSpeed.Minimum;
                            numTickerSpeed.BackColor = Color.Yellow;
                        }
                        if (!sameValues[12])
                        {
                            chkAllowEnterKey.Checked = false;
                            chkAllowEnterKey.BackColor = Color.Yellow;
                        }
                    }
                    catch
                    {
                    }
                }
                initializing = false;
            }
            #endregion

            /// <summary>
            /// Copies each value from props into its widget. Setting a widget fires its change
            /// handler, but every handler compares against props first, so a matching value raises
            /// no CallChangedEvent.
            /// </summary>
            protected override void UpdateSubControls()
            {
                if (initialized)
                {
                    txtText.Text = props.Text;

                    numUpdateInterval.Value = (decimal)((ControlPropertiesTextfield)props).UpdateInterval;
                    chkTickerEnable.Checked = ((ControlPropertiesTextfield)props).TickerMode != TickMode.Disabled;
                    chkShowOnScreenKeyboard.Checked = ((ControlPropertiesTextfield)props).ShowOnScreenKeyboard;
                    // The speed and direction controls are only visible while the ticker is
                    // enabled.
                    panelTicker.Visible = chkTickerEnable.Checked;
                    radioHorizontal.Checked = ((ControlPropertiesTextfield)props).TickerMode == TickMode.Horizontal;
                    radioVertical.Checked = ((ControlPropertiesTextfield)props).TickerMode == TickMode.Vertical;
                    // numTickerSpeed has Minimum 1, and NumericUpDown throws when Value is set
                    // below Minimum. A stored speed of 0 is therefore raised to 1 in props before
                    // it is shown.
                    if (((ControlPropertiesTextfield)props).TickerSpeed < 1)
                    {
                        ((ControlPropertiesTextfield)props).TickerSpeed = 1;
                    }
                    numTickerSpeed.Value = (decimal)((ControlPropertiesTextfield)props).TickerSpeed;
                    chkAllowEnterKey.Checked = ((ControlPropertiesTextfield)props).AllowEnterKey;
                }
            }

            #region Controlevents

            private void txtText_TextChanged(object sender, EventArgs e)
            {
                // The comparison skips writes that only echo props, such as the assignment in
                // UpdateSubControls. A real edit clears the yellow mixed-value marker.
                if (txtText.Text != props.Text)
                {
                    props.Text = txtText.Text;
                    CallChangedEvent(PropertyType.Text);
                    txtText.BackColor = Color.White;
                }
            }
            /// <summary>
            /// Shared by ValueChanged and KeyUp. The KeyUp path reads Value while the user is still
            /// typing, so typed digits can reach props before the spin box loses focus.
            /// </summary>
            private void UpdateInterval()
            {
                if (numUpdateInterval.Value != (decimal)((ControlPropertiesTextfield)props).UpdateInterval)
                {
                    ((ControlPropertiesTextfield)props).UpdateInterval = (int)numUpdateInterval.Value;
                    CallChangedEvent(PropertyType.UpdateInterval);
                    numUpdateInterval.BackColor = Color.White;
                }
            }
            private void numUpdateInterval_ValueChanged(object sender, EventArgs e)
            {
                this.UpdateInterval();
            }

            private void numUpdateInterval_KeyUp(object sender, KeyEventArgs e)
            {
                this.UpdateInterval();
            }

            /// <summary>
            /// With AutoCheck off, the click does not toggle the box, so the handler toggles it
            /// here. Enabling defaults the mode to Horizontal; disabling sets the mode to Disabled
            /// and hides the panel.
            /// </summary>
            private void chkTickerEnable_Click(object sender, EventArgs e)
            {
                chkTickerEnable.Checked = !chkTickerEnable.Checked;
                panelTicker.Visible = chkTickerEnable.Checked;
                if (chkTickerEnable.Checked)
                {
                    ((ControlPropertiesTextfield)props).TickerMode = TickMode.Horizontal;
                    this.radioHorizontal.Checked = true;
                    this.radioVertical.Checked = false;
                }
                else
                {
                    ((ControlPropertiesTextfield)props).TickerMode = TickMode.Disabled;
                    this.radioHorizontal.Checked = false;
                    this.radioVertical.Checked = true;
                }
                // Clears the multi-selection markers on all three ticker widgets, because any
                // click sets a definite mode.
                this.chkTickerEnable.BackColor = this.radioVertical.BackColor = this.radioHorizontal.BackColor = Color.Transparent;
                // Unlike the text and number handlers, this raises the event on every click
                // without comparing to props.
                CallChangedEvent(PropertyType.TickerMode);
            }

            /// <summary>
            /// With AutoCheck off, the two radio buttons do not clear each other, so the handler
            /// sets both to keep exactly one checked.
            /// </summary>
            private void radioVertical_Click(object sender, EventArgs e)
            {
                this.radioVertical.Checked = true;
                this.radioHorizontal.Checked = false;
                ((ControlPropertiesTextfield)props).TickerMode = TickMode.Vertical;
                CallChangedEvent(PropertyType.TickerMode);
                this.chkTickerEnable.BackColor = this.radioVertical.BackColor = this.radioHorizontal.BackColor = Color.Transparent;
            }

            private void radioHorizontal_Click(object sender, EventArgs e)
            {
                this.radioHorizontal.Checked = true;
                this.radioVertical.Checked = false;
                ((ControlPropertiesTextfield)props).TickerMode = TickMode.Horizontal;
                CallChangedEvent(PropertyType.TickerMode);
                this.chkTickerEnable.BackColor = this.radioVertical.BackColor = this.radioHorizontal.BackColor = Color.Transparent;
            }

            /// <summary>
            /// The (int) cast loses nothing because the control has no decimal places set and is
            /// bounded 1 to 20.
            /// </summary>
            private void numTickerSpeed_ValueChanged(object sender, EventArgs e)
            {
                if (numTickerSpeed.Value != (decimal)((ControlPropertiesTextfield)props).TickerSpeed)
                {
                    ((ControlPropertiesTextfield)props).TickerSpeed = (int)numTickerSpeed.Value;
                    CallChangedEvent(PropertyType.TickerSpeed);
                    numTickerSpeed.BackColor = Color.White;
                }
            }

            /// <summary>
            /// Toggled by hand because AutoCheck is off; the new state is written to props and
            /// reported as ShowKeyboard on every click.
            /// </summary>
            private void chkShowOnScreenKeyboard_Click(object sender, EventArgs e)
            {
                chkShowOnScreenKeyboard.Checked = !chkShowOnScreenKeyboard.Checked;
                ((ControlPropertiesTextfield)props).ShowOnScreenKeyboard = chkShowOnScreenKeyboard.Checked;
                CallChangedEvent(PropertyType.ShowKeyboard);
                this.chkShowOnScreenKeyboard.BackColor = Color.Transparent;
            }

            /// <summary>
            /// Same manual toggle pattern; the result is reported as PropertyType.AllowEnter.
            /// </summary>
            private void chkAllowEnterKey_Click(object sender, EventArgs e)
            {
                chkAllowEnterKey.Checked = !chkAllowEnterKey.Checked;
                ((ControlPropertiesTextfield)props).AllowEnterKey = chkAllowEnterKey.Checked;
                CallChangedEvent(PropertyType.AllowEnter);
                this.chkAllowEnterKey.BackColor = Color.Transparent;
            }
            #endregion

            #region Designer
            /// <summary>
            /// components is only non-null if the designer created container-owned components. The
            /// child widgets are disposed through the base Dispose.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            /// <summary>
            /// Layout, text and positions come from the resource file. The code sets these ranges:
            /// update interval steps by 100 up to 600000 with a default of 500, and ticker speed
            /// runs from 1 to 20.
            /// </summary>
            private void InitializeComponent()
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPropertiesTextfieldUI));
                this.panel6 = new System.Windows.Forms.Panel();
                this.chkAllowEnterKey = new System.Windows.Forms.CheckBox();
                this.label20 = new System.Windows.Forms.Label();
                this.chkTickerEnable = new System.Windows.Forms.CheckBox();
                this.chkShowOnScreenKeyboard = new System.Windows.Forms.CheckBox();
                this.label16 = new System.Windows.Forms.Label();
                this.numUpdateInterval = new System.Windows.Forms.NumericUpDown();
                this.label19 = new System.Windows.Forms.Label();
                this.label18 = new System.Windows.Forms.Label();
                this.txtText = new TextboxWithShortcuts();
                this.label10 = new System.Windows.Forms.Label();
                this.label15 = new System.Windows.Forms.Label();
                this.panelTicker = new System.Windows.Forms.Panel();
                this.label17 = new System.Windows.Forms.Label();
                this.numTickerSpeed = new System.Windows.Forms.NumericUpDown();
                this.radioHorizontal = new System.Windows.Forms.RadioButton();
                this.radioVertical = new System.Windows.Forms.RadioButton();
                this.panel6.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.numUpdateInterval)).BeginInit();
                this.panelTicker.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.numTickerSpeed)).BeginInit();
                this.SuspendLayout();
                // 
                // panel6
                // 
                this.panel6.Controls.Add(this.chkAllowEnterKey);
                this.panel6.Controls.Add(this.label20);
                this.panel6.Controls.Add(this.chkTickerEnable);
                this.panel6.Controls.Add(this.chkShowOnScreenKeyboard);
                this.panel6.Controls.Add(this.label16);
                this.panel6.Controls.Add(this.numUpdateInterval);
                this.panel6.Controls.Add(this.label19);
                this.panel6.Controls.Add(this.label18);
                this.panel6.Controls.Add(this.txtText);
                this.panel6.Controls.Add(this.label10);
                this.panel6.Controls.Add(this.label15);
                resources.ApplyResources(this.panel6, "panel6");
                this.panel6.Name = "panel6";
                // 
                // chkAllowEnterKey
                // 
                this.chkAllowEnterKey.AutoCheck = false;
                resources.ApplyResources(this.chkAllowEnterKey, "chkAllowEnterKey");
                this.chkAllowEnterKey.Name = "chkAllowEnterKey";
                this.chkAllowEnterKey.UseVisualStyleBackColor = true;
                this.chkAllowEnterKey.Click += new System.EventHandler(this.chkAllowEnterKey_Click);
                // 
                // label20
                // 
                resources.ApplyResources(this.label20, "label20");
                this.label20.Name = "label20";
                // 
                // chkTickerEnable
                // 
                this.chkTickerEnable.AutoCheck = false;
                resources.ApplyResources(this.chkTickerEnable, "chkTickerEnable");
                this.chkTickerEnable.Name = "chkTickerEnable";
                this.chkTickerEnable.UseVisualStyleBackColor = true;
                this.chkTickerEnable.Click += new System.EventHandler(this.chkTickerEnable_Click);
                // 
                // chkShowOnScreenKeyboard
                // 
                this.chkShowOnScreenKeyboard.AutoCheck = false;
                resources.ApplyResources(this.chkShowOnScreenKeyboard, "chkShowOnScreenKeyboard");
                this.chkShowOnScreenKeyboard.Name = "chkShowOnScreenKeyboard";
                this.chkShowOnScreenKeyboard.UseVisualStyleBackColor = true;
                this.chkShowOnScreenKeyboard.Click += new System.EventHandler(this.chkShowOnScreenKeyboard_Click);
                // 
                // label16
                // 
                resources.ApplyResources(this.label16, "label16");
                this.label16.Name = "label16";
                // 
                // numUpdateInterval
                // 
                this.numUpdateInterval.Increment = new decimal(new int[] {
                100,
                0,
                0,
                0});
                resources.ApplyResources(this.numUpdateInterval, "numUpdateInterval");
                this.numUpdateInterval.Maximum = new decimal(new int[] {
                600000,
                0,
                0,
                0});
                this.numUpdateInterval.Name = "numUpdateInterval";
                this.numUpdateInterval.Value = new decimal(new int[] {
                500,
                0,
                0,
                0});
                this.numUpdateInterval.ValueChanged += new System.EventHandler(this.numUpdateInterval_ValueChanged);
                this.numUpdateInterval.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numUpdateInterval_KeyUp);
                // 
                // label19
                // 
                resources.ApplyResources(this.label19, "label19");
                this.label19.Name = "label19";
                // 
                // label18
                // 
                resources.ApplyResources(this.label18, "label18");
                this.label18.Name = "label18";
                // 
                // txtText
                // 
                resources.ApplyResources(this.txtText, "txtText");
                this.txtText.Name = "txtText";
                this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
                // 
                // label10
                // 
                resources.ApplyResources(this.label10, "label10");
                this.label10.Name = "label10";
                // 
                // label15
                // 
                resources.ApplyResources(this.label15, "label15");
                this.label15.Name = "label15";
                // 
                // panelTicker
                // 
                this.panelTicker.Controls.Add(this.label17);
                this.panelTicker.Controls.Add(this.numTickerSpeed);
                this.panelTicker.Controls.Add(this.radioHorizontal);
                this.panelTicker.Controls.Add(this.radioVertical);
                resources.ApplyResources(this.panelTicker, "panelTicker");
                this.panelTicker.Name = "panelTicker";
                // 
                // label17
                // 
                resources.ApplyResources(this.label17, "label17");
                this.label17.Name = "label17";
                // 
                // numTickerSpeed
                // 
                resources.ApplyResources(this.numTickerSpeed, "numTickerSpeed");
                this.numTickerSpeed.Maximum = new decimal(new int[] {
                20,
                0,
                0,
                0});
                this.numTickerSpeed.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
                this.numTickerSpeed.Name = "numTickerSpeed";
                this.numTickerSpeed.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
                this.numTickerSpeed.ValueChanged += new System.EventHandler(this.numTickerSpeed_ValueChanged);
                // 
                // radioHorizontal
                // 
                this.radioHorizontal.AutoCheck = false;
                resources.ApplyResources(this.radioHorizontal, "radioHorizontal");
                this.radioHorizontal.Name = "radioHorizontal";
                this.radioHorizontal.TabStop = true;
                this.radioHorizontal.UseVisualStyleBackColor = true;
                this.radioHorizontal.Click += new System.EventHandler(this.radioHorizontal_Click);
                // 
                // radioVertical
                // 
                this.radioVertical.AutoCheck = false;
                resources.ApplyResources(this.radioVertical, "radioVertical");
                this.radioVertical.Name = "radioVertical";
                this.radioVertical.TabStop = true;
                this.radioVertical.UseVisualStyleBackColor = true;
                this.radioVertical.Click += new System.EventHandler(this.radioVertical_Click);
                // 
                // ControlPropertiesTextfieldUI
                // 
                resources.ApplyResources(this, "$this");
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.Controls.Add(this.panel6);
                this.Controls.Add(this.panelTicker);
                this.Name = "ControlPropertiesTextfieldUI";
                this.Controls.SetChildIndex(this.panelTicker, 0);
                this.Controls.SetChildIndex(this.panel6, 0);
                this.panel6.ResumeLayout(false);
                this.panel6.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)(this.numUpdateInterval)).EndInit();
                this.panelTicker.ResumeLayout(false);
                this.panelTicker.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)(this.numTickerSpeed)).EndInit();
                this.ResumeLayout(false);
            }
            #endregion
        }
        /// <summary>
        /// Properties userControl of ControlWebbrowser
        /// </summary>
        public class ControlPropertiesWebbrowserUI : ControlPropertiesUI
        {
            #region Attributes
            /// <summary>
            /// Serves the same guard as in the textfield panel: UpdateSubControls stays inert until
            /// the widgets exist.
            /// </summary>
            private bool initialized;
            #endregion

            #region Designer fields
            private System.ComponentModel.IContainer components = null;
            private System.Windows.Forms.Panel panel6;
            private System.Windows.Forms.Label label15;
            private System.Windows.Forms.CheckBox chkShowScroolbars;
            private System.Windows.Forms.Label label10;
            private System.Windows.Forms.Label label17;
            private System.Windows.Forms.NumericUpDown numZoomFactor;
            private System.Windows.Forms.Label label16;
            private TextboxWithShortcuts txtURL;
            private System.Windows.Forms.CheckBox chkIsFirefox;
            private System.Windows.Forms.Label label18;
            #endregion

            #region Constructor
            /// <summary>
            /// Create properties userControl of ControlWebbrowser
            /// </summary>
            /// <param name="props">ControlPropertiesWebbrowser</param>
            public ControlPropertiesWebbrowserUI(ControlPropertiesWebbrowser props)
                : base(props)
            {
                InitializeComponent();
                initialized = true;
                // Same relocation as the textfield panel: plain panels are collected, then moved
                // into flowLayoutPanel1.
                List<Panel> newPanels = new List<Panel>();
                foreach (Control control in this.Controls)
                {
                    if (control is Panel && !(control is FlowLayoutPanel))
                    {
                        newPanels.Add((Panel)control);
                    }
                }
                foreach (Panel control in newPanels)
                {
                    this.Controls.Remove(control);
                    flowLayoutPanel1.Controls.Add(control);
                }
                this.UpdateSubControls();
            }
            #endregion

            /// <summary>
            /// Copies scrollbars, URL, zoom percent and browser flag from props into the widgets.
            /// The zoom value must lie within the control's 5 to 400 range.
            /// </summary>
            protected override void UpdateSubControls()
            {
                if (initialized)
                {
                    chkShowScroolbars.Checked = ((ControlPropertiesWebbrowser)this.props).ShowScrollbars;
                    txtURL.Text = ((ControlPropertiesWebbrowser)this.props).Url;
                    numZoomFactor.Value = (decimal)((ControlPropertiesWebbrowser)props).ZoomFactorInPercent;
                    chkIsFirefox.Checked = ((ControlPropertiesWebbrowser)props).IsFirefoxBrowser;
                }
            }

            /// <summary>
            /// With AutoCheck off, the box is toggled here. The event fires only when the new state
            /// differs from props, and no colour marker is cleared because this panel has no
            /// mixed-value mode.
            /// </summary>
            private void chkShowScroolbars_Click(object sender, EventArgs e)
            {
                chkShowScroolbars.Checked = !chkShowScroolbars.Checked;
                if (chkShowScroolbars.Checked != ((ControlPropertiesWebbrowser)props).ShowScrollbars)
                {
                    ((ControlPropertiesWebbrowser)props).ShowScrollbars = chkShowScroolbars.Checked;
                    this.CallChangedEvent(PropertyType.EnableScrollbars);
                }
            }

            /// <summary>
            /// Each keystroke that changes the text writes the full URL string to props and reports
            /// WebAddress.
            /// </summary>
            private void txtURL_TextChanged(object sender, EventArgs e)
            {
                if (txtURL.Text != ((ControlPropertiesWebbrowser)props).Url)
                {
                    ((ControlPropertiesWebbrowser)props).Url = txtURL.Text;
                    this.CallChangedEvent(PropertyType.WebAddress);
                }
            }

            /// <summary>
            /// Zoom edits are bounded by the control to 5 to 400 in steps of 5. For example,
            /// stepping up from the default 100 writes 105 to props.
            /// </summary>
            private void numZoomFactor_ValueChanged(object sender, EventArgs e)
            {
                if (numZoomFactor.Value != (decimal)((ControlPropertiesWebbrowser)props).ZoomFactorInPercent)
                {
                    ((ControlPropertiesWebbrowser)props).ZoomFactorInPercent = (int)numZoomFactor.Value;
                    CallChangedEvent(PropertyType.ZoomFactor);
                }
            }

            /// <summary>
            /// Manual toggle, as with the scrollbar box. The change is reported as IsFirefoxBrowser
            /// only when it differs from props.
            /// </summary>
            private void chkIsFirefox_Click(object sender, EventArgs e)
            {
                chkIsFirefox.Checked = !chkIsFirefox.Checked;
                if (chkIsFirefox.Checked != ((ControlPropertiesWebbrowser)props).IsFirefoxBrowser)
                {
                    ((ControlPropertiesWebbrowser)props).IsFirefoxBrowser = chkIsFirefox.Checked;
                    this.CallChangedEvent(PropertyType.IsFirefoxBrowser);
                }            
            }

            #region Designer
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            /// <summary>
            /// Resources supply the layout. The zoom control is set to Minimum 5, Maximum 400,
            /// Increment 5 and a starting value of 100, which UpdateSubControls then replaces with
            /// the stored value.
            /// </summary>
            private void InitializeComponent()
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPropertiesWebbrowserUI));
                this.panel6 = new System.Windows.Forms.Panel();
                this.chkIsFirefox = new System.Windows.Forms.CheckBox();
                this.label18 = new System.Windows.Forms.Label();
                this.label17 = new System.Windows.Forms.Label();
                this.numZoomFactor = new System.Windows.Forms.NumericUpDown();
                this.label16 = new System.Windows.Forms.Label();
                this.txtURL = new TextboxWithShortcuts();
                this.label15 = new System.Windows.Forms.Label();
                this.chkShowScroolbars = new System.Windows.Forms.CheckBox();
                this.label10 = new System.Windows.Forms.Label();
                this.panel6.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.numZoomFactor)).BeginInit();
                this.SuspendLayout();
                // 
                // panel6
                // 
                this.panel6.Controls.Add(this.chkIsFirefox);
                this.panel6.Controls.Add(this.label18);
                this.panel6.Controls.Add(this.label17);
                this.panel6.Controls.Add(this.numZoomFactor);
                this.panel6.Controls.Add(this.label16);
                this.panel6.Controls.Add(this.txtURL);
                this.panel6.Controls.Add(this.label15);
                this.panel6.Controls.Add(this.chkShowScroolbars);
                this.panel6.Controls.Add(this.label10);
                resources.ApplyResources(this.panel6, "panel6");
                this.panel6.Name = "panel6";
                // 
                // chkIsFirefox
                // 
                this.chkIsFirefox.AutoCheck = false;
                resources.ApplyResources(this.chkIsFirefox, "chkIsFirefox");
                this.chkIsFirefox.Name = "chkIsFirefox";
                this.chkIsFirefox.UseVisualStyleBackColor = true;
                this.chkIsFirefox.Click += new System.EventHandler(this.chkIsFirefox_Click);
                // 
                // label18
                // 
                resources.ApplyResources(this.label18, "label18");
                this.label18.Name = "label18";
                // 
                // label17
                // 
                resources.ApplyResources(this.label17, "label17");
                this.label17.Name = "label17";
                // 
                // numZoomFactor
                // 
                this.numZoomFactor.Increment = new decimal(new int[] {
                5,
                0,
                0,
                0});
                resources.ApplyResources(this.numZoomFactor, "numZoomFactor");
                this.numZoomFactor.Maximum = new decimal(new int[] {
                400,
                0,
                0,
                0});
                this.numZoomFactor.Minimum = new decimal(new int[] {
                5,
                0,
                0,
                0});
                this.numZoomFactor.Name = "numZoomFactor";
                this.numZoomFactor.Value = new decimal(new int[] {
                100,
                0,
                0,
                0});
                this.numZoomFactor.ValueChanged += new System.EventHandler(this.numZoomFactor_ValueChanged);
                // 
                // label16
                // 
                resources.ApplyResources(this.label16, "label16");
                this.label16.Name = "label16";
                // 
                // txtURL
                // 
                resources.ApplyResources(this.txtURL, "txtURL");
                this.txtURL.Name = "txtURL";
                this.txtURL.TextChanged += new System.EventHandler(this.txtURL_TextChanged);
                // 
                // label15
                // 
                resources.ApplyResources(this.label15, "label15");
                this.label15.Name = "label15";
                // 
                // chkShowScroolbars
                // 
                this.chkShowScroolbars.AutoCheck = false;
                resources.ApplyResources(this.chkShowScroolbars, "chkShowScroolbars");
                this.chkShowScroolbars.Name = "chkShowScroolbars";
                this.chkShowScroolbars.UseVisualStyleBackColor = true;
                this.chkShowScroolbars.Click += new System.EventHandler(this.chkShowScroolbars_Click);
                // 
                // label10
                // 
                resources.ApplyResources(this.label10, "label10");
                this.label10.Name = "label10";
                // 
                // ControlPropertiesWebbrowserUI
                // 
                resources.ApplyResources(this, "$this");
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.Controls.Add(this.panel6);
                this.Name = "ControlPropertiesWebbrowserUI";
                this.Controls.SetChildIndex(this.panel6, 0);
                this.panel6.ResumeLayout(false);
                this.panel6.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)(this.numZoomFactor)).EndInit();
                this.ResumeLayout(false);
            }
            #endregion
        }
    }
}
