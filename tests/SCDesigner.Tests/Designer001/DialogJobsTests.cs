using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SCDesigner.App.AppCode;
using SCDesigner.App.SCControls;
using SCDesigner.App.TCControls;
using SCDesigner.App.TCControls.PropertiesUI;
using SCDesigner.App.TCForms;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Devices;
using Xunit;

namespace SCDesigner.Tests.Designer001
{
    /// <summary>
    /// The dialogs' jobs on the project, run from the main window's handlers as the user runs
    /// them: the dialog is filled in and confirmed while it is shown.
    /// </summary>
    [Collection("Main window")]
    public class DialogJobsTests
    {
        /// <summary>
        /// Public is included so Field also finds public fields.
        /// </summary>
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly MainWindowFixture window;
        /// <summary>
        /// This collects failures from every dialog step, including nested ones. xUnit makes a new
        /// class instance per test, so the list starts empty for each test.
        /// </summary>
        private readonly List<Exception> failures = new List<Exception>();

        public DialogJobsTests(MainWindowFixture window)
        {
            this.window = window;
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, All).GetValue(o);
        }

        /// <summary>
        /// Only the form's direct children are searched. A nested button gives null, and the later
        /// PerformClick then fails.
        /// </summary>
        private static Button ButtonOf(Form form, string text)
        {
            foreach (Control c in form.Controls)
                if (c is Button && c.Text == text)
                    return (Button)c;
            return null;
        }

