using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SCDesigner.App.TCForms;
using Xunit;

namespace SCDesigner.Tests.Designer001
{
    /// <summary>The main window's own commands, run through their handlers as the menus run them.</summary>
    [Collection("Main window")]
    public class MainWindowTests
    {
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly MainWindowFixture window;

        public MainWindowTests(MainWindowFixture window)
        {
            this.window = window;
        }

        private T Field<T>(string name)
        {
            return (T)typeof(Main2005).GetField(name, All).GetValue(window.Main);
        }

        /// <summary>Runs a command handler as its menu entry or button does.</summary>
        private void Run(string handler)
        {
            typeof(Main2005).GetMethod(handler, All).Invoke(window.Main, new object[] { null, null });
        }

        [Fact]
        public void ResetLayoutOpensTheClosedPanesAgain()
        {
            // The program's folder, where the default layouts ship (the test host starts elsewhere).
            Program.PATH = System.AppDomain.CurrentDomain.BaseDirectory;
            window.Call("CreateNewProject");
            Field<BCGSoft.ControlBars.DockingPane>("panePages").Close();
            Field<BCGSoft.ControlBars.DockingPane>("paneProperties").Close();

            Run("AutoAllignWindows_OnExecuteCommand");

            string state = Path.GetTempFileName();
            Field<BCGSoft.ControlBars.DockManager>("dockManager1").SaveStateToFile(state);
            string saved = File.ReadAllText(state);
            File.Delete(state);
            Assert.Contains("panePages", saved);
            Assert.DoesNotContain("Visible=\"false\"", saved);
        }

        [Fact]
        public void CustomizeFromAToolbarsContextMenuOpensTheToolbarList()
        {
            string shown = null;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Modal)
                    {
                        timer.Stop();
                        shown = f.Text;
                        f.Close();
                        return;
                    }
            };
            timer.Start();
            Field<BCGSoft.ControlBars.Toolbar>("toolbarStandard").ContextMenuStrip.Items[0].PerformClick();
            timer.Dispose();
            Assert.Equal("Customize", shown);
        }
    }
}
