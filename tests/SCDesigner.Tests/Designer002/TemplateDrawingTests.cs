using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static SCDesigner.Tests.Designer002.ProgramReflection;

namespace SCDesigner.Tests.Designer002
{
    /// <summary>
    /// Templates and designs made and saved with the 002 program, applied to objects and pages,
    /// and the pictures the program draws from them: the editor's own painting and the page
    /// image that export and print use.
    /// </summary>
    [Collection("Program002")]
    public class TemplateDrawingTests
    {
        /// <summary>
        /// Each job gets its own domain and a new temp folder, and the folder is removed with all
        /// its contents afterwards.
        /// </summary>
        static string[] Run(string job)
        {
            string dir = Path.Combine(Path.GetTempPath(), "designer002_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                TemplateRunner runner = ProjectFileTests.RunInProgramDomain<TemplateRunner>();
                // An exception in a job comes back as a line of the list, so it fails as a
                // mismatch in Assert.Equal.
                return runner.Run(ProjectFileTests.ProgramPath(), job, dir);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void TemplateSavedAndDroppedOnButtonDrawsItInEditorAndExport()
        {
            Assert.Equal(new[] {
                "template of the dropped button: orange",
                "editor: orange top, yellow border",
                "export: orange top, yellow border",
            }, Run("template"));
        }

        [Fact]
        public void DesignSavedAndReadGivesNewPageAndObjectsItsLook()
        {
            Assert.Equal(new[] {
                "design read: d_button",
                "new page: navy",
                "button: sky blue top, cyan border",
                "text field shows the page through: True",
            }, Run("design"));
        }

        [Fact]
        public void TemplateSavedAsDefaultServesNewProjects()
        {
            Assert.Equal(new[] {
                "default templates: orange_default",
                "dialog: scdesigner",
                "button in a new project: template orange_default, orange top",
            }, Run("default"));
        }

        [Fact]
        public void FaderKnobSitsOnItsTrackInEditorAndExport()
        {
            Assert.Equal(new[] {
                "editor: track under the knob",
                "export: knob where the editor draws it, track under the knob",
            }, Run("fader"));
        }

        [Fact]
        public void LabelTextIsDrawnWithoutTheKeyColourAtItsEdges()
        {
            Assert.Equal(new[] {
                "label pixels other than page and text colour: 0",
            }, Run("label"));
        }
    }

    public class TemplateRunner : MarshalByRefObject
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        Assembly program;
        Type form;
        object app;

        object Enum(string type, string value)
        {
            // The type is looked up in the program's scdesigner namespace. Enum.Parse throws on a
            // name the enum does not have.
            return System.Enum.Parse(program.GetType("scdesigner." + type), value);
        }

        /// <summary>An object clicked onto the page with a tool of the toolbar, at its default size.</summary>
        Control AddObject(object page, string tool, int x, int y)
        {
            ToolStripButton button = (ToolStripButton)Get(app, tool);
            button.Checked = true;
            // The page's controls are noted first so the new one can be found as the one not seen
            // before. The result is null when the click added nothing.
            List<Control> before = new List<Control>();
            foreach (Control c in ((Control)page).Controls) before.Add(c);
            Call(app, "AddObjectFromToolBar", page, new Point(x, y));
            Call(app, "page_MouseUp", page, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            // The tool is unchecked again, so the next AddObject acts only with its own tool.
            button.Checked = false;
            foreach (Control c in ((Control)page).Controls)
                if (!before.Contains(c)) return c;
            return null;
        }

        object NewTemplate(string kind, string name)
        {
            return Activator.CreateInstance(program.GetType("scdesigner.SCObjectTemplate"), Enum("ObjectType", kind), name);
        }

        Bitmap Export(object page)
        {
            // what File > Export page image saves
            return (Bitmap)Call(Get(form, "GraphicsGenerator"), "GeneratePreviewImage", page, null);
        }

        static Bitmap Editor(Control control)
        {
            // DrawToBitmap paints the control at its own size with its top-left at 0,0. Editor
            // pixels are therefore relative to the control, while Export pixels are in page
            // coordinates.
            Bitmap b = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(b, new Rectangle(0, 0, control.Width, control.Height));
            return b;
        }

        static bool Near(Color a, Color b)
        {
            // Each channel may differ by up to 23, to allow for gradients and smoothing. Orange
            // (255,165,0) is near (240,150,10) but not near (220,165,0).
            return Math.Abs(a.R - b.R) < 24 && Math.Abs(a.G - b.G) < 24 && Math.Abs(a.B - b.B) < 24;
        }

        /// <summary>The top of a box and its border, each by the colour it should have.</summary>
        static string Box(Bitmap b, Rectangle r, Color top, string topName, Color border, string borderName)
        {
            // the border's inside edge: the editor's selection frame covers its outer pixels
            Color t = b.GetPixel(r.X + r.Width / 2, r.Y + 5), e = b.GetPixel(r.X + 3, r.Y + r.Height / 2);
            // A colour that misses is written out in full, so the failed assertion shows what was
            // drawn.
            return (Near(t, top) ? topName : t.ToString()) + " top, " + (Near(e, border) ? borderName : e.ToString()) + " border";
        }

        public string[] Run(string programPath, string job, string dir)
        {
            List<string> seen = new List<string>();
            program = Assembly.LoadFrom(programPath);
            form = program.GetType("scdesigner.SCDesigner");
            app = Activator.CreateInstance(form, new object[] { new string[0] });
            form.GetField("App", All).SetValue(null, app);
            // The handle is read for the same reason as in ProjectRunner.Start.
            IntPtr handle = ((Form)app).Handle;
            try
            {
                Call(app, "ProjectNew", false);
                object project = Get(form, "Project");
                object page = ((Array)Get(project, "Pages")).GetValue(0);
                // An unknown job name does nothing and returns an empty list.
                switch (job)
                {
                    case "template": RunTemplate(seen, project, page, dir); break;
                    case "design": RunDesign(seen, project, dir); break;
                    case "default": RunDefault(seen, project, page); break;
                    case "fader": RunFader(seen, page); break;
                    case "label": RunLabel(seen, page); break;
                }
            }
            catch (Exception e)
            {
                // MethodInfo.Invoke wraps the program's exception in a TargetInvocationException,
                // so the inner one is reported.
                Exception inner = e.InnerException ?? e;
                seen.Add(inner.GetType().Name + ": " + inner.Message);
            }
            finally
            {
                form.GetField("App", All).SetValue(null, null);
                ((IDisposable)app).Dispose();
            }
            return seen.ToArray();
        }

        void RunTemplate(List<string> seen, object project, object page, string dir)
        {
            // Templates > New, coloured, then Templates > Save as a .tte file
            Call(app, "TemplateNew");
            Array templates = (Array)Get(project, "Templates");
            // The template TemplateNew adds is taken to be the last in the project's list.
            object template = templates.GetValue(templates.Length - 1);
            Set(template, "Type", Enum("ObjectType", "Button"));
            Set(template, "BackColor1_Normal", Color.Orange);
            Set(template, "BackColor2_Normal", Color.DarkRed);
            Set(template, "Border_Normal", Color.Yellow);
            Set(template, "BorderWidth", 8);
            string file = Path.Combine(dir, "orange.tte");
            Call(app, "TemplateSerialize", template, file);

            // the file dropped onto a button of the page
            Control button = AddObject(page, "tb_button_button", 20, 20);
            // FileNameW is the Windows format for dropped file names, so the button gets the drop
            // the way a file from the shell arrives.
            DataObject data = new DataObject("FileNameW", new string[] { file });
            Call(button, "object_DragDrop", button, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.Copy));
            object applied = Get(button, "Template");
            // The template counts as applied only when it is set and its first colour is the saved
            // orange.
            seen.Add("template of the dropped button: " + (applied != null && ((Color)Get(applied, "BackColor1_Normal")) == Color.Orange ? "orange" : "other"));

            Rectangle place = button.Bounds;
            // The editor picture is the button alone, hence a box at 0,0. The export is the whole
            // page, hence the button's Bounds.
            seen.Add("editor: " + Box(Editor(button), new Rectangle(Point.Empty, place.Size), Color.Orange, "orange", Color.Yellow, "yellow"));
            seen.Add("export: " + Box(Export(page), place, Color.Orange, "orange", Color.Yellow, "yellow"));
        }

        void RunDefault(List<string> seen, object project, object page)
        {
            // Templates > New, coloured, then "Save as default" from the template list's menu
            Call(app, "TemplateNew");
            Array templates = (Array)Get(project, "Templates");
            object template = templates.GetValue(templates.Length - 1);
            Set(template, "Name", "orange_default");
            Set(template, "Type", Enum("ObjectType", "Button"));
            Set(template, "BackColor1_Normal", Color.Orange);
            Set(template, "BackColor2_Normal", Color.DarkRed);
            Call(app, "UpdateTemplateList");
            ListView pool = (ListView)Get(app, "template_pool");
            // the list as the user sees it, on its tab
            IntPtr shown = pool.Handle;
            // The last row is taken as the new template.
            pool.Items[pool.Items.Count - 1].Selected = true;
            // This file goes to the program's default templates folder, not to the temp folder, so
            // the finally deletes it.
            string file = Path.Combine(Path.GetFullPath((string)Get(form, "PathDefaultTemplates")), "orange_default.tte");
            // a message box the job shows is answered No and told, not waited on
            Timer dialogs = new Timer();
            dialogs.Interval = 3000;
            // A WinForms Timer ticks on this thread, so the handler runs inside the modal loop of
            // the dialog the click opens. Setting DialogResult closes that dialog with No. Only
            // one dialog is answered per tick.
            dialogs.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                    if (open != app) { seen.Add("dialog: " + open.Text); open.DialogResult = DialogResult.No; open.Close(); break; }
            };
            dialogs.Start();
            try
            {
                Call(app, "cmi_template_save_to_default_Click", null, EventArgs.Empty);
                List<string> names = new List<string>();
                foreach (ListViewItem item in ((ListView)Get(app, "template_standard_pool")).Items) names.Add(item.Text);
                seen.Add("default templates: " + string.Join(", ", names.ToArray()));

                // in a new project, the default dragged from its list onto a button
                Call(app, "ProjectNew", false);
                page = ((Array)Get(Get(form, "Project"), "Pages")).GetValue(0);
                Control button = AddObject(page, "tb_button_button", 20, 20);
                DataObject data = new DataObject(DataFormats.Text, "orange_default");
                Call(button, "object_DragDrop", button, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.Copy));
                object applied = Get(button, "Template");
                // Only the top colour is checked. The border part, with its empty colour, is cut
                // off at the comma.
                seen.Add("button in a new project: template " + (applied == null ? "none" : Get(applied, "Name")) + ", " + Box(Export(page), button.Bounds, Color.Orange, "orange", Color.Empty, "").Split(',')[0]);
            }
            finally
            {
                dialogs.Dispose();
                File.Delete(file);
            }
        }

