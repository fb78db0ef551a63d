using System;
using System.IO;
using System.Reflection;
using Xunit;
using static SCDesigner.Tests.Designer002.ProgramReflection;

namespace SCDesigner.Tests.Designer002
{
    /// <summary>
    /// The 002 program's assembly (scdesigner) and 001's (SCDesigner) have names that differ only
    /// in case, so they cannot be loaded side by side: the 002 jobs run in a domain of their own,
    /// based in the program's folder, and report what they saw.
    /// The program's forms run alone, not beside other tests.
    /// </summary>
    [Collection("Program002")]
    public class ProjectFileTests
    {
        internal static string ProgramPath()
        {
            // CodeBase, not Location: the test runner may run a shadow copy
            DirectoryInfo testDir = new DirectoryInfo(Path.GetDirectoryName(new Uri(typeof(ProjectFileTests).Assembly.CodeBase).LocalPath));
            string framework = testDir.Name, configuration = testDir.Parent.Name;
            DirectoryInfo root = testDir.Parent.Parent.Parent.Parent.Parent;
            return Path.Combine(root.FullName, "002_scdesigner", "bin", configuration, framework, "scdesigner.exe");
        }

        internal static T RunInProgramDomain<T>() where T : MarshalByRefObject
        {
            string program = ProgramPath();
            // The program's network links (multicast) stay on this machine.
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\AV Daldetor\\IxvaraDesigner2").SetValue("LastConnectToIP", "127.0.0.1");
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = Path.GetDirectoryName(program);
            AppDomain domain = AppDomain.CreateDomain("scdesigner", null, setup);
            return (T)domain.CreateInstanceFromAndUnwrap(new Uri(typeof(T).Assembly.CodeBase).LocalPath, typeof(T).FullName);
        }

