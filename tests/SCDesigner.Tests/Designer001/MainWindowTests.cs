/*
 * Tests of the main window's own commands and panes, run against the single Main2005 from the
 * shared fixture. Private handlers are invoked by reflection with a null sender and arguments, as
 * the menus and toolbar buttons call them. Field reads the window's private fields, Run invokes a
 * handler by name, and OnModal answers the first modal dialog a command opens, since ShowDialog
 * does not return until that dialog closes. Most tests start from window.Call("CreateNewProject")
 * or window.NewButton() and then work through the static Program.CurrentProject and
 * Program.UndoBuffer. Tests that move the tree, list or page onto a temporary form put it back on
 * its old parent in finally, so later tests find the window unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SCDesigner.App.SCControls;
using SCDesigner.App.TCControls;
using SCDesigner.App.TCForms;
using SharedLibrary.Code.Templates;
using SharedLibrary.Devices;
using Xunit;

namespace SCDesigner.Tests.Designer001
{
    /// <summary>The main window's own commands, run through their handlers as the menus run them.</summary>
    [Collection("Main window")]
    public class MainWindowTests
    {
        /// <summary>
        /// Public and non-public instance members, so one flag set reaches private fields, private
        /// handlers and protected On... methods.
        /// </summary>
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly MainWindowFixture window;

        public MainWindowTests(MainWindowFixture window)
        {
            this.window = window;
        }

        private T Field<T>(string name)
        {
            // Reads a field of the fixture's window by name; an absent name makes GetField return
            // null, and a wrong T makes the cast throw.
            return (T)typeof(Main2005).GetField(name, All).GetValue(window.Main);
        }

        /// <summary>Runs a command handler as its menu entry or button does.</summary>
        private void Run(string handler)
        {
            // The handler is invoked with null sender and arguments.
            typeof(Main2005).GetMethod(handler, All).Invoke(window.Main, new object[] { null, null });
        }

        [Fact]
        public void ResetLayoutOpensTheClosedPanesAgain()
        {
            // The program's folder, where the default layouts ship (the test host starts elsewhere).
            Program.PATH = System.AppDomain.CurrentDomain.BaseDirectory;
            // The new project is made before the pages and properties panes are closed, and the
            // reset layout handler must open both again.
            window.Call("CreateNewProject");
            Field<BCGSoft.ControlBars.DockingPane>("panePages").Close();
            Field<BCGSoft.ControlBars.DockingPane>("paneProperties").Close();

            Run("AutoAllignWindows_OnExecuteCommand");

            string state = Path.GetTempFileName();
            // The dock manager's state is written to a temporary file, read as text and deleted.
            // The pages pane must be in it, and no pane may be saved as invisible.
            Field<BCGSoft.ControlBars.DockManager>("dockManager1").SaveStateToFile(state);
            string saved = File.ReadAllText(state);
            File.Delete(state);
            Assert.Contains("panePages", saved);
            Assert.DoesNotContain("Visible=\"false\"", saved);
        }

        /// <summary>Runs act; the first modal window it opens is given to answer, which closes it.</summary>
        private static void OnModal(Action<Form> answer, Action act)
        {
            // A WinForms timer ticks on the UI thread through the message loop. ShowDialog runs
            // its own loop, so the ticks keep coming every 50 ms while act waits in the dialog.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Modal && f.Visible)
                    {
                        // The timer is stopped before answer runs, so each dialog is handed over
                        // once and only the first modal one is answered.
                        timer.Stop();
                        answer(f);
                        return;
                    }
            };
            timer.Start();
            // If act opens no dialog, the timer is still disposed and answer is never called.
            try { act(); }
            finally { timer.Dispose(); }
        }

        [Fact]
        public void CustomizeFromAToolbarsContextMenuOpensTheToolbarList()
        {
            string shown = null;
            OnModal(f => { shown = f.Text; f.Close(); },
                () => Field<BCGSoft.ControlBars.Toolbar>("toolbarStandard").ContextMenuStrip.Items[0].PerformClick());
            Assert.Equal("Customize", shown);
        }

        [Fact]
        public void TheProjectFileDialogsOfferProjectFiles()
        {
            // The window's layout resources leave the filters the code gives the dialogs.
            Assert.Equal("Projekte (*.tcp)|*.tcp", Field<SaveFileDialog>("saveFileDialogProject").Filter);
            Assert.Equal("Projekte (*.tcp)|*.tcp|Alte Projekte (*.tpd)|*.tpd", Field<OpenFileDialog>("openFileDialogProject").Filter);
        }

        [Fact]
        public void AnObjectDeletedFromTheToolbarLeavesTheControlsTree()
        {
            SCButton button = window.NewButton();
            MyCheckboxTreeView tree = Field<MyCheckboxTreeView>("treeViewControls");
            // The new button's node is the first child of the tree's first root node.
            Assert.Equal(button.Name, tree.Nodes[0].Nodes[0].Text);

            // The confirmation is answered Yes, which lets the delete go on.
            OnModal(f => f.DialogResult = DialogResult.Yes, () => Run("menuBtnDelete_ExecuteCommand"));

            Assert.Empty(Program.CurrentProject.ActivePage.Controls);
            Assert.Empty(tree.Nodes[0].Nodes);
        }

        [Fact]
        public void SelectAllOnAPageWhoseObjectsAreAllHiddenSelectsNothing()
        {
            SCButton button = window.NewButton();
            // The only object on the page is hidden in the design view.
            button.ShowInDesignView = false;

            Run("menuBtnSelectAll_ExecuteCommand");

            Assert.False(button.Selected);
            // Select all leaves the button unselected and the page stays the focused item.
            Assert.Same(Program.CurrentProject.ActivePage, Program.CurrentProject.FocusedItem);
        }

        [Fact]
        public void AnObjectThatAnotherOneStillUsesIsNeitherDeletedNorRecordedAsDeleted()
        {
            SCButton button = window.NewButton();
            SCButton user = new SCButton { Id = Program.CurrentProject.Properties.CreateUniqueId() };
            Program.CurrentProject.ActivePage.AddControl(user, true);
            // A copy of the ObjectHide command from the project's devices, with its first
            // parameter pointing at the button, makes the second button use the first.
            var hide = (global::SharedLibrary.Code.IxvaraCommand)Program.CurrentProject.Devices.SelectMany(d => d.Commands).First(c => c.Name == "ObjectHide").Clone();
            hide.Parameters[0].Value = button.Id;
            user.Commands.Add(hide);
            user.Selected = false;
            button.Selected = true;

            // The Delete key on the page; the message that the object is in use is closed.
            OnModal(f => f.Close(), () => typeof(Control).GetMethod("OnKeyUp", All).Invoke(Program.CurrentProject.ActivePage, new object[] { new KeyEventArgs(Keys.Delete) }));
            Assert.Equal(2, Program.CurrentProject.ActivePage.Controls.Count);
            Program.UndoBuffer.ExecuteCurrentUndoStep();

            // The one undo removes the second button's addition, leaving 1 control; had the
            // refused delete been recorded, undo would have restored a deletion instead and kept
            // 2.
            Assert.Single(Program.CurrentProject.Pages[Program.CurrentProject.ActivePageIndex].Controls);
        }

        [Fact]
        public void ADesignChangeIsUndoneAndRedoneAfterThePlaylistEditorPageSharingItIsSwitchedOff()
        {
            window.Call("CreateNewProject");
            SCButton button = new SCButton(60, 50, 10, 10) { Id = Program.CurrentProject.Properties.CreateUniqueId() };
            Program.CurrentProject.ActivePage.AddControl(button, true);
            // "Set as standard design" on the button; the playlist editor page then takes it for its buttons.
            typeof(SCObject).GetMethod("itemStandardTemplate_Click", All).Invoke(button, new object[] { null, null });
            Program.CurrentProject.ShowPlaylistEditor = true;
            Program.CurrentProject.UpdateSpecialPages();
            Program.CurrentProject.ActivePageIndex = 0;
            // The button is read back from page 0 after the special pages are updated, and that
            // object is the one selected and focused.
            button = (SCButton)Program.CurrentProject.ActivePage.Controls[0];
            button.Selected = true;
            Program.CurrentProject.FocusedItem = button;
            // The border box is found by name anywhere inside the main window.
            NumericUpDown border = (NumericUpDown)window.Main.Controls.Find("numericUpDownBorder", true)[0];
            border.Value += 3;
            int changed = (int)border.Value;
            // Looks the button up by ID on each call, so it reads whatever template the undo
            // buffer has put back.
            Func<ControlTemplateButton> design = () => (ControlTemplateButton)Program.CurrentProject.Properties.FindControl(button.Id).Template;
            // Page 1, the playlist editor page, must hold a button whose template has the changed
            // width.
            Assert.Contains(Program.CurrentProject.Pages[1].Controls, c => c.Template is ControlTemplateButton && ((ControlTemplateButton)c.Template).BorderWidth == changed);

            // The playlist editor is switched off in the jukebox settings, which removes its page.
            Program.CurrentProject.ShowPlaylistEditor = false;
            Program.CurrentProject.UpdateSpecialPages();
            Program.UndoBuffer.ExecuteCurrentUndoStep();
            // With the playlist page removed, undo still takes the width 3 back and redo restores
            // it.
            Assert.Equal(changed - 3, design().BorderWidth);
            Program.UndoBuffer.ExecuteCurrentRedoStep();

            Assert.Equal(changed, design().BorderWidth);
        }

        [Fact]
        public void AClickOnTheSelectedObjectsNodeRenamesItByLabelEdit()
        {
            SCButton button = window.NewButton();
            MyCheckboxTreeView tree = Field<MyCheckboxTreeView>("treeViewControls");
            // The tree's and page's parents are kept so finally can put both back; canvas may be
            // null, hence the ?. on restore.
            Control pane = tree.Parent, canvas = Program.CurrentProject.ActivePage.Parent;
            Form form = new Form();
            try
            {
                // The tree and the page stand on a shown window, as in the main window.
                form.Controls.Add(tree);
                form.Controls.Add(Program.CurrentProject.ActivePage);
                form.Show();
                TreeNode node = tree.Nodes[0].Nodes[0];
                // A left click 2 pixels inside the node's bounds.
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, node.Bounds.X + 2, node.Bounds.Y + 2, 0);
                MethodInfo mouseDown = typeof(Control).GetMethod("OnMouseDown", All);
                mouseDown.Invoke(tree, new object[] { click });
                // Two mouse-downs on the node: the first selects it, and the second, on the
                // already selected node, must start label editing with focus in the tree.
                mouseDown.Invoke(tree, new object[] { click });
                Assert.True(node.IsEditing);
                Assert.True(tree.ContainsFocus);

                // Ending the edit with "Lamp" must rename the button and its node.
                typeof(TreeView).GetMethod("OnAfterLabelEdit", All).Invoke(tree, new object[] { new NodeLabelEditEventArgs(node, "Lamp") });
            }
            finally
            {
                pane.Controls.Add(tree);
                canvas?.Controls.Add(Program.CurrentProject.ActivePage);
                form.Dispose();
            }
            Assert.Equal("Lamp", button.Name);
            Assert.Equal("Lamp", tree.Nodes[0].Nodes[0].Text);
        }

        [Fact]
        public void ATemplateImportedUnderANameItsKindHasIsRenamed()
        {
            window.Call("CreateNewProject");
            // The project already holds an indicator and a button template named Lamp.
            Program.CurrentProject.AddTemplate(new ControlTemplateIndicator { Name = "Lamp" });
            Program.CurrentProject.AddTemplate(new ControlTemplateButton { Name = "Lamp" });
            string file = Path.GetTempFileName();
            // The file holds an indicator, a button and a label template, each named Lamp.
            Program.CurrentProject.SaveTemplates(new List<ControlTemplate> {
                new ControlTemplateIndicator { Name = "Lamp" }, new ControlTemplateButton { Name = "Lamp" }, new ControlTemplateLabel { Name = "Lamp" } }, file);
            // The file is chosen in the open dialog as the user does.
            OnModal(dialog =>
            {
                List<Control> all = new List<Control> { dialog };
                // Grows the list while walking it, so every control in the dialog is collected,
                // breadth first.
                for (int i = 0; i < all.Count; i++) all.AddRange(all[i].Controls.Cast<Control>());
                // The file name is typed into the dialog's editable combo box and Open is clicked.
                all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                all.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            }, () => Run("toolbarBtnImportTemplates_ExecuteCommand"));
            File.Delete(file);

            // Substring(15) drops "ControlTemplate", so "ControlTemplateIndicator" reads
            // "Indicator". The imported indicator and button meet a Lamp of their own kind and
            // become Lamp_1, while the label keeps Lamp since no label template had that name.
            Assert.Equal(new[] { "Indicator Lamp", "Button Lamp", "Indicator Lamp_1", "Button Lamp_1", "Label Lamp" },
                Program.CurrentProject.Properties.Templates.Where(t => t.Name.StartsWith("Lamp")).Select(t => t.GetType().Name.Substring(15) + " " + t.Name));
        }

        private static MaskedTextBox PortBox(Control parent, string name)
        {
            // First control with that name anywhere below parent; the index throws if there is
            // none.
            return (MaskedTextBox)parent.Controls.Find(name, true)[0];
        }

        [Fact]
        public void TheMaskedBoxesOfTheDeviceParametersDriverEditorAndLicenceManagerShowTheirText()
        {
            window.Call("CreateNewProject");
            // All stand on the program's dark windows with white text.
            Control[] parameters = {
                new DeviceParametersKNX(new DeviceSiemensN146 { Port = 3671 }),
                new DeviceParametersTC(new DeviceTouchControlRemote { SendPort = 3671 }),
                new DeviceParametersUser(new DeviceUserDevice { SendPort = 3671 }),
                new DeviceParametersIP_RS232(new DeviceNetModule { SendPort = 3671 }),
                new DeviceParametersSCMaster(new DeviceMasterLite { SendPort = 3671 }, true),
                new DeviceParametersSCLAN(new DeviceLANDMX512InOut { SendPort = 3671, ReceivePort = 3671 }),
            };
            foreach (Control device in parameters)
            {
                using (BaseWindow dialog = new BaseWindow())
                {
                    dialog.Controls.Add(device);
                    // Port box names used across the panels; a panel lacking a name is skipped.
                    foreach (string name in new[] { "txtPortN146", "maskedTxtPort", "maskedTxtTCPPort", "maskedTxtUDPPort", "maskedTxtUDPReceivePort" })
                    {
                        if (device.Controls.Find(name, true).Length == 0) continue;
                        MaskedTextBox box = PortBox(device, name);
                        // Each box must show the port set on its device, and its text colour must
                        // differ from its background.
                        Assert.Equal("3671", box.Text);
                        Assert.NotEqual(box.BackColor.ToArgb(), box.ForeColor.ToArgb());
                    }
                }
            }
            // The driver editor shows the driver's network port, 7000, in txtPort.
            using (DriverEditDialog editor = new DriverEditDialog(new SerialDriver { NetworkPort = "7000" }, new DeviceUserDevice()))
            {
                MaskedTextBox box = PortBox(editor, "txtPort");
                Assert.Equal("7000", box.Text);
                Assert.NotEqual(box.BackColor.ToArgb(), box.ForeColor.ToArgb());
            }
            using (IPhoneLicenseManager licence = new IPhoneLicenseManager("0"))
                Assert.NotEqual(PortBox(licence, "txtSerialNumber").BackColor.ToArgb(), PortBox(licence, "txtSerialNumber").ForeColor.ToArgb());
        }

        [Fact]
        public void CtrlPBelongsToProjectPropertiesAlone()
        {
            // A second command with the key would take it from Project properties.
            FieldInfo key = typeof(BCGSoft.Controls.Shared.CommandObject).GetField("shortcut", All);
            // Reads the private shortcut of every CommandObject the window holds in a field,
            // keeping those bound to Ctrl+P.
            var owners = typeof(Main2005).GetFields(All)
                .Select(f => f.GetValue(window.Main) as BCGSoft.Controls.Shared.CommandObject)
                .Where(c => c != null && (Keys)key.GetValue(c) == (Keys.Control | Keys.P));
            // Every Ctrl+P command must have ID 191, and NotEmpty checks there is at least one,
            // since All passes on an empty sequence.
            Assert.All(owners, c => Assert.Equal(191, c.ID));
            Assert.NotEmpty(owners);
        }

        [Fact]
        public void TheRowsAnObjectKindAddsLieInsideThePropertyRowsPanel()
        {
            window.Call("CreateNewProject");
            SCLabel label = new SCLabel { Id = Program.CurrentProject.Properties.CreateUniqueId() };
            Program.CurrentProject.ActivePage.AddControl(label, true);
            Program.CurrentProject.FocusedItem = label;
            using (Form form = new Form())
            {
                // The label's property UI is built directly on the label's properties, and the
                // form is shown so layout runs.
                var ui = new SCDesigner.App.TCControls.PropertiesUI.ControlPropertiesLabelUI((global::SharedLibrary.Code.Properties.ControlPropertiesLabel)label.Properties);
                form.Controls.Add(ui);
                form.Show();
                FlowLayoutPanel rows = (FlowLayoutPanel)ui.Controls.Find("flowLayoutPanel1", true)[0];
                // The label's text row comes after the rows every kind has.
                Control text = rows.Controls[rows.Controls.Count - 1];
                Assert.Equal("PropertyRows", text.GetType().Name);
                // The last row, the label's PropertyRows panel, must end within the flow panel's
                // client height, so it is inside the panel.
                Assert.InRange(text.Bottom, 1, rows.ClientSize.Height);
            }
        }

        [Fact]
        public void AProjectThatCannotBeSavedOrOpenedIsReportedAndTheWindowGoesOn()
        {
            window.Call("CreateNewProject");
            // A folder that does not exist: the save fails, so closing or opening must not go on.
            Program.CurrentProject.Properties.FileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Lost.tcp");
            bool saved = true;
            // The error message is closed, and SaveProject must return false.
            OnModal(f => f.Close(), () => saved = window.Main.SaveProject(false));
            Assert.False(saved);

            // Opening a file that does not exist; afterwards disableEventExecution must be false
            // again, so the window goes on taking events.
            OnModal(f => f.Close(), () => window.Main.OpenProject(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".tcp"), false));
            Assert.False(Field<bool>("disableEventExecution"));
        }

        [Fact]
        public void ABlockOfCommandsAtTheTopOrBottomKeepsItsOrderWhenMovedFurther()
        {
            SCButton button = window.NewButton();
            window.Call("UpdateMainForm");
            IxvaraDevice device = Program.CurrentProject.Devices[0];
            // The button gets copies of the first three commands of the project's first device.
            for (int i = 0; i < 3; i++)
                button.Commands.Add((global::SharedLibrary.Code.IxvaraCommand)device.Commands[i].Clone());
            var order = button.Commands.ToList();
            ListView list = Field<ListView>("listViewCommands");
            Control pane = list.Parent;
            Form form = new Form();
            try
            {
                // The list stands on a shown window, as in the main window, so rows can be selected.
                form.Controls.Add(list);
                form.Show();
                foreach (var move in new[] { Tuple.Create("toolbarBtnUp_ExecuteCommand", 0), Tuple.Create("toolbarBtnDown_ExecuteCommand", 1) })
                {
                    typeof(Main2005).GetMethod("UpdateCommandsList", All).Invoke(window.Main, new object[] { null });
                    // Rows 0 and 1, already at the top, are moved up, then rows 1 and 2, the last
                    // two of three, are moved down. The list is rebuilt before each move, and
                    // neither move may change the order.
                    list.Items[move.Item2].Selected = list.Items[move.Item2 + 1].Selected = true;
                    Run(move.Item1);
                    Assert.Equal(order, button.Commands);
                }
            }
            finally
            {
                pane.Controls.Add(list);
                form.Dispose();
            }
        }

        [Fact]
        public void SeveralSelectedFadersGetAPropertyEditorThatFollowsTheirChanges()
        {
            window.Call("CreateNewProject");
            SCFader a = new SCFader { Id = Program.CurrentProject.Properties.CreateUniqueId() };
            Program.CurrentProject.ActivePage.AddControl(a, false);
            SCFader b = new SCFader { Id = Program.CurrentProject.Properties.CreateUniqueId() };
            Program.CurrentProject.ActivePage.AddControl(b, false);
            Program.CurrentProject.FocusedItem = a;
            a.Selected = b.Selected = true;
            // With both faders selected, the properties panel must hold exactly one property UI.
            window.Call("UpdatePropertyGrids", true);
            Control panel = Field<Control>("panelProperties");
            var ui = Assert.IsAssignableFrom<SCDesigner.App.TCControls.PropertiesUI.ControlPropertiesUI>(Assert.Single(panel.Controls.Cast<Control>()));

            a.Properties.RealLocation = new System.Drawing.Point(40, 30);
            // After a's location is set to (40, 30) and the grids are updated with false, the
            // single UI in the panel must show that location.
            window.Call("UpdatePropertyGrids", false);
            ui = Assert.IsAssignableFrom<SCDesigner.App.TCControls.PropertiesUI.ControlPropertiesUI>(Assert.Single(panel.Controls.Cast<Control>()));
            Assert.Equal(new System.Drawing.Point(40, 30), ui.Properties.RealLocation);
        }

        [Fact]
        public void RenamingInTheControlsTreeWithNothingSelectedDoesNotFail()
        {
            window.Call("CreateNewProject");
            Program.CurrentProject.FocusedItem = null;
            MyCheckboxTreeView tree = Field<MyCheckboxTreeView>("treeViewControls");
            // Renaming the root node with no focused item must not throw; an exception from the
            // handler would reach the test through Invoke and fail it.
            typeof(Main2005).GetMethod("treeViewControls_AfterLabelEdit", All).Invoke(window.Main, new object[] { tree, new NodeLabelEditEventArgs(tree.Nodes[0], "Renamed") });
        }
    }
}
