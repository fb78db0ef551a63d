// Builds once the 001 program compiles as a whole (see the Compile Remove list of SCDesigner.csproj):
// until then DESIGNER001 is not defined and this file is empty.
#if DESIGNER001
using System;
using System.IO;
using System.Reflection;
using SCDesigner.App.AppCode;
using SCDesigner.App.TCForms;
using Xunit;

namespace SCDesigner.Tests.Designer001
{
    /// <summary>
    /// The file jobs of the main window: a new project, a page added, the project saved as .tcp
    /// and opened again, each through the main window's own methods.
    /// </summary>
    public class ProjectFileTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "prog001-" + Guid.NewGuid().ToString("N"));

        public ProjectFileTests()
        {
            Directory.CreateDirectory(dir);
            if (Program.Settings == null)
                Program.Settings = DesignerSettings.Load();
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private static void Call(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null,
                Array.ConvertAll(args, a => a.GetType()), null).Invoke(target, args);
        }

        [Fact]
        public void NewProjectWithAddedPageIsSavedAndOpenedAgain()
        {
            using (Main2005 main = new Main2005(""))
            {
                Program.MainApplication = main;
                Call(main, "CreateNewProject");
                Assert.Single(Program.CurrentProject.Pages);

                Call(main, "AddNewPage", false);
                Assert.Equal(2, Program.CurrentProject.Pages.Count);
                string secondPage = Program.CurrentProject.Pages[1].Name;
                Assert.NotEqual(Program.CurrentProject.Pages[0].Name, secondPage);

                string file = Path.Combine(dir, "Saved.tcp");
                Program.CurrentProject.Properties.FileName = file;
                Assert.True(main.SaveProject(false));
                Assert.True(File.Exists(file));
                Assert.Contains(file, Program.Settings.MRU);

                Call(main, "CreateNewProject");
                Assert.Single(Program.CurrentProject.Pages);

                main.OpenProject(file, false);
                Assert.Equal(2, Program.CurrentProject.Pages.Count);
                Assert.Equal(secondPage, Program.CurrentProject.Pages[1].Name);
                Assert.Equal(file, Program.CurrentProject.Properties.FileName);
            }
        }
    }
}
#endif
