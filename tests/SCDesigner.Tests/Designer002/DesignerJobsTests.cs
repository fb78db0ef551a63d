using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using SCDesigner.Tests.Misc002;
using Xunit;
using static SCDesigner.Tests.Designer002.ProgramReflection;

namespace SCDesigner.Tests.Designer002
{
    /// <summary>
    /// Jobs of the 002 designer's window: closing it, objects inserted from the toolbar, the
    /// template list. They run in the program's own domain (see ProjectFileTests).
    /// </summary>
    [Collection("Program002")]
    public class DesignerJobsTests
    {
        /// <summary>
        /// Each test gets a fresh runner inside the program's domain. Only string arrays come back
        /// across the domain boundary.
        /// </summary>
        static DesignerRunner Runner()
        {
            return ProjectFileTests.RunInProgramDomain<DesignerRunner>();
        }

        [Fact]
        public void ClosingWritesRecentFilesAndModeAndClearsTheStartMark()
        {
            Assert.Equal(new[] {
                "closed: no error",
                "on disk: MRU0 /tmp/recent.tpd, Mode 0, start mark: False",
            }, Runner().Close(ProjectFileTests.ProgramPath()));
        }

        [Fact]
        public void ButtonInsertedAndClickedAtOnceIsSelected()
        {
            Assert.Equal(new[] {
                "selected: True, listed: True",
            }, Runner().InsertAndClick(ProjectFileTests.ProgramPath()));
        }

        [Fact]
        public void TextFieldAndWebBrowserPaintOnceAndTheBrowserShowsInViewMode()
        {
            Assert.Equal(new[] {
                "text field repaints asked by its paint: 0",
                "web browser in view mode: browser at 1,1 inside the frame",
            }, Runner().Paint(ProjectFileTests.ProgramPath()));
        }

