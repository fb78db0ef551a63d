/*
 * Builds ImageComboItem lists for the designer's pickers from the project's devices, timers,
 * pages, system variables, audio files, macro functions and iPhone value controls. It also maps a
 * position in the value-control list back to a flat position among all iPhone room switches. The
 * whole project is written and read with BinaryFormatter; after reading, duplicate system-variable
 * IDs are repaired, FileName is set to the path actually opened, device commands are refreshed
 * and, for Apple projects, command parameters are rewritten. The remaining helpers add or remove
 * the calendar, playlist-editor and playback-viewer pages to match their Show flags, and adjust or
 * rebuild command lists after a page removal or a driver change.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization;

using SCDesigner.IPhone;

using SharedLibrary.Components;
using SharedLibrary.Controls;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Code.Templates;
using SharedLibrary.Devices;


namespace SCDesigner.App.AppCode
{
    public partial class DesignerProject : ISerializable, IDisposable
    {
        #region Methods

        // Methods
        public List<ImageComboItem> GetAllDeviceImageComboItems()
        {
            // Devices at positions 0 to 2 are never listed, and DeviceEMail entries are skipped.
            // Tag keeps the device's position in Properties.Devices, not its position in the
            // returned list. With a DeviceEMail at position 4, the items carry Tags 3, 5, 6, so a
            // caller must read Tag to get back to the device.
            List<ImageComboItem> toReturn = new List<ImageComboItem>();
            // alle Geräte noch aufnehmen
            for (int i = 3; i < this.Properties.Devices.Count; i++)
            {
                // An exception while reading one device drops only that entry; the loop continues
                // with the next index.
                try
                {
                    if (this.Properties.Devices[i] is DeviceEMail)
                        continue;
                    ImageComboItem it = new ImageComboItem();
                    it.Text = this.Properties.Devices[i].DisplayName;
                    it.Tag = i;
                    toReturn.Add(it);
                }
                catch { }
            }

            return toReturn;

        }
        /// <summary>
        /// Lists every timer by Name, with Tag set to its index in Properties.Timers. As in the
        /// device list, an entry that throws is skipped silently.
        /// </summary>
        public List<ImageComboItem> GetAllTimerImageComboItems()
        {
            List<ImageComboItem> toReturn = new List<ImageComboItem>();
            for (int i = 0; i < this.Properties.Timers.Count; i++)
            {
                try
                {
                    ImageComboItem it = new ImageComboItem();
                    it.Text = this.Properties.Timers[i].Name;
                    it.Tag = i;
                    toReturn.Add(it);
                }
                catch { }
            }
            return toReturn;
        }
        /// <summary>
        /// With include_id the text is prefixed with the zero-based page position, so page 2 named
        /// Menu shows as 2:Menu. Without it, only the name read from Properties.Pages is shown. In
        /// both cases Tag is the page position.
        /// </summary>
        public List<ImageComboItem> GetAllPagesImageComboItems(bool include_id)
        {
            List<ImageComboItem> toReturn = new List<ImageComboItem>();
            // alle ChoiceItems nun werden mit allem wie Namen, Werten gefüllt
            for (int i = 0; i < Pages.Count; i++)
            {
                try
                {
                    if (include_id)
                    {
                        ImageComboItem ico = new ImageComboItem();
                        ico.Text = i + ":" + Pages[i].Name;
                        ico.Tag = i;
                        toReturn.Add(ico);
                    }
                    else
                    {
                        ImageComboItem ico = new ImageComboItem();
                        ico.Text = this.Properties.Pages[i].Name;
                        ico.Tag = i;
                        toReturn.Add(ico);
                    }
                }
                catch ( Exception )
                {
                }
            }
            return toReturn;

        }
        /// <summary>
        /// Each system variable is shown wrapped in percent signs, so Volume becomes %Volume%, with
        /// -1 passed as the second constructor argument. Properties returns the props field, so
        /// this.props and this.Properties read the same object here.
        /// </summary>
        public List<ImageComboItem> GetAllSystemVariableComboItems()
        {
            List<ImageComboItem> lstToReturn = new List<ImageComboItem>();
            bool find = false;

            for (int i = 0; i < this.props.SystemVariables.Count; i++)
            {
                lstToReturn.Add(new ImageComboItem("%" + this.Properties.SystemVariables[i].Name + "%", -1));
                if (this.Properties.SystemVariables[i].Name.Equals(this.props.TemporarySystemVariable))
                    find = true;
            }
            // The TemporarySystemVariable name is appended once, at the end. This happens only
            // when it is non-empty and matches none of the listed variable names, so it never
            // appears twice.
            if (!find && this.Properties.TemporarySystemVariable.Length > 0)
                lstToReturn.Add(new ImageComboItem("%" + this.Properties.TemporarySystemVariable + "%", -1));

            return lstToReturn;
        }
        public List<ImageComboItem> GetAllAudioImageComboItems()
        {
            List<ImageComboItem> lstToReturn = new List<ImageComboItem>();

            for (int i = 0; i < this.Properties.AudioFiles.Count; i++)
            {
                // Only the file-name part of each stored audio path is shown, so two files with
                // the same name in different folders give identical items.
                lstToReturn.Add(new ImageComboItem(Path.GetFileName(this.Properties.AudioFiles[i]), -1));
            }
            return lstToReturn;
        }
        /// <summary>
        /// Lists macro functions by Name, with Tag holding their index in
        /// Properties.MacroFunctions; an entry that throws is skipped.
        /// </summary>
        public List<ImageComboItem> GetAllMacroFunctionComboItems()
        {
            List<ImageComboItem> toReturn = new List<ImageComboItem>();
            for (int i = 0; i < this.Properties.MacroFunctions.Count; i++)
            {
                try
                {
                    ImageComboItem it = new ImageComboItem();
                    it.Text = this.Properties.MacroFunctions[i].Name;
                    it.Tag = i;
                    toReturn.Add(it);
                }
                catch { }
            }
            return toReturn;
        }

        /// <summary>
        /// Walks floors, rooms and their Switches in order and keeps only the five value-control
        /// types. The item text carries a one-based running number, the name and the type: the
        /// second value control, a slider called Dimmer, becomes 2:Dimmer (Slider). No Tag is set,
        /// so a caller maps a selected position back through GetIndexOfValueControlAt.
        /// </summary>
        public List<ImageComboItem> GetAllIPhoneValueControlComboItems()
        {
            List<iLabel> lstValueControls = new List<iLabel>();
            // so nun holen wir uns mal alle IPhone Value Controls
            foreach (Floor f in this.IPhoneStructure)
            {
                foreach (Room r in f.Rooms)
                {
                    foreach (iLabel s in r.Switches)
                    {
                        if (s is iSwitch || s is iSlider || s is iCustomSelect || s is iCustomSlider || s is iCustomSwitch)
                            lstValueControls.Add(s);
                    }
                }
            }

            List<ImageComboItem> toReturn = new List<ImageComboItem>();

            for (int i = 0; i < lstValueControls.Count; i++)
            {
                string type = "";
                if (lstValueControls[i] is iSwitch)
                    type = "Switch";
                else if (lstValueControls[i] is iSlider)
                    type = "Slider";
                else if (lstValueControls[i] is iCustomSelect)
                    type = "CustomSelectTool";
                else if (lstValueControls[i] is iCustomSlider)
                    type = "CustomSlider";
                else if (lstValueControls[i] is iCustomSwitch)
                    type = "CustomSwitch";
                toReturn.Add(new ImageComboItem((i + 1) + ":" + lstValueControls[i].Name + " (" + type + ")"));
            }

            return toReturn;
        }
        /// <summary>
        /// Turns a zero-based position among value controls into the flat position among all room
        /// switches. It counts in the same floor, room and switch order as
        /// GetAllIPhoneValueControlComboItems, and the result suits GetValueControlAt. Example: for
        /// switches label, slider, label, switch with countIndex 1, the slider raises
        /// countValueControls to 0 and the final switch raises it to 1 while count is 3, so 3 is
        /// returned. When there are fewer value controls the result is -1.
        /// </summary>
        public int GetIndexOfValueControlAt(int countIndex)
        {
            int count = -1;
            int countValueControls = -1;
            // so nun holen wir uns mal alle IPhone Value Controls
            foreach (Floor f in this.IPhoneStructure)
            {
                foreach (Room r in f.Rooms)
                {
                    foreach (iLabel s in r.Switches)
                    {
                        count++;
                        if (s is iSwitch || s is iSlider || s is iCustomSelect || s is iCustomSlider || s is iCustomSwitch)
                            countValueControls++;

                        if (countIndex == countValueControls)
                            return count;
                    }
                }
            }
            return -1;
        }
        /// <summary>
        /// Returns the switch at a flat zero-based position across all floors and rooms. It returns
        /// null when index is negative or past the last switch.
        /// </summary>
        public iLabel GetValueControlAt(int index)
        {
            iLabel toReturn = null;

            int count = -1;

            foreach (Floor f in this.IPhoneStructure)
            {
                foreach (Room r in f.Rooms)
                {
                    foreach (iLabel s in r.Switches)
                    {
                        count++;
                        if (count == index)
                            return s;
                    }
                }
            }

            return toReturn;
        }

        // Serialization
        private bool Serialize(string path)
        {
            // open a file and serialize the object into it in binary format
            Stream stream = null;
            // File.OpenWrite does not truncate an existing file, which is why Save deletes the
            // target first. A failure records the message and stack trace in ErrorOnSave and
            // returns false; finally closes the stream.
            try
            {
                stream = File.OpenWrite(path);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter =
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize(stream, this);
                stream.Close();
            }
            catch (Exception e)
            {
                this.ErrorOnSave = e.Message + "\r\n" + e.StackTrace;
                return false;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }

            // Success is reported only if the file exists afterwards. ErrorOnSave is then cleared,
            // so callers can read it after either outcome.
            if (File.Exists(path))
            {
                this.ErrorOnSave = "";
                return true;
            }
            else
            {
                this.ErrorOnSave = "File '" + path + "' does not exist!";
                return false;
            }
        }
        /// <summary>
        /// Reads a project saved by Serialize, with ProjectSerializationBinder resolving the stored
        /// type names. If the root object cannot be cast to DesignerProject, the file is read a
        /// second time as bare ProjectProperties and wrapped in a new DesignerProject. Any other
        /// failure shows the error in a message box and yields null.
        /// </summary>
        private static DesignerProject Deserialize(string path)
        {
            // open the file containing the data that we want to deserialize
            Stream stream = null;
            DesignerProject myOldObject = null;
            ProjectProperties props = null;

            try
            {
                stream = File.Open(path, FileMode.Open, FileAccess.Read);

                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Binder = new SharedLibrary.Helper.ProjectSerializationBinder();

                myOldObject = (DesignerProject)formatter.Deserialize(stream);

                // Post-load repairs run in this order: system-variable IDs are made unique,
                // FileName is set to the path actually opened so a moved file saves back to its
                // new place, then each device's command collection is refreshed.
                UpdateSystemVariableIDs(myOldObject);

                // lets be sure that the path is still allocated correctly
                myOldObject.Properties.FileName = path;
                foreach (SharedLibrary.Devices.IxvaraDevice d in myOldObject.Devices)
                {
                    d.RefreshCommandsCollection();
                }

                stream.Close();

                // Only projects flagged as Apple devices get their iPhone command parameters
                // rewritten.
                if (myOldObject.IsAppleDevice)
                {
                    UpdateiPhoneKNXCommands(myOldObject);
                }
            }
            catch (InvalidCastException)
            {
                if (stream != null)
                    stream.Close();

                // versuch ihn mal als normales Projekt zu öffnen
                try
                {
                    // If this second read throws, null is returned; if it returns null, the result
                    // is null as well.
                    props = ProjectProperties.Deserialize(path);
                    if (props != null)
                    {
                        myOldObject = new DesignerProject();
                        myOldObject.props = props;
                    }
                    return myOldObject;
                }
                catch
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "\r\n" + e.StackTrace);
                return null;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }

            return myOldObject;
        }

        /// <summary>
        /// Gives each system variable an ID not already held by an earlier one in the list.
        /// RecreateUniqueID repeats until the ID is free, so the first holder of an ID keeps it and
        /// later duplicates get new ones.
        /// </summary>
        private static void UpdateSystemVariableIDs(DesignerProject project)
        {
            // This is for dealing with the problem of multiple SystemVariables having the same ID, because this bug has been fixed
            List<int> IDList = new List<int>();
            foreach (SystemVariable systemVariable in project.Properties.SystemVariables)
            {
                while (IDList.Contains(systemVariable.UniqueID))
                    systemVariable.RecreateUniqueID();
                IDList.Add(systemVariable.UniqueID);
            }
        }
        /// <summary>
        /// Rewrites parameter 1 of certain commands in place on each iPhone control. On buttons,
        /// GroupAddressWrite and GroupAddressLink values found in the chain below are replaced by
        /// the paired string, and any other value is kept. On buttons, switches and sliders, a
        /// GroupAddressRead whose parameter 1 holds a boolean is cleared to an empty string.
        /// </summary>
        private static void UpdateiPhoneKNXCommands(DesignerProject project)
        {
            if (project.IPhoneStructure != null && project.IPhoneStructure.Count > 0)
            {
                foreach (Floor floor in project.IPhoneStructure)
                {
                    foreach (Room room in floor.Rooms)
                    {
                        foreach (iLabel iPhoneControl in room.Switches)
                        {
                            if (iPhoneControl is iButton)
                                foreach (IxvaraCommand command in ((iButton)iPhoneControl).Events)
                                {
                                    if (command.Name == "GroupAddressWrite" || command.Name == "GroupAddressLink")
                                    {
                                        if (command.Parameters[1].Value.Equals("1 Bit"))
                                            command.Parameters[1].Value = "1bit";
                                        else
                                            if (command.Parameters[1].Value.Equals("3 Bit"))
                                                command.Parameters[1].Value = "4bit";
                                        else
                                            if (command.Parameters[1].Value.Equals("1 Byte"))
                                                command.Parameters[1].Value = "8bit-UInt";
                                        else
                                            if (command.Parameters[1].Value.Equals("2 Byte"))
                                                command.Parameters[1].Value = "16bit-Float";
                                        else
                                            if (command.Parameters[1].Value.Equals("String"))
                                                command.Parameters[1].Value = "14Byte-TextASCII";
                                    }
                                    else if (command.Name == "GroupAddressRead")
                                    {
                                        if (command.Parameters[1].Value.Equals(true) || command.Parameters[1].Value.Equals(false))
                                            command.Parameters[1].Value = "";
                                    }
                                }

                            if (iPhoneControl is iSwitch)
                                foreach (IxvaraCommand command in ((iSwitch)iPhoneControl).OnOffEvents)
                                {
                                    if (command.Name == "GroupAddressRead")
                                    {
                                        if (command.Parameters[1].Value.Equals(true) || command.Parameters[1].Value.Equals(false))
                                            command.Parameters[1].Value = "";
                                    }
                                }

                            if (iPhoneControl is iSlider)
                                foreach (IxvaraCommand command in ((iSlider)iPhoneControl).FloatEvents)
                                {
                                    if (command.Name == "GroupAddressRead")
                                    {
                                        if (command.Parameters[1].Value.Equals(true) || command.Parameters[1].Value.Equals(false))
                                            command.Parameters[1].Value = "";
                                    }
                                }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs in order: calendar, playlist editor, playback viewer. Each helper appends its page
        /// at the end when its Show flag is set and the page is missing, or removes the first page
        /// of that type when the flag is cleared.
        /// </summary>
        internal void UpdateSpecialPages()
        {
            UpdateCalendarPage();

            UpdatePlaylistEditorPage();

            UpdatePlaybackViewerPage();
        }
        /// <summary>
        /// The new page is added through InsertPage without an undo step, which also makes the last
        /// page active. Its controls then get fresh IDs from props.CreateUniqueId.
        /// </summary>
        private void UpdatePlaybackViewerPage()
        {
            if (ShowPlaybackViewer)
            {
                if (!HasPlaybackViewer)
                {
                    PagePlaybackViewerProperties pageProperties = new PagePlaybackViewerProperties(RM.GetString("JB_VIEWER"), this.Properties.Resolution,
                                                        this.Properties.CreateUniquePageID(), this.Design.TemplateLabel, this.Design.TemplateButton);
                    pageProperties.Template = this.Design.TemplatePage;
                    this.InsertPage(Pages.Count, pageProperties, false);
                    // alle Controls einmal neu ID's geben (nachdem die Page ja nun insgesamt wieder völlig neu erstellt wurde, haben wir auch keine sehr schönen ID's mehr)
                    foreach (ControlProperties c in pageProperties.Controls)
                        c.Id = this.props.CreateUniqueId();
                }
            }
            else
            {
                // Removal uses RemovePageAt with no undo step and no confirmation dialog, then
                // UpdateCommandsAfterPageRemoval adjusts commands for position i. Because of
                // break, only the first matching page is handled.
                for (int i = 0; i < Pages.Count; i++)
                {
                    if (Pages[i] is PagePlaybackViewerProperties)
                    {
                        RemovePageAt(i, false, false);
                        UpdateCommandsAfterPageRemoval(i);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern as the playback viewer, applied to the playlist editor page.
        /// </summary>
        private void UpdatePlaylistEditorPage()
        {
            if (ShowPlaylistEditor)
            {
                if (!HasPlaylistEditor)
                {
                    PagePlaylistEditorProperties pageProperties = new PagePlaylistEditorProperties(RM.GetString("JB_EDITOR"), this.Properties.Resolution,
                                                        this.Properties.CreateUniquePageID(), this.Design.TemplateLabel, this.Design.TemplateButton);
                    pageProperties.Template = this.Design.TemplatePage;
                    this.InsertPage(Pages.Count, pageProperties, false);
                    // alle Controls einmal neu ID's geben (nachdem die Page ja nun insgesamt wieder völlig neu erstellt wurde, haben wir auch keine sehr schönen ID's mehr)
                    foreach (ControlProperties c in pageProperties.Controls)
                        c.Id = this.props.CreateUniqueId();
                }
            }
            else
            {
                for (int i = 0; i < Pages.Count; i++)
                {
                    if (Pages[i] is PagePlaylistEditorProperties)
                    {
                        RemovePageAt(i, false, false);
                        UpdateCommandsAfterPageRemoval(i);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern again for the calendar page, whose constructor takes no button template.
        /// </summary>
        private void UpdateCalendarPage()
        {
            if (ShowCalendar)
            {
                if (!HasCalendar)
                {
                    PageCalendarProperties pageProperties = new PageCalendarProperties(RM.GetString("JB_CALENDAR"), this.Properties.Resolution,
                                                        this.Properties.CreateUniquePageID(), this.Design.TemplateLabel);
                    pageProperties.Template = this.Design.TemplatePage;
                    this.InsertPage(Pages.Count, pageProperties, false);
                    // alle Controls einmal neu ID's geben (nachdem die Page ja nun insgesamt wieder völlig neu erstellt wurde, haben wir auch keine sehr schönen ID's mehr)
                    foreach (ControlProperties c in pageProperties.Controls)
                        c.Id = this.props.CreateUniqueId();
                }
            }
            else
            {
                for (int i = 0; i < Pages.Count; i++)
                {
                    if (Pages[i] is PageCalendarProperties)
                    {
                        RemovePageAt(i, false, false);
                        UpdateCommandsAfterPageRemoval(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Fixes PageJump commands, and PageJump entries in their MakroCommands, after the page at
        /// FormerPageIndex is gone. Jumps to that page are deleted and jumps to a later page move
        /// down by one. Example with FormerPageIndex 2: a jump to 2 is removed, a jump to 5 becomes
        /// 4, and a jump to 1 is kept. The list is changed in place.
        /// </summary>
        private void UpdateCommandsAfterPageRemovalSubroutine(List<IxvaraCommand> commands, int FormerPageIndex)
        {
            for (int j = 0; j < commands.Count; j++)
            {
                // MakrFunctionCommands
                if (commands[j].MakroCommands != null)
                {
                    for (int m = 0; m < commands[j].MakroCommands.Count; m++)
                    {
                        if (commands[j].MakroCommands[m].Name.Equals("PageJump"))
                        {
                            if (((int)commands[j].MakroCommands[m].Parameters[0].Value) == FormerPageIndex)
                            {
                                // After a removal the counter steps back, so the entry that slid
                                // into position m is checked next instead of skipped.
                                commands[j].MakroCommands.Remove(commands[j].MakroCommands[m]);
                                m--;
                            }
                            else if (((int)commands[j].MakroCommands[m].Parameters[0].Value) > FormerPageIndex)
                            {
                                commands[j].MakroCommands[m].Parameters[0].Value = (int)commands[j].MakroCommands[m].Parameters[0].Value - 1;
                            }
                        }
                    }
                }
                // Normal Commands
                if (commands[j].Name.Equals("PageJump"))
                {
                    if (((int)commands[j].Parameters[0].Value) == FormerPageIndex)
                    {
                        // Same step-back for the outer list. A command's macro entries are handled
                        // before the command itself may be removed.
                        commands.Remove(commands[j]);
                        j--;
                    }
                    else if (((int)commands[j].Parameters[0].Value) > FormerPageIndex)
                    {
                        commands[j].Parameters[0].Value = (int)commands[j].Parameters[0].Value - 1;
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds stored commands from a driver's generated set. Every command with the same Name
        /// whose ConnectionIndex is conn or -1 is replaced by a clone of the generated one, bound
        /// to conn, and keeps its old Trigger. It keeps its old parameter values by position only
        /// when both parameter lists exist and have equal counts; otherwise it takes the generated
        /// defaults. The list is updated in place.
        /// </summary>
        private void UpdateCommandsFromDriverSubroutine(int conn, SerialDriver tmp_Driver, List<IxvaraCommand> commands, List<IxvaraCommand> generatedCommands)
        {
            for (int j = 0; j < generatedCommands.Count; j++)
            {
                for (int i = 0; i < commands.Count; i++)
                {
                    if (generatedCommands[j].Name.Equals(commands[i].Name))
                    {
                        if (commands[i].ConnectionIndex == conn || commands[i].ConnectionIndex == -1)
                        {

                            // The old parameter list is saved before replacement because the clone
                            // brings its own list.
                            List<IxvaraCommandParameter> tmp_CommandParameters = commands[i].Parameters;

                            bool safeParameters = (commands[i].Parameters != null && generatedCommands[j].Parameters != null && commands[i].Parameters.Count == generatedCommands[j].Parameters.Count);

                            CommandTrigger trigger = commands[i].Trigger;

                            commands[i] = (IxvaraCommand)generatedCommands[j].Clone();
                            commands[i].ConnectionIndex = conn;
                            commands[i].Trigger = trigger;

                            if (safeParameters && commands[i].Parameters != null && tmp_CommandParameters != null)
                            {
                                for (int paraI = 0; paraI < commands[i].Parameters.Count; paraI++)
                                {
                                    commands[i].Parameters[paraI].Value = tmp_CommandParameters[paraI].Value;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Single-command form of the routine above. The command parameter is reassigned locally,
        /// so the caller must use the returned command. When no generated command matches by name
        /// and connection, the same object comes back unchanged.
        /// </summary>
        private IxvaraCommand UpdateCommandFromDriverSubroutine(int conn, SerialDriver tmp_Driver, IxvaraCommand command, List<IxvaraCommand> generatedCommands)
        {
            for (int j = 0; j < generatedCommands.Count; j++)
            {
                if (generatedCommands[j].Name.Equals(command.Name))
                {
                    if (command.ConnectionIndex == conn || command.ConnectionIndex == -1)
                    {

                        List<IxvaraCommandParameter> tmp_CommandParameters = command.Parameters;

                        bool safeParameters = (command.Parameters != null && generatedCommands[j].Parameters != null && command.Parameters.Count == generatedCommands[j].Parameters.Count);

                        CommandTrigger trigger = command.Trigger;

                        command = (IxvaraCommand)generatedCommands[j].Clone();
                        command.ConnectionIndex = conn;
                        command.Trigger = trigger;

                        if (safeParameters && command.Parameters != null && tmp_CommandParameters != null)
                        {
                            for (int paraI = 0; paraI < command.Parameters.Count; paraI++)
                            {
                                command.Parameters[paraI].Value = tmp_CommandParameters[paraI].Value;
                            }
                        }
                    }
                }
            }
            return command;
        }

        #endregion
    }
}
