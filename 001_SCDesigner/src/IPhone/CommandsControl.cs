/*
 * Edits the lists of commands attached to one label object and shows them, one formatted line per
 * command, in a list box. The MyControl setter picks the command collection from the object's
 * runtime type and EventType, and for buttons it keeps only the commands whose trigger equals
 * Trigger, so a list row and a collection index can differ. Add, edit, remove, move, copy, cut and
 * paste handlers change that collection, rebuild the list with UpdateListBox and set
 * Program.CurrentProject.Invalidated. GetCommandAt and its neighbours turn list rows back into
 * collection indices. EventType and Trigger must be set before MyControl, because the setter reads
 * them right away.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Devices;
using SCDesigner.App.TCForms;

namespace SCDesigner.IPhone
{
    public partial class CommandsControl : UserControl
    {
        /// <summary>
        /// The object whose commands are edited; every handler casts it to the type it tests for
        /// and reads or writes that object's collections directly.
        /// </summary>
        private iLabel mControl;
        /// <summary>
        /// Chooses which collection is edited; NormalEvents means a button's Events list, filtered
        /// by mTrigger.
        /// </summary>
        private EventType mEventType;
        /// <summary>
        /// Only the commands with this trigger are listed for a button, and new or pasted commands
        /// are given it.
        /// </summary>
        private CommandTrigger mTrigger = CommandTrigger.DidTouchUpInside;

        public string Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        /// <summary>
        /// Setting this does not rebuild the list; the new value applies from the next MyControl
        /// assignment or list refresh.
        /// </summary>
        public CommandTrigger Trigger
        {
            get { return mTrigger; }
            set { mTrigger = value; }
        }

        /// <summary>
        /// Like Trigger, a change here takes effect only when MyControl is next set, which also
        /// switches the button visibility.
        /// </summary>
        public EventType EventType
        {
            get { return mEventType; }
            set { mEventType = value; }
        }
        
        public iLabel MyControl
        {
            set {
                    mControl = value;

                    // Wait commands are only offered for normal button events; the connection
                    // button sits in the same spot (see the constructor) and is shown in their
                    // place for the other event types.
                    btnAddWaitCommand.Visible = btnAddWaitCommand2.Visible = (mEventType == EventType.NormalEvents);
                    btnAddCommandsConnection.Visible = !(mEventType == EventType.NormalEvents);
                    // NO_SELECT leaves the freshly built list with nothing selected.
                    UpdateListBox(NO_SELECT);
                }
        }

        /// <summary>
        /// Rebuilds the list from the current object's collection and then selects a row. The
        /// branch order matters: slider and switch lists are used only for non-normal event types,
        /// a value display always shows FloatEvents, and a button shows only the Events whose
        /// trigger matches mTrigger.
        /// </summary>
        private void UpdateListBox(int selectedIndex)
        {
            listBoxEvents.Items.Clear();

            if (mControl is iSlider && mEventType != EventType.NormalEvents)
            {
                if (mEventType == EventType.FloatEvents)
                    foreach (IxvaraCommand cmd in (mControl as iSlider).FloatEvents)
                        listBoxEvents.Items.Add(CreateCommandText(cmd));
                else if (mEventType == EventType.OnOffEvents)
                    foreach (IxvaraCommand cmd in (mControl as iSlider).OnOffEvents)
                        listBoxEvents.Items.Add(CreateCommandText(cmd));
            }
            else if (mControl is iSwitch && mEventType != EventType.NormalEvents)
                foreach (IxvaraCommand cmd in (mControl as iSwitch).OnOffEvents)
                    listBoxEvents.Items.Add(CreateCommandText(cmd));
            else if (mControl is iValueDisplay)
                foreach (IxvaraCommand cmd in (mControl as iValueDisplay).FloatEvents)
                    listBoxEvents.Items.Add(CreateCommandText(cmd));
            else if (mControl is iButton)
                foreach (IxvaraCommand cmd in (mControl as iButton).Events)
                    if (cmd.Trigger == mTrigger) listBoxEvents.Items.Add(CreateCommandText(cmd));

            // NO_SELECT (-2) is kept apart from -1, which the clamping below turns into row 0.
            if (selectedIndex == NO_SELECT)
            {
                listBoxEvents.SelectedItem = null;
                return;
            }
            
            // Out-of-range rows are clamped into the list, e.g. 7 with 4 items becomes 3. With an
            // empty list the result is -1, which leaves nothing selected.
            if (selectedIndex < 0) selectedIndex = 0;
            if (selectedIndex >= listBoxEvents.Items.Count) selectedIndex = listBoxEvents.Items.Count - 1;
          
            listBoxEvents.SelectedIndex = selectedIndex;

        }

        #region Events
        /// <summary>
        /// Opens the command dialog limited to the current trigger and appends the resulting
        /// command to the collection chosen by the same type and event-type rules as UpdateListBox.
        /// </summary>
        private void btnAddCmd_Click(object sender, EventArgs e)
        {
            using (TCCommandDialog c = new TCCommandDialog(ObjectType.FujitsuDevices, new List<CommandTrigger>() { mTrigger }))
                if (c.ShowDialog(this) == DialogResult.OK)
                {
                    if (mControl is iSlider && mEventType != EventType.NormalEvents)
                    {
                        if (mEventType == EventType.FloatEvents)
                            (mControl as iSlider).FloatEvents.Add(c.Command);
                        else if (mEventType == EventType.OnOffEvents)
                            (mControl as iSlider).OnOffEvents.Add(c.Command);
                    }
                    else if (mControl is iSwitch && mEventType != EventType.NormalEvents)
                            (mControl as iSwitch).OnOffEvents.Add(c.Command);
                    else if (mControl is iValueDisplay)
                            (mControl as iValueDisplay).FloatEvents.Add(c.Command);
                    else if (mControl is iButton)
                        {
                            (mControl as iButton).Events.Add(c.Command);
                            //if blinds control
                            if (mControl is iBlindsControl)
                            {
                                // A blinds control gets a second, mirrored command. Up (left) and
                                // down (right) triggers are swapped, and parameters equal to 0 or 1
                                // are swapped with each other, so both directions are set up from
                                // one entry. Any other parameter value is copied unchanged.
                                IxvaraCommand command2 = c.Command.Clone() as IxvaraCommand;
                                // A trigger other than the four up/down ones is left unchanged on
                                // the mirrored copy.
                                if (command2.Trigger == CommandTrigger.TriggerShortUp)
                                    command2.Trigger = CommandTrigger.TriggerShortDown;
                                else if (command2.Trigger == CommandTrigger.TriggerShortDown)
                                    command2.Trigger = CommandTrigger.TriggerShortUp;
                                else if (command2.Trigger == CommandTrigger.TriggerLongUp)
                                    command2.Trigger = CommandTrigger.TriggerLongDown;
                                else if (command2.Trigger == CommandTrigger.TriggerLongDown)
                                    command2.Trigger = CommandTrigger.TriggerLongUp;
                                //fix the parameters
                                if ((command2.Parameters != null) && (command2.Parameters.Count > 0))
                                {
                                    // Values are compared through ToString, so both the number 0
                                    // and the text "0" match; the replacement is always written
                                    // back as an integer.
                                    for (int i = 0; i < command2.Parameters.Count; i++)
                                        if (command2.Parameters[i].Value.ToString() == "0")
                                            command2.Parameters[i].Value = 1;
                                        else if (command2.Parameters[i].Value.ToString() == "1")
                                            command2.Parameters[i].Value = 0;
                                }
                                (mControl as iBlindsControl).Events.Add(command2);
                                // The tree view is refreshed only when the iPhone form exists.
                                if (Program.MainApplication.IPhoneForm != null)
                                    Program.MainApplication.IPhoneForm.ReselectTreeView();
                            }
                        }

                    // The argument is read before the list is rebuilt, so the old count is the row
                    // of the new command: with 3 rows the new one is row 3 of 4 and gets selected.
                    UpdateListBox(listBoxEvents.Items.Count);

                    // Tells the project it has unsaved changes; every handler that changes a
                    // collection sets this.
                    Program.CurrentProject.Invalidated = true;
                }
        }

        /// <summary>
        /// Adds a Wait command for a button; the button cast is used because the wait buttons are
        /// visible only for normal events.
        /// </summary>
        private void btnAddWait_Click(object sender, EventArgs e)
        {
            // The command is built before the dialog is shown and is simply discarded if the
            // dialog is cancelled.
            IxvaraCommand command = new DeviceOwnDevice("", null, 0).CreateCommand("Wait");
            // The command takes the current trigger so that it shows up in this filtered list.
            command.Trigger = mTrigger;
            // The dialog starts at 1000 and its value goes into the command's first parameter.
            using (WaitCommandDialog c = new WaitCommandDialog(1000))
                if (c.ShowDialog(this) == DialogResult.OK)
                {
                    command.Parameters[0].Value = c.Value;
                    (mControl as iButton).Events.Add(command);

                    // As in the add handler, the old count selects the appended Wait row.
                    UpdateListBox(listBoxEvents.Items.Count);

                    Program.CurrentProject.Invalidated = true;
                }
        }

        /// <summary>
        /// Opens the connection assistant on a float or on/off collection together with its
        /// connection object; any other type/event-type pair does nothing.
        /// </summary>
        private void btnAddConn_Click(object sender, EventArgs e)
        {
            if (mControl is iValueDisplay && mEventType == EventType.FloatEvents)
            {
                iValueDisplay valueDisplay = mControl as iValueDisplay;
                // On OK the assistant's Result replaces the stored connection, but the project is
                // marked changed only when the assistant reports Changed.
                using (CommandsConnectionAssistant c = new CommandsConnectionAssistant(valueDisplay.FloatEvents, valueDisplay.FloatEventConnection))
                    if (c.ShowDialog(this) == DialogResult.OK)
                    {
                        valueDisplay.FloatEventConnection = c.Result;
                        if (c.Changed) Program.CurrentProject.Invalidated = true;
                    }
            }
            else if (mControl is iSlider && mEventType == EventType.FloatEvents)
            {
                iSlider sliderDevice = mControl as iSlider;
                using (CommandsConnectionAssistant c = new CommandsConnectionAssistant(sliderDevice.FloatEvents, sliderDevice.FloatEventConnection))
                    if (c.ShowDialog(this) == DialogResult.OK)
                    {
                        sliderDevice.FloatEventConnection = c.Result;
                        if (c.Changed) Program.CurrentProject.Invalidated = true;
                    }
            }
            else if (mControl is iSwitch && mEventType == EventType.OnOffEvents)
            {
                iSwitch neoSwitch = mControl as iSwitch;
                using (CommandsConnectionAssistant c = new CommandsConnectionAssistant(neoSwitch.OnOffEvents, neoSwitch.OnOffEventConnection))
                    if (c.ShowDialog(this) == DialogResult.OK)
                    {
                        neoSwitch.OnOffEventConnection = c.Result;
                        if (c.Changed) Program.CurrentProject.Invalidated = true;
                    }
            }
        }

        /// <summary>
        /// Edits the selected command, and is also run on double-click; with no selection it falls
        /// back to adding a command.
        /// </summary>
        private void btnEditCmd_Click(object sender, EventArgs e)
        {
            if (listBoxEvents.SelectedItem == null)
            {
                btnAddCmd_Click(sender, e);
                return;
            }

            int cmdIndex = 0;
            // cmdIndex receives the command's index in the underlying collection, which for a
            // button can differ from the list row.
            IxvaraCommand cmd = GetCommandAt(listBoxEvents.SelectedIndex, out cmdIndex);

            // Wait commands get their own dialog; the first parameter is cast to int, so it must
            // hold an integer value.
            if(cmd.Name == "Wait")
            {
                // The new value is written through the button's Events list at cmdIndex; Wait
                // commands are only created for buttons.
                using (WaitCommandDialog c = new WaitCommandDialog((int)cmd.Parameters[0].Value))
                    if (c.ShowDialog(this) == DialogResult.OK)
                    {
                        (mControl as iButton).Events[cmdIndex].Parameters[0].Value = c.Value;

                        // Reselects the same row after the list is rebuilt.
                        UpdateListBox(listBoxEvents.SelectedIndex);

                        Program.CurrentProject.Invalidated = true;
                    }
            }
            else
            {

                // ConnectionIndex picks the device the command belongs to, so that the dialog
                // opens on that device's commands.
                IxvaraDevice info = Program.CurrentProject.Devices[cmd.ConnectionIndex];
                using (TCCommandDialog c = new TCCommandDialog(ObjectType.FujitsuDevices, new List<CommandTrigger>() { cmd.Trigger }, info, cmd))
                    if (c.ShowDialog(this) == DialogResult.OK)
                    {

                        // i is found with IndexOf on the edited command, and the dialog's Command
                        // replaces it at that position.
                        int i = 0;

                        if (mControl is iSlider && mEventType != EventType.NormalEvents)
                        {
                            if (mEventType == EventType.FloatEvents)
                            {
                                i = (mControl as iSlider).FloatEvents.IndexOf(cmd);
                                (mControl as iSlider).FloatEvents[i] = c.Command;
                            }
                            else if (mEventType == EventType.OnOffEvents)
                            {
                                i = (mControl as iSlider).OnOffEvents.IndexOf(cmd);
                                (mControl as iSlider).OnOffEvents[i] = c.Command;
                            }
                        }
                        else if (mControl is iSwitch && mEventType != EventType.NormalEvents)
                        {
                            i = (mControl as iSwitch).OnOffEvents.IndexOf(cmd);
                            (mControl as iSwitch).OnOffEvents[i] = c.Command;
                        }
                        else if (mControl is iValueDisplay)
                        {
                            i = (mControl as iValueDisplay).FloatEvents.IndexOf(cmd);
                            (mControl as iValueDisplay).FloatEvents[i] = c.Command;
                        }
                        else if (mControl is iButton)
                        {
                            i = (mControl as iButton).Events.IndexOf(cmd);
                            (mControl as iButton).Events[i] = c.Command;
                        }

                        UpdateListBox(i);

                        Program.CurrentProject.Invalidated = true;
                    }
            }
        }

        /// <summary>
        /// Removes every selected command. For slider, switch and value display lists, if any
        /// selected command is part of the connection, an error is shown and nothing is removed,
        /// because the check runs over all commands before the removal loop starts.
        /// </summary>
        private void btnRemoveCmds_Click(object sender, EventArgs e)
        {
            List<IxvaraCommand> cmds = GetSelectedCommands();
            if (mControl is iSlider && mEventType != EventType.NormalEvents)
            {
                if (mEventType == EventType.FloatEvents)
                {
                    foreach (IxvaraCommand cmd in cmds)
                        if ((mControl as iSlider).FloatEventConnection.Contains(cmd))
                        {
                            MessageBox.Show(SharedLibrary.Components.RM.GetString("ERROR_DELETE_CONNECTED_COMMAND"));
                            return;
                        }

                    foreach (IxvaraCommand cmd in cmds)
                        (mControl as iSlider).FloatEvents.Remove(cmd);

                    if (cmds.Count > 0)
                        Program.CurrentProject.Invalidated = true;
                }
                else if (mEventType == EventType.OnOffEvents)
                {
                    foreach (IxvaraCommand cmd in cmds)
                        if ((mControl as iSlider).OnOffEventConnection.Contains(cmd))
                        {
                            MessageBox.Show(SharedLibrary.Components.RM.GetString("ERROR_DELETE_CONNECTED_COMMAND"));
                            return;
                        }

                    foreach (IxvaraCommand cmd in cmds)
                        (mControl as iSlider).OnOffEvents.Remove(cmd);

                    if (cmds.Count > 0)
                        Program.CurrentProject.Invalidated = true;
                }
            }
            else if (mControl is iSwitch && mEventType != EventType.NormalEvents)
            {
                foreach (IxvaraCommand cmd in cmds)
                    if ((mControl as iSwitch).OnOffEventConnection.Contains(cmd))
                    {
                        MessageBox.Show(SharedLibrary.Components.RM.GetString("ERROR_DELETE_CONNECTED_COMMAND"));
                        return;
                    }

                foreach (IxvaraCommand cmd in cmds)
                    (mControl as iSwitch).OnOffEvents.Remove(cmd);

                if (cmds.Count > 0)
                    Program.CurrentProject.Invalidated = true;
            }
            else if (mControl is iValueDisplay)
            {
                foreach (IxvaraCommand cmd in cmds)
                    if ((mControl as iValueDisplay).FloatEventConnection.Contains(cmd))
                    {
                        MessageBox.Show(SharedLibrary.Components.RM.GetString("ERROR_DELETE_CONNECTED_COMMAND"));
                        return;
                    }

                foreach (IxvaraCommand cmd in cmds)
                    (mControl as iValueDisplay).FloatEvents.Remove(cmd);

                if (cmds.Count > 0)
                    Program.CurrentProject.Invalidated = true;

            }
            else if (mControl is iButton)
            {
                // Button events have no connection, so they are removed without a check.
                foreach (IxvaraCommand cmd in cmds)
                    (mControl as iButton).Events.Remove(cmd);

                if (cmds.Count > 0)
                    Program.CurrentProject.Invalidated = true;
            }

            // SelectedIndex is the first selected row from before the rebuild; it is clamped, so
            // removing the last rows selects the new last row.
            UpdateListBox(listBoxEvents.SelectedIndex);
        }

        /// <summary>
        /// Moves the selected button commands up one row, only for normal events. Selected rows are
        /// taken in ascending order, so a block of adjacent rows moves as one, and row 0 is
        /// skipped.
        /// </summary>
        private void btnMoveUpCmds_Click(object sender, EventArgs e)
        {
            if (mEventType == EventType.NormalEvents)
            {
                for (int i = 0; i < listBoxEvents.SelectedIndices.Count; i++)
                {
                    int j = listBoxEvents.SelectedIndices[i];
                    if (j <= 0) continue;
                    int currentIndex;
                    int prevIndex;

                    // Rows are mapped to Events indices, so commands with other triggers between
                    // them stay in place: with Events [A(t), B(u), C(t)] and trigger t, moving row
                    // 1 (C) up swaps indices 2 and 0, giving [C, B, A].
                    IxvaraCommand curr = GetCommandAt(j, out currentIndex).Clone() as IxvaraCommand;
                    // The two commands are swapped by storing clones at each other's indices.
                    IxvaraCommand prev = GetPrevCommand(j, out prevIndex).Clone() as IxvaraCommand;

                    (mControl as iButton).Events[currentIndex] = prev;
                    (mControl as iButton).Events[prevIndex] = curr;

                    Program.CurrentProject.Invalidated = true;
                }
                // SelectedIndices still holds the old rows here because the list is not rebuilt
                // until this call, so the first selected row minus one is selected afterwards.
                if (listBoxEvents.SelectedIndices.Count > 0)
                    UpdateListBox(listBoxEvents.SelectedIndices[0] - 1);
            }
        }

        /// <summary>
        /// Mirror of moving up: rows are walked from the bottom so a block moves down as one, and
        /// the last row is skipped because it has no next row.
        /// </summary>
        private void btnMoveDownCmds_Click(object sender, EventArgs e)
        {
            if (mEventType == EventType.NormalEvents)
            {
                for (int i = listBoxEvents.SelectedIndices.Count - 1; i >= 0; i--)
                {
                    int j = listBoxEvents.SelectedIndices[i];
                    if (j >= listBoxEvents.Items.Count - 1) continue;
                    int currentIndex;
                    int nextIndex;

                    IxvaraCommand curr = GetCommandAt(j, out currentIndex).Clone() as IxvaraCommand;
                    IxvaraCommand next = GetNextCommand(j, out nextIndex).Clone() as IxvaraCommand;

                    (mControl as iButton).Events[currentIndex] = next;
                    (mControl as iButton).Events[nextIndex] = curr;

                    Program.CurrentProject.Invalidated = true;
                }
                // Selects the first previously selected row plus one.
                if (listBoxEvents.SelectedIndices.Count > 0)
                    UpdateListBox(listBoxEvents.SelectedIndices[0] + 1);
            }
        }

        /// <summary>
        /// Copy runs before remove; if the removal is refused because a command is connected, the
        /// copies stay on the clipboard and the list is unchanged.
        /// </summary>
        private void btnCutCmds_Click(object sender, EventArgs e)
        {
            btnCopyCmds_Click(null, null);
            btnRemoveCmds_Click(null, null);
        }

        /// <summary>
        /// Puts clones of the selected commands on the clipboard as a List of commands, so later
        /// edits to the originals do not change what is pasted.
        /// </summary>
        private void btnCopyCmds_Click(object sender, EventArgs e)
        {
            List<IxvaraCommand> commands = new List<IxvaraCommand>();
            foreach (IxvaraCommand command in GetSelectedCommands())
                commands.Add(command.Clone() as IxvaraCommand);

            // Passing true asks Windows Forms to keep the data on the clipboard after the
            // application exits.
            Clipboard.SetDataObject(new DataObject(commands), true);
        }

        private void btnPasteCmds_Click(object sender, EventArgs e)
        {
            // GetDataObject can return null, so an empty DataObject is used and the type check
            // below just fails.
            IDataObject dataObject = Clipboard.GetDataObject() ?? new DataObject();
            if (dataObject.GetDataPresent(typeof(List<IxvaraCommand>)))
            {
                List<IxvaraCommand> commands = dataObject.GetData(typeof(List<IxvaraCommand>)) as List<IxvaraCommand>;

                // Pasted commands are given the current trigger so that they appear in this
                // filtered list whatever trigger they were copied from.
                foreach (IxvaraCommand c in commands)
                    c.Trigger = mTrigger;

                if (mControl is iSlider && mEventType != EventType.NormalEvents)
                {
                    if (mEventType == EventType.FloatEvents)
                        (mControl as iSlider).FloatEvents.AddRange(commands);
                    else if (mEventType == EventType.OnOffEvents)
                        (mControl as iSlider).OnOffEvents.AddRange(commands);
                }
                else if (mControl is iSwitch && mEventType != EventType.NormalEvents)
                        (mControl as iSwitch).OnOffEvents.AddRange(commands);
                else if (mControl is iValueDisplay)
                        (mControl as iValueDisplay).FloatEvents.AddRange(commands);
                else if (mControl is iButton)
                        (mControl as iButton).Events.AddRange(commands);

                // The old count is the row of the first pasted command: with 3 rows and 2 pasted,
                // row 3 of 5 is selected.
                UpdateListBox(listBoxEvents.Items.Count);

                Program.CurrentProject.Invalidated = true;
            }
        }

        #endregion

        #region Helpers
        /// <summary>
        /// Builds the list text: the display name, then the parameter display values in parentheses
        /// separated by commas. For example, a name "Dim" with values 50 and 2 gives "Dim (50, 2)",
        /// and a command without parameters shows only its name.
        /// </summary>
        private string CreateCommandText(IxvaraCommand cmd)
        {
            string parametres = cmd.DisplayName;
            if ((cmd.Parameters != null) && (cmd.Parameters.Count > 0))
            {
                parametres += " (";
                for (int p = 0; p < cmd.Parameters.Count; p++)
                {
                    IxvaraCommandParameter param = cmd.Parameters[p];
                    parametres += param.DisplayValue;
                    if (p < cmd.Parameters.Count - 1)
                        parametres += ", ";
                }
                parametres += ")";
            }
            return parametres;
        }

        /// <summary>
        /// Returns the selected commands in ascending row order, skipping rows for which
        /// GetCommandAt finds no command.
        /// </summary>
        private List<IxvaraCommand> GetSelectedCommands()
        {
            List<IxvaraCommand> cmds = new List<IxvaraCommand>();
            for (int i = 0; i < listBoxEvents.SelectedIndices.Count; i++)
            {
                int j = listBoxEvents.SelectedIndices[i];
                int index;
                IxvaraCommand cmd = GetCommandAt(j, out index);
                if (cmd != null)
                    cmds.Add(cmd);
            }
            return cmds;
        }

        /// <summary>
        /// Maps a list row to a command and its collection index. For slider, switch and value
        /// display lists the row is the collection index. For a button it counts only events whose
        /// trigger equals mTrigger: with Events [A(t), B(u), C(t)] and trigger t, row 1 gives C
        /// with realIndex 2. A row of -1 returns null.
        /// </summary>
        private IxvaraCommand GetCommandAt(int indexInListBox, out int realIndex)
        {
            IxvaraCommand result = null;
            realIndex = indexInListBox;

            if (indexInListBox == -1) return null;

            if (mControl is iSlider && mEventType != EventType.NormalEvents)
            {
                if (mEventType == EventType.FloatEvents)
                    result = (mControl as iSlider).FloatEvents[indexInListBox];
                else if (mEventType == EventType.OnOffEvents)
                    result = (mControl as iSlider).OnOffEvents[indexInListBox];
            }
            else if (mControl is iSwitch && mEventType != EventType.NormalEvents)
                    result = (mControl as iSwitch).OnOffEvents[indexInListBox];
            else if (mControl is iValueDisplay)
                    result = (mControl as iValueDisplay).FloatEvents[indexInListBox];
            else if (mControl is iButton)
            {
                // The row must be lower than the number of events with the current trigger; the
                // list holds exactly those, so rows taken from it satisfy this.
                int realButtonArrayIndex = -1;
                int realCountIndex = -1;
                for (int i = 0; i < (mControl as iButton).Events.Count; i++)
                {
                    IxvaraCommand cmd = (mControl as iButton).Events[i];
                    if (cmd.Trigger == mTrigger)
                    {
                        realCountIndex++;
                        if (realCountIndex == indexInListBox)
                        {
                            realButtonArrayIndex = i;
                            break;
                        }
                    }
                }
                result = (mControl as iButton).Events[realButtonArrayIndex];
                realIndex = realButtonArrayIndex;
            }

            return result;
        }

        /// <summary>
        /// Same row-to-index mapping as GetCommandAt, for the row below; it returns null past the
        /// last row and for anything that is not a button.
        /// </summary>
        private IxvaraCommand GetNextCommand(int currentIndex, out int realIndex)
        {
            IxvaraCommand result = null;

            int nextIndex = currentIndex + 1;
            realIndex = nextIndex;

            if ((nextIndex == -1) || (nextIndex > listBoxEvents.Items.Count - 1)) return null;

            if (mControl is iButton)
            {
                int realButtonArrayIndex = -1;
                int realCountIndex = -1;
                for (int i = 0; i < (mControl as iButton).Events.Count; i++)
                {
                    IxvaraCommand cmd = (mControl as iButton).Events[i];
                    if (cmd.Trigger == mTrigger)
                    {
                        realCountIndex++;
                        if (realCountIndex == nextIndex)
                        {
                            realButtonArrayIndex = i;
                            break;
                        }
                    }
                }
                result = (mControl as iButton).Events[realButtonArrayIndex];
                realIndex = realButtonArrayIndex;
            }

            return result;
        }

        /// <summary>
        /// Same mapping for the row above; row 0 has none and returns null, and move-up skips that
        /// case before calling.
        /// </summary>
        private IxvaraCommand GetPrevCommand(int currentIndex, out int realIndex)
        {
            IxvaraCommand result = null;

            int prevIndex = currentIndex - 1;
            realIndex = prevIndex;

            if (prevIndex == -1) return null;
            if (mControl is iButton)
            {
                int realButtonArrayIndex = -1;
                int realCountIndex = -1;
                for (int i = 0; i < (mControl as iButton).Events.Count; i++)
                {
                    IxvaraCommand cmd = (mControl as iButton).Events[i];
                    if (cmd.Trigger == mTrigger)
                    {
                        realCountIndex++;
                        if (realCountIndex == prevIndex)
                        {
                            realButtonArrayIndex = i;
                            break;
                        }
                    }
                }
                result = (mControl as iButton).Events[realButtonArrayIndex];
                realIndex = realButtonArrayIndex;
            }

            return result;
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Selectable lets the user control take focus. The connection button takes the wait
        /// button's position because the MyControl setter shows only one of them at a time.
        /// </summary>
        public CommandsControl()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.Selectable, true);
            btnAddCommandsConnection.Location = btnAddWaitCommand2.Location;
        }
        #endregion

        /// <summary>
        /// Marker for UpdateListBox to clear the selection; it must differ from -1, which is
        /// clamped to the first row.
        /// </summary>
        const int NO_SELECT = -2;

        private void lstEvents_MouseDown(object sender, MouseEventArgs e)
        {
        }

        #region Key Event Handling Shortcuts

        /// <summary>
        /// Delete is checked on its own, separate from the Ctrl shortcuts. Those require Modifiers
        /// to be exactly Control, so Ctrl+Shift+C does not copy.
        /// </summary>
        private void lstEvents_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                btnRemoveCmds_Click(sender, e);
                e.Handled = true;
            }

            if (e.KeyCode == Keys.C && e.Modifiers == Keys.Control)
            {
                btnCopyCmds_Click(sender, e);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.X && e.Modifiers == Keys.Control)
            {
                btnCutCmds_Click(sender, e);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.V && e.Modifiers == Keys.Control)
            {
                btnPasteCmds_Click(sender, e);
                e.Handled = true;
            }
        }

        #endregion

        /// <summary>
        /// Clearing the selection when focus leaves means a later double-click with nothing
        /// selected starts an add instead of an edit.
        /// </summary>
        private void lstEvents_Leave(object sender, EventArgs e)
        {
            listBoxEvents.SelectedItem = null;
        }
    }
}
