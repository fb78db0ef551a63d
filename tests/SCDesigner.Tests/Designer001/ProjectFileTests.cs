using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SCDesigner.App.AppCode;
using SCDesigner.App.TCForms;
using SharedLibrary.Code;
using SharedLibrary.Components;
using Xunit;

namespace SCDesigner.Tests.Designer001
{
    /// <summary>
    /// The file jobs of the main window: a new project, a page added, the project saved as .tcp
    /// and opened again, each through the main window's own methods.
    /// </summary>
    [Collection("Main window")]
    public class ProjectFileTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "prog001-" + Guid.NewGuid().ToString("N"));
        private readonly MainWindowFixture window;

        public ProjectFileTests(MainWindowFixture window)
        {
            this.window = window;
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void NewProjectWithAddedPageIsSavedAndOpenedAgain()
        {
            Main2005 main = window.Main;
            window.Call("CreateNewProject");
            Assert.Single(Program.CurrentProject.Pages);

            window.Call("AddNewPage", false);
            Assert.Equal(2, Program.CurrentProject.Pages.Count);
            string secondPage = Program.CurrentProject.Pages[1].Name;
            Assert.NotEqual(Program.CurrentProject.Pages[0].Name, secondPage);

            string file = Path.Combine(dir, "Saved.tcp");
            Program.CurrentProject.Properties.FileName = file;
            Assert.True(main.SaveProject(false));
            Assert.True(File.Exists(file));
            Assert.Contains(file, Program.Settings.MRU);

            window.Call("CreateNewProject");
            Assert.Single(Program.CurrentProject.Pages);

            main.OpenProject(file, false);
            Assert.Equal(2, Program.CurrentProject.Pages.Count);
            Assert.Equal(secondPage, Program.CurrentProject.Pages[1].Name);
            Assert.Equal(file, Program.CurrentProject.Properties.FileName);
        }

        /// <summary>
        /// A project file that holds an object of a type no project holds (here a Version as the
        /// value of a variable) is not opened: the open ends in the error a broken file gets, and
        /// the project before stays.
        /// </summary>
        [Fact]
        public void ProjectHoldingATypeNoProjectHoldsIsNotOpened()
        {
            Main2005 main = window.Main;
            window.Call("CreateNewProject");
            Program.CurrentProject.Properties.SystemVariables.Add(new SystemVariable { Name = "Version", Value = new Version(1, 2) });
            string file = Path.Combine(dir, "Version.tcp");
            Program.CurrentProject.Properties.FileName = file;
            Assert.True(main.SaveProject(false));

            window.Call("CreateNewProject");
            List<string> messages = new List<string>();
            Timer answer = new Timer { Interval = 100 };
            answer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open.GetType().Name.Contains("MessageBox") && open.Visible)
                    {
                        messages.Add(string.Join(" ", open.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                            .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(open))));
                        open.DialogResult = DialogResult.OK;
                        return;
                    }
                }
            };
            answer.Start();
            try { main.OpenProject(file, false); }
            finally { answer.Dispose(); }

            Assert.NotEqual(file, Program.CurrentProject.Properties.FileName);
            Assert.DoesNotContain(Program.CurrentProject.Properties.SystemVariables, v => v.Name == "Version");
            Assert.Contains(RM.GetString("ERROR_OPEN"), messages.LastOrDefault() ?? "");
        }

        [Fact]
        public void RemovingAPageBeforeTheStartPageKeepsTheStartPage()
        {
            window.Call("CreateNewProject");
            window.Call("AddNewPage", false);
            window.Call("AddNewPage", false);
            Program.CurrentProject.Properties.StartPageIndex = 2;
            string startPage = Program.CurrentProject.Pages[2].Name;

            Assert.True(Program.CurrentProject.RemovePageAt(0, false, false));
            Assert.Equal(startPage, Program.CurrentProject.Pages[Program.CurrentProject.Properties.StartPageIndex].Name);
        }

        /// <summary>
        /// Export of project files into a folder named after the project, joined to the chosen
        /// folder as the main window's export menu joins it: the preview lands in that folder.
        /// </summary>
        [Fact]
        public void ExportedProjectFilesHoldThePreviewInTheirFolder()
        {
            window.Call("CreateNewProject");
            Assert.True(Program.CurrentProject.ProjectSaveInFolder(dir + "\\" + Program.CurrentProject.Name));
            Assert.True(File.Exists(Path.Combine(dir, Program.CurrentProject.Name, "preview.png")));
        }
    }
}