        [Fact]
        public void NewProjectWithButtonAndPageIsSavedAndOpenedAgain()
        {
            string path = Path.Combine(Path.GetTempPath(), "designer002_" + Guid.NewGuid().ToString("N") + ".tpd");
            try
            {
                ProjectRunner runner = RunInProgramDomain<ProjectRunner>();
                string[] seen = runner.NewSaveOpen(ProgramPath(), path);
                Assert.Equal(new[] {
                    "pages after new: 1",
                    "added: SCButton",
                    "pages after insert: 2",
                    "saved: True",
                    "invalidated: False",
                    "opened: True",
                    "pages after open: 2",
                    "name after open: " + Path.GetFileNameWithoutExtension(path),
                    "button after open: same name, same place, close event 153",
                }, seen);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// A project file that holds an object of a type no project holds (here a Version as the
        /// value of a variable) is not opened: the open ends in the error a broken file gets.
        /// </summary>
        [Fact]
        public void ProjectHoldingATypeNoProjectHoldsIsNotOpened()
        {
            string path = Path.Combine(Path.GetTempPath(), "designer002_" + Guid.NewGuid().ToString("N") + ".tpd");
            try
            {
                ProjectRunner runner = RunInProgramDomain<ProjectRunner>();
                Assert.Equal(new[] {
                    "saved: True",
                    "opened: False",
                    "message: The file could not be opened.",
                    "variables after open: 0",
                }, runner.OpenProjectHoldingAVersion(ProgramPath(), path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>A template file that holds an object of a type no template holds is not read.</summary>
        [Fact]
        public void TemplateHoldingATypeNoTemplateHoldsIsNotRead()
        {
            string path = Path.Combine(Path.GetTempPath(), "designer002_" + Guid.NewGuid().ToString("N") + ".tte");
            try
            {
                ProjectRunner runner = RunInProgramDomain<ProjectRunner>();
                Assert.Equal(new[] { "read: SerializationException" }, runner.ReadTemplateHoldingAVersion(ProgramPath(), path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void CopiedButtonIsPastedOntoAnotherPage()
        {
            ProjectRunner runner = RunInProgramDomain<ProjectRunner>();
            Assert.Equal(new[] {
                "paste enabled after copy: True",
                "page 1 after paste: SCButton button_00",
                "page 0 keeps: button_0",
                "buttons listed: button_00",
            }, runner.CopyPasteOntoNewPage(ProgramPath()));
        }
        [Fact]
        public void PageNamedLikeAnotherIsDeletedWithItsTab()
        {
            ProjectRunner runner = RunInProgramDomain<ProjectRunner>();
            Assert.Equal(new[] { "pages: 2, tabs: 2" }, runner.DeletePageNamedLikeAnother(ProgramPath()));
        }
    }

    [CollectionDefinition("Program002", DisableParallelization = true)]
    public class Program002Collection
    {
    }

    /// <summary>
    /// Runs the user's steps through the form's own methods: New project, a button from the
    /// toolbar clicked onto the page, a new page, Save, Open; Copy and Paste.
    /// </summary>
    public class ProjectRunner : MarshalByRefObject
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        Type form;
        object app;

        object Call(string method, params object[] args)
        {
            foreach (MethodInfo m in form.GetMethods(All))
            {
                if (m.Name == method && m.GetParameters().Length == args.Length)
                    return m.Invoke(m.IsStatic ? null : app, args);
            }
            throw new MissingMethodException(method);
        }

        void Start(string programPath)
        {
            Assembly program = Assembly.LoadFrom(programPath);
            form = program.GetType("scdesigner.SCDesigner");
            app = Activator.CreateInstance(form, new object[] { new string[0] });
            form.GetField("App", All).SetValue(null, app);
            // the form hands work to its window (BeginInvoke), so it needs its handle
            System.IntPtr handle = ((System.Windows.Forms.Form)app).Handle;
        }

        /// <summary>A new project with a button clicked onto its first page from the toolbar.</summary>
        System.Windows.Forms.Control NewProjectWithButton(out object project, out object page0)
        {
            Call("ProjectNew", false);
            project = Get(form, "Project");
            ((System.Windows.Forms.ToolStripButton)Get(app, "tb_button_button")).Checked = true;
            page0 = ((Array)Get(project, "Pages")).GetValue(0);
            Call("AddObjectFromToolBar", page0, new System.Drawing.Point(40, 30));
            return ((System.Windows.Forms.Control)page0).Controls[0];
        }

        /// <summary>
        /// The button chosen in the object list, Edit/Copy, a new page, Edit/Paste.
        /// </summary>
        public string[] CopyPasteOntoNewPage(string programPath)
        {
            System.Collections.Generic.List<string> seen = new System.Collections.Generic.List<string>();
            Start(programPath);
            try
            {
                System.Windows.Forms.Control button = NewProjectWithButton(out object project, out object page0);
                // the mouse let go after the click, which lists the new button in the object list
                Call("page_MouseUp", page0, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 40, 30, 0));
                // the button chosen in the object list (which keeps a selection once it has its window)
                IntPtr list = ((System.Windows.Forms.Control)Get(app, "project_pool")).Handle;
                ((System.Windows.Forms.ListViewItem)Get(button, "ListViewItem")).Selected = true;
                Call("mi_copy_Click", null, EventArgs.Empty);
                seen.Add("paste enabled after copy: " + ((System.Windows.Forms.ToolStripMenuItem)Get(app, "mi_paste")).Enabled);
                Call("PageInsert");
                Call("mi_paste_Click", null, EventArgs.Empty);
                System.Windows.Forms.Control.ControlCollection page1 = ((System.Windows.Forms.Control)((Array)Get(project, "Pages")).GetValue(1)).Controls;
                foreach (System.Windows.Forms.Control pasted in page1)
                    seen.Add("page 1 after paste: " + pasted.GetType().Name + " " + Get(pasted, "Name"));
                foreach (System.Windows.Forms.Control kept in ((System.Windows.Forms.Control)page0).Controls)
                    seen.Add("page 0 keeps: " + Get(kept, "Name"));
                // the object list shows the rows of page 1 only (a group's first item is an empty placeholder)
                System.Windows.Forms.ListViewGroup buttons = ((System.Windows.Forms.ListView)Get(app, "project_pool")).Groups[0];
                foreach (System.Windows.Forms.ListViewItem row in buttons.Items)
                    if (row.Text != "") seen.Add("buttons listed: " + row.Text);
            }
            finally
            {
                // this domain stops serving the clipboard, which the next programs would wait for
                System.Windows.Forms.Clipboard.Clear();
                System.Windows.Forms.Clipboard.ContainsText();
                form.GetField("App", All).SetValue(null, null);
                ((IDisposable)app).Dispose();
            }
            return seen.ToArray();
        }

        /// <summary>Two pages inserted, the last named as the one before it, then Delete page on it.</summary>
        public string[] DeletePageNamedLikeAnother(string programPath)
        {
            System.Collections.Generic.List<string> seen = new System.Collections.Generic.List<string>();
            Start(programPath);
            try
            {
                Call("ProjectNew", false);
                object project = Get(form, "Project");
                Call("PageInsert");
                Call("PageInsert");
                Array pages = (Array)Get(project, "Pages");
                Set(pages.GetValue(2), "Name", Get(pages.GetValue(1), "Name"));
                Call("RemovePage");
                seen.Add("pages: " + ((Array)Get(project, "Pages")).Length + ", tabs: " + ((System.Windows.Forms.TabControl)Get(app, "project_pageselector")).TabPages.Count);
            }
            finally
            {
                form.GetField("App", All).SetValue(null, null);
                ((IDisposable)app).Dispose();
            }
            return seen.ToArray();
        }

        /// <summary>
        /// A new project with a variable whose value is a Version, saved and opened again; the
        /// message boxes shown are answered and the open's error is told.
        /// </summary>
        public string[] OpenProjectHoldingAVersion(string programPath, string tpdPath)
        {
            System.Collections.Generic.List<string> seen = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> messages = new System.Collections.Generic.List<string>();
            Start(programPath);
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer();
            answer.Interval = 100;
            answer.Tick += delegate
            {
                foreach (System.Windows.Forms.Form open in System.Windows.Forms.Application.OpenForms)
                {
                    if (open.GetType().Name.Contains("MessageBox") && open.Visible)
                    {
                        foreach (FieldInfo f in open.GetType().GetFields(All))
                            if (f.FieldType == typeof(string)) messages.Add((string)f.GetValue(open) ?? "");
                        open.DialogResult = System.Windows.Forms.DialogResult.OK;
                        return;
                    }
                }
            };
            answer.Start();
            try
            {
                Call("ProjectNew", false);
                object project = Get(form, "Project");
                object variable = Activator.CreateInstance(form.Assembly.GetType("scdesigner.SCSystemVariable"));
                Set(variable, "Name", "Version");
                Set(variable, "Value", new Version(1, 2));
                Array variables = Array.CreateInstance(variable.GetType(), 1);
                variables.SetValue(variable, 0);
                Set(project, "SystemVariables", variables);
                Set(project, "FileName", tpdPath);
                Call("ProjectSave", false);
                seen.Add("saved: " + File.Exists(tpdPath));

                messages.Clear();
                seen.Add("opened: " + Call("ProjectOpen", tpdPath, false));
                seen.Add("message: " + (messages.Find(m => m.Contains("\r\n")) ?? "none").Split('\r')[0]);
                seen.Add("variables after open: " + ((Array)Get(Get(form, "Project"), "SystemVariables") ?? new object[0]).Length);
            }
            finally
            {
                answer.Dispose();
                form.GetField("App", All).SetValue(null, null);
                ((IDisposable)app).Dispose();
            }
            return seen.ToArray();
        }

        /// <summary>
        /// A new template whose list entry's description carries a Version, saved and read again
        /// as Templates > Load and a dropped template file read it.
        /// </summary>
        public string[] ReadTemplateHoldingAVersion(string programPath, string ttePath)
        {
            System.Collections.Generic.List<string> seen = new System.Collections.Generic.List<string>();
            Start(programPath);
            try
            {
                Call("ProjectNew", false);
                Call("TemplateNew");
                Array templates = (Array)Get(Get(form, "Project"), "Templates");
                object template = templates.GetValue(templates.Length - 1);
                ((System.Windows.Forms.ListViewItem)Get(template, "ListViewItem")).SubItems[1].Tag = new Version(1, 2);
                Call("TemplateSerialize", template, ttePath);
                try { seen.Add("read: " + Call("TemplateDeserialize", ttePath)); }
                catch (TargetInvocationException e) { seen.Add("read: " + e.InnerException.GetType().Name); }
            }
            finally
            {
                form.GetField("App", All).SetValue(null, null);
                ((IDisposable)app).Dispose();
            }
            return seen.ToArray();
        }

        public string[] NewSaveOpen(string programPath, string tpdPath)
        {
            System.Collections.Generic.List<string> seen = new System.Collections.Generic.List<string>();
            Start(programPath);
            try
            {
                System.Windows.Forms.Control button = NewProjectWithButton(out object project, out object page0);
                seen.Add("pages after new: " + ((Array)Get(project, "Pages")).Length);
                seen.Add("added: " + button.GetType().Name);
                // the event that closes the program on the panel, which Save asks every project for
                object programClose = form.GetField("ProgramClose", All).GetValue(null);
                object close = programClose.GetType().GetMethod("Clone").Invoke(programClose, null);
                Array events = Array.CreateInstance(close.GetType(), 1);
                events.SetValue(close, 0);
                Set(button, "events", events);
                string name = button.Name;
                System.Drawing.Point location = button.Location;

                Call("PageInsert");
                seen.Add("pages after insert: " + ((Array)Get(project, "Pages")).Length);

                Set(project, "FileName", tpdPath);
                Call("ProjectSave", false);
                seen.Add("saved: " + File.Exists(tpdPath));
                seen.Add("invalidated: " + Get(project, "Invalidated"));

                seen.Add("opened: " + Call("ProjectOpen", tpdPath, false));
                project = Get(form, "Project");
                Array pages = (Array)Get(project, "Pages");
                seen.Add("pages after open: " + pages.Length);
                seen.Add("name after open: " + Get(project, "Name"));
                System.Windows.Forms.Control loaded = ((System.Windows.Forms.Control)pages.GetValue(0)).Controls[0];
                object loadedClose = ((Array)Get(loaded, "events")).GetValue(0);
                seen.Add("button after open: " + (loaded.Name == name ? "same name" : loaded.Name) + ", "
                    + (loaded.Location == location ? "same place" : loaded.Location.ToString()) + ", close event "
                    + ((byte[])Get(loadedClose, "Value"))[0]);
            }
            finally
            {
                form.GetField("App", All).SetValue(null, null);
                ((IDisposable)app).Dispose();
            }
            return seen.ToArray();
        }
    }
}