        void RunDesign(List<string> seen, object project, string dir)
        {
            // a design: a template per kind and the page whose background new pages take
            object design = Activator.CreateInstance(program.GetType("scdesigner.SCProjectDesign"), "blue");
            object button = NewTemplate("Button", "d_button");
            Set(button, "BackColor1_Normal", Color.LightSkyBlue);
            Set(button, "BackColor2_Normal", Color.Navy);
            Set(button, "Border_Normal", Color.Cyan);
            Set(button, "BorderWidth", 8);
            Set(design, "TemplateButton", button);
            Set(design, "TemplateTextfield", NewTemplate("Textfield", "d_text"));
            object first = ((Array)Get(project, "Pages")).GetValue(0);
            // The page template takes the first page's size, so the pages it serves keep that
            // size.
            object pageTemplate = Activator.CreateInstance(program.GetType("scdesigner.SCPage"), "design", ((Control)first).Size);
            Set(pageTemplate, "BackColor", Color.Navy);
            Set(design, "TemplatePage", pageTemplate);
            string file = Path.Combine(dir, "blue.tde");
            Call(app, "DesignSerialize", design, file);
            // The design is read back from the file, so the checks below see what the file kept,
            // not the objects built above.
            object read = Call(app, "DesignDeserialize", file);
            Set(project, "Design", read);
            seen.Add("design read: " + Get(Get(read, "TemplateButton"), "Name"));

            Call(app, "PageInsert");
            // After PageInsert the active page is taken to be the new one.
            Control page = (Control)Get(project, "ActivePage");
            Control b = AddObject(page, "tb_button_button", 20, 20);
            Control field = AddObject(page, "tb_button_textfield", 20, 120);
            Bitmap export = Export(page);
            int navy = Color.Navy.ToArgb();
            // The pixel near the bottom-right corner is far from the objects at 20,20 and 20,120,
            // and it must match navy exactly.
            seen.Add("new page: " + (export.GetPixel(page.Width - 2, page.Height - 2).ToArgb() == navy ? "navy" : export.GetPixel(page.Width - 2, page.Height - 2).ToString()));
            seen.Add("button: " + Box(export, b.Bounds, Color.LightSkyBlue, "sky blue", Color.Cyan, "cyan"));
            // a text field without a back colour or border paints only its text: its corners are the page's
            Rectangle f = field.Bounds;
            // These are the field's corners, 1 px in from its bounds.
            seen.Add("text field shows the page through: " + (export.GetPixel(f.Left + 1, f.Top + 1).ToArgb() == navy && export.GetPixel(f.Right - 2, f.Bottom - 2).ToArgb() == navy));
        }

