using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using SCDesigner.App.AppCode;
using SCDesigner.App.TCForms;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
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
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly MainWindowFixture window;
        private readonly List<Exception> failures = new List<Exception>();

        public DialogJobsTests(MainWindowFixture window)
        {
            this.window = window;
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, All).GetValue(o);
        }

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
                        timer.Stop();
                        timer.Dispose();
                        try
                        {
                            act((T)f);
                        }
                        catch (Exception x)
                        {
                            failures.Add(x);
                            f.DialogResult = DialogResult.Cancel;
                        }
                        return;
                    }
                }
            };
            timer.Start();
        }

        private void Run(string handler, params object[] args)
        {
            typeof(Main2005).GetMethod(handler, All).Invoke(window.Main, args);
            if (failures.Count > 0)
                throw new AggregateException(failures);
        }

        [Fact]
        public void TimerAddedToTheProjectRunsTheCommandChosenForIt()
        {
            window.Call("CreateNewProject");
            WhenShown<TCCommandListDialog>(list =>
            {
                Field<TextBox>(list, "txtName").Text = "Lights";
                Field<NumericUpDown>(list, "numericValue").Value = 500;
                WhenShown<TCCommandDialog>(dlg =>
                {
                    Field<ListBox>(dlg, "listCommands").SelectedItem = "SetDisplayBacklight";
                    Field<List<TextBox>>(dlg, "parameterBoxes")[0].Text = "40";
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
            Assert.Equal(CommandTrigger.TimerTriggered, command.Trigger);
            Assert.Equal(40, command.Parameters[0].Value);
        }

        [Fact]
        public void ProgramOptionsAreSavedAndReadBack()
        {
            DesignerSettings s = Program.Settings;
            int oldInterval = s.BackupInterval;
            string oldPort = s.NetworkServerPort;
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

                SCDesigner.Properties.Settings.Default.Reload();
                DesignerSettings read = DesignerSettings.Load();
                Assert.Equal(interval, read.BackupInterval);
                Assert.Equal("4061", read.NetworkServerPort);
            }
            finally
            {
                s.BackupInterval = oldInterval;
                s.NetworkServerPort = oldPort;
                s.Save();
            }
        }
    }
}
