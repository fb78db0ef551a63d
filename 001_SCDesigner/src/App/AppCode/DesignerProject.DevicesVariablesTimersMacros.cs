/*
 * Edits the project's devices, system variables, timers and macro functions while keeping the
 * stored commands that refer to them consistent. Each Remove method first asks a usage helper
 * whether anything still refers to the item. If something does, it lists the uses in a message box
 * and changes nothing. Otherwise it flags the project Invalidated, optionally pushes an undo step
 * holding the position and the affected object, and deletes the item. Devices and timers are
 * referred to by list position, so removing one triggers a walk that shifts the stored numbers in
 * every command collection. A variable rename instead rewrites %Name% text in parameter values.
 * Every insert, update and successful removal ends by raising the matching change event, if a
 * handler is attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Serialization;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using System.Xml.Serialization;
using SharedLibrary.Devices;

using SharedLibrary;
using SCDesigner.IPhone;
using System.Resources;
namespace SCDesigner.App.AppCode
{
    public partial class DesignerProject : ISerializable, IDisposable
    {
        #region DeviceHandling

        /// <summary>
        /// Removes the device at index only when DeviceUsage reports no uses. An index outside
        /// 0..Count-1, negative ones included, is ignored without any message. With addToUndoBuffer
        /// true the removal is recorded as a step; passing false skips recording.
        /// </summary>
        public void RemoveDeviceAt(int index, bool addToUndoBuffer)
        {

            if (index >= 0 && index < Devices.Count)
            {
                IxvaraDevice device = Devices[index];
                // The usage list is built before anything changes, so a refused removal leaves the
                // device list, the undo buffer and Invalidated untouched.
                List<string> usageList = DeviceUsage(index);
                if (usageList.Count == 0)
                {
                    Invalidated = true;
                    if (addToUndoBuffer)
                    {
                        List<Object> objects = new List<Object>();
                        objects.Add(index);
                        objects.Add(device);
                        // The step is pushed while the device still sits at index, and it stores
                        // the pair [index, device] in that order.
                        Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.DeviceRemoved, objects));
                    }

                    Devices.RemoveAt(index);

                    // Devices after the removed one each move down one place, so every stored
                    // ConnectionIndex above index is lowered by one. Example: removing device 2 of
                    // five turns ConnectionIndex 3 and 4 into 2 and 3, while 0, 1 and 2 keep their
                    // values.
                    UpdateCommandsAfterDeviceRemoval(index, -1);
                    // The event is raised last, so handlers see both the device list and the
                    // command indices already updated.
                    if (devicesChanged != null) devicesChanged();
                }
                else
                {
                    // The refusal text is a localized resource string, then a blank line, then one
                    // usage entry per line, all joined with CRLF.
                    string message = Components.RM.GetString("ERROR_CANNOT_DELETE_DEVICE_USED") + "\r\n\r\n";
                    foreach (String usageString in usageList)
                    {
                        message = message + usageString + "\r\n";
                    }
                    // The refusal is reported only through this modal message box. The method
                    // returns nothing, so a caller cannot tell a refused removal from a successful
                    // one.
                    MessageBox.Show(message);
                }
            }
        }

        /// <summary>
        /// Adds changeValue to every ConnectionIndex strictly greater than startIndex. It covers
        /// hardware and on-load commands, timers, macro functions, system variables, scheduled
        /// operations, page controls, and the buttons, switches and sliders of the phone structure.
        /// Values equal to or below startIndex are kept. Sub-commands in MakroCommands are visited
        /// one level deep, and only under commands whose own index was not shifted. changeValue may
        /// have either sign; RemoveDeviceAt passes -1.
        /// </summary>
        public void UpdateCommandsAfterDeviceRemoval(int startIndex, int changeValue)
        {
            // The project-level lists are null-checked. Each timer's, macro function's, variable's
            // and scheduled operation's Commands list is iterated directly, though, and must not
            // be null.
            if (Properties.HardwareCommands != null)
            {
                foreach (IxvaraCommand command in Properties.HardwareCommands)
                {
                    // The test is strict: a command pointing exactly at startIndex keeps its
                    // ConnectionIndex.
                    if (command.ConnectionIndex > startIndex)
                    {
                        command.ConnectionIndex = command.ConnectionIndex + changeValue;
                    }
                    else
                    {
                        // This else branch is the only place sub-commands are examined. If the
                        // outer command was shifted above, its MakroCommands are left as they are,
                        // and deeper nesting is never reached.
                        if (command.MakroCommands != null)
                        {
                            foreach (IxvaraCommand c in command.MakroCommands)
                            {
                                if (c.ConnectionIndex > startIndex)
                                {
                                    c.ConnectionIndex = c.ConnectionIndex + changeValue;
                                }
                            }
                        }
                    }
                }
            }

            if (Properties.OnLoadCommands != null)
            {
                foreach (IxvaraCommand command in Properties.OnLoadCommands)
                {
                    if (command.ConnectionIndex > startIndex)
                    {
                        command.ConnectionIndex = command.ConnectionIndex + changeValue;
                    }
                    else
                    {
                        if (command.MakroCommands != null)
                        {
                            foreach (IxvaraCommand c in command.MakroCommands)
                            {
                                if (c.ConnectionIndex > startIndex)
                                {
                                    c.ConnectionIndex = c.ConnectionIndex + changeValue;
                                }
                            }
                        }
                    }
                }
            }

            // Each timer's own command list gets the same strict-greater shift and one-level macro
            // pass as the project-level lists.
            if (Properties.Timers != null)
            {
                foreach (IxvaraTimer timer in Properties.Timers)
                {
                    foreach (IxvaraCommand command in timer.Commands)
                    {
                        if (command.ConnectionIndex > startIndex)
                        {
                            command.ConnectionIndex = command.ConnectionIndex + changeValue;
                        }
                        else
                        {
                            if (command.MakroCommands != null)
                            {
                                foreach (IxvaraCommand c in command.MakroCommands)
                                {
                                    if (c.ConnectionIndex > startIndex)
                                    {
                                        c.ConnectionIndex = c.ConnectionIndex + changeValue;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (Properties.MacroFunctions != null)
            {
                foreach (MacroFunction function in Properties.MacroFunctions)
                {
                    foreach (IxvaraCommand command in function.Commands)
                    {
                        if (command.ConnectionIndex > startIndex)
                        {
                            command.ConnectionIndex = command.ConnectionIndex + changeValue;
                        }
                        else
                        {
                            if (command.MakroCommands != null)
                            {
                                foreach (IxvaraCommand c in command.MakroCommands)
                                {
                                    if (c.ConnectionIndex > startIndex)
                                    {
                                        c.ConnectionIndex = c.ConnectionIndex + changeValue;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (Properties.SystemVariables != null)
            {
                foreach (SystemVariable variable in Properties.SystemVariables)
                {
                    // A variable's ValueSourceCommand has its own ConnectionIndex adjusted, but
                    // any MakroCommands it holds are not visited.
                    if (variable.ValueSourceCommand != null)
                    {
                        if (variable.ValueSourceCommand.ConnectionIndex > startIndex)
                        {
                            variable.ValueSourceCommand.ConnectionIndex = variable.ValueSourceCommand.ConnectionIndex + changeValue;
                        }
                    }
                    foreach (IxvaraCommand command in variable.Commands)
                    {
                        if (command.ConnectionIndex > startIndex)
                        {
                            command.ConnectionIndex = command.ConnectionIndex + changeValue;
                        }
                        else
                        {
                            if (command.MakroCommands != null)
                            {
                                foreach (IxvaraCommand c in command.MakroCommands)
                                {
                                    if (c.ConnectionIndex > startIndex)
                                    {
                                        c.ConnectionIndex = c.ConnectionIndex + changeValue;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (Properties.ScheduledCommands != null)
            {
                foreach (ScheduledOperations operation in Properties.ScheduledCommands)
                {
                    foreach (IxvaraCommand command in operation.Commands)
                    {
                        if (command.ConnectionIndex > startIndex)
                        {
                            command.ConnectionIndex = command.ConnectionIndex + changeValue;
                        }
                        else
                        {
                            if (command.MakroCommands != null)
                            {
                                foreach (IxvaraCommand c in command.MakroCommands)
                                {
                                    if (c.ConnectionIndex > startIndex)
                                    {
                                        c.ConnectionIndex = c.ConnectionIndex + changeValue;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Pages is walked without a null check, and so are each page's Controls and each
            // control's Commands.
            foreach (PageProperties page in Pages)
            {
                foreach (ControlProperties control in page.Controls)
                {
                    foreach (IxvaraCommand command in control.Commands)
                    {
                        if (command.ConnectionIndex > startIndex)
                        {
                            command.ConnectionIndex = command.ConnectionIndex + changeValue;
                        }
                        else
                        {
                            if (command.MakroCommands != null)
                            {
                                foreach (IxvaraCommand c in command.MakroCommands)
                                {
                                    if (c.ConnectionIndex > startIndex)
                                    {
                                        c.ConnectionIndex = c.ConnectionIndex + changeValue;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The phone structure is read from Program.CurrentProject rather than from this
            // instance, so this block acts on whichever project is current. A null or empty
            // structure skips the walk.
            if (Program.CurrentProject.IPhoneStructure != null && Program.CurrentProject.IPhoneStructure.Count > 0)
            {


                foreach (Floor f in Program.CurrentProject.IPhoneStructure)
                {
                    foreach (Room r in f.Rooms)
                    {
                        foreach (iLabel l in r.Switches)
                        {
                            // The three type checks are separate ifs, so a label that matches more
                            // than one of these types has every matching event list updated.
                            if (l is iButton)
                            {
                                // Buttons keep their commands in Events, switches in OnOffEvents
                                // and sliders in FloatEvents. Each list gets the same shift and
                                // one-level macro pass.
                                foreach (IxvaraCommand command in ((iButton)l).Events)
                                {
                                    if (command.ConnectionIndex > startIndex)
                                    {
                                        command.ConnectionIndex = command.ConnectionIndex + changeValue;
                                    }
                                    else
                                    {
                                        if (command.MakroCommands != null)
                                        {
                                            foreach (IxvaraCommand c in command.MakroCommands)
                                            {
                                                if (c.ConnectionIndex > startIndex)
                                                {
                                                    c.ConnectionIndex = c.ConnectionIndex + changeValue;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            if (l is iSwitch)
                            {
                                foreach (IxvaraCommand command in ((iSwitch)l).OnOffEvents)
                                {
                                    if (command.ConnectionIndex > startIndex)
                                    {
                                        command.ConnectionIndex = command.ConnectionIndex + changeValue;
                                    }
                                    else
                                    {
                                        if (command.MakroCommands != null)
                                        {
                                            foreach (IxvaraCommand c in command.MakroCommands)
                                            {
                                                if (c.ConnectionIndex > startIndex)
                                                {
                                                    c.ConnectionIndex = c.ConnectionIndex + changeValue;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            if (l is iSlider)
                            {
                                foreach (IxvaraCommand command in ((iSlider)l).FloatEvents)
                                {
                                    if (command.ConnectionIndex > startIndex)
                                    {
                                        command.ConnectionIndex = command.ConnectionIndex + changeValue;
                                    }
                                    else
                                    {
                                        if (command.MakroCommands != null)
                                        {
                                            foreach (IxvaraCommand c in command.MakroCommands)
                                            {
                                                if (c.ConnectionIndex > startIndex)
                                                {
                                                    c.ConnectionIndex = c.ConnectionIndex + changeValue;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region SystemVariableHandling

        /// <summary>
        /// Inserts variable at index and then re-sorts the whole list by Name, so the variable ends
        /// up at its alphabetical place rather than necessarily at index. A null variable is
        /// ignored. index must lie within 0..Count, or List.Insert throws.
        /// </summary>
        public void InsertSystemVariable(SystemVariable variable, int index, bool addToUndoBuffer)
        {
            if (variable != null)
            {
                Invalidated = true;
                
                Properties.SystemVariables.Insert(index, variable);
                if (addToUndoBuffer)
                {
                    List<Object> objects = new List<Object>();
                    objects.Add(index);
                    objects.Add(variable);
                    // The undo step stores the requested index as given, before the sort may move
                    // the variable, together with the variable object.
                    Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.VariableInserted, objects));
                }

                // The sort compares names with string.CompareTo, which is culture-sensitive and
                // needs non-null names. List.Sort is not stable, so variables with equal names may
                // swap places.
                Properties.SystemVariables.Sort(delegate(SystemVariable var1, SystemVariable var2)
                {
                    return var1.Name.CompareTo(var2.Name);
                });
                // The event is raised after sorting, so handlers see the list in name order.
                if (systemVariablesChanged != null) systemVariablesChanged();
            }
        }

        /// <summary>
        /// Replaces the variable at index with var and keeps the list sorted. When the name
        /// differs, it rewrites every %old% reference to %new%. A null var, or an index outside the
        /// list, makes it do nothing.
        /// </summary>
        public void UpdateSystemVariable(int index, SystemVariable var, bool addToUndoBuffer)
        {
            if (var != null && index >= 0 && index < Properties.SystemVariables.Count)
            {
                //Wenn ein Name geändert wird, muss er auch in allen Aktionen und sonstigen 
                //Stellen überall geändert werden

                Invalidated = true;

                if (addToUndoBuffer)
                {
                    List<Object> objects = new List<Object>();
                    objects.Add(index);
                    objects.Add(Properties.SystemVariables[index]);
                    // The undo step keeps the variable object being replaced, not var, so the
                    // earlier definition is what gets stored.
                    Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.VariableChanged, objects));
                }

                bool renamed = false;
                string oldName = "";

                // The old name must be read before the slot is overwritten, because afterwards
                // only var's name is reachable there. The != comparison is ordinal, so a change of
                // letter case alone also counts as a rename.
                if (Properties.SystemVariables[index].Name != var.Name)
                {
                    oldName = Properties.SystemVariables[index].Name;

                    renamed = true;
                }
                // Replacing and sorting happen before the rename pass. That way, when this is the
                // current project, the chart relink through FindSystemVariable in
                // UpdateVariableName can find var under its new name.
                Properties.SystemVariables[index] = var;
                Properties.SystemVariables.Sort(delegate(SystemVariable var1, SystemVariable var2)
                {
                    return var1.Name.CompareTo(var2.Name);
                });
                if (renamed)
                {
                    UpdateVariableName(oldName, var.Name);
                }
                if (systemVariablesChanged != null) systemVariablesChanged();
            }
        }
        /// <summary>
        /// Propagates a rename to every place a variable name is looked for here. That covers
        /// command parameters in all project, timer, macro-function, variable and scheduled lists,
        /// ValueSourceCommand parameters, control visibility conditions and the logged value of
        /// chart controls. Both names are wrapped in percent signs first, so parameter text changes
        /// only at delimited references. Example: renaming Temp to Heat turns "if %Temp% &gt; 20"
        /// into "if %Heat% &gt; 20", while "%Temp2%" and a plain "Temp" stay unchanged.
        /// </summary>
        private void UpdateVariableName(string oldName, string newName)
        {
            oldName = "%" + oldName + "%";
            newName = "%" + newName + "%";
            // HardwareCommands and OnLoadCommands are passed without a null check because
            // UpdateVariableNames returns at once on a null or empty list.
            UpdateVariableNames(Properties.HardwareCommands, oldName, newName);
            UpdateVariableNames(Properties.OnLoadCommands, oldName, newName);
            if (Properties.Timers != null)
            {
                foreach (IxvaraTimer timer in Properties.Timers)
                {
                    UpdateVariableNames(timer.Commands, oldName, newName);
                }
            }
            if (Properties.MacroFunctions != null)
            {
                foreach (MacroFunction function in Properties.MacroFunctions)
                {
                    UpdateVariableNames(function.Commands, oldName, newName);
                }
            }
            if (Properties.SystemVariables != null)
            {
                foreach (SystemVariable variable in Properties.SystemVariables)
                {
                    if (variable.ValueSourceCommand != null)
                    {
                        if (variable.ValueSourceCommand.Parameters != null)
                        {
                            // The ValueSourceCommand is handled inline at one level: its
                            // parameters are rewritten, but its MakroCommands are not searched.
                            // Each Value is tested through ToString, so it must not be null.
                            foreach (IxvaraCommandParameter p in variable.ValueSourceCommand.Parameters)
                            {
                                if (p.Value.ToString().Contains(oldName))
                                {
                                    p.Value = p.Value.ToString().Replace(oldName, newName);
                                }
                            }
                        }
                    }
                    UpdateVariableNames(variable.Commands, oldName, newName);
                }
            }
            if (Properties.ScheduledCommands != null)
            {
                foreach (ScheduledOperations operation in Properties.ScheduledCommands)
                {
                    UpdateVariableNames(operation.Commands, oldName, newName);
                }
            }
            foreach (PageProperties page in Pages)
            {
                foreach (ControlProperties control in page.Controls)
                {
                    // Visibility condition values are compared for exact equality with the wrapped
                    // name. A condition holding exactly %Temp% is renamed, but one holding the
                    // name inside longer text is not. Both values must be non-null for Equals to
                    // be called.
                    if (control.VisibilityConditionValue1.Equals(oldName))
                    {
                        control.VisibilityConditionValue1 = newName;
                    }
                    if (control.VisibilityConditionValue2.Equals(oldName))
                    {
                        control.VisibilityConditionValue2 = newName;
                    }
                    UpdateVariableNames(control.Commands, oldName, newName);

                    // Charts store the logged variable as a bare name, so the percent signs are
                    // stripped again before comparing. Replace removes every percent sign in the
                    // wrapped strings.
                    if (control is ControlPropertiesChart)
                    {
                        string oldName2 = oldName.Replace("%", "");
                        string newName2 = newName.Replace("%", "");
                        // On a match, both the stored name and the LoggedValue object change. The
                        // object is looked up again by the new name in
                        // Program.CurrentProject.Properties and stored exactly as
                        // FindSystemVariable returns it.
                        if (((ControlPropertiesChart)control).LoggedValueString.Equals(oldName2))
                        {
                            ((ControlPropertiesChart)control).LoggedValueString = newName2;
                            ((ControlPropertiesChart)control).LoggedValue = Program.CurrentProject.Properties.FindSystemVariable(newName2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites oldName to newName inside every parameter value of commands, and recursively
        /// inside their MakroCommands at any depth. Unlike the index updates, nesting here is not
        /// limited to one level. A null or empty list ends each branch of the recursion.
        /// </summary>
        private void UpdateVariableNames(List<IxvaraCommand> commands, string oldName, string newName)
        {
            if (commands == null || commands.Count == 0) return;
            #region ensure correct names of variables
            // Percent signs are added only where missing, so the wrapping is idempotent.
            // UpdateVariableName already passes wrapped names, and each recursive call receives
            // them again unchanged, so %Temp% never becomes %%Temp%%.
            if (!oldName.StartsWith("%"))
            {
                oldName = "%" + oldName;
            }
            if (!oldName.EndsWith("%"))
            {
                oldName += "%";
            }
            if (!newName.StartsWith("%"))
            {
                newName = "%" + newName;
            }
            if (!newName.EndsWith("%"))
            {
                newName += "%";
            }
            #endregion
            foreach (IxvaraCommand command in commands)
            {
                if (command.Parameters != null)
                {
                    foreach (IxvaraCommandParameter parameter in command.Parameters)
                    {
                        // String.Replace changes every occurrence, so a parameter that mentions
                        // the variable twice is rewritten in both places. The result is assigned
                        // back as a string even if Value held another type before.
                        if (parameter.Value.ToString().Contains(oldName))
                        {
                            parameter.Value = parameter.Value.ToString().Replace(oldName, newName);
                        }
                    }
                }
                UpdateVariableNames(command.MakroCommands, oldName, newName);
            }
        }

        /// <summary>
        /// Removes the variable at index only when VariableUsage finds no references; otherwise it
        /// shows the uses and changes nothing. No position update follows, because the code here
        /// finds variables by their name text rather than by index.
        /// </summary>
        public void RemoveSystemVariableAt(int index, bool addToUndoBuffer)
        {
            if (index >= 0 && index < Properties.SystemVariables.Count)
            {
                SystemVariable systemVariable = Properties.SystemVariables[index];
                // VariableUsage is given the variable object itself, whereas DeviceUsage and
                // TimerUsage receive a list position.
                List<string> usageList = VariableUsage(systemVariable);
                if (usageList.Count == 0)
                {
                    Invalidated = true;
                    
                    if (addToUndoBuffer)
                    {
                        List<Object> objects = new List<Object>();
                        objects.Add(index);
                        objects.Add(systemVariable);

                        Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.VariableRemoved, objects));
                    }

                    // Removing an element from a sorted list leaves the rest in order, so no
                    // re-sort is needed, unlike after insert and update.
                    Properties.SystemVariables.RemoveAt(index);
                    if (systemVariablesChanged != null) systemVariablesChanged();
                }
                else
                {
                    // The refusal message is built the same way as for devices: a resource string,
                    // a blank line, then one usage entry per line.
                    string message = Components.RM.GetString("ERROR_CANNOT_DELETE_VARIABLE_USED") + "\r\n\r\n";
                    foreach (String usageString in usageList)
                    {
                        message = message + usageString + "\r\n";
                    }
                    MessageBox.Show(message);
                }
            }
        }
        #endregion
        #region TimerHandling

        /// <summary>
        /// Appends timer to the end of Timers whatever index says; index is only written into the
        /// undo step. Because the new timer goes last, no stored timer number needs shifting. A
        /// null timer is ignored.
        /// </summary>
        public void InsertTimer(IxvaraTimer timer, int index, bool addToUndoBuffer)
        {
            if (timer != null)
            {
                Invalidated = true;
                Properties.Timers.Add(timer);
                if (addToUndoBuffer)
                {
                    List<Object> objects = new List<Object>();
                    objects.Add(index);
                    objects.Add(timer);
                    Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.TimerInserted, objects));
                }
               
                // The event is raised only after the timer is in the list and any undo step has
                // been pushed.
                if (timersChanged != null) timersChanged();
            }
        }

        /// <summary>
        /// Replaces the timer at index in place. Its position stays the same, so TimerEnable and
        /// TimerDisable parameters that hold this number still address this slot. The undo step
        /// records the timer being replaced, not the new one.
        /// </summary>
        public void UpdateTimer(int index, IxvaraTimer timer, bool addToUndoBuffer)
        {
            if (timer != null && index >= 0 && index < Properties.Timers.Count)
            {
                Invalidated = true;

                if (addToUndoBuffer)
                {
                    List<Object> objects = new List<Object>();
                    objects.Add(index);
                    objects.Add(Properties.Timers[index]);
                    Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.TimerChanged, objects));
                }

                Properties.Timers[index] = timer;
                if (timersChanged != null) timersChanged();
            }
        }

        /// <summary>
        /// Removes the timer at index only if TimerUsage reports no uses. It then shifts the timer
        /// numbers held by TimerEnable and TimerDisable commands. Out-of-range indices are ignored.
        /// </summary>
        public void RemoveTimerAt(int index, bool addToUndoBuffer)
        {
            if (index >= 0 && index < Properties.Timers.Count)
            {
                IxvaraTimer timer = Properties.Timers[index];
                // The usage check receives the position found by IndexOf on props.Timers, which
                // returns the first occurrence of that timer object.
                List<string> usageList = TimerUsage(props.Timers.IndexOf(timer));
                if (usageList.Count == 0)
                {
                    Invalidated = true;
                    
                    if (addToUndoBuffer)
                    {
                        List<Object> objects = new List<Object>();
                        objects.Add(index);
                        objects.Add(timer);

                        Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.TimerRemoved, objects));
                    }

                    // Remove deletes the first element equal to timer. Then UpdateTimerIndizes
                    // lowers every stored timer number at or above index by one. Example: with
                    // timers 0, 1 and 2, removing 1 turns a TimerEnable whose first parameter is 2
                    // into 1.
                    Properties.Timers.Remove(timer);
                    UpdateTimerIndizes(index, -1);
                    if (timersChanged != null) timersChanged();
                }
                else
                {
                    string message = Components.RM.GetString("ERROR_CANNOT_DELETE_TIMER_USED") + "\r\n\r\n";
                    foreach (String usageString in usageList)
                    {
                        message = message + usageString + "\r\n";
                    }
                    MessageBox.Show(message);
                }
            }
        }
        /// <summary>
        /// Adds changeValue to the timer number in Parameters[0] of every command named TimerEnable
        /// or TimerDisable whose number is at or above index. It walks the same collections as the
        /// device update, except the phone structure. Parameters[0].Value must hold a boxed int, or
        /// the cast throws. Sub-commands are checked one level deep in the same way.
        /// </summary>
        private void UpdateTimerIndizes(int index, int changeValue)
        {
            if (Properties.HardwareCommands != null)
            {
                foreach (IxvaraCommand command in Properties.HardwareCommands)
                {
                    // Names are matched exactly and case-sensitively. Any other command is only
                    // searched for sub-commands in its MakroCommands.
                    if (command.Name.Equals("TimerEnable") || command.Name.Equals("TimerDisable"))
                    {
                        // This test includes the value equal to index itself, unlike the strict
                        // greater-than used for device connections.
                        if ((int)command.Parameters[0].Value >= index)
                        {
                            command.Parameters[0].Value = ((int)command.Parameters[0].Value + changeValue);
                            // continue skips the macro pass below for a command that was just
                            // shifted, so its own MakroCommands keep their numbers.
                            continue;
                        }
                    }
                    if (command.MakroCommands != null)
                    {
                        foreach (IxvaraCommand c in command.MakroCommands)
                        {
                            if (c.Name.Equals("TimerEnable") || c.Name.Equals("TimerDisable"))
                            {
                                if ((int)c.Parameters[0].Value >= index)
                                {
                                    c.Parameters[0].Value = ((int)c.Parameters[0].Value + changeValue);
                                }
                            }
                        }
                    }
                }
            }

            if (Properties.OnLoadCommands != null)
            {
                foreach (IxvaraCommand command in Properties.OnLoadCommands)
                {
                    if (command.Name.Equals("TimerEnable") || command.Name.Equals("TimerDisable"))
                    {
                        if ((int)command.Parameters[0].Value >= index)
                        {
                            command.Parameters[0].Value = ((int)command.Parameters[0].Value + changeValue);
                            continue;
                        }
                    }
                    if (command.MakroCommands != null)
                    {
                        foreach (IxvaraCommand c in command.MakroCommands)
                        {
                            if (c.Name.Equals("TimerEnable") || c.Name.Equals("TimerDisable"))
                            {
                                if ((int)c.Parameters[0].Value >= index)
                                {
                                    c.Parameters[0].Value = ((int)c.Parameters[0].Value + changeValue);
                                }
                            }
                        }
                    }
                }
            }

            // Commands stored inside timers are updated too, so a timer that enables or disables
            // another timer follows the renumbering.
            if (Properties.Timers != null)
            {
                foreach (IxvaraTimer timer in Properties.Timers)
                {
                    foreach (IxvaraCommand command in timer.Commands)
                    {
                        if (command.Name.Equals("TimerEnable") || command.Name.Equals("TimerDisable"))
                        {
                            if ((int)command.Parameters[0].Value >= index)
                            {
                                command.Parameters[0].Value = ((int)command.Parameters[0].Value + changeValue);
                                continue;
                            }
                        }
                        if (command.MakroCommands != null)
                        {
                            foreach (IxvaraCommand c in command.MakroCommands)
                            {
                                if (c.Name.Equals("TimerEnable") || c.Name.Equals("TimerDisable"))
                                {
                                    if ((int)c.Parameters[0].Value >= index)
                                    {
                                        c.Parameters[0].Value = ((int)c.Parameters[0].Value + changeValue);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (Properties.MacroFunctions != null)
            {
                foreach (MacroFunction function in Properties.MacroFunctions)
                {
                    foreach (IxvaraCommand command in function.Commands)
                    {
                        if (command.Name.Equals("TimerEnable") || command.Name.Equals("TimerDisable"))
                        {
                            if ((int)command.Parameters[0].Value >= index)
                            {
                                command.Parameters[0].Value = ((int)command.Parameters[0].Value + changeValue);
                                continue;
                            }
                        }
                        if (command.MakroCommands != null)
                        {
                            foreach (IxvaraCommand c in command.MakroCommands)
                            {
                                if (c.Name.Equals("TimerEnable") || c.Name.Equals("TimerDisable"))
                                {
                                    if ((int)c.Parameters[0].Value >= index)
                                    {
                                        c.Parameters[0].Value = ((int)c.Parameters[0].Value + changeValue);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (Properties.SystemVariables != null)
            {
                foreach (SystemVariable variable in Properties.SystemVariables)
                {
                    if (variable.ValueSourceCommand != null)
                    {
                        // A ValueSourceCommand that is itself TimerEnable or TimerDisable is
                        // shifted directly, with no macro pass.
                        if (variable.ValueSourceCommand.Name.Equals("TimerEnable") || variable.ValueSourceCommand.Name.Equals("TimerDisable"))
                        {
                            if ((int)variable.ValueSourceCommand.Parameters[0].Value >= index)
                            {
                                variable.ValueSourceCommand.Parameters[0].Value = ((int)variable.ValueSourceCommand.Parameters[0].Value + changeValue);
                            }
                        }
                    }
                    foreach (IxvaraCommand command in variable.Commands)
                    {
                        if (command.Name.Equals("TimerEnable") || command.Name.Equals("TimerDisable"))
                        {
                            if ((int)command.Parameters[0].Value >= index)
                            {
                                command.Parameters[0].Value = ((int)command.Parameters[0].Value + changeValue);
                                continue;
                            }
                        }
                        if (command.MakroCommands != null)
                        {
                            foreach (IxvaraCommand c in command.MakroCommands)
                            {
                                if (c.Name.Equals("TimerEnable") || c.Name.Equals("TimerDisable"))
                                {
                                    if ((int)c.Parameters[0].Value >= index)
                                    {
                                        c.Parameters[0].Value = ((int)c.Parameters[0].Value + changeValue);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (Properties.ScheduledCommands != null)
            {
                foreach (ScheduledOperations operation in Properties.ScheduledCommands)
                {
                    foreach (IxvaraCommand command in operation.Commands)
                    {
                        if (command.Name.Equals("TimerEnable") || command.Name.Equals("TimerDisable"))
                        {
                            if ((int)command.Parameters[0].Value >= index)
                            {
                                command.Parameters[0].Value = ((int)command.Parameters[0].Value + changeValue);
                                continue;
                            }
                        }
                        if (command.MakroCommands != null)
                        {
                            foreach (IxvaraCommand c in command.MakroCommands)
                            {
                                if (c.Name.Equals("TimerEnable") || c.Name.Equals("TimerDisable"))
                                {
                                    if ((int)c.Parameters[0].Value >= index)
                                    {
                                        c.Parameters[0].Value = ((int)c.Parameters[0].Value + changeValue);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Pages, each page's Controls and each control's Commands are walked without null
            // checks.
            foreach (PageProperties page in Pages)
            {
                foreach (ControlProperties control in page.Controls)
                {
                    foreach (IxvaraCommand command in control.Commands)
                    {
                        if (command.Name.Equals("TimerEnable") || command.Name.Equals("TimerDisable"))
                        {
                            if ((int)command.Parameters[0].Value >= index)
                            {
                                command.Parameters[0].Value = ((int)command.Parameters[0].Value + changeValue);
                                continue;
                            }
                        }
                        if (command.MakroCommands != null)
                        {
                            foreach (IxvaraCommand c in command.MakroCommands)
                            {
                                if (c.Name.Equals("TimerEnable") || c.Name.Equals("TimerDisable"))
                                {
                                    if ((int)c.Parameters[0].Value >= index)
                                    {
                                        c.Parameters[0].Value = ((int)c.Parameters[0].Value + changeValue);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region MacroFunctionHandling
        /// <summary>
        /// Appends macro to MacroFunctions regardless of index, which only goes into the undo step.
        /// Appending leaves every existing macro function at its current position. A null macro is
        /// ignored.
        /// </summary>
        public void InsertMacroFunction(MacroFunction macro, int index, bool addToUndoBuffer)
        {
            if (macro != null)
            {
                Invalidated = true;
                props.MacroFunctions.Add(macro);
                
                if (addToUndoBuffer)
                {
                    List<Object> objects = new List<Object>();
                    objects.Add(index);
                    objects.Add(macro);
                    Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.MacroInserted, objects));
                }
                
                if (macrosChanged != null) macrosChanged();
            }
        }

        /// <summary>
        /// Replaces the macro function at index in place after recording the old one for undo. The
        /// range check reads Properties.MacroFunctions, while the write goes through
        /// props.MacroFunctions.
        /// </summary>
        public void UpdateMacroFunction(int index, MacroFunction macro, bool addToUndoBuffer)
        {
            if (macro != null && index >= 0 && index < Properties.MacroFunctions.Count)
            {
                Invalidated = true;
                if (addToUndoBuffer)
                {
                    List<Object> objects = new List<Object>();
                    objects.Add(index);
                    objects.Add(Properties.MacroFunctions[index]);
                    Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.MacroChanged, objects));
                }
                props.MacroFunctions[index] = macro;
                if (macrosChanged != null) macrosChanged();
            }
        }
        /// <summary>
        /// Removes the macro function at index only when MacroUsage reports no uses; otherwise it
        /// lists the uses and leaves everything as it was. The usage check receives the position
        /// IndexOf finds for the macro object.
        /// </summary>
        public void RemoveMacroFunctionAt(int index, bool addToUndoBuffer)
        {
            if (index >= 0 && index < props.MacroFunctions.Count)
            {
                MacroFunction macro = props.MacroFunctions[index];
                List<string> usageList = MacroUsage(props.MacroFunctions.IndexOf(macro));
                if (usageList.Count == 0)
                {
                    Invalidated = true;
                   
                    if (addToUndoBuffer)
                    {
                        List<Object> objects = new List<Object>();
                        objects.Add(index);
                        objects.Add(macro);

                        Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.MacroRemoved, objects));
                    }

                    // After the removal, UpdateMacroIndizes receives the removed position and -1.
                    // This is the same pair of arguments RemoveTimerAt hands to
                    // UpdateTimerIndizes.
                    props.MacroFunctions.Remove(macro);
                    UpdateMacroIndizes(index, -1);
                    // The event fires only on the success path, after the list and the follow-up
                    // update are done.
                    if (macrosChanged != null) macrosChanged();
                }
                else
                {
                    string message = Components.RM.GetString("ERROR_CANNOT_DELETE_MACRO_USED") + "\r\n\r\n";
                    foreach (String usageString in usageList)
                    {
                        message = message + usageString + "\r\n";
                    }
                    MessageBox.Show(message);
                }
            }
        }
        #endregion
    }
}