        void RunFader(List<string> seen, object page)
        {
            Control fader = AddObject(page, "tb_button_fader_vert", 20, 20);
            // The track is drawn in the fader's ForeColor and compared exactly.
            Color line = fader.ForeColor;
            Bitmap editor = Editor(fader);
            Point knob = (Point)Get(fader, "KnobLocation");
            Image knobImage = (Image)Get(fader, "Knob");
            seen.Add("editor: " + TrackUnderKnob(editor, Point.Empty, knob, knobImage.Size, line));

            Bitmap export = Export(page);
            Point at = fader.Location;
            // the knob's left edge, away from the editor's frames
            Point edge = new Point(knob.X, knob.Y + knobImage.Height / 2);
            // The editor pixel is relative to the fader, and the export pixel is the same point
            // offset by the fader's location.
            bool same = editor.GetPixel(edge.X, edge.Y).ToArgb() == line.ToArgb() && export.GetPixel(at.X + edge.X, at.Y + edge.Y).ToArgb() == line.ToArgb();
            seen.Add("export: " + (same ? "knob where the editor draws it" : "knob elsewhere") + ", " + TrackUnderKnob(export, at, knob, knobImage.Size, line));
        }

        /// <summary>Whether the track's colour runs under the knob's middle, above or below the knob.</summary>
        static string TrackUnderKnob(Bitmap b, Point origin, Point knob, Size size, Color line)
        {
            // The column runs through the knob's middle. With the knob at 4,50 and 20×10 in size,
            // x is origin.X+14 and rows origin.Y+50 to +59 are skipped. Only track above or below
            // the knob counts.
            int x = origin.X + knob.X + size.Width / 2;
            // For the editor bitmap (origin 0) this is every row. For the export it runs from the
            // fader's top to the page's bottom.
            for (int y = origin.Y; y < origin.Y + b.Height && y < b.Height; y++)
            {
                if (y >= origin.Y + knob.Y && y < origin.Y + knob.Y + size.Height) continue;
                if (b.GetPixel(x, y).ToArgb() == line.ToArgb()) return "track under the knob";
            }
            return "no track under the knob";
        }

        void RunLabel(List<string> seen, object page)
        {
            Control label = AddObject(page, "tb_button_text", 20, 20);
            Color text = label.ForeColor;
            Color back = ((Control)page).BackColor;
            Bitmap export = Export(page);
            // Any pixel that is not exactly the text or the page colour counts, smoothed edges
            // included, and the test expects 0.
            int other = 0;
            Rectangle r = label.Bounds;
            for (int x = r.Left; x < r.Right; x++)
                for (int y = r.Top; y < r.Bottom; y++)
                {
                    int c = export.GetPixel(x, y).ToArgb();
                    if (c != text.ToArgb() && c != back.ToArgb()) other++;
                }
            seen.Add("label pixels other than page and text colour: " + other);
        }
    }
}