        [Fact]
        public void OpenKeepsTheChangedProjectWhenItsSaveIsCancelled()
        {
            string file = Path.GetTempFileName();
            try
            {
                Assert.Equal(new[] {
                    "dialog: message, answered Yes",
                    "dialog: file, cancelled",
                    "opened: False, pages: 2, changed: True",
                }, Runner().OpenAfterCancelledSave(ProjectFileTests.ProgramPath(), file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void NewTemplateIsListedAtOnceAndTteOfItsNameIsRefused()
        {
            string file = Path.Combine(Path.GetTempPath(), "template_" + Guid.NewGuid().ToString("N") + ".tte");
            try
            {
                Assert.Equal(new[] {
                    "listed after new: template_0",
                    "dialog: file chosen",
                    "dialog: message",
                    "templates after loading its file: 1",
                }, Runner().Templates(ProjectFileTests.ProgramPath(), file));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }

    /// <summary>
    /// Derives from MarshalByRefObject, so the test domain calls it through a proxy while its work
    /// runs in the program's domain.
    /// </summary>
    public class DesignerRunner : MarshalByRefObject
    {
        /// <summary>
        /// Static members are included because App, Project, Settings and SoftwareUpdate are static
        /// fields of the designer form.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        Type form;
        Form app;
        object page;

        void Start(string programPath)
        {
            form = Assembly.LoadFrom(programPath).GetType("scdesigner.SCDesigner");
            // The constructor takes the command-line arguments; none are given here.
            app = (Form)Activator.CreateInstance(form, new object[] { new string[0] });
            // The static App points at this window until Stop clears it.
            form.GetField("App", All).SetValue(null, app);
            // Reading Handle creates the window handle without showing the window.
            IntPtr handle = app.Handle;
            Mode(0);
            Call(app, "ProjectNew", false);
            // All inserts go onto page 0 of the new project.
            page = ((Array)Get(Get(form, "Project"), "Pages")).GetValue(0);
        }

        /// <summary>The designer's mode: 0 edit, 1 view.</summary>
        void Mode(int mode)
        {
            // Mode is an enum of the program, so the int is converted through the property's own
            // type.
            Set(app, "Mode", Enum.ToObject(Get(app, "Mode").GetType(), mode));
        }

        void Stop()
        {
            // Cleared before Dispose, so App never refers to a disposed window.
            form.GetField("App", All).SetValue(null, null);
            app.Dispose();
        }

        /// <summary>A click on the page with a toolbar tool, as the user inserts an object.</summary>
        Control Insert(string tool, int x, int y)
        {
            ToolStripButton button = (ToolStripButton)Get(app, tool);
            // The tool is checked as a toolbar click leaves it, and unchecked at the end so the
            // next insert starts clear.
            button.Checked = true;
            Call(app, "AddObjectFromToolBar", page, new Point(x, y));
            // The new object is taken as Controls[0], so the newest object must stand first among
            // the page's controls.
            Control inserted = ((Control)page).Controls[0];
            Call(app, "page_MouseUp", page, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            // The finishing tick is called directly instead of waiting for the timer.
            Call(app, "timer_timer_finalize_objectadd_Tick", null, EventArgs.Empty);
            button.Checked = false;
            return inserted;
        }

        /// <summary>
        /// Mono keeps the registry in files, which the next start reads: the values closing
        /// leaves there.
        /// </summary>
        public string[] Close(string programPath)
        {
            List<string> seen = new List<string>();
            Start(programPath);
            form.GetField("SoftwareUpdate", All).SetValue(null, true); // closing ends the process otherwise
            // The project is marked unchanged, so closing finds nothing unsaved to ask about.
            Set(Get(form, "Project"), "Invalidated", false);
            Set(Get(form, "Settings"), "MRU", new string[] { "/tmp/recent.tpd" });
            // The start mark is set beforehand so its removal on closing can be seen.
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\AV Daldetor\IxvaraDesigner2").SetValue("DesignerStarted", true);
            try
            {
                Call(app, "SCDesigner_FormClosing", app, new FormClosingEventArgs(CloseReason.UserClosing, false));
                seen.Add("closed: no error");
            }
            catch (TargetInvocationException e)
            {
                // Failures inside an invoked handler arrive wrapped in TargetInvocationException;
                // the inner type is recorded.
                seen.Add("closed: " + e.InnerException.GetType().Name);
            }
            XmlDocument values = new XmlDocument();
            // Read from Mono's registry file under the home folder, with the key path in lower
            // case, to check what closing wrote to disk.
            values.Load(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".mono/registry/CurrentUser/software/av daldetor/ixvaradesigner2/values.xml"));
            // Gives null for a value that is absent, so "start mark: False" means the value was
            // removed.
            Func<string, string> value = name => values.SelectSingleNode("/values/value[@name='" + name + "']")?.InnerText;
            seen.Add("on disk: MRU0 " + value("MRU0") + ", Mode " + value("Mode") + ", start mark: " + (value("DesignerStarted") != null));
            return seen.ToArray();
        }

        public string[] InsertAndClick(string programPath)
        {
            Start(programPath);
            try
            {
                Control button = Insert("tb_button_button", 40, 30);
                Call(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                ListViewItem item = (ListViewItem)Get(button, "ListViewItem");
                return new[] { "selected: " + Get(button, "Selected") + ", listed: " + ((ListView)Get(app, "project_pool")).Items.Contains(item) };
            }
            catch (TargetInvocationException e)
            {
                return new[] { e.InnerException.GetType().Name };
            }
            finally
            {
                Stop();
            }
        }

        public string[] Paint(string programPath)
        {
            List<string> seen = new List<string>();
            Start(programPath);
            try
            {
                Control field = Insert("tb_button_textfield", 20, 20);
                IntPtr handle = field.Handle;
                // The first paint settles the field. Only invalidations asked for by the second
                // paint are counted, and 0 means a paint does not call for another paint.
                JobsRunner.Paint(field);
                int asked = 0;
                field.Invalidated += delegate { asked++; };
                JobsRunner.Paint(field);
                seen.Add("text field repaints asked by its paint: " + asked);

                Control web = Insert("tb_button_webbrowser", 20, 80);
                JobsRunner.Paint(web);
                Mode(1);
                JobsRunner.Paint(web);
                Control browser = (Control)Get(web, "Browser");
                // In view mode the browser should sit at 1,1 and be 2 pixels smaller each way,
                // e.g. a frame of 100×50 holds a 98×48 browser.
                seen.Add("web browser in view mode: browser at " + browser.Left + "," + browser.Top + (browser.Size == web.Size - new Size(2, 2) ? " inside the frame" : " " + browser.Size));
            }
            catch (TargetInvocationException e)
            {
                seen.Add(e.InnerException.GetType().Name);
            }
            finally
            {
                Stop();
            }
            return seen.ToArray();
        }

        /// <summary>
        /// A page inserted into the new project, then File > Open: the question to save is
        /// answered Yes and the save dialog cancelled.
        /// </summary>
        public string[] OpenAfterCancelledSave(string programPath, string file)
        {
            List<string> seen = new List<string>();
            Start(programPath);
            Timer dialogs = new Timer();
            try
            {
                Call(app, "PageInsert");
                // The tick runs inside the modal loops that ProjectOpen opens, and it answers one
                // window per tick.
                dialogs.Interval = 1000;
                dialogs.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms)
                    {
                        if (open == app) continue;
                        // the save dialog has a box for the file name, a message box none
                        List<Control> all = new List<Control> { open };
                        for (int i = 0; i < all.Count; i++) foreach (Control c in all[i].Controls) all.Add(c);
                        if (!all.Exists(c => c is ComboBox))
                        {
                            seen.Add("dialog: message, answered Yes");
                            // Setting DialogResult before Close makes that value the dialog's
                            // answer.
                            open.DialogResult = DialogResult.Yes;
                        }
                        else
                        {
                            seen.Add("dialog: file, cancelled");
                            open.DialogResult = DialogResult.Cancel;
                        }
                        open.Close();
                        break;
                    }
                };
                dialogs.Start();
                object opened = Call(app, "ProjectOpen", file, false);
                object project = Get(form, "Project");
                // Expected outcome: not opened, both pages kept (the new project's page and the
                // inserted one), and the project still marked changed.
                seen.Add("opened: " + opened + ", pages: " + ((Array)Get(project, "Pages")).Length + ", changed: " + Get(project, "Invalidated"));
            }
            finally
            {
                dialogs.Dispose();
                Stop();
            }
            return seen.ToArray();
        }

        /// <summary>
        /// Templates > New, the template saved to a file, and the file loaded with the list's
        /// Load button; the open dialog and the message are answered as the user does.
        /// </summary>
        public string[] Templates(string programPath, string file)
        {
            List<string> seen = new List<string>();
            Start(programPath);
            Timer dialogs = new Timer();
            try
            {
                Call(app, "TemplateNew");
                ListView list = (ListView)Get(app, "template_pool");
                seen.Add("listed after new: " + (list.Items.Count > 0 ? list.Items[0].Text : "nothing"));
                object project = Get(form, "Project");
                Call(app, "TemplateSerialize", ((Array)Get(project, "Templates")).GetValue(0), file);

                dialogs.Interval = 1000;
                dialogs.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms)
                    {
                        if (open == app) continue;
                        List<Control> all = new List<Control> { open };
                        for (int i = 0; i < all.Count; i++) foreach (Control c in all[i].Controls) all.Add(c);
                        // The open dialog is recognised by its editable combo box and its Open
                        // button. Any other window is taken to be the message and is closed.
                        ComboBox name = (ComboBox)all.Find(c => c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown);
                        Button choose = (Button)all.Find(c => c is Button && c.Text == "Open");
                        if (name != null && choose != null)
                        {
                            name.Text = file;
                            seen.Add("dialog: file chosen");
                            choose.PerformClick();
                        }
                        else
                        {
                            seen.Add("dialog: message");
                            open.Close();
                        }
                        break;
                    }
                };
                dialogs.Start();
                ToolBarButton load = (ToolBarButton)Get(app, "tb_button_template_load");
                // Raised as a toolbar click, with the button's toolbar as the sender.
                Call(app, "toolbar_templates_ButtonClick", load.Parent, new ToolBarButtonClickEventArgs(load));
                // 1 means loading the file added no second template.
                seen.Add("templates after loading its file: " + ((Array)Get(project, "Templates")).Length);
            }
            finally
            {
                dialogs.Dispose();
                Stop();
            }
            return seen.ToArray();
        }
    }
}
