using System.Reflection;
using SCDesigner.App.AppCode;
using SCDesigner.App.SCControls;
using SCDesigner.App.TCForms;
using Xunit;

namespace SCDesigner.Tests.Designer001
{
    /// <summary>
    /// One main window for the tests of this folder, set up as Program.Main sets it up (settings,
    /// main window, base devices); the program has one main window for its whole run.
    /// </summary>
    public class MainWindowFixture
    {
        public readonly Main2005 Main;

        public MainWindowFixture()
        {
            if (Program.Settings == null)
                Program.Settings = DesignerSettings.Load();
            Main = new Main2005("");
            Program.MainApplication = Main;
            if (Program.BaseDevices.Count == 0)
                typeof(Program).GetMethod("GenerateBaseDevices", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        /// <summary>A new project with a button on its page, the button selected as by a click.</summary>
        public SCButton NewButton()
        {
            Call("CreateNewProject");
            SCButton button = new SCButton { Id = Program.CurrentProject.Properties.CreateUniqueId() };
            Program.CurrentProject.ActivePage.AddControl(button, true);
            button.Selected = true;
            Program.CurrentProject.FocusedItem = button;
            return button;
        }

        /// <summary>Calls a method of the main window by name (also the private ones its menus call).</summary>
        public void Call(string method, params object[] args)
        {
            typeof(Main2005).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null,
                System.Array.ConvertAll(args, a => a.GetType()), null).Invoke(Main, args);
        }
    }

    [CollectionDefinition("Main window")]
    public class MainWindowCollection : ICollectionFixture<MainWindowFixture>
    {
    }
}
