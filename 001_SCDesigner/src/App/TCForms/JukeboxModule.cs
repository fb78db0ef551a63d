using BCGSoft.Controls.Shared;
using SCDesigner.App.FormElements;
using SharedLibrary;
using SharedLibrary.Controls.StatusBar;
using SharedLibrary.Devices;
using SharedLibrary.Properties;
using SharedLibrary.ScObjects;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace SCDesigner.App.TCForms
{
    /// <summary>
    /// Settings dialog for the jukebox module. Load copies the open project's values into the
    /// controls, and OK writes them back. Cancel leaves the project untouched.
    /// </summary>
    public class JukeboxModule : BaseWindow
    {
        /// <summary>
        /// Snapshot taken in Load of which pages the project had. Save compares it with the state
        /// after the Show flags are written, to find the pages that were removed.
        /// </summary>
        private bool hadCalendar;
        private bool hadPlaylistEditor;
        private bool hadPlaybackViewer;

        /// <summary>
        /// Page positions passed to UpdateCommandsAfterPageRemoval. Save lowers them as earlier
        /// pages are removed.
        /// </summary>
        private int calendarIndex;
        private int playlistEditorIndex;

        private int playbackViewerIndex;

        private System.ComponentModel.IContainer components = null;
        private BCGSoft.Controls.TabStrip.TabControlEx tabControlEx1;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel1;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel2;
        private BCGSoft.Controls.TabStrip.TabItem tabItem1;
        private BCGSoft.Controls.TabStrip.TabItem tabItem2;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox comboBoxWingsDevices;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkPlaybackViewer;
        private System.Windows.Forms.CheckBox chkCalendar;
        private System.Windows.Forms.CheckBox chkPlaylistEditor;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.NumericUpDown numericUpDownRemoteIndex;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton radioBtnFromMarker;
        private System.Windows.Forms.RadioButton radioBtnFromFirstObject;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDownTimeout;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.NumericUpDown numericUpDownWaitTime;
        private System.Windows.Forms.CheckBox chkAllowNavigation;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.CheckBox chkExecuteTriggerAfterApp;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.NumericUpDown numericUpDownTriggerDuration;
        private System.Windows.Forms.NumericUpDown numericUpDownTriggerIndex;
        private System.Windows.Forms.GroupBox gb_colors_calendar;
        private System.Windows.Forms.Panel calendar_appointment_series_grip;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Panel calendar_appointment_series;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Panel calendar_appointment_grip;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Panel calendar_appointment;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Panel calendar_forecolor;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label calendar_font;
        private System.Windows.Forms.Panel calendar_day_today;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Panel calendar_lines_half;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Panel calendar_day;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Panel calendar_selection;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Panel calendar_lines;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Panel calendar_background_bright;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Panel calendar_background;
        private System.Windows.Forms.Label label_backcolor;
        private System.Windows.Forms.Button button_calendar_font;
        private System.Windows.Forms.FontDialog fontDialog;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox gb_colors_lists;
        private System.Windows.Forms.Label list_font;
        private System.Windows.Forms.Button button_list_font;
        private System.Windows.Forms.Panel list_text_inactive;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Panel list_text;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Panel list_background;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.GroupBox groupBox5;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel3;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel4;

        public JukeboxModule()
        {
            InitializeComponent();

            this.StartPosition = FormStartPosition.CenterScreen;

            BCGSoft.Localization.Localizer.ApplyLocale(Program.BcgLocalization);

            // Replaces the designer's tab captions with the localized strings at runtime.
            tabItem1.Label = SharedLibrary.Components.RM.GetString("PROPERTIES");
            tabItem2.Label = SharedLibrary.Components.RM.GetString("DESIGN");

            // StandardHelpWindow set
            SCDesigner.Program.HelpProvider.SetHelpKeyword(this, "100058");
            SCDesigner.Program.HelpProvider.SetHelpNavigator(this, HelpNavigator.TopicId);

            SCDesigner.Program.HelpProvider.SetHelpKeyword(tabItem1.RelatedControl, "100058");
            SCDesigner.Program.HelpProvider.SetHelpNavigator(tabItem1.RelatedControl, HelpNavigator.TopicId);

            SCDesigner.Program.HelpProvider.SetHelpKeyword(tabItem2.RelatedControl, "100059");
            SCDesigner.Program.HelpProvider.SetHelpNavigator(tabItem2.RelatedControl, HelpNavigator.TopicId);
        }

        #region event handler

        private void JukeboxModule_Load(object sender, EventArgs e)
        {
            // connected WINGS platinum
            comboBoxWingsDevices.Items.Clear();

            // Only DeviceWingsPlatinum entries are listed, so a combo position does not match a
            // position in Devices.
            foreach (IxvaraDevice device in SCDesigner.Program.CurrentProject.Devices)
            {
                if (device is DeviceWingsPlatinum)
                {
                    comboBoxWingsDevices.Items.Add(device.DisplayName);
                }
            }

            // WingsPlatinumConnectionIndex indexes the full Devices list, not the combo. That is
            // why the entry is selected by DisplayName rather than by SelectedIndex.
            if (SCDesigner.Program.CurrentProject.Properties.WingsPlatinumConnectionIndex > -1 && SCDesigner.Program.CurrentProject.Properties.WingsPlatinumConnectionIndex < SCDesigner.Program.CurrentProject.Devices.Count)
            {
                comboBoxWingsDevices.Text = SCDesigner.Program.CurrentProject.Devices[SCDesigner.Program.CurrentProject.Properties.WingsPlatinumConnectionIndex].DisplayName;
            }
            else if (comboBoxWingsDevices.Items.Count > 0)
            {
                // With an out-of-range index, the first listed device is preselected. With no such
                // device the combo stays empty, and Save then keeps the stored index.
                comboBoxWingsDevices.SelectedIndex = 0;
            }


            // pages check
            chkCalendar.Checked = SCDesigner.Program.CurrentProject.ShowCalendar;
            chkPlaylistEditor.Checked = SCDesigner.Program.CurrentProject.ShowPlaylistEditor;
            chkPlaybackViewer.Checked = SCDesigner.Program.CurrentProject.ShowPlaybackViewer;


            // Only TriggerTL shows as checked. Any other action shows unchecked and is saved as
            // None.
            chkExecuteTriggerAfterApp.Checked = SCDesigner.Program.CurrentProject.Properties.CalendarStartEndAction == SharedLibrary.Code.Properties.CalendarStartEndAction.TriggerTL;

            // NumericUpDown throws if Value is set above Maximum. The maximums are 250 here, 10000
            // for wait time and timeout, and 60000 for the duration.
            numericUpDownTriggerIndex.Value = SCDesigner.Program.CurrentProject.Properties.CalendarTriggerStop;
            numericUpDownWaitTime.Value = SCDesigner.Program.CurrentProject.Properties.WaitTimeBetweenTLs;
            numericUpDownTimeout.Value = SCDesigner.Program.CurrentProject.Properties.JukeboxTimeout;

            numericUpDownTriggerDuration.Value = SCDesigner.Program.CurrentProject.Properties.CalendarTriggerStopDuration;

            chkAllowNavigation.Checked = SCDesigner.Program.CurrentProject.Properties.AllowPlaybackViewerListNavigation;

            // templates
            calendar_background.BackColor = SCDesigner.Program.CurrentProject.Properties.CalendarTemplate.BackColor;
            calendar_background_bright.BackColor = SCDesigner.Program.CurrentProject.Properties.CalendarTemplate.WorkingHourColor;
            calendar_lines.BackColor = SCDesigner.Program.CurrentProject.Properties.CalendarTemplate.HourSeperateColor;
            calendar_lines_half.BackColor = SCDesigner.Program.CurrentProject.Properties.CalendarTemplate.HalfHourSeperateColor;
            calendar_selection.BackColor = SCDesigner.Program.CurrentProject.Properties.CalendarTemplate.SelectionColor;

            calendar_font.Font = SCDesigner.Program.CurrentProject.Properties.CalendarTemplate.Font;
            // The label's Font previews the face, and its Text shows the family name.
            calendar_font.Text = calendar_font.Font.Name;

            calendar_forecolor.BackColor = SCDesigner.Program.CurrentProject.Properties.CalendarTemplate.ForeColor;

            list_background.BackColor = SCDesigner.Program.CurrentProject.Properties.ListTemplate.BackColor;
            list_text.BackColor = SCDesigner.Program.CurrentProject.Properties.ListTemplate.ForeColor;
            list_text_inactive.BackColor = SCDesigner.Program.CurrentProject.Properties.ListTemplate.ForeColorInactive;

            list_font.Font = SCDesigner.Program.CurrentProject.Properties.ListTemplate.Font;
            list_font.Text = list_font.Font.Name;
            
            // pages
            hadCalendar = SCDesigner.Program.CurrentProject.HasCalendar;
            hadPlaylistEditor = SCDesigner.Program.CurrentProject.HasPlaylistEditor;
            hadPlaybackViewer = SCDesigner.Program.CurrentProject.HasPlaybackViewer;

            if (hadCalendar) calendarIndex = 0;
            if (hadPlaylistEditor) playlistEditorIndex = 0;
            if (hadPlaybackViewer) playbackViewerIndex = 0;

            // 253 means "start from the first object". It lies above the marker control's Maximum
            // of 250, so it cannot clash with a real marker, and the control shows 0 in that case.
            if (SCDesigner.Program.CurrentProject.Properties.JukeboxStartMarker == 253)
            {
                radioBtnFromFirstObject.Checked = true;

                numericUpDownRemoteIndex.Value = 0;
            }
            else
            {
                radioBtnFromMarker.Checked = true;

                // A stored marker above 250 other than 253 would throw here.
                numericUpDownRemoteIndex.Value = SCDesigner.Program.CurrentProject.Properties.JukeboxStartMarker;
            }


            // Setting Checked raises CheckedChanged only when the value changes. Calling the
            // handler directly keeps the enabled state of both trigger inputs in line when the box
            // stays unchecked.
            chkExecuteTriggerAfterApp_CheckedChanged(null, null); // update numericUpDownTriggerIndex.Enabled
        }

        private void JukeboxModule_Shown(object sender, EventArgs e)
        {
            // Always opens on the first tab, whichever tab was active before.
            this.tabControlEx1.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Order matters here. The Show flags are written first because the removal block reads
        /// HasCalendar, HasPlaylistEditor and HasPlaybackViewer after them. UpdateSpecialPages runs
        /// last, after command positions have been adjusted.
        /// </summary>
        private void Save()
        {
            // pages check
            SCDesigner.Program.CurrentProject.ShowCalendar = chkCalendar.Checked;
            SCDesigner.Program.CurrentProject.ShowPlaylistEditor = chkPlaylistEditor.Checked;
            SCDesigner.Program.CurrentProject.ShowPlaybackViewer = chkPlaybackViewer.Checked;

            SCDesigner.Program.CurrentProject.Properties.AllowPlaybackViewerListNavigation = chkAllowNavigation.Checked;
            // The controls carry whole numbers, so the casts from decimal lose nothing.
            SCDesigner.Program.CurrentProject.Properties.WaitTimeBetweenTLs = (int)numericUpDownWaitTime.Value;
            SCDesigner.Program.CurrentProject.Properties.JukeboxTimeout = (int)numericUpDownTimeout.Value;

            SCDesigner.Program.CurrentProject.Properties.CalendarTriggerStopDuration = (int)numericUpDownTriggerDuration.Value;

            if (chkExecuteTriggerAfterApp.Checked)
            {
                SCDesigner.Program.CurrentProject.Properties.CalendarStartEndAction = SharedLibrary.Code.Properties.CalendarStartEndAction.TriggerTL;
                // Maximum 250 keeps the value within byte range. When the box is unchecked,
                // CalendarTriggerStop keeps its previous value.
                SCDesigner.Program.CurrentProject.Properties.CalendarTriggerStop = (byte)numericUpDownTriggerIndex.Value;
            }
            else
            {
                SCDesigner.Program.CurrentProject.Properties.CalendarStartEndAction = SharedLibrary.Code.Properties.CalendarStartEndAction.None;
            }

            // device selection
            if (comboBoxWingsDevices.SelectedIndex > -1)
            {
                // The device is looked up by its display name. The position stored is in the full
                // Devices list, matching how Load reads it.
                IxvaraDevice device = SCDesigner.Program.CurrentProject.Properties.FindDevice(comboBoxWingsDevices.Text);

                SCDesigner.Program.CurrentProject.Properties.WingsPlatinumConnectionIndex = SCDesigner.Program.CurrentProject.Devices.IndexOf(device);
            }


            // calendar template
            SCDesigner.Program.CurrentProject.Properties.CalendarTemplate.BackColor = calendar_background.BackColor;
            SCDesigner.Program.CurrentProject.Properties.CalendarTemplate.WorkingHourColor = calendar_background_bright.BackColor;
            SCDesigner.Program.CurrentProject.Properties.CalendarTemplate.HourSeperateColor = calendar_lines.BackColor;
            SCDesigner.Program.CurrentProject.Properties.CalendarTemplate.HalfHourSeperateColor = calendar_lines_half.BackColor;
            SCDesigner.Program.CurrentProject.Properties.CalendarTemplate.SelectionColor = calendar_selection.BackColor;

            SCDesigner.Program.CurrentProject.Properties.CalendarTemplate.Font = calendar_font.Font;
            SCDesigner.Program.CurrentProject.Properties.CalendarTemplate.ForeColor = calendar_forecolor.BackColor;

            // list template
            SCDesigner.Program.CurrentProject.Properties.ListTemplate.BackColor = list_background.BackColor;
            SCDesigner.Program.CurrentProject.Properties.ListTemplate.ForeColor = list_text.BackColor;
            SCDesigner.Program.CurrentProject.Properties.ListTemplate.ForeColorInactive = list_text_inactive.BackColor;
            SCDesigner.Program.CurrentProject.Properties.ListTemplate.Font = list_font.Font;


            // delete pages
            if (hadCalendar && !SCDesigner.Program.CurrentProject.HasCalendar)
            {
                SCDesigner.Program.CurrentProject.UpdateCommandsAfterPageRemoval(calendarIndex);

                // After a page is removed, pages behind it move up one place. Their indices are
                // lowered before they are used in the removals below. For example, with the
                // calendar at 0 and the viewer at 2, the viewer becomes 1.
                if (playlistEditorIndex > calendarIndex)
                {
                    playlistEditorIndex--;
                }

                if (playbackViewerIndex > calendarIndex)
                {
                    playbackViewerIndex--;
                }
            }

            // Processed after the calendar so that playlistEditorIndex already reflects that
            // removal.
            if (hadPlaylistEditor && !SCDesigner.Program.CurrentProject.HasPlaylistEditor)
            {
                SCDesigner.Program.CurrentProject.UpdateCommandsAfterPageRemoval(playlistEditorIndex);

                if (playbackViewerIndex > playlistEditorIndex)
                {
                    playbackViewerIndex--;
                }
            }

            // Last removal, so no index needs adjusting after it.
            if (hadPlaybackViewer && !SCDesigner.Program.CurrentProject.HasPlaybackViewer)
            {
                SCDesigner.Program.CurrentProject.UpdateCommandsAfterPageRemoval(playbackViewerIndex);
            }
            if(radioBtnFromFirstObject.Checked)
            {
                // Written as 253 so that Load shows "from first object" again next time.
                SCDesigner.Program.CurrentProject.Properties.JukeboxStartMarker = 253;
            }
            else
            {
                SCDesigner.Program.CurrentProject.Properties.JukeboxStartMarker = (int) numericUpDownRemoteIndex.Value;
            }

            SCDesigner.Program.CurrentProject.UpdateSpecialPages();
        }

        /// <summary>
        /// Shared Click handler for every colour swatch, so sender must be a Panel. The swatch's
        /// BackColor holds the chosen colour until Save copies it.
        /// </summary>
        private void colorPanel_Click(object sender, EventArgs e)
        {
            colorDialog.Color = ((Panel)sender).BackColor;
            // Custom colours are shared across the project and stored back only when the dialog
            // returns OK.
            colorDialog.CustomColors = SCDesigner.Program.CurrentProject.CustomColors;

            if (colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                ((Panel)sender).BackColor = colorDialog.Color;
                SCDesigner.Program.CurrentProject.CustomColors = colorDialog.CustomColors;
            }
        }

        private void button_calendar_font_Click(object sender, EventArgs e)
        {
            // One FontDialog serves both font buttons. It is seeded with the current font so it
            // opens on it, and the label changes only on OK.
            fontDialog.Font = calendar_font.Font;

            if(fontDialog.ShowDialog(this) == DialogResult.OK)
            {
                calendar_font.Font = fontDialog.Font;
                calendar_font.Text = calendar_font.Font.Name;
            }
        }

        private void button_list_font_Click(object sender, EventArgs e)
        {
            fontDialog.Font = list_font.Font;

            if (fontDialog.ShowDialog(this) == DialogResult.OK)
            {
                list_font.Font = fontDialog.Font;
                list_font.Text = list_font.Font.Name;
            }
        }

        private void chkExecuteTriggerAfterApp_CheckedChanged(object sender, EventArgs e)
        {
            // Duration and trigger index only apply when the trigger is executed, so both follow
            // the checkbox.
            numericUpDownTriggerIndex.Enabled = chkExecuteTriggerAfterApp.Checked;
            numericUpDownTriggerDuration.Enabled = chkExecuteTriggerAfterApp.Checked;
        }

        #endregion

        #region BCGControlBar

        private void OnExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            // Only the customize button is handled, and other commands are ignored.
            if (e.CommandID == commandBarManagerDefault.CustomizeButtonID)
            {
                commandBarManagerDefault.ShowCustomizeDialog();
            }
        }

        void OnUpdateCmdUIHandler(object sender, BCGSoft.ControlBars.UpdateCmdUIEventArgs e)
        {
            
        }

        private void OnLoadForm(object sender, EventArgs e)
        {
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes designer components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JukeboxModule));
            this.tabControlEx1 = new BCGSoft.Controls.TabStrip.TabControlEx();
            this.tabbedPanel1 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.numericUpDownTriggerDuration = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTriggerIndex = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDownTimeout = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.numericUpDownWaitTime = new System.Windows.Forms.NumericUpDown();
            this.chkAllowNavigation = new System.Windows.Forms.CheckBox();
            this.label34 = new System.Windows.Forms.Label();
            this.chkExecuteTriggerAfterApp = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.numericUpDownRemoteIndex = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.radioBtnFromMarker = new System.Windows.Forms.RadioButton();
            this.radioBtnFromFirstObject = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkPlaybackViewer = new System.Windows.Forms.CheckBox();
            this.chkCalendar = new System.Windows.Forms.CheckBox();
            this.chkPlaylistEditor = new System.Windows.Forms.CheckBox();
            this.comboBoxWingsDevices = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabbedPanel2 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.gb_colors_lists = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.list_font = new System.Windows.Forms.Label();
            this.button_list_font = new System.Windows.Forms.Button();
            this.list_text_inactive = new System.Windows.Forms.Panel();
            this.label19 = new System.Windows.Forms.Label();
            this.list_text = new System.Windows.Forms.Panel();
            this.label20 = new System.Windows.Forms.Label();
            this.list_background = new System.Windows.Forms.Panel();
            this.label21 = new System.Windows.Forms.Label();
            this.gb_colors_calendar = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.button_calendar_font = new System.Windows.Forms.Button();
            this.calendar_font = new System.Windows.Forms.Label();
            this.calendar_appointment_series_grip = new System.Windows.Forms.Panel();
            this.label33 = new System.Windows.Forms.Label();
            this.calendar_appointment_series = new System.Windows.Forms.Panel();
            this.label32 = new System.Windows.Forms.Label();
            this.calendar_appointment_grip = new System.Windows.Forms.Panel();
            this.label29 = new System.Windows.Forms.Label();
            this.calendar_appointment = new System.Windows.Forms.Panel();
            this.label28 = new System.Windows.Forms.Label();
            this.calendar_forecolor = new System.Windows.Forms.Panel();
            this.label27 = new System.Windows.Forms.Label();
            this.calendar_day_today = new System.Windows.Forms.Panel();
            this.label26 = new System.Windows.Forms.Label();
            this.calendar_lines_half = new System.Windows.Forms.Panel();
            this.label25 = new System.Windows.Forms.Label();
            this.calendar_day = new System.Windows.Forms.Panel();
            this.label23 = new System.Windows.Forms.Label();
            this.calendar_selection = new System.Windows.Forms.Panel();
            this.label24 = new System.Windows.Forms.Label();
            this.calendar_lines = new System.Windows.Forms.Panel();
            this.label18 = new System.Windows.Forms.Label();
            this.calendar_background_bright = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.calendar_background = new System.Windows.Forms.Panel();
            this.label_backcolor = new System.Windows.Forms.Label();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabItem1 = new BCGSoft.Controls.TabStrip.TabItem();
            this.tabbedPanel3 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.tabItem2 = new BCGSoft.Controls.TabStrip.TabItem();
            this.tabbedPanel4 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlEx1)).BeginInit();
            this.tabControlEx1.SuspendLayout();
            this.tabbedPanel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTriggerDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTriggerIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWaitTime)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRemoteIndex)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tabbedPanel2.SuspendLayout();
            this.gb_colors_lists.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.gb_colors_calendar.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // commandBarManagerDefault
            // 
            this.commandBarManagerDefault.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.OnExecuteCommand);
            this.commandBarManagerDefault.UpdateCmdUI += new BCGSoft.ControlBars.UpdateCmdUIHandler(this.OnUpdateCmdUIHandler);
            // 
            // tabControlEx1
            // 
            this.tabControlEx1.AccessibleDescription = null;
            this.tabControlEx1.AccessibleName = null;
            this.tabControlEx1.ActiveControl = this.tabbedPanel1;
            this.tabControlEx1.ActiveTabBold = false;
            this.tabControlEx1.AlwaysCalcSizeForBoldFont = false;
            resources.ApplyResources(this.tabControlEx1, "tabControlEx1");
            this.tabControlEx1.BackgroundImage = null;
            this.tabControlEx1.CenterItemContentIfExtraSize = false;
            this.tabControlEx1.ControlAreaBorderColor = System.Drawing.Color.Empty;
            this.tabControlEx1.ControlAreaBorderSize = new System.Windows.Forms.Padding(1);
            this.tabControlEx1.Controls.Add(this.tabbedPanel1);
            this.tabControlEx1.Controls.Add(this.tabbedPanel2);
            this.tabControlEx1.DrawControlAreaBorder = false;
            this.tabControlEx1.FixedItemSize = 60;
            this.tabControlEx1.Font = null;
            this.tabControlEx1.HorizontalTextAlways = false;
            this.tabControlEx1.Layout = default(BCGSoft.Controls.TabStrip.TabStripLayout);
            this.tabControlEx1.Name = "tabControlEx1";
            this.tabControlEx1.RightImageMargin = 1;
            this.tabControlEx1.Style = (BCGSoft.Shared.TabStripStyle)8;
            this.tabControlEx1.TabAreaPadding = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.tabControlEx1.TabCollection.Add(this.tabItem1);
            this.tabControlEx1.TabCollection.Add(this.tabItem2);
            this.tabControlEx1.TabItemPadding = new System.Windows.Forms.Padding(3, 2, 1, 2);
            this.tabControlEx1.TabStripAlignment = System.Windows.Forms.DockStyle.Top;
            this.tabControlEx1.TextMargin = 2;
            this.tabControlEx1.UseGlobalVisualManager = true;
            this.tabControlEx1.VisualStyle = default(BCGSoft.Visualization.VisualStyle);
            // 
            // tabbedPanel1
            // 
            this.tabbedPanel1.AccessibleDescription = null;
            this.tabbedPanel1.AccessibleName = null;
            resources.ApplyResources(this.tabbedPanel1, "tabbedPanel1");
            this.tabbedPanel1.BackgroundImage = null;
            this.tabbedPanel1.Controls.Add(this.groupBox3);
            this.tabbedPanel1.Controls.Add(this.groupBox2);
            this.tabbedPanel1.Controls.Add(this.groupBox1);
            this.tabbedPanel1.Controls.Add(this.comboBoxWingsDevices);
            this.tabbedPanel1.Controls.Add(this.label1);
            this.tabbedPanel1.Font = null;
            this.tabbedPanel1.Name = "tabbedPanel1";
            // 
            // groupBox3
            // 
            this.groupBox3.AccessibleDescription = null;
            this.groupBox3.AccessibleName = null;
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackgroundImage = null;
            this.groupBox3.Controls.Add(this.label30);
            this.groupBox3.Controls.Add(this.label37);
            this.groupBox3.Controls.Add(this.label36);
            this.groupBox3.Controls.Add(this.numericUpDownTriggerDuration);
            this.groupBox3.Controls.Add(this.numericUpDownTriggerIndex);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.numericUpDownTimeout);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.label35);
            this.groupBox3.Controls.Add(this.numericUpDownWaitTime);
            this.groupBox3.Controls.Add(this.chkAllowNavigation);
            this.groupBox3.Controls.Add(this.label34);
            this.groupBox3.Controls.Add(this.chkExecuteTriggerAfterApp);
            this.groupBox3.Font = null;
            this.groupBox3.ForeColor = System.Drawing.Color.White;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label30
            // 
            this.label30.AccessibleDescription = null;
            this.label30.AccessibleName = null;
            resources.ApplyResources(this.label30, "label30");
            this.label30.Font = null;
            this.label30.Name = "label30";
            // 
            // label37
            // 
            this.label37.AccessibleDescription = null;
            this.label37.AccessibleName = null;
            resources.ApplyResources(this.label37, "label37");
            this.label37.Font = null;
            this.label37.Name = "label37";
            // 
            // label36
            // 
            this.label36.AccessibleDescription = null;
            this.label36.AccessibleName = null;
            resources.ApplyResources(this.label36, "label36");
            this.label36.Font = null;
            this.label36.Name = "label36";
            // 
            // numericUpDownTriggerDuration
            // 
            this.numericUpDownTriggerDuration.AccessibleDescription = null;
            this.numericUpDownTriggerDuration.AccessibleName = null;
            resources.ApplyResources(this.numericUpDownTriggerDuration, "numericUpDownTriggerDuration");
            this.numericUpDownTriggerDuration.Font = null;
            this.numericUpDownTriggerDuration.Maximum = new decimal(new int[] { 60000, 0, 0, 0 });
            this.numericUpDownTriggerDuration.Name = "numericUpDownTriggerDuration";
            // 
            // numericUpDownTriggerIndex
            // 
            this.numericUpDownTriggerIndex.AccessibleDescription = null;
            this.numericUpDownTriggerIndex.AccessibleName = null;
            resources.ApplyResources(this.numericUpDownTriggerIndex, "numericUpDownTriggerIndex");
            this.numericUpDownTriggerIndex.Font = null;
            this.numericUpDownTriggerIndex.Maximum = new decimal(new int[] { 250, 0, 0, 0 });
            this.numericUpDownTriggerIndex.Name = "numericUpDownTriggerIndex";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // numericUpDownTimeout
            // 
            this.numericUpDownTimeout.AccessibleDescription = null;
            this.numericUpDownTimeout.AccessibleName = null;
            resources.ApplyResources(this.numericUpDownTimeout, "numericUpDownTimeout");
            this.numericUpDownTimeout.Font = null;
            this.numericUpDownTimeout.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericUpDownTimeout.Name = "numericUpDownTimeout";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // label35
            // 
            this.label35.AccessibleDescription = null;
            this.label35.AccessibleName = null;
            resources.ApplyResources(this.label35, "label35");
            this.label35.Font = null;
            this.label35.Name = "label35";
            // 
            // numericUpDownWaitTime
            // 
            this.numericUpDownWaitTime.AccessibleDescription = null;
            this.numericUpDownWaitTime.AccessibleName = null;
            resources.ApplyResources(this.numericUpDownWaitTime, "numericUpDownWaitTime");
            this.numericUpDownWaitTime.Font = null;
            this.numericUpDownWaitTime.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericUpDownWaitTime.Name = "numericUpDownWaitTime";
            // 
            // chkAllowNavigation
            // 
            this.chkAllowNavigation.AccessibleDescription = null;
            this.chkAllowNavigation.AccessibleName = null;
            resources.ApplyResources(this.chkAllowNavigation, "chkAllowNavigation");
            this.chkAllowNavigation.BackgroundImage = null;
            this.chkAllowNavigation.Font = null;
            this.chkAllowNavigation.Name = "chkAllowNavigation";
            this.chkAllowNavigation.UseVisualStyleBackColor = true;
            // 
            // label34
            // 
            this.label34.AccessibleDescription = null;
            this.label34.AccessibleName = null;
            resources.ApplyResources(this.label34, "label34");
            this.label34.Font = null;
            this.label34.Name = "label34";
            // 
            // chkExecuteTriggerAfterApp
            // 
            this.chkExecuteTriggerAfterApp.AccessibleDescription = null;
            this.chkExecuteTriggerAfterApp.AccessibleName = null;
            resources.ApplyResources(this.chkExecuteTriggerAfterApp, "chkExecuteTriggerAfterApp");
            this.chkExecuteTriggerAfterApp.BackgroundImage = null;
            this.chkExecuteTriggerAfterApp.Font = null;
            this.chkExecuteTriggerAfterApp.Name = "chkExecuteTriggerAfterApp";
            this.chkExecuteTriggerAfterApp.UseVisualStyleBackColor = true;
            this.chkExecuteTriggerAfterApp.CheckedChanged += new System.EventHandler(this.chkExecuteTriggerAfterApp_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.numericUpDownRemoteIndex);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.radioBtnFromMarker);
            this.groupBox2.Controls.Add(this.radioBtnFromFirstObject);
            this.groupBox2.Font = null;
            this.groupBox2.ForeColor = System.Drawing.Color.White;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // numericUpDownRemoteIndex
            // 
            this.numericUpDownRemoteIndex.AccessibleDescription = null;
            this.numericUpDownRemoteIndex.AccessibleName = null;
            resources.ApplyResources(this.numericUpDownRemoteIndex, "numericUpDownRemoteIndex");
            this.numericUpDownRemoteIndex.Font = null;
            this.numericUpDownRemoteIndex.Maximum = new decimal(new int[] { 250, 0, 0, 0 });
            this.numericUpDownRemoteIndex.Name = "numericUpDownRemoteIndex";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // radioBtnFromMarker
            // 
            this.radioBtnFromMarker.AccessibleDescription = null;
            this.radioBtnFromMarker.AccessibleName = null;
            resources.ApplyResources(this.radioBtnFromMarker, "radioBtnFromMarker");
            this.radioBtnFromMarker.BackgroundImage = null;
            this.radioBtnFromMarker.Font = null;
            this.radioBtnFromMarker.Name = "radioBtnFromMarker";
            this.radioBtnFromMarker.TabStop = true;
            this.radioBtnFromMarker.UseVisualStyleBackColor = true;
            // 
            // radioBtnFromFirstObject
            // 
            this.radioBtnFromFirstObject.AccessibleDescription = null;
            this.radioBtnFromFirstObject.AccessibleName = null;
            resources.ApplyResources(this.radioBtnFromFirstObject, "radioBtnFromFirstObject");
            this.radioBtnFromFirstObject.BackgroundImage = null;
            this.radioBtnFromFirstObject.Font = null;
            this.radioBtnFromFirstObject.Name = "radioBtnFromFirstObject";
            this.radioBtnFromFirstObject.TabStop = true;
            this.radioBtnFromFirstObject.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.chkPlaybackViewer);
            this.groupBox1.Controls.Add(this.chkCalendar);
            this.groupBox1.Controls.Add(this.chkPlaylistEditor);
            this.groupBox1.Font = null;
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkPlaybackViewer
            // 
            this.chkPlaybackViewer.AccessibleDescription = null;
            this.chkPlaybackViewer.AccessibleName = null;
            resources.ApplyResources(this.chkPlaybackViewer, "chkPlaybackViewer");
            this.chkPlaybackViewer.BackgroundImage = null;
            this.chkPlaybackViewer.Font = null;
            this.chkPlaybackViewer.Name = "chkPlaybackViewer";
            this.chkPlaybackViewer.UseVisualStyleBackColor = true;
            // 
            // chkCalendar
            // 
            this.chkCalendar.AccessibleDescription = null;
            this.chkCalendar.AccessibleName = null;
            resources.ApplyResources(this.chkCalendar, "chkCalendar");
            this.chkCalendar.BackgroundImage = null;
            this.chkCalendar.Font = null;
            this.chkCalendar.Name = "chkCalendar";
            this.chkCalendar.UseVisualStyleBackColor = true;
            // 
            // chkPlaylistEditor
            // 
            this.chkPlaylistEditor.AccessibleDescription = null;
            this.chkPlaylistEditor.AccessibleName = null;
            resources.ApplyResources(this.chkPlaylistEditor, "chkPlaylistEditor");
            this.chkPlaylistEditor.BackgroundImage = null;
            this.chkPlaylistEditor.Font = null;
            this.chkPlaylistEditor.Name = "chkPlaylistEditor";
            this.chkPlaylistEditor.UseVisualStyleBackColor = true;
            // 
            // comboBoxWingsDevices
            // 
            this.comboBoxWingsDevices.AccessibleDescription = null;
            this.comboBoxWingsDevices.AccessibleName = null;
            resources.ApplyResources(this.comboBoxWingsDevices, "comboBoxWingsDevices");
            this.comboBoxWingsDevices.BackgroundImage = null;
            this.comboBoxWingsDevices.Font = null;
            this.comboBoxWingsDevices.FormattingEnabled = true;
            this.comboBoxWingsDevices.Name = "comboBoxWingsDevices";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // tabbedPanel2
            // 
            this.tabbedPanel2.AccessibleDescription = null;
            this.tabbedPanel2.AccessibleName = null;
            resources.ApplyResources(this.tabbedPanel2, "tabbedPanel2");
            this.tabbedPanel2.BackgroundImage = null;
            this.tabbedPanel2.Controls.Add(this.gb_colors_lists);
            this.tabbedPanel2.Controls.Add(this.gb_colors_calendar);
            this.tabbedPanel2.Font = null;
            this.tabbedPanel2.ForeColor = System.Drawing.Color.White;
            this.tabbedPanel2.Name = "tabbedPanel2";
            // 
            // gb_colors_lists
            // 
            this.gb_colors_lists.AccessibleDescription = null;
            this.gb_colors_lists.AccessibleName = null;
            resources.ApplyResources(this.gb_colors_lists, "gb_colors_lists");
            this.gb_colors_lists.BackgroundImage = null;
            this.gb_colors_lists.Controls.Add(this.groupBox5);
            this.gb_colors_lists.Controls.Add(this.list_text_inactive);
            this.gb_colors_lists.Controls.Add(this.label19);
            this.gb_colors_lists.Controls.Add(this.list_text);
            this.gb_colors_lists.Controls.Add(this.label20);
            this.gb_colors_lists.Controls.Add(this.list_background);
            this.gb_colors_lists.Controls.Add(this.label21);
            this.gb_colors_lists.Font = null;
            this.gb_colors_lists.ForeColor = System.Drawing.Color.White;
            this.gb_colors_lists.Name = "gb_colors_lists";
            this.gb_colors_lists.TabStop = false;
            // 
            // groupBox5
            // 
            this.groupBox5.AccessibleDescription = null;
            this.groupBox5.AccessibleName = null;
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.BackgroundImage = null;
            this.groupBox5.Controls.Add(this.list_font);
            this.groupBox5.Controls.Add(this.button_list_font);
            this.groupBox5.Font = null;
            this.groupBox5.ForeColor = System.Drawing.Color.White;
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // list_font
            // 
            this.list_font.AccessibleDescription = null;
            this.list_font.AccessibleName = null;
            resources.ApplyResources(this.list_font, "list_font");
            this.list_font.Name = "list_font";
            // 
            // button_list_font
            // 
            this.button_list_font.AccessibleDescription = null;
            this.button_list_font.AccessibleName = null;
            resources.ApplyResources(this.button_list_font, "button_list_font");
            this.button_list_font.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.button_list_font.BackgroundImage = null;
            this.button_list_font.Font = null;
            this.button_list_font.ForeColor = System.Drawing.Color.Black;
            this.button_list_font.Name = "button_list_font";
            this.button_list_font.UseVisualStyleBackColor = false;
            this.button_list_font.Click += new System.EventHandler(this.button_list_font_Click);
            // 
            // list_text_inactive
            // 
            this.list_text_inactive.AccessibleDescription = null;
            this.list_text_inactive.AccessibleName = null;
            resources.ApplyResources(this.list_text_inactive, "list_text_inactive");
            this.list_text_inactive.BackColor = System.Drawing.Color.Pink;
            this.list_text_inactive.BackgroundImage = null;
            this.list_text_inactive.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.list_text_inactive.Font = null;
            this.list_text_inactive.Name = "list_text_inactive";
            this.list_text_inactive.Click += new System.EventHandler(this.colorPanel_Click);
            // 
            // label19
            // 
            this.label19.AccessibleDescription = null;
            this.label19.AccessibleName = null;
            resources.ApplyResources(this.label19, "label19");
            this.label19.Font = null;
            this.label19.Name = "label19";
            // 
            // list_text
            // 
            this.list_text.AccessibleDescription = null;
            this.list_text.AccessibleName = null;
            resources.ApplyResources(this.list_text, "list_text");
            this.list_text.BackColor = System.Drawing.Color.Pink;
            this.list_text.BackgroundImage = null;
            this.list_text.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.list_text.Font = null;
            this.list_text.Name = "list_text";
            this.list_text.Click += new System.EventHandler(this.colorPanel_Click);
            // 
            // label20
            // 
            this.label20.AccessibleDescription = null;
            this.label20.AccessibleName = null;
            resources.ApplyResources(this.label20, "label20");
            this.label20.Font = null;
            this.label20.Name = "label20";
            // 
            // list_background
            // 
            this.list_background.AccessibleDescription = null;
            this.list_background.AccessibleName = null;
            resources.ApplyResources(this.list_background, "list_background");
            this.list_background.BackColor = System.Drawing.Color.Pink;
            this.list_background.BackgroundImage = null;
            this.list_background.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.list_background.Font = null;
            this.list_background.Name = "list_background";
            this.list_background.Click += new System.EventHandler(this.colorPanel_Click);
            // 
            // label21
            // 
            this.label21.AccessibleDescription = null;
            this.label21.AccessibleName = null;
            resources.ApplyResources(this.label21, "label21");
            this.label21.Font = null;
            this.label21.Name = "label21";
            // 
            // gb_colors_calendar
            // 
            this.gb_colors_calendar.AccessibleDescription = null;
            this.gb_colors_calendar.AccessibleName = null;
            resources.ApplyResources(this.gb_colors_calendar, "gb_colors_calendar");
            this.gb_colors_calendar.BackgroundImage = null;
            this.gb_colors_calendar.Controls.Add(this.groupBox4);
            this.gb_colors_calendar.Controls.Add(this.calendar_appointment_series_grip);
            this.gb_colors_calendar.Controls.Add(this.label33);
            this.gb_colors_calendar.Controls.Add(this.calendar_appointment_series);
            this.gb_colors_calendar.Controls.Add(this.label32);
            this.gb_colors_calendar.Controls.Add(this.calendar_appointment_grip);
            this.gb_colors_calendar.Controls.Add(this.label29);
            this.gb_colors_calendar.Controls.Add(this.calendar_appointment);
            this.gb_colors_calendar.Controls.Add(this.label28);
            this.gb_colors_calendar.Controls.Add(this.calendar_forecolor);
            this.gb_colors_calendar.Controls.Add(this.label27);
            this.gb_colors_calendar.Controls.Add(this.calendar_day_today);
            this.gb_colors_calendar.Controls.Add(this.label26);
            this.gb_colors_calendar.Controls.Add(this.calendar_lines_half);
            this.gb_colors_calendar.Controls.Add(this.label25);
            this.gb_colors_calendar.Controls.Add(this.calendar_day);
            this.gb_colors_calendar.Controls.Add(this.label23);
            this.gb_colors_calendar.Controls.Add(this.calendar_selection);
            this.gb_colors_calendar.Controls.Add(this.label24);
            this.gb_colors_calendar.Controls.Add(this.calendar_lines);
            this.gb_colors_calendar.Controls.Add(this.label18);
            this.gb_colors_calendar.Controls.Add(this.calendar_background_bright);
            this.gb_colors_calendar.Controls.Add(this.label17);
            this.gb_colors_calendar.Controls.Add(this.calendar_background);
            this.gb_colors_calendar.Controls.Add(this.label_backcolor);
            this.gb_colors_calendar.Font = null;
            this.gb_colors_calendar.ForeColor = System.Drawing.Color.White;
            this.gb_colors_calendar.Name = "gb_colors_calendar";
            this.gb_colors_calendar.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.AccessibleDescription = null;
            this.groupBox4.AccessibleName = null;
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.BackgroundImage = null;
            this.groupBox4.Controls.Add(this.button_calendar_font);
            this.groupBox4.Controls.Add(this.calendar_font);
            this.groupBox4.Font = null;
            this.groupBox4.ForeColor = System.Drawing.Color.White;
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // button_calendar_font
            // 
            this.button_calendar_font.AccessibleDescription = null;
            this.button_calendar_font.AccessibleName = null;
            resources.ApplyResources(this.button_calendar_font, "button_calendar_font");
            this.button_calendar_font.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.button_calendar_font.BackgroundImage = null;
            this.button_calendar_font.Font = null;
            this.button_calendar_font.ForeColor = System.Drawing.Color.Black;
            this.button_calendar_font.Name = "button_calendar_font";
            this.button_calendar_font.UseVisualStyleBackColor = false;
            this.button_calendar_font.Click += new System.EventHandler(this.button_calendar_font_Click);
            // 
            // calendar_font
            // 
            this.calendar_font.AccessibleDescription = null;
            this.calendar_font.AccessibleName = null;
            resources.ApplyResources(this.calendar_font, "calendar_font");
            this.calendar_font.Name = "calendar_font";
            // 
            // calendar_appointment_series_grip
            // 
            this.calendar_appointment_series_grip.AccessibleDescription = null;
            this.calendar_appointment_series_grip.AccessibleName = null;
            resources.ApplyResources(this.calendar_appointment_series_grip, "calendar_appointment_series_grip");
            this.calendar_appointment_series_grip.BackColor = System.Drawing.Color.Gold;
            this.calendar_appointment_series_grip.BackgroundImage = null;
            this.calendar_appointment_series_grip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.calendar_appointment_series_grip.Font = null;
            this.calendar_appointment_series_grip.Name = "calendar_appointment_series_grip";
            this.calendar_appointment_series_grip.Click += new System.EventHandler(this.colorPanel_Click);
            // 
            // label33
            // 
            this.label33.AccessibleDescription = null;
            this.label33.AccessibleName = null;
            resources.ApplyResources(this.label33, "label33");
            this.label33.Font = null;
            this.label33.Name = "label33";
            // 
            // calendar_appointment_series
            // 
            this.calendar_appointment_series.AccessibleDescription = null;
            this.calendar_appointment_series.AccessibleName = null;
            resources.ApplyResources(this.calendar_appointment_series, "calendar_appointment_series");
            this.calendar_appointment_series.BackColor = System.Drawing.Color.Gold;
            this.calendar_appointment_series.BackgroundImage = null;
            this.calendar_appointment_series.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.calendar_appointment_series.Font = null;
            this.calendar_appointment_series.Name = "calendar_appointment_series";
            this.calendar_appointment_series.Click += new System.EventHandler(this.colorPanel_Click);
            // 
            // label32
            // 
            this.label32.AccessibleDescription = null;
            this.label32.AccessibleName = null;
            resources.ApplyResources(this.label32, "label32");
            this.label32.Font = null;
            this.label32.Name = "label32";
            // 
            // calendar_appointment_grip
            // 
            this.calendar_appointment_grip.AccessibleDescription = null;
            this.calendar_appointment_grip.AccessibleName = null;
            resources.ApplyResources(this.calendar_appointment_grip, "calendar_appointment_grip");
            this.calendar_appointment_grip.BackColor = System.Drawing.Color.OrangeRed;
            this.calendar_appointment_grip.BackgroundImage = null;
            this.calendar_appointment_grip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.calendar_appointment_grip.Font = null;
            this.calendar_appointment_grip.Name = "calendar_appointment_grip";
            this.calendar_appointment_grip.Click += new System.EventHandler(this.colorPanel_Click);
            // 
            // label29
            // 
            this.label29.AccessibleDescription = null;
            this.label29.AccessibleName = null;
            resources.ApplyResources(this.label29, "label29");
            this.label29.Font = null;
            this.label29.Name = "label29";
            // 
            // calendar_appointment
            // 
            this.calendar_appointment.AccessibleDescription = null;
            this.calendar_appointment.AccessibleName = null;
            resources.ApplyResources(this.calendar_appointment, "calendar_appointment");
            this.calendar_appointment.BackColor = System.Drawing.Color.Gold;
            this.calendar_appointment.BackgroundImage = null;
            this.calendar_appointment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.calendar_appointment.Font = null;
            this.calendar_appointment.Name = "calendar_appointment";
            this.calendar_appointment.Click += new System.EventHandler(this.colorPanel_Click);
            // 
            // label28
            // 
            this.label28.AccessibleDescription = null;
            this.label28.AccessibleName = null;
            resources.ApplyResources(this.label28, "label28");
            this.label28.Font = null;
            this.label28.Name = "label28";
            // 
            // calendar_forecolor
            // 
            this.calendar_forecolor.AccessibleDescription = null;
            this.calendar_forecolor.AccessibleName = null;
            resources.ApplyResources(this.calendar_forecolor, "calendar_forecolor");
            this.calendar_forecolor.BackColor = System.Drawing.Color.PeachPuff;
            this.calendar_forecolor.BackgroundImage = null;
            this.calendar_forecolor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.calendar_forecolor.Font = null;
            this.calendar_forecolor.Name = "calendar_forecolor";
            this.calendar_forecolor.Click += new System.EventHandler(this.colorPanel_Click);
            // 
            // label27
            // 
            this.label27.AccessibleDescription = null;
            this.label27.AccessibleName = null;
            resources.ApplyResources(this.label27, "label27");
            this.label27.Font = null;
            this.label27.Name = "label27";
            // 
            // calendar_day_today
            // 
            this.calendar_day_today.AccessibleDescription = null;
            this.calendar_day_today.AccessibleName = null;
            resources.ApplyResources(this.calendar_day_today, "calendar_day_today");
            this.calendar_day_today.BackColor = System.Drawing.Color.PeachPuff;
            this.calendar_day_today.BackgroundImage = null;
            this.calendar_day_today.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.calendar_day_today.Font = null;
            this.calendar_day_today.Name = "calendar_day_today";
            this.calendar_day_today.Click += new System.EventHandler(this.colorPanel_Click);
            // 
            // label26
            // 
            this.label26.AccessibleDescription = null;
            this.label26.AccessibleName = null;
            resources.ApplyResources(this.label26, "label26");
            this.label26.Font = null;
            this.label26.Name = "label26";
            // 
            // calendar_lines_half
            // 
            this.calendar_lines_half.AccessibleDescription = null;
            this.calendar_lines_half.AccessibleName = null;
            resources.ApplyResources(this.calendar_lines_half, "calendar_lines_half");
            this.calendar_lines_half.BackColor = System.Drawing.Color.PeachPuff;
            this.calendar_lines_half.BackgroundImage = null;
            this.calendar_lines_half.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.calendar_lines_half.Font = null;
            this.calendar_lines_half.Name = "calendar_lines_half";
            this.calendar_lines_half.Click += new System.EventHandler(this.colorPanel_Click);
            // 
            // label25
            // 
            this.label25.AccessibleDescription = null;
            this.label25.AccessibleName = null;
            resources.ApplyResources(this.label25, "label25");
            this.label25.Font = null;
            this.label25.Name = "label25";
            // 
            // calendar_day
            // 
            this.calendar_day.AccessibleDescription = null;
            this.calendar_day.AccessibleName = null;
            resources.ApplyResources(this.calendar_day, "calendar_day");
            this.calendar_day.BackColor = System.Drawing.Color.PeachPuff;
            this.calendar_day.BackgroundImage = null;
            this.calendar_day.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.calendar_day.Font = null;
            this.calendar_day.Name = "calendar_day";
            this.calendar_day.Click += new System.EventHandler(this.colorPanel_Click);
            // 
            // label23
            // 
            this.label23.AccessibleDescription = null;
            this.label23.AccessibleName = null;
            resources.ApplyResources(this.label23, "label23");
            this.label23.Font = null;
            this.label23.Name = "label23";
            // 
            // calendar_selection
            // 
            this.calendar_selection.AccessibleDescription = null;
            this.calendar_selection.AccessibleName = null;
            resources.ApplyResources(this.calendar_selection, "calendar_selection");
            this.calendar_selection.BackColor = System.Drawing.Color.Gold;
            this.calendar_selection.BackgroundImage = null;
            this.calendar_selection.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.calendar_selection.Font = null;
            this.calendar_selection.Name = "calendar_selection";
            this.calendar_selection.Click += new System.EventHandler(this.colorPanel_Click);
            // 
            // label24
            // 
            this.label24.AccessibleDescription = null;
            this.label24.AccessibleName = null;
            resources.ApplyResources(this.label24, "label24");
            this.label24.Font = null;
            this.label24.Name = "label24";
            // 
            // calendar_lines
            // 
            this.calendar_lines.AccessibleDescription = null;
            this.calendar_lines.AccessibleName = null;
            resources.ApplyResources(this.calendar_lines, "calendar_lines");
            this.calendar_lines.BackColor = System.Drawing.Color.PeachPuff;
            this.calendar_lines.BackgroundImage = null;
            this.calendar_lines.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.calendar_lines.Font = null;
            this.calendar_lines.Name = "calendar_lines";
            this.calendar_lines.Click += new System.EventHandler(this.colorPanel_Click);
            // 
            // label18
            // 
            this.label18.AccessibleDescription = null;
            this.label18.AccessibleName = null;
            resources.ApplyResources(this.label18, "label18");
            this.label18.Font = null;
            this.label18.Name = "label18";
            // 
            // calendar_background_bright
            // 
            this.calendar_background_bright.AccessibleDescription = null;
            this.calendar_background_bright.AccessibleName = null;
            resources.ApplyResources(this.calendar_background_bright, "calendar_background_bright");
            this.calendar_background_bright.BackColor = System.Drawing.Color.OrangeRed;
            this.calendar_background_bright.BackgroundImage = null;
            this.calendar_background_bright.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.calendar_background_bright.Font = null;
            this.calendar_background_bright.Name = "calendar_background_bright";
            this.calendar_background_bright.Click += new System.EventHandler(this.colorPanel_Click);
            // 
            // label17
            // 
            this.label17.AccessibleDescription = null;
            this.label17.AccessibleName = null;
            resources.ApplyResources(this.label17, "label17");
            this.label17.Font = null;
            this.label17.Name = "label17";
            // 
            // calendar_background
            // 
            this.calendar_background.AccessibleDescription = null;
            this.calendar_background.AccessibleName = null;
            resources.ApplyResources(this.calendar_background, "calendar_background");
            this.calendar_background.BackColor = System.Drawing.Color.PeachPuff;
            this.calendar_background.BackgroundImage = null;
            this.calendar_background.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.calendar_background.Font = null;
            this.calendar_background.Name = "calendar_background";
            this.calendar_background.Click += new System.EventHandler(this.colorPanel_Click);
            // 
            // label_backcolor
            // 
            this.label_backcolor.AccessibleDescription = null;
            this.label_backcolor.AccessibleName = null;
            resources.ApplyResources(this.label_backcolor, "label_backcolor");
            this.label_backcolor.Font = null;
            this.label_backcolor.Name = "label_backcolor";
            // 
            // colorDialog
            // 
            this.colorDialog.AnyColor = true;
            this.colorDialog.FullOpen = true;
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.Image = global::SCDesigner.Properties.Resources.check;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Image = global::SCDesigner.Properties.Resources.delete;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tabItem1
            // 
            this.tabItem1.ColorBack = System.Drawing.Color.Empty;
            this.tabItem1.ComponentName = "tabItem1";
            this.tabItem1.ImageLeft = ((System.Drawing.Image)(resources.GetObject("tabItem1.ImageLeft")));
            this.tabItem1.ImageRight = null;
            this.tabItem1.Label = "Einstellungen";
            this.tabItem1.RelatedControl = this.tabbedPanel1;
            this.tabItem1.Selected = true;
            this.tabItem1.TextFromControl = true;
            this.tabItem1.TransparentColor = System.Drawing.Color.Empty;
            // 
            // tabbedPanel3
            // 
            this.tabbedPanel3.AccessibleDescription = null;
            this.tabbedPanel3.AccessibleName = null;
            resources.ApplyResources(this.tabbedPanel3, "tabbedPanel3");
            this.tabbedPanel3.BackgroundImage = null;
            this.tabbedPanel3.Font = null;
            this.tabbedPanel3.Name = "tabbedPanel3";
            // 
            // tabItem2
            // 
            this.tabItem2.ColorBack = System.Drawing.Color.Empty;
            this.tabItem2.ComponentName = "tabItem2";
            this.tabItem2.ImageLeft = ((System.Drawing.Image)(resources.GetObject("tabItem2.ImageLeft")));
            this.tabItem2.ImageRight = null;
            this.tabItem2.Label = "Grafische Darstellung";
            this.tabItem2.RelatedControl = this.tabbedPanel2;
            this.tabItem2.TextFromControl = true;
            this.tabItem2.TransparentColor = System.Drawing.Color.Empty;
            // 
            // tabbedPanel4
            // 
            this.tabbedPanel4.AccessibleDescription = null;
            this.tabbedPanel4.AccessibleName = null;
            resources.ApplyResources(this.tabbedPanel4, "tabbedPanel4");
            this.tabbedPanel4.BackgroundImage = null;
            this.tabbedPanel4.Font = null;
            this.tabbedPanel4.Name = "tabbedPanel4";
            // 
            // JukeboxModule
            // 
            this.AcceptButton = this.btnOK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tabControlEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.Name = "JukeboxModule";
            this.Load += new System.EventHandler(this.JukeboxModule_Load);
            this.Shown += new System.EventHandler(this.JukeboxModule_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlEx1)).EndInit();
            this.tabControlEx1.ResumeLayout(false);
            this.tabbedPanel1.ResumeLayout(false);
            this.tabbedPanel1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTriggerDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTriggerIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWaitTime)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRemoteIndex)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabbedPanel2.ResumeLayout(false);
            this.gb_colors_lists.ResumeLayout(false);
            this.gb_colors_lists.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.gb_colors_calendar.ResumeLayout(false);
            this.gb_colors_calendar.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
