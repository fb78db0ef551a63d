/*
 * Tests that drive the designer's canvas through its page, object and pane handlers, and check
 * that each edit is recorded in the undo buffer and is undone and redone correctly. Each test
 * first calls NewProject, which writes a fresh undo buffer, the fixture's main window and a new
 * one-page project into the designer's static Program fields by reflection. The static Undo
 * property then reads back the same buffer the designer records into. Private mouse, key, menu and
 * text-box handlers are invoked by reflection with the arguments user input would bring, so each
 * edit takes the path it takes in the running program.
 */
using System;
using System.Reflection;
using SCDesigner.App.AppCode;
using SCDesigner.App.SCControls;
using SharedLibrary.Code.Properties;
using Xunit;

namespace SCDesigner.Tests.Controls001
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another and gives them the same
    /// MainWindowFixture; this matters because every test overwrites the same static Program
    /// fields.
    /// </summary>
    [Collection("Main window")]
    public class CanvasUndoTests
    {
        /// <summary>
        /// Shared fixture; its Main window is put into Program.MainApplication by NewProject.
        /// </summary>
        private readonly SCDesigner.Tests.Designer001.MainWindowFixture window;

        public CanvasUndoTests(SCDesigner.Tests.Designer001.MainWindowFixture window)
        {
            this.window = window;
        }

        // Program and its settings are internal to the designer; the test sets them as the start-up does.
        static readonly Type Program = typeof(SCPage).Assembly.GetType("SCDesigner.Program");

        /// <summary>
        /// Looks up a static field of the designer's Program type by name, public or not, and sets
        /// it with a null target. The value stays for the whole test process, so it lasts until the
        /// next NewProject writes that field again.
        /// </summary>
        static void SetProgram(string field, object value)
        {
            Program.GetField(field, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue(null, value);
        }

        /// <summary>
        /// The buffer and main window are set before the project is built, and CurrentProject
        /// before the page is inserted, so any read of Program during construction or insertion
        /// finds this test's objects. The page gets a name distinct within the project, the
        /// project's resolution, a new page ID and the design's page template.
        /// </summary>
        DesignerProject NewProject()
        {
            SetProgram("UndoBuffer", new TCUndoBuffer());
            SetProgram("MainApplication", window.Main);
            var project = new DesignerProject();
            SetProgram("CurrentProject", project);
            var page = new PageProperties(project.CreateDistinctPageName("Page"), project.Properties.Resolution, project.Properties.CreateUniquePageID());
            page.Template = project.Design.TemplatePage;
            project.InsertPage(0, page, false);
            return project;
        }

        /// <summary>
        /// Reads Program each time rather than caching the buffer, so it always returns the buffer
        /// the latest NewProject installed; the one-argument GetField finds public fields only.
        /// </summary>
        static TCUndoBuffer Undo => (TCUndoBuffer)Program.GetField("UndoBuffer").GetValue(null);

        /// <summary>
        /// Each AddControl with true is its own undo step: one undo takes the count from 3 to 2,
        /// and one redo brings it back to 3.
        /// </summary>
        [Fact]
        public void ButtonFaderAndLabelAreAddedAndTheirInsertionIsUndoneAndRedone()
        {
            DesignerProject project = NewProject();
            SCPage page = project.ActivePage;
            var button = new SCButton { Id = project.Properties.CreateUniqueId() };
            var fader = new SCFader { Id = project.Properties.CreateUniqueId() };
            var label = new SCLabel { Id = project.Properties.CreateUniqueId() };
            page.AddControl(button, true);
            page.AddControl(fader, true);
            page.AddControl(label, true);

            Assert.Equal(3, project.Pages[0].Controls.Count);
            // The label, added last, sits at index 0 of the page's properties list.
            Assert.IsType<ControlPropertiesLabel>(project.Pages[0].Controls[0]);

            Undo.ExecuteCurrentUndoStep();
            Assert.Equal(2, project.Pages[0].Controls.Count);
            Undo.ExecuteCurrentRedoStep();
            Assert.Equal(3, project.Pages[0].Controls.Count);
            // After redo the label only needs to be somewhere in the list, not at a given index.
            Assert.Contains(project.Pages[0].Controls, c => c is ControlPropertiesLabel);
        }

        /// <summary>
        /// The button's template is removed while a template of another kind carries the same name,
        /// and undo must put the button's template back without touching the indicator's.
        /// </summary>
        [Fact]
        public void ADeletedTemplateComesBackOnUndoOnlyToTheObjectsOfItsKind()
        {
            DesignerProject project = NewProject();
            SCPage page = project.ActivePage;
            var button = new SCButton { Id = project.Properties.CreateUniqueId() };
            page.AddControl(button, true);
            var indicator = new SCIndicator { Id = project.Properties.CreateUniqueId() };
            page.AddControl(indicator, true);
            // Names are unique only within a kind: a button design and an indicator design both named "Blue".
            var buttonTemplate = (global::SharedLibrary.Code.Templates.ControlTemplate)button.Template.Clone();
            var indicatorTemplate = (global::SharedLibrary.Code.Templates.ControlTemplate)indicator.Template.Clone();
            buttonTemplate.Name = indicatorTemplate.Name = "Blue";
            project.AddTemplate(indicatorTemplate);
            project.AddTemplate(buttonTemplate);
            // The templates are set on the properties objects found by ID, which are what the undo
            // step restores.
            project.Properties.FindControl(button.Id).Template = buttonTemplate;
            project.Properties.FindControl(indicator.Id).Template = indicatorTemplate;

            project.RemoveTemplate(buttonTemplate, true);
            // Removing the button design leaves the indicator's same-named design in place.
            Assert.Equal("Blue", project.Properties.FindControl(indicator.Id).Template.Name);
            Undo.ExecuteCurrentUndoStep();

            Assert.IsType<global::SharedLibrary.Code.Templates.ControlTemplateButton>(project.Properties.FindControl(button.Id).Template);
            Assert.Equal("Blue", project.Properties.FindControl(button.Id).Template.Name);
            // Same checks reference identity: the indicator still holds its own template instance,
            // not a copy or the button's restored one.
            Assert.Same(indicatorTemplate, project.Properties.FindControl(indicator.Id).Template);
        }

        [Fact]
        public void AnObjectRenamedAndDeletedComesBackOnUndoWithoutTakingAnothersPlace()
        {
            DesignerProject project = NewProject();
            // Registering the main window as a listener before focusing the indicator lets the
            // property panel for it be found in the window below.
            var main = (SCDesigner.App.TCForms.Main2005)Program.GetField("MainApplication").GetValue(null);
            typeof(SCDesigner.App.TCForms.Main2005).GetMethod("AddMainFormAsListener", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, null);
            var indicator = new SCIndicator { Id = project.Properties.CreateUniqueId() };
            project.ActivePage.AddControl(indicator, true);
            var button = new SCButton { Id = project.Properties.CreateUniqueId() };
            project.ActivePage.AddControl(button, true);
            // Find returns the first SCIndicator among the page's child controls, which is the
            // object shown on the canvas.
            SCObject shown = Find<SCIndicator>(project.ActivePage);
            shown.Selected = true;
            project.FocusedItem = shown;
            string before = shown.Name;

            // Renamed in the property pane, then deleted: it comes back in its place on the page.
            var panel = Find<SCDesigner.App.TCControls.PropertiesUI.ControlPropertiesIndicatorUI>(main);
            Find<System.Windows.Forms.TextBox>(panel, "txtName").Text = "Lamp";
            // txtName_Leave is declared on the base ControlPropertiesUI and is called with a null
            // sender and arguments; it records the rename as one step.
            typeof(SCDesigner.App.TCControls.PropertiesUI.ControlPropertiesUI).GetMethod("txtName_Leave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { null, null });
            project.ActivePage.RemoveControl(shown, true);
            Undo.ExecuteCurrentUndoStep();
            // The first undo brings back the deleted object and the second undoes the rename, so
            // the name returns to its value before "Lamp".
            Undo.ExecuteCurrentUndoStep();

            Assert.Equal(before, project.Properties.FindControl(indicator.Id).Name);
            // The button's ID must still resolve to button properties, and the page must hold
            // exactly two controls after both undos.
            Assert.IsType<ControlPropertiesButton>(project.Properties.FindControl(button.Id));
            Assert.Equal(2, project.Pages[0].Controls.Count);
        }

        [Fact]
        public void BringToFrontIsUndoneOnItsOwnPageWhileAnotherPageIsShown()
        {
            DesignerProject project = NewProject();
            var second = new PageProperties(project.CreateDistinctPageName("Page"), project.Properties.Resolution, project.Properties.CreateUniquePageID());
            second.Template = project.Design.TemplatePage;
            // The second page is inserted at index 1 and page 0 is then made active, so the
            // buttons below go on the first page.
            project.InsertPage(1, second, false);
            project.ActivePageIndex = 0;
            var back = new SCButton { Id = project.Properties.CreateUniqueId() };
            project.ActivePage.AddControl(back, false);
            project.ActivePage.AddControl(new SCButton { Id = project.Properties.CreateUniqueId() }, false);
            // Control IDs in page order before the bring-to-front.
            var order = project.Pages[0].Controls.ConvertAll(c => c.Id);
            back.Selected = true;
            // Calls the bring-to-front menu handler on the selected back button, with null sender
            // and arguments.
            typeof(SCObject).GetMethod("itemForeground_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(back, new object[] { null, null });

            project.ActivePageIndex = 1;
            // Page 1 is active when undoing, so the step must restore page 0's order rather than
            // act on the page on screen.
            Undo.ExecuteCurrentUndoStep();

            Assert.Equal(order, project.Pages[0].Controls.ConvertAll(c => c.Id));
        }

        [Fact]
        public void AnObjectDeletedFromAmongOthersComesBackInItsPlaceSoAnEarlierMoveIsUndoneOnTheMovedObject()
        {
            DesignerProject project = NewProject();
            var back = new SCButton { Id = project.Properties.CreateUniqueId() };
            project.ActivePage.AddControl(back, false);
            var middle = new SCButton { Id = project.Properties.CreateUniqueId() };
            project.ActivePage.AddControl(middle, false);
            var front = new SCButton { Id = project.Properties.CreateUniqueId() };
            project.ActivePage.AddControl(front, false);
            var order = project.Pages[0].Controls.ConvertAll(c => c.Id);
            // Each control's RealLocation before the move, in the same order as the IDs.
            var start = project.Pages[0].Controls.ConvertAll(c => c.RealLocation);

            // The front object is dragged by 30, 20; then the middle one is deleted with the Delete key.
            Func<SCButton, SCObject> shownOf = b => System.Linq.Enumerable.First(System.Linq.Enumerable.OfType<SCObject>(project.ActivePage.Controls), o => o.Id == b.Id);
            SCObject dragged = shownOf(front);
            dragged.Selected = true;
            // Left click with one press at the button's centre, used for both mouse down and mouse
            // up.
            var click = new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, front.Width / 2, front.Height / 2, 0);
            typeof(SCObject).GetMethod("SCObject_MouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dragged, new object[] { dragged, click });
            dragged.RealLocation = new System.Drawing.Point(dragged.RealLocation.X + 30, dragged.RealLocation.Y + 20);
            // Mouse down, a move of 30 right and 20 down, then mouse up make up one recorded move
            // of the front button.
            typeof(SCObject).GetMethod("SCObject_MouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dragged, new object[] { dragged, click });
            // Everything is deselected so only the middle button is selected when Delete is
            // pressed.
            foreach (SCObject shown in project.ActivePage.SelectedObjects) shown.Selected = false;
            shownOf(middle).Selected = true;
            // The key-up handler with the Delete key deletes the selection, leaving 2 controls.
            typeof(SCPage).GetMethod("SCPage_KeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(project.ActivePage, new object[] { null, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Delete) });
            Assert.Equal(2, project.Pages[0].Controls.Count);

            Undo.ExecuteCurrentUndoStep();
            // The first undo restores the middle button in its old place in the order; the second
            // undoes the move, so the front button's location goes back from (x+30, y+20) to (x,
            // y).
            Undo.ExecuteCurrentUndoStep();

            Assert.Equal(order, project.Pages[0].Controls.ConvertAll(c => c.Id));
            Assert.Equal(start, project.Pages[0].Controls.ConvertAll(c => c.RealLocation));
        }

        /// <summary>
        /// Depth-first search below parent, parent itself excluded: each child is tested against
        /// the type, an optional exact name and an optional predicate before its own children are
        /// searched. Returns the first match, or null if none matches.
        /// </summary>
        static T Find<T>(System.Windows.Forms.Control parent, string name = null, Func<System.Windows.Forms.Control, bool> match = null) where T : System.Windows.Forms.Control
        {
            foreach (System.Windows.Forms.Control c in parent.Controls)
            {
                if (c is T && (name == null || c.Name == name) && (match == null || match(c))) return (T)c;
                T found = Find<T>(c, name, match);
                if (found != null) return found;
            }
            return null;
        }

        [Fact]
        public void ALabelTextEditedInItsPropertyPanelIsUndoneAndRedone()
        {
            DesignerProject project = NewProject();
            var main = (SCDesigner.App.TCForms.Main2005)Program.GetField("MainApplication").GetValue(null);
            // The main window is registered as a listener so focusing the label brings up its
            // property panel.
            typeof(SCDesigner.App.TCForms.Main2005).GetMethod("AddMainFormAsListener", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, null);
            SCPage page = project.ActivePage;
            var label = new SCLabel { Id = project.Properties.CreateUniqueId() };
            page.AddControl(label, true);
            string before = label.Text;
            label.Selected = true;
            project.FocusedItem = label;

            var panel = Find<SCDesigner.App.TCControls.PropertiesUI.ControlPropertiesLabelUI>(main);
            Assert.NotNull(panel);
            // The text row takes its value when the box is left, as when the user tabs away.
            var rows = Find<System.Windows.Forms.Panel>(panel, null, c => c.GetType().Name == "PropertyRows");
            // The first TextBox inside the PropertyRows panel is the label's text row.
            var box = Find<System.Windows.Forms.TextBox>(rows);
            box.Text = "Changed";
            // OnValidated is protected on Control and is invoked by reflection; it is what commits
            // the box's text to the label.
            typeof(System.Windows.Forms.Control).GetMethod("OnValidated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
            Assert.Equal("Changed", label.Text);

            Undo.ExecuteCurrentUndoStep();
            // After undo the page must still hold one control, not a second copy of the label.
            Assert.Single(project.ActivePage.Controls);
            // Reads the page's current child rather than the label variable, so it checks what the
            // page shows after undo and redo.
            Assert.Equal(before, ((SCObject)project.ActivePage.Controls[0]).Text);
            Undo.ExecuteCurrentRedoStep();
            Assert.Equal("Changed", ((SCObject)project.ActivePage.Controls[0]).Text);
        }

        [Fact]
        public void ABorderChangedInTheDesignPaneRedrawsTheButtonOnThePage()
        {
            DesignerProject project = NewProject();
            var main = (SCDesigner.App.TCForms.Main2005)Program.GetField("MainApplication").GetValue(null);
            typeof(SCDesigner.App.TCForms.Main2005).GetMethod("AddMainFormAsListener", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, null);
            SCPage page = project.ActivePage;
            var button = new SCButton { Id = project.Properties.CreateUniqueId() };
            page.AddControl(button, true);
            button.Selected = true;
            project.FocusedItem = button;
            // DesignPropertiesButton is the design pane that edits the focused button's template.
            var pane = Find<SCDesigner.App.TCControls.DesignPropertiesButton>(main);

            // The page stands on a shown window, as on the canvas.
            using (var form = new System.Windows.Forms.Form())
            {
                form.Controls.Add(page);
                // Showing the form creates the window handles; WinForms raises Invalidated only
                // for controls with a handle.
                form.Show();
                bool redrawn = false;
                button.Invalidated += delegate { redrawn = true; };
                // Raising the border box by 3 changes the template's BorderWidth and must make the
                // button redraw.
                Find<System.Windows.Forms.NumericUpDown>(pane, "numericUpDownBorder").Value += 3;

                Assert.Equal(((global::SharedLibrary.Code.Templates.ControlTemplateButton)button.Template).BorderWidth,
                    (int)Find<System.Windows.Forms.NumericUpDown>(pane, "numericUpDownBorder").Value);
                Assert.True(redrawn);

                int border = (int)Find<System.Windows.Forms.NumericUpDown>(pane, "numericUpDownBorder").Value;
                Undo.ExecuteCurrentUndoStep();
                // Undo takes the width back 3 below the box's value, and redo returns it to that
                // value.
                Assert.Equal(border - 3, ((global::SharedLibrary.Code.Templates.ControlTemplateButton)project.Properties.FindControl(button.Id).Template).BorderWidth);
                Undo.ExecuteCurrentRedoStep();
                Assert.Equal(border, ((global::SharedLibrary.Code.Templates.ControlTemplateButton)project.Properties.FindControl(button.Id).Template).BorderWidth);
            }
        }

        [Fact]
        public void ATemplateAddedToTheProjectShowsItsPictureInTheDesignsPane()
        {
            DesignerProject project = NewProject();
            var main = (SCDesigner.App.TCForms.Main2005)Program.GetField("MainApplication").GetValue(null);
            typeof(SCDesigner.App.TCForms.Main2005).GetMethod("AddMainFormAsListener", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, null);
            var template = new global::SharedLibrary.Code.Templates.ControlTemplateButton { Name = "Thick" };
            project.AddTemplate(template);

            // The designs pane must hold a preview with the new template's name and a rendered
            // image.
            var preview = Find<SCDesigner.App.TCControls.TemplatePreview>(main, null, c => c.Text == "Thick");
            Assert.NotNull(preview);
            Assert.NotNull(preview.Image);
        }

        [Fact]
        public void EachStepRebuildsTheUndoListAndFreesTheMenusOfTheEntriesItReplaces()
        {
            DesignerProject project = NewProject();
            var main = (SCDesigner.App.TCForms.Main2005)Program.GetField("MainApplication").GetValue(null);
            typeof(SCDesigner.App.TCForms.Main2005).GetMethod("AddMainFormAsListener", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, null);
            // The private undo button object; the toolbar item that carries it in its Tag is the
            // undo drop-down.
            object undo = typeof(SCDesigner.App.TCForms.Main2005).GetField("undoBtn", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
            Func<System.Windows.Forms.ToolStripItem, bool> isUndo = i => i.Tag == undo;
            var bar = Find<System.Windows.Forms.ToolStrip>(main, null, c => System.Linq.Enumerable.Any(System.Linq.Enumerable.Cast<System.Windows.Forms.ToolStripItem>(((System.Windows.Forms.ToolStrip)c).Items), isUndo));
            // list is the undo drop-down item whose entries list the recorded steps.
            var list = (System.Windows.Forms.ToolStripDropDownItem)System.Linq.Enumerable.First(System.Linq.Enumerable.Cast<System.Windows.Forms.ToolStripItem>(bar.Items), isUndo);
            project.ActivePage.AddControl(new SCButton { Id = project.Properties.CreateUniqueId() }, true);
            // The first step's entry, kept so the test can check that it is disposed when the list
            // is rebuilt.
            var entry = (System.Windows.Forms.ToolStripDropDownItem)list.DropDownItems[0];

            for (int i = 0; i < 3; i++)
                project.ActivePage.AddControl(new SCButton { Id = project.Properties.CreateUniqueId() }, true);

            // Four steps, the separator and the clear entry; the first step's entry went with its own menu.
            Assert.Equal(6, list.DropDownItems.Count);
            Assert.True(entry.IsDisposed);
            Assert.True(entry.DropDown.IsDisposed);

            // Undo builds the page anew; the context menus of the page and objects it replaces go with them.
            SCPage page = project.ActivePage;
            // Context menus of the current page and its first object, taken before undo replaces
            // them.
            var menus = new[] { page.ContextMenuStrip, page.Controls[0].ContextMenuStrip };
            Undo.ExecuteCurrentUndoStep();
            // Undo builds a new page object instead of changing the old one.
            Assert.NotSame(page, project.ActivePage);
            Assert.All(menus, menu => Assert.True(menu.IsDisposed));
        }
    }
}
