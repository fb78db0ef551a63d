using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SCDesigner.App.AppCode;
using SCDesigner.App.TCForms;
using SCDesigner.Tests.Designer002;
using SharedLibrary.Code.Properties;
using Xunit;
using static SCDesigner.Tests.Designer002.ProgramReflection;

namespace SCDesigner.Tests.Import001
{
    /// <summary>
    /// The 001 designer's import of a project the 002 program saved (.tpd). The 002 program saves
    /// it in a domain of its own; the 001 program opens it in a domain based in its own folder, as
    /// the user runs it (scdesigner.exe beside SCDesigner.exe), through the main window's Open.
    /// </summary>
    [Collection("Program002")]
    public class ImportTests
    {
        static AppDomain Domain(string program)
        {
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = Path.GetDirectoryName(program);
            return AppDomain.CreateDomain(Path.GetFileName(program), null, setup);
        }

        static T Create<T>(AppDomain domain)
        {
            return (T)domain.CreateInstanceFromAndUnwrap(new Uri(typeof(T).Assembly.CodeBase).LocalPath, typeof(T).FullName);
        }

        [Fact]
        public void ProjectSavedBy002IsImportedWithPagesAndElements()
        {
            string program002 = ProjectFileTests.ProgramPath();
            string program001 = program002.Replace(Path.Combine("002_scdesigner", "bin"), Path.Combine("001_SCDesigner", "bin"))
                .Replace("scdesigner.exe", "SCDesigner.exe");
            string dir = Path.Combine(Path.GetTempPath(), "import001_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string tpd = Path.Combine(dir, "Old.tpd");
            AppDomain domain002 = Domain(program002), domain001 = Domain(program001);
            try
            {
                string[] saved = Create<SaveRunner002>(domain002).Save(program002, tpd);
                Assert.Equal(new[] { "pages: 2", "page Page", "Label label_0", "Button button_0", "page Page" },
                    Array.ConvertAll(saved, l => string.Join(" ", l.Split(' '), 0, Math.Min(2, l.Split(' ').Length))));
                string[] imported = Create<ImportRunner001>(domain001).Import(tpd);
                Assert.Equal(saved, imported);
            }
            finally
            {
                AppDomain.Unload(domain002);
                AppDomain.Unload(domain001);
                Directory.Delete(dir, true);
            }
        }
    }

    /// <summary>
    /// In the 002 program: New project, a button and a label from the toolbar onto the first page,
    /// a second page, Save. Reports the pages and elements as saved.
    /// </summary>
    public class SaveRunner002 : MarshalByRefObject
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        public string[] Save(string programPath, string tpdPath)
        {
            Type form = Assembly.Load(File.ReadAllBytes(programPath)).GetType("scdesigner.SCDesigner");
            object app = Activator.CreateInstance(form, new object[] { new string[0] });
            form.GetField("App", All).SetValue(null, app);
            IntPtr handle = ((Form)app).Handle;
            try
            {
                form.GetMethod("ProjectNew", All).Invoke(app, new object[] { false });
                object project = Get(form, "Project");
                Control page0 = (Control)((Array)Get(project, "Pages")).GetValue(0);
                MethodInfo add = form.GetMethod("AddObjectFromToolBar", All);
                ToolStripButton button = (ToolStripButton)Get(app, "tb_button_button"), text = (ToolStripButton)Get(app, "tb_button_text");
                button.Checked = true;
                add.Invoke(app, new object[] { page0, new System.Drawing.Point(40, 30) });
                button.Checked = false;
                text.Checked = true;
                add.Invoke(app, new object[] { page0, new System.Drawing.Point(200, 120) });
                text.Checked = false;
                // the event that closes the program on the panel, which Save asks every project for
                object programClose = form.GetField("ProgramClose", All).GetValue(null);
                object close = programClose.GetType().GetMethod("Clone").Invoke(programClose, null);
                Array events = Array.CreateInstance(close.GetType(), 1);
                events.SetValue(close, 0);
                page0.Controls[0].GetType().GetField("events", All).SetValue(page0.Controls[0], events);
                form.GetMethod("PageInsert", All, null, Type.EmptyTypes, null).Invoke(app, null);
                project.GetType().GetField("FileName").SetValue(project, tpdPath);
                form.GetMethod("ProjectSave", All).Invoke(app, new object[] { false });

                List<string> seen = new List<string>();
                Array pages = (Array)Get(project, "Pages");
                seen.Add("pages: " + pages.Length);
                foreach (Control page in pages)
                {
                    seen.Add("page " + Get(page, "Name") + " " + page.Size);
                    foreach (Control o in (Array)page.GetType().GetMethod("GetObjects", Type.EmptyTypes).Invoke(page, null))
                        seen.Add(Get(o, "Type") + " " + Get(o, "Name") + " '" + Get(o, "Text") + "' " + o.Location);
                }
                return seen.ToArray();
            }
            finally
            {
                form.GetField("App", All).SetValue(null, null);
                ((IDisposable)app).Dispose();
            }
        }
    }

    /// <summary>
    /// In the 001 program: the main window set up as Program.Main sets it up opens the .tpd (the
    /// File menu's Import and Open both end in OpenProject), which imports it on a worker thread and
    /// takes the result on the window's thread. Reports the pages and elements that arrived.
    /// </summary>
    public class ImportRunner001 : MarshalByRefObject
    {
        public string[] Import(string tpdPath)
        {
            if (Program.Settings == null)
                Program.Settings = DesignerSettings.Load();
            Main2005 main = new Main2005("");
            Program.MainApplication = main;
            IntPtr handle = main.Handle;
            try
            {
                DesignerProject before = Program.CurrentProject;
                main.OpenProject(tpdPath, false);
                DateTime end = DateTime.Now.AddSeconds(60);
                // the window is not pumped while the worker reads the old project: drawing of
                // both threads at once can break the native graphics library here
                FieldInfo result = typeof(Main2005).GetField("importedProject", BindingFlags.NonPublic | BindingFlags.Static);
                while (result.GetValue(null) == null && DateTime.Now < end)
                    System.Threading.Thread.Sleep(20);
                System.Threading.Thread.Sleep(200);
                while (Program.CurrentProject == before && DateTime.Now < end)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                List<string> seen = new List<string>();
                if (Program.CurrentProject == before)
                    return new[] { "nothing imported" };
                seen.Add("pages: " + Program.CurrentProject.Pages.Count);
                foreach (PageProperties page in Program.CurrentProject.Pages)
                {
                    seen.Add("page " + page.Name + " " + page.Size);
                    foreach (ControlProperties c in page.Controls)
                        seen.Add(c.ObjectType + " " + c.Name + " '" + c.Text + "' " + c.RealLocation);
                }
                return seen.ToArray();
            }
            finally
            {
                main.Dispose();
            }
        }
    }
}
