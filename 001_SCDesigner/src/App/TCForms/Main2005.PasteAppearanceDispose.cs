/*
 * Handles several actions of the main designer form: pasting commands from the clipboard onto the
 * focused item, loading a backup project, switching between two colour themes, toggling control
 * names, and disposing components. Pasted commands get triggers that suit the focused item. For
 * SCObject targets, an undo step holding a clone of the prior properties is recorded before the
 * commands are appended. Each theme handler stores its name in Program.Settings.Design, restyles
 * the same four controls and keeps the two theme buttons mutually exclusive.
 */
#region Imports

using System;
using System.Drawing;
using System.Drawing.Text;
using System.Xml.Xsl;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Media;
using System.Security.Cryptography;
using System.Windows.Forms;

using SharedLibrary;
using SharedLibrary.Code;
using SCDesigner.App.AppCode;
using SCDesigner.App.TCControls;
using SCDesigner.App.SCControls;

using BCGSoft.Controls.Shared;
using BCGSoft.Visualization;
using ProjectElement = SCDesigner.App.TCForms.ProjectStructure.Element;

#endregion

namespace SCDesigner.App.TCForms
{
    public partial class Main2005 : Form
    {
        #region Private Methods
        #region Paste
        private void PasteCommands()
        {
            // A null clipboard result becomes an empty DataObject, so the type check below fails
            // and only the lists and menus are refreshed.
            IDataObject data = Clipboard.GetDataObject() ?? new DataObject();
            if (data.GetDataPresent(typeof(List<IxvaraCommand>)))
            {
                // The list itself is appended later, so its command objects are changed in place
                // by the trigger rules below.
                List<IxvaraCommand> cmds = (List<IxvaraCommand>)data.GetData(typeof(List<IxvaraCommand>));
                object focusedElement = Program.CurrentProject.FocusedItem;
                foreach (IxvaraCommand icmd in cmds)
                {
                    // Macro functions and system variables force every command to ValueChanged,
                    // and timers and scheduled operations force TimerTriggered, whatever trigger
                    // it had before.
                    if (focusedElement is MacroFunction || focusedElement is SystemVariable)
                    {
                        icmd.Trigger = CommandTrigger.ValueChanged;
                    }
                    else if (focusedElement is IxvaraTimer || focusedElement is ScheduledOperations)
                    {
                        icmd.Trigger = CommandTrigger.TimerTriggered;
                    }
                    else if (focusedElement is SCObject)
                    {
                        if (focusedElement is SCButton)
                        {
                            // On a button, ManualTrigger, OnPageTimer, PinGoneHigh and PinGoneLow
                            // are kept, and any other trigger, for example ValueChanged, becomes
                            // ManualTrigger.
                            if (icmd.Trigger != CommandTrigger.ManualTrigger && icmd.Trigger != CommandTrigger.OnPageTimer &&
                                icmd.Trigger != CommandTrigger.PinGoneHigh && icmd.Trigger != CommandTrigger.PinGoneLow)
                            {
                                icmd.Trigger = CommandTrigger.ManualTrigger;
                            }
                        }
                        else if (focusedElement is SCTextfield)
                        {
                            // On a text field, ManualTrigger, ValueChanged and PinGoneLow are
                            // kept, and anything else, for example TimerTriggered, becomes
                            // ValueChanged.
                            if (icmd.Trigger != CommandTrigger.ManualTrigger && icmd.Trigger != CommandTrigger.ValueChanged && icmd.Trigger != CommandTrigger.PinGoneLow)
                            {
                                icmd.Trigger = CommandTrigger.ValueChanged;
                            }
                        }   
                    } 
                }
                // Other focused items get the command list without any trigger change, and items
                // that are neither SCObject nor ProjectElement receive nothing.
                if (focusedElement is SCObject)
                {
                    int pageIndex = Program.CurrentProject.ActivePageIndex;
                    // The clone is taken before AddRange so the undo step is built from the
                    // control's properties as they were before the paste.
                    SharedLibrary.Code.Properties.ControlProperties cp = (SharedLibrary.Code.Properties.ControlProperties)((SCObject)focusedElement).Properties.Clone();
                    // The undo step identifies the control by page index plus its position in that
                    // page's Controls, found by its Properties object.
                    int index = Program.CurrentProject.Pages[pageIndex].Controls.IndexOf(((SCObject)focusedElement).Properties);
                    Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.ObjectPropertyChanged,
                        new List<object>() { pageIndex, index, cp }));
                    ((SCObject)focusedElement).Commands.AddRange(cmds); 
                }
                else if (focusedElement is ProjectElement)
                {
                    ((ProjectElement)focusedElement).Commands.AddRange(cmds); 
                }
            }
            // Runs even when nothing was pasted, so the commands list and menus always reflect the
            // current state.
            UpdateCommandsList(null);
            UpdateMenues();
        }
        #endregion

        private void menuBtnLoadBackup_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            // Stops here when AskIfProjectUnsafed returns false, leaving the current project open.
            if (!AskIfProjectUnsafed())
                return;

            // The dialog starts in the backup folder, but any project file the user picks is
            // opened.
            openFileDialogProject.InitialDirectory = Program.PathBackup;
            if (openFileDialogProject.ShowDialog(this) == DialogResult.OK)
            {
                string fileName = openFileDialogProject.FileName;
                OpenProject(fileName, false);
            }

        }


        #region Appearance settings
        private void Carbon_OnExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            btnCarbon.Checked = true;
            btnObsidian.Checked = false;
            Program.Settings.Design = "Carbon";

            commandBarManager1.VisualStyle = VisualStyle.Office2007Carbon;
            // Carbon uses a blue-grey tone for the panel and tree (50, 55, 66) and a darker one
            // (30, 35, 46) for nonFlickeringPanel1.
            splitContainer1.Panel1.BackColor = Color.FromArgb(50, 55, 66);
            nonFlickeringPanel1.BackColor = Color.FromArgb(30, 35, 46);
            treeViewElements.BackColor = Color.FromArgb(50, 55, 66);
        }

        private void Obsidian_OnExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            btnCarbon.Checked = false;
            btnObsidian.Checked = true;
            Program.Settings.Design = "Obsidian";

            commandBarManager1.VisualStyle = VisualStyle.Office2007Obsidian;
            // Obsidian uses neutral greys instead: 83 for the panel and tree, 45 for
            // nonFlickeringPanel1.
            splitContainer1.Panel1.BackColor = Color.FromArgb(83, 83, 83);
            nonFlickeringPanel1.BackColor = Color.FromArgb(45, 45, 45);
            treeViewElements.BackColor = Color.FromArgb(83, 83, 83);
        }
        #endregion

        private void menuBtnShowControlNames_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            // Flips the stored setting and mirrors it on the menu button, so the check mark always
            // matches the setting.
            Program.Settings.ShowControlNames = !Program.Settings.ShowControlNames;
            menuBtnShowControlNames.Checked = Program.Settings.ShowControlNames;

            // Redraws the page with its elements, so the new setting shows at once.
            Program.CurrentProject.ActivePage.Invalidate(true);
        }

            #endregion

        protected override void Dispose(bool disposing)
        {
            // The components container is only disposed when disposing is true and it exists, and
            // base.Dispose always runs afterwards.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