        /// <summary>
        /// Runs act on the dialog of type T once it is shown. A failing step is noted and the
        /// dialog cancelled, so the handler that showed it returns.
        /// </summary>
        private void WhenShown<T>(Action<T> act) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is T && f.Visible)
                    {
                        // The timer is stopped and disposed before act runs. Act may open further
                        // modal dialogs, and inside their loops this timer would tick again.
                        timer.Stop();
                        timer.Dispose();
                        try
                        {
                            act((T)f);
                        }
                        catch (Exception x)
                        {
                            failures.Add(x);
                            // Setting DialogResult on a modal form closes it, so the blocked
                            // handler returns.
                            f.DialogResult = DialogResult.Cancel;
                        }
                        // Only the first matching visible form is handled.
                        return;
                    }
                }
            };
            timer.Start();
        }

        private void Run(string handler, params object[] args)
        {
            RunOn(window.Main, typeof(Main2005), handler, args);
        }

        /// <summary>Calls the handler as its button or menu entry does, then reports failed steps.</summary>
        private void RunOn(object target, Type declaring, string handler, params object[] args)
        {
            // Exceptions thrown by the handler arrive wrapped in a TargetInvocationException.
            declaring.GetMethod(handler, All).Invoke(target, args);
            // Dialog failures are thrown only after the handler has returned, so no modal loop is
            // left open.
            if (failures.Count > 0)
                throw new AggregateException(failures);
        }

        /// <summary>
        /// The search is depth first: each control is tested before its children, in Controls
        /// order.
        /// </summary>
        private static T Find<T>(Control parent, Func<T, bool> match = null) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T && (match == null || match((T)c)))
                    return (T)c;
                T found = Find<T>(c, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static TreeNode FindNode(TreeNodeCollection nodes, Func<TreeNode, bool> match)
        {
            foreach (TreeNode n in nodes)
            {
                if (match(n))
                    return n;
                TreeNode found = FindNode(n.Nodes, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Commands of a button that act on another element or on a timer: the element is picked
        /// from the page (only text fields are offered for a text), the timer from the project's
        /// timers, and the commands list names both.
        /// </summary>
        [Fact]
        public void CommandTargetsArePickedFromThePageAndTheTimersAndListedByName()
        {
            window.NewButton();
            window.Call("UpdateMainForm");
            Program.CurrentProject.ActivePage.AddControl(new SCTextfield { Id = Program.CurrentProject.Properties.CreateUniqueId(), Name = "News" }, false);
            Program.CurrentProject.Properties.Timers.Add(new IxvaraTimer { Name = "Blink" });
            foreach (string name in new[] { "LoadTextToObject", "TimerEnable" })
            {
                WhenShown<TCCommandDialog>(dlg =>
                {
                    // The commands used below belong to the program's own device, which may not be
                    // selected first.
                    Field<ComboBox>(dlg, "comboDevices").SelectedIndex = Program.CurrentProject.Devices.FindIndex(d => d is DeviceOwnApplication);
                    Field<ListBox>(dlg, "listCommands").SelectedItem = name;
                    // A Find button means the command targets a page element picked in a dialog.
                    // Without one, the first parameter is a combo of timer names.
                    Button find = Find<Button>(Field<Panel>(dlg, "panelParameters"));
                    if (find == null)
                        ((ComboBox)Field<List<Control>>(dlg, "parameterBoxes")[0]).SelectedItem = "Blink";
                    else
                    {
                        // This is registered before the click, because the click shows the object
                        // dialog modally.
                        WhenShown<FindObjectDialog>(objects =>
                        {
                            ListView list = Field<ListView>(objects, "objects");
                            // Only the text field is offered, not the button that owns the
                            // command.
                            Assert.Equal("News", Assert.Single(list.Items.Cast<ListViewItem>()).SubItems[1].Text);
                            list.Items[0].Selected = true;
                            Field<Button>(objects, "btnOK").PerformClick();
                        });
                        find.PerformClick();
                    }
                    Field<Button>(dlg, "btnOK").PerformClick();
                });
                // This runs once per command name, each time with a fresh dialog.
                Run("toolbarBtnAddCommand_ExecuteCommand", null, null);
            }
            ListView commands = Field<ListView>(window.Main, "listViewCommands");
            // Column 3 names each command's target: the element "News, " and then the timer
            // "Blink".
            Assert.Equal(new[] { "News, ", "Blink" }, commands.Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text));
        }

        /// <summary>
        /// The project wizard as File > New makes and shows it: every target device lies inside the
        /// list's visible area and a click there hits it; the design page's preview leaves its
        /// buttons and fields free. (Shown without the main window as owner, which would give that
        /// window a handle on this test's thread.)
        /// </summary>
        [Fact]
        public void ProjectWizardShowsEveryDeviceAndItsPreviewBesideTheFields()
        {
            // The wizard is shown modeless on the test thread, without an owner.
            using (NorlaNia.App.TCForms.TCProjectWizard wizard = new NorlaNia.App.TCForms.TCProjectWizard())
            {
                wizard.Show();
                ListView devices = Field<ListView>(wizard, "listViewAppDevice");
                Assert.Equal(12, devices.Items.Count);
                foreach (ListViewItem item in devices.Items)
                {
                    System.Drawing.Rectangle r = item.Bounds;
                    Assert.True(devices.ClientRectangle.Contains(r), item.Text);
                    // The hit test at the centre of each item must return that same item.
                    Assert.Same(item, devices.GetItemAt(r.X + r.Width / 2, r.Y + r.Height / 2));
                }
                Field<Button>(wizard, "btnNext_Design").PerformClick();
                PictureBox preview = Field<PictureBox>(wizard, "pictureBoxPreviewDesign");
                Assert.True(preview.Parent.ClientRectangle.Contains(preview.Bounds));
                // No sibling control may overlap the preview.
                Assert.DoesNotContain(preview.Parent.Controls.Cast<Control>(), c => c != preview && c.Bounds.IntersectsWith(preview.Bounds));
            }
        }

        [Fact]
        public void TimerAddedToTheProjectRunsTheCommandChosenForIt()
        {
            window.Call("CreateNewProject");
            // The command dialog's step is registered inside the list step, before btnAdd is
            // clicked to show it.
            WhenShown<TCCommandListDialog>(list =>
            {
                Field<TextBox>(list, "txtName").Text = "Lights";
                Field<NumericUpDown>(list, "numericValue").Value = 500;
                WhenShown<TCCommandDialog>(dlg =>
                {
                    Field<ListBox>(dlg, "listCommands").SelectedItem = "SetDisplayBacklight";
                    Field<List<Control>>(dlg, "parameterBoxes")[0].Text = "40";
                    Field<Button>(dlg, "btnOK").PerformClick();
                });
                Field<Button>(list, "btnAdd").PerformClick();
                Field<Button>(list, "btnOK").PerformClick();
            });
            Run("AddTimer");

            IxvaraTimer timer = Program.CurrentProject.Properties.Timers.Find(t => t.Name == "Lights");
            Assert.NotNull(timer);
            Assert.Equal(500, timer.Interval);
            IxvaraCommand command = Assert.Single(timer.Commands);
            Assert.Equal("SetDisplayBacklight", command.Name);
            // The trigger is set to TimerTriggered even though the test never chose a trigger.
            Assert.Equal(CommandTrigger.TimerTriggered, command.Trigger);
            Assert.Equal(40, command.Parameters[0].Value);
        }

        [Fact]
        public void ProgramOptionsAreSavedAndReadBack()
        {
            DesignerSettings s = Program.Settings;
            int oldInterval = s.BackupInterval;
            string oldPort = s.NetworkServerPort;
            // The value must differ from the stored one so the assertion proves a save: it is 7,
            // or 8 when 7 is already stored.
            int interval = oldInterval == 7 ? 8 : 7;
            try
            {
                WhenShown<TCProgramOptionsDialog>(dlg =>
                {
                    Field<NumericUpDown>(dlg, "numBackupInterval").Value = interval;
                    Field<TextBox>(dlg, "txtServerPort").Text = "4061";
                    ButtonOf(dlg, "OK").PerformClick();
                });
                Run("menuBtnOptions_ExecuteCommand", null, null);

                // Reload drops the in-memory values, so Load reads what was saved.
                SCDesigner.Properties.Settings.Default.Reload();
                DesignerSettings read = DesignerSettings.Load();
                Assert.Equal(interval, read.BackupInterval);
                Assert.Equal("4061", read.NetworkServerPort);
            }
            finally
            {
                // The user's own settings are restored and saved again, even when the test fails.
                s.BackupInterval = oldInterval;
                s.NetworkServerPort = oldPort;
                s.Save();
            }
        }
        [Fact]
        public void VisibilityConditionChosenInTheEditorGoesToTheButton()
        {
            SCButton button = window.NewButton();
            ControlPropertiesUI panel = Find<ControlPropertiesUI>(window.Main);
            WhenShown<VisiblityEditor>(dlg =>
            {
                Field<TextBox>(dlg, "txtCondition1").Text = "Mode";
                Field<ComboBox>(dlg, "comboOperator").SelectedItem = IfClauseType.GreaterThan;
                Field<TextBox>(dlg, "txtCondition2").Text = "2";
                ButtonOf(dlg, "OK").PerformClick();
            });
            // The panel's handler applies the editor's result to the focused button.
            RunOn(panel, typeof(ControlPropertiesUI), "btnVisibility_Click", null, EventArgs.Empty);
            Assert.Equal("Mode", button.VisibilityConditionValue1);
            Assert.Equal("2", button.VisibilityConditionValue2);
            Assert.Equal(IfClauseType.GreaterThan, button.VisibilityConditionOperator);
        }

        [Fact]
        public void UserDriverIsCreatedAndItsCommandGetsAParameter()
        {
            string oldDrivers = Program.Settings.PathDrivers;
            // A unique folder per run keeps drivers left by earlier runs out of the list.
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "drivers-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            try
            {
                Program.Settings.PathDrivers = folder;
                using (DeviceParametersUser parameters = new DeviceParametersUser(new DeviceUserDevice()))
                {
                    WhenShown<DriverCreateDialog>(dlg =>
                    {
                        Field<TextBox>(dlg, "txtName").Text = "Beamer";
                        Field<TextBox>(dlg, "txtDescription").Text = "RS232 beamer";
                        Field<Button>(dlg, "btnOK").PerformClick();
                    });
                    RunOn(parameters, typeof(DeviceParametersUser), "btnCreate_Click", null, EventArgs.Empty);
                    // the driver list names the new driver by its name alone
                    Assert.Contains("Beamer", Field<global::SharedLibrary.Controls.ImageCombo>(parameters, "comboBoxDrivers").Items.Cast<object>().Select(o => o.ToString()));
                }
                // The driver file is named after the driver, with the extension .ptd.
                string file = folder + "\\" + "Beamer.ptd";
                Assert.True(System.IO.File.Exists(file));
                SerialDriver driver = SerialDriver.LoadFromFile(file);
                Assert.Equal("Beamer", driver.Name);
                Assert.Equal("RS232 beamer", driver.Comment);

                using (DriverEditDialog editor = new DriverEditDialog(driver, new DeviceUserDevice()))
                {
                    editor.Show();
                    TreeView commands = Field<TreeView>(editor, "treeViewCommands");
                    // FindNode selects the first node, depth first, whose tag is a driver
                    // function.
                    commands.SelectedNode = FindNode(commands.Nodes, n => n.Tag is SCSerialDriverFunction);
                    WhenShown<DriverCommandParameter>(dlg =>
                    {
                        Field<ComboBox>(dlg, "comboType").SelectedItem = "Byte";
                        ButtonOf(dlg, "OK").PerformClick();
                    });
                    RunOn(editor, typeof(DriverEditDialog), "btnAddSendParameter_Click", null, EventArgs.Empty);
                    // The Byte parameter is appended as Par2, after the Par1 already in the new
                    // driver's send text.
                    Assert.Equal("#Data(Par1)#Byte(Par2)", Field<TextBox>(editor, "txtSendCommand").Text);
                }
            }
            finally
            {
                Program.Settings.PathDrivers = oldDrivers;
                System.IO.Directory.Delete(folder, true);
            }
        }
        [Fact]
        public void ConnectionOfASlidersCommandsBuiltInTheAssistantIsKeptOnTheSlider()
        {
            window.Call("CreateNewProject");
            IxvaraDevice device = Program.CurrentProject.Devices[0];
            SCDesigner.IPhone.iSlider slider = new SCDesigner.IPhone.iSlider("Dimmer");
            // Clones are used so the slider's commands are separate objects from the device's
            // catalogue commands.
            IxvaraCommand first = (IxvaraCommand)device.Commands[0].Clone();
            IxvaraCommand second = (IxvaraCommand)device.Commands[1].Clone();
            slider.FloatEvents.Add(first);
            slider.FloatEvents.Add(second);
            // This is reset so the final assertion shows that the assistant marked the project
            // changed.
            Program.CurrentProject.Invalidated = false;
            using (SCDesigner.IPhone.CommandsControl commands = new SCDesigner.IPhone.CommandsControl())
            {
                commands.EventType = SCDesigner.IPhone.EventType.FloatEvents;
                commands.MyControl = slider;
                WhenShown<CommandsConnectionAssistant>(dlg =>
                {
                    ListBox list = Field<ListBox>(dlg, "listCommands");
                    Button add = ButtonOf(dlg, "Add >");
                    list.SelectedIndex = 0;
                    add.PerformClick();
                    // The "+" button may sit inside a container, so Find is used instead of
                    // ButtonOf.
                    Find<Button>(dlg, b => b.Text == "+").PerformClick();
                    list.SelectedIndex = 1;
                    add.PerformClick();
                    ButtonOf(dlg, "OK").PerformClick();
                });
                RunOn(commands, typeof(SCDesigner.IPhone.CommandsControl), "btnAddConn_Click", null, EventArgs.Empty);
            }
            // The connection alternates command, operator, command, and holds the same command
            // objects.
            Assert.Equal(new object[] { first, "+", second }, slider.FloatEventConnection.ToArray());
            Assert.True(Program.CurrentProject.Invalidated);
        }

        [Fact]
        public void TheProjectWizardKeepsOnlyWhatTheLastChosenTargetAdds()
        {
            using (NorlaNia.App.TCForms.TCProjectWizard wizard = new NorlaNia.App.TCForms.TCProjectWizard())
            {
                wizard.Show();
                ListView targets = Field<ListView>(wizard, "listViewAppDevice");
                // Doorplayer is chosen twice. Only the last target, the PC, may leave devices or
                // flags behind.
                foreach (string target in new[] { "Digital Doorplayer", "Digital Signage Slave", "Digital Doorplayer", "PC / Tablet PC / Notebook" })
                    targets.Items.Cast<ListViewItem>().First(i => i.Text == target).Selected = true;
                Assert.DoesNotContain(wizard.CreatedProject.Devices, d => d is DeviceOutlookCalendar);
                Assert.False(wizard.CreatedProject.Properties.IsDigitalSignageSlave);
            }
        }

        [Fact]
        public void ProjectPropertiesKeepTheWaitPictureAndAnUntickedMacroRunsNone()
        {
            window.Call("CreateNewProject");
            ProjectProperties properties = Program.CurrentProject.Properties;
            properties.PleaseStandByOperation = PleaseStandByOperation.ShowPicture;
            properties.MacroFunctions.Add(new MacroFunction { Name = "Lights off" });
            // Index 0 is the macro added just above.
            properties.PlaylistEndMacroFunctionIndex = 0;
            WhenShown<TCProjectPropertiesDialog>(dlg =>
            {
                Field<CheckBox>(dlg, "chkExecuteMacroOnPlaylistEnd").Checked = false;
                Field<Button>(dlg, "btnOK").PerformClick();
            });
            Run("menuBtnProjectProperties_ExecuteCommand", null, null);
            Assert.Equal(PleaseStandByOperation.ShowPicture, properties.PleaseStandByOperation);
            // An index of -1 means no macro runs.
            Assert.Equal(-1, properties.PlaylistEndMacroFunctionIndex);
        }

        [Fact]
        public void TheAddressChooserReturnsTheListedAddressGivenWithSpaces()
        {
            // The preset address has spaces around it and still matches the listed 10.0.0.2.
            using (TCIPSelector selector = new TCIPSelector("10.0.0.1,10.0.0.2", " 10.0.0.2 "))
            {
                RunOn(selector, typeof(TCIPSelector), "btnOK_Click", null, EventArgs.Empty);
                Assert.Equal("10.0.0.2", selector.IP);
            }
        }

        [Fact]
        public void TheDriverEditorKeepsTheReplyAndTimeoutOfACommandWithAnExecuteAcknowledgement()
        {
            SCSerialDriverFunction power = new SCSerialDriverFunction { Name = "Power", ID = "1", SubID = "1", Send = "PWR", ExecuteAck = "OK", ExecuteTimeout = 500, ReceiveTimeout = 100 };
            SerialDriver driver = new SerialDriver();
            driver.Functions.Add(power);
            using (DriverEditDialog editor = new DriverEditDialog(driver, new DeviceUserDevice()))
            {
                editor.Show();
                TreeView commands = Field<TreeView>(editor, "treeViewCommands");
                // With nothing selected, adding a command must leave Power's values alone.
                commands.SelectedNode = null;
                RunOn(editor, typeof(DriverEditDialog), "btnAddCommand_Click", null, EventArgs.Empty);

                commands.SelectedNode = FindNode(commands.Nodes, n => n.Tag == power);
                Field<TextBox>(editor, "txtReceiveCommand").Text = "DONE";
                // The Leave handler is called directly because focus never moves.
                RunOn(editor, typeof(DriverEditDialog), "txtReceiveCommand_Leave", null, EventArgs.Empty);
                // Power has an execute acknowledgement, so this timeout goes to ExecuteTimeout and
                // ReceiveTimeout stays 100.
                Field<NumericUpDown>(editor, "numericTimeout").Value = 800;
            }
            Assert.Equal("DONE", power.ExecuteAck);
            Assert.Equal(800, power.ExecuteTimeout);
            Assert.Equal(100, power.ReceiveTimeout);
        }
    }
}
