using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;
using SCDesigner.App.AppCode;
using SCDesigner.App.TCForms;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Devices;
using Xunit;

namespace SCDesigner.Tests.Designer001
{
    /// <summary>
    /// Adding a command to a button: the command dialog offers only the device commands allowed
    /// for buttons, takes the parameter values in the parameter's type and hands back a command
    /// of its own with device index and trigger.
    /// </summary>
    [Collection("Main window")]
    public class CommandDialogTests
    {
        /// <summary>
        /// The main window is shared with every class in the "Main window" collection.
        /// </summary>
        private readonly MainWindowFixture window;

        public CommandDialogTests(MainWindowFixture window)
        {
            this.window = window;
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a renamed private field fails here with a
        /// NullReferenceException.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        [Fact]
        public void CommandForButtonGetsDeviceTriggerAndTypedParameter()
        {
            window.Call("CreateNewProject");
            IxvaraDevice device = Program.CurrentProject.Devices[0];
            // The device's own command is kept so the test can show, at the end, that the dialog
            // works on a copy.
            IxvaraCommand catalogue = device.Commands.Find(c => c.Name == "SetDisplayBacklight");

            List<CommandTrigger> triggers = new List<CommandTrigger>() { CommandTrigger.ON_CLICK, CommandTrigger.ON_MOUSE_HOLD };
            using (TCCommandDialog dlg = new TCCommandDialog(ObjectType.Button, triggers, device))
            {
                ListBox commands = Field<ListBox>(dlg, "listCommands");
                // The list items are compared by their text.
                Assert.Contains("SetDisplayBacklight", commands.Items.Cast<object>().Select(i => i.ToString()).ToList());
                Assert.DoesNotContain("GetBatteryState", commands.Items.Cast<object>().Select(i => i.ToString()).ToList());

                commands.SelectedItem = "SetDisplayBacklight";
                Field<ComboBox>(dlg, "comboTriggers").SelectedItem = CommandTrigger.ON_MOUSE_HOLD;
                Control level = Field<List<Control>>(dlg, "parameterBoxes")[0];
                Button ok = Field<Button>(dlg, "btnOK");

                // Text that is not a number keeps OK disabled, and a number enables it again.
                level.Text = "bright";
                Assert.False(ok.Enabled);
                level.Text = "70";
                Assert.True(ok.Enabled);

                // The dialog is never shown, so the OK handler is called directly. It still sets
                // DialogResult.
                dlg.GetType().GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, new object[] { ok, EventArgs.Empty });
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                Assert.Equal("SetDisplayBacklight", dlg.Command.Name);
                Assert.Equal(0, dlg.Command.ConnectionIndex);
                Assert.Equal(CommandTrigger.ON_MOUSE_HOLD, dlg.Command.Trigger);
                // The value is stored in the parameter's type, so the boxed int 70 is expected,
                // not the string "70".
                Assert.Equal(70, dlg.Command.Parameters[0].Value);
                // The device's catalogue command still holds 0, so the dialog edited its own
                // command.
                Assert.Equal(0, catalogue.Parameters[0].Value);
            }
        }

        /// <summary>
        /// The main window's "add command" on a selected button: the command chosen in the dialog
        /// joins the button and its commands list, where it is selected (with or without anything
        /// on the clipboard).
        /// </summary>
        [Fact]
        public void CommandChosenForTheSelectedButtonIsAddedAndListed()
        {
            window.Call("CreateNewProject");
            window.Call("UpdateMainForm");
            SCDesigner.App.SCControls.SCButton button = new SCDesigner.App.SCControls.SCButton { Id = Program.CurrentProject.Properties.CreateUniqueId() };
            Program.CurrentProject.ActivePage.AddControl(button, true);
            button.Select();
            Program.CurrentProject.FocusedItem = button;
            ListView commands = Field<ListView>(window.Main, "listViewCommands");
            // Reading Handle creates the list view's native window before the handler fills it.
            IntPtr handle = commands.Handle;
            Exception failure = null;
            // The handler shows the dialog modally and blocks this thread. A Windows Forms timer
            // still ticks inside that modal loop, so it can fill in and confirm the dialog.
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
            answer.Tick += delegate
            {
                TCCommandDialog dlg = Application.OpenForms.OfType<TCCommandDialog>().FirstOrDefault(f => f.Visible);
                // The tick can come before the dialog is visible, so it keeps polling until it is.
                if (dlg == null)
                    return;
                // The timer is stopped first, so a later tick cannot click the dialog a second
                // time.
                answer.Stop();
                try
                {
                    Field<ListBox>(dlg, "listCommands").SelectedItem = "SetDisplayBacklight";
                    Field<Button>(dlg, "btnOK").PerformClick();
                }
                catch (Exception x)
                {
                    // The exception is kept for the assertion after the handler returns. Closing
                    // the dialog ends the modal loop, so Invoke returns.
                    failure = x;
                    dlg.Close();
                }
            };
            answer.Start();
            // Invoke returns only once the dialog has closed.
            typeof(Main2005).GetMethod("toolbarBtnAddCommand_ExecuteCommand", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window.Main, new object[] { null, null });
            answer.Dispose();
            Assert.Null(failure);
            Assert.Equal("SetDisplayBacklight", Assert.Single(button.Commands).Name);
            Assert.Equal("SetDisplayBacklight", Assert.Single(commands.Items.Cast<ListViewItem>()).Text);
        }

        /// <summary>
        /// A list parameter (the value type of a KNX group write) is chosen from the choices of the
        /// device's command; the command keeps the one chosen and shows it again when edited.
        /// </summary>
        [Fact]
        public void ListParameterIsChosenFromTheChoicesOfTheDevicesCommand()
        {
            window.Call("CreateNewProject");
            DeviceSiemensN148 knx = new DeviceSiemensN148("KNX", null, 13);
            Program.CurrentProject.InsertDevice(knx, Program.CurrentProject.Devices.Count, false);
            List<CommandTrigger> triggers = new List<CommandTrigger>() { CommandTrigger.ON_CLICK };
            IxvaraCommand chosen;
            using (TCCommandDialog dlg = new TCCommandDialog(ObjectType.Button, triggers, knx))
            {
                Field<ListBox>(dlg, "listCommands").SelectedItem = "GroupAddressWrite";
                ComboBox valueType = (ComboBox)Field<List<Control>>(dlg, "parameterBoxes")[1];
                // The choices come from the device's command, in this order.
                Assert.Equal(new[] { "1 Bit", "3 Bit", "1 Byte", "2 Byte", "String" }, valueType.Items.Cast<string>());
                valueType.SelectedItem = "2 Byte";
                // A null sender is accepted by this handler.
                dlg.GetType().GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, new object[] { null, EventArgs.Empty });
                // The command is taken before the dialog is disposed, so it can be used after the
                // using block.
                chosen = dlg.Command;
            }
            Assert.Equal("2 Byte", chosen.Parameters[1].Value);
            // Passing the command opens the dialog to edit it, so the earlier choice must show
            // again.
            using (TCCommandDialog dlg = new TCCommandDialog(ObjectType.Button, triggers, knx, chosen))
            {
                Assert.Equal("2 Byte", Field<List<Control>>(dlg, "parameterBoxes")[1].Text);
            }
        }
    }
}
