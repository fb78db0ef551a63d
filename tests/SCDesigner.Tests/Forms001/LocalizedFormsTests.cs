using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using SCDesigner.App.AppCode;
using SCDesigner.App.SCControls;
using SCDesigner.App.TCControls;
using SCDesigner.App.TCControls.PropertiesUI;
using SCDesigner.App.TCForms;
using SCDesigner.IPhone;
using SCDesigner.Tests.Designer001;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Devices;
using Xunit;

namespace SCDesigner.Tests.Forms001
{
    /// <summary>
    /// Every localized form and control of the designer, and the dialogs its menus open, built with
    /// the arguments the program hands them: each finds its layout and pictures in its resources.
    /// </summary>
    [Collection("Main window")]
    public class LocalizedFormsTests
    {
        /// <summary>
        /// The main window is shared through the fixture; the collection keeps these tests from
        /// running alongside other main-window tests.
        /// </summary>
        private readonly MainWindowFixture window;

        public LocalizedFormsTests(MainWindowFixture window)
        {
            this.window = window;
        }

        [Fact]
        public void EveryFormAndDialogBuildsFromItsResources()
        {
            // A new project gives forms that read Program.CurrentProject a known state.
            window.Call("CreateNewProject");
            // The private method fills the device list; it is only called when the list is empty,
            // so repeated runs add nothing twice.
            if (Program.AdditionalDevices.Count == 0)
                typeof(Program).GetMethod("GenerateAdditionalDevices", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            DesignerProject project = Program.CurrentProject;
            // the property panels show the focused element
            var button = new SCButton { Id = project.Properties.CreateUniqueId() };
            project.ActivePage.AddControl(button, true);
            project.FocusedItem = button;

            // Each entry is a factory, so a constructor that throws is caught for that form alone
            // inside the loop below.
            var forms = new List<Func<Control>>
            {
                () => new BaseWindow(), () => new BugReport(), () => new CommandsControl(),
                () => new ControlPropertiesUI(new ControlPropertiesButton()),
                () => new ControlPropertiesButtonUI(new ControlPropertiesButton()),
                () => new ControlPropertiesMediaUI(new ControlPropertiesMedia()),
                () => new ControlPropertiesStatusbarUI(new ControlPropertiesStatusbar()),
                () => new ControlPropertiesTextfieldUI(new ControlPropertiesTextfield()),
                () => new ControlPropertiesWebbrowserUI(new ControlPropertiesWebbrowser()),
                () => new DecisionDialog("title", "text", "yes", "no", true),
                () => new DesignPropertiesButton(project.Design.TemplateButton),
                () => new DesignPropertiesChart(project.Design.TemplateChart),
                () => new DesignPropertiesMediafield(project.Design.TemplateMedia),
                () => new DesignWizard(project.Design), () => new DeviceWizard(),
                () => new DeviceManagerSingle(new IxvaraEntity(null)),
                () => new DriverEditDialog(new SerialDriver(), (DeviceUserDevice)Program.AdditionalDevices.Find(d => d is DeviceUserDevice).Clone()),
                () => new FindObjectDialog(new List<ObjectType> { ObjectType.Button }, -1),
                () => new IPhoneLicenseManager("0"), () => new IPhoneManager(new IxvaraEntity(null)),
                () => new JukeboxModule(), () => new MultipleRemoteUpdate(), () => new NewProjectDialog(),
                () => new SCPage(), () => new SplashScreen(), () => new TCIPSelector("127.0.0.1", "127.0.0.1"),
                () => new TCProjectPropertiesDialog(), () => new NorlaNia.App.TCForms.TCProjectWizard(),
                () => new TemplateSelector(), () => new UpdateManager(), () => new WaitCommandDialog(1000),
                () => new TCCommandDialog(ObjectType.Button, new List<CommandTrigger> { CommandTrigger.ON_CLICK }),
                () => new TCCommandListDialog(TCCommandListDialog.ElementType.Timer),
                () => new TCTemplateDialog(ObjectType.Button), () => new TCTemplateDialog("name", "author", "description"),
                () => new TCProgramOptionsDialog(), () => new TCAboutDialog(), () => new TCDriverOverview(),
                () => new SuggestionDialog(), () => new LicenseSupportDialog(), () => new DeviceConnectionManager(),
                () => new DriverCreateDialog(), () => new DriverCommandParameter(new List<string> { "VALUE" }),
                () => new DriverRetParameters(new List<string> { "VALUE" }),
                () => new VisiblityEditor("", "", IfClauseType.Equal),
                () => new CommandsConnectionAssistant(new List<IxvaraCommand>(), new ArrayList()),
                () => new TCStartupSelectDialog(),
            };
            // each device's settings control, as the device dialog builds it
            var names = new List<string>();
            // The names line up index by index with the forms: "#n" for the fixed entries, the
            // type name for each device entry.
            foreach (var f in forms) names.Add("#" + names.Count);
            // (a UPnP device has no settings control: the device dialog cannot edit one yet)
            foreach (IxvaraDevice device in Program.AdditionalDevices.FindAll(d => !(d is DeviceUPnP)))
            {
                // Each lambda gets its own loop variable, and the clone keeps the wizard from
                // changing the shared device.
                forms.Add(() => new DeviceWizard(device.Clone() as IxvaraDevice));
                names.Add(device.GetType().Name);
            }

            var failed = new List<string>();
            for (int i = 0; i < forms.Count; i++)
            {
                Func<Control> create = forms[i];
                try
                {
                    // CreateControl makes the handle and its children, so failures that only
                    // appear then are caught too; using disposes each form.
                    using (Control form = create())
                    {
                        form.CreateControl();
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions wrapped by reflection are unwrapped to their cause.
                    Exception e = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                    failed.Add(names[i] + " " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace);
                }
            }
            // Focus goes back to the page before the assert, so a failure still leaves the shared
            // project as the other tests expect.
            project.FocusedItem = project.ActivePage;
            // Every failure is reported together in one message.
            Assert.True(failed.Count == 0, string.Join("\n", failed));
        }
    }
}
