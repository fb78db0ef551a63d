/*
 * Maintains the project's template, hardware-command, on-load-command, audio-file and
 * scheduled-command lists, rescales pages to a new size, and produces unique names and free remote
 * indices for pages and controls. Each editing method sets Invalidated, may record an undo step in
 * Program.UndoBuffer with the index and entry needed to reverse it, and then raises the matching
 * change callback if one is attached. Several methods walk the same set of command containers
 * (hardware, on-load, timer, macro function, system variable, scheduled and page control commands)
 * to shift macro references, react to a removed page or refresh commands from a driver. The lookup
 * helpers flatten pages and their controls into name, id and combo-item lists for pickers.
 */
using SharedLibrary;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Code.Templates;
using SharedLibrary.Devices;
using SharedLibrary.Components;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using System.Windows.Forms;
using System.Text;
using SharedLibrary.Controls;

namespace SCDesigner.App.AppCode
{
    public partial class DesignerProject : ISerializable, IDisposable
    {
        #region Methods
        /// <summary>
        /// Shifts stored references to macro functions after the macro list changes at position
        /// index. A command counts as a reference when its ConnectionIndex is 1, its Name is
        /// "MacroFunctionExecute" and its first parameter, unboxed as an int, is at least index;
        /// changeValue is then added to that parameter. For index 2 and changeValue -1, references
        /// 2, 3 and 4 become 1, 2 and 3, while 0 and 1 stay. The (int) unbox throws if that
        /// parameter does not hold a boxed int.
        /// </summary>
        private void UpdateMacroIndizes(int index, int changeValue)
        {
            // Each Properties collection is skipped when it is null; the same match-and-shift rule
            // is then repeated for every container below.
            if (Properties.HardwareCommands != null)
            {
                foreach (IxvaraCommand storedCommand in Properties.HardwareCommands)
                {
                    // The else-if means a command's MakroCommands are searched only when the
                    // command itself did not match, and only one level deep; commands nested
                    // inside those inner commands are not visited.
                    if (storedCommand.ConnectionIndex == 1 && storedCommand.Name.Equals("MacroFunctionExecute") && (int)storedCommand.Parameters[0].Value >= index)
                    {
                        storedCommand.Parameters[0].Value = ((int)storedCommand.Parameters[0].Value + changeValue);
                    }
                    else if (storedCommand.MakroCommands != null)
                    {
                        foreach (IxvaraCommand innerCommand in storedCommand.MakroCommands)
                        {
                            if (innerCommand.ConnectionIndex == 1 && innerCommand.Name.Equals("MacroFunctionExecute") && (int)innerCommand.Parameters[0].Value >= index)
                            {
                                innerCommand.Parameters[0].Value = ((int)innerCommand.Parameters[0].Value + changeValue);
                            }
                        }
                    }
                }
            }

            if (Properties.OnLoadCommands != null)
            {
                foreach (IxvaraCommand storedCommand in Properties.OnLoadCommands)
                {
                    if (storedCommand.ConnectionIndex == 1 && storedCommand.Name.Equals("MacroFunctionExecute") && (int)storedCommand.Parameters[0].Value >= index)
                    {
                        storedCommand.Parameters[0].Value = ((int)storedCommand.Parameters[0].Value + changeValue);
                    }
                    else if (storedCommand.MakroCommands != null)
                    {
                        foreach (IxvaraCommand innerCommand in storedCommand.MakroCommands)
                        {
                            if (innerCommand.ConnectionIndex == 1 && innerCommand.Name.Equals("MacroFunctionExecute") && (int)innerCommand.Parameters[0].Value >= index)
                            {
                                innerCommand.Parameters[0].Value = ((int)innerCommand.Parameters[0].Value + changeValue);
                            }
                        }
                    }
                }
            }

            if (Properties.Timers != null)
            {
                foreach (var listEntry in Properties.Timers)
                {
                    foreach (IxvaraCommand storedCommand in listEntry.Commands)
                    {
                        if (storedCommand.ConnectionIndex == 1 && storedCommand.Name.Equals("MacroFunctionExecute") && (int)storedCommand.Parameters[0].Value >= index)
                        {
                            storedCommand.Parameters[0].Value = ((int)storedCommand.Parameters[0].Value + changeValue);
                        }
                        else if (storedCommand.MakroCommands != null)
                        {
                            foreach (IxvaraCommand innerCommand in storedCommand.MakroCommands)
                            {
                                if (innerCommand.ConnectionIndex == 1 && innerCommand.Name.Equals("MacroFunctionExecute") && (int)innerCommand.Parameters[0].Value >= index)
                                {
                                    innerCommand.Parameters[0].Value = ((int)innerCommand.Parameters[0].Value + changeValue);
                                }
                            }
                        }
                    }
                }
            }
            if (Properties.MacroFunctions != null)
            {
                foreach (MacroFunction listEntry in Properties.MacroFunctions)
                {
                    foreach (IxvaraCommand storedCommand in listEntry.Commands)
                    {
                        if (storedCommand.ConnectionIndex == 1 && storedCommand.Name.Equals("MacroFunctionExecute") && (int)storedCommand.Parameters[0].Value >= index)
                        {
                            storedCommand.Parameters[0].Value = ((int)storedCommand.Parameters[0].Value + changeValue);
                        }
                        else if (storedCommand.MakroCommands != null)
                        {
                            foreach (IxvaraCommand innerCommand in storedCommand.MakroCommands)
                            {
                                if (innerCommand.ConnectionIndex == 1 && innerCommand.Name.Equals("MacroFunctionExecute") && (int)innerCommand.Parameters[0].Value >= index)
                                {
                                    innerCommand.Parameters[0].Value = ((int)innerCommand.Parameters[0].Value + changeValue);
                                }
                            }
                        }
                    }
                }
            }
            if (Properties.SystemVariables != null)
            {
                foreach (SystemVariable sysvar in Properties.SystemVariables)
                {
                    // A system variable's value source command is matched by name and threshold
                    // only, without the ConnectionIndex test applied to the other commands here,
                    // and it is checked before the variable's own command list.
                    if (sysvar.ValueSourceCommand != null && sysvar.ValueSourceCommand.Name.Equals("MacroFunctionExecute") && (int)sysvar.ValueSourceCommand.Parameters[0].Value >= index)
                    {
                        sysvar.ValueSourceCommand.Parameters[0].Value = ((int)sysvar.ValueSourceCommand.Parameters[0].Value + changeValue);
                    }
                    foreach (IxvaraCommand storedCommand in sysvar.Commands)
                    {
                        if (storedCommand.ConnectionIndex == 1 && storedCommand.Name.Equals("MacroFunctionExecute") && (int)storedCommand.Parameters[0].Value >= index)
                        {
                            storedCommand.Parameters[0].Value = ((int)storedCommand.Parameters[0].Value + changeValue);
                        }
                        else if (storedCommand.MakroCommands != null)
                        {
                            foreach (IxvaraCommand innerCommand in storedCommand.MakroCommands)
                            {
                                if (innerCommand.ConnectionIndex == 1 && innerCommand.Name.Equals("MacroFunctionExecute") && (int)innerCommand.Parameters[0].Value >= index)
                                {
                                    innerCommand.Parameters[0].Value = ((int)innerCommand.Parameters[0].Value + changeValue);
                                }
                            }
                        }
                    }
                }
            }
            if (Properties.ScheduledCommands != null)
            {
                foreach (ScheduledOperations macroOperation in Properties.ScheduledCommands)
                {
                    foreach (IxvaraCommand storedCommand in macroOperation.Commands)
                    {
                        if (storedCommand.ConnectionIndex == 1 && storedCommand.Name.Equals("MacroFunctionExecute") && (int)storedCommand.Parameters[0].Value >= index)
                        {
                            storedCommand.Parameters[0].Value = ((int)storedCommand.Parameters[0].Value + changeValue);
                        }
                        else if (storedCommand.MakroCommands != null)
                        {
                            foreach (IxvaraCommand innerCommand in storedCommand.MakroCommands)
                            {
                                if (innerCommand.ConnectionIndex == 1 && innerCommand.Name.Equals("MacroFunctionExecute") && (int)innerCommand.Parameters[0].Value >= index)
                                {
                                    innerCommand.Parameters[0].Value = ((int)innerCommand.Parameters[0].Value + changeValue);
                                }
                            }
                        }
                    }
                }
            }
            
            // Control commands on every page are shifted by the same rule, including macro
            // references nested one level inside them.
            foreach (PageProperties pageProperties in this.Pages)
            {
                //Collect all Commands in Page
                foreach (ControlProperties controlProperty in pageProperties.Controls)
                {
                    foreach (IxvaraCommand storedCommand in controlProperty.Commands)
                    {
                        if (storedCommand.ConnectionIndex == 1 && storedCommand.Name.Equals("MacroFunctionExecute") && (int)storedCommand.Parameters[0].Value >= index)
                        {
                            storedCommand.Parameters[0].Value = ((int)storedCommand.Parameters[0].Value + changeValue);
                        }
                        else if (storedCommand.MakroCommands != null)
                        {
                            foreach (IxvaraCommand innerCommand in storedCommand.MakroCommands)
                            {
                                if (innerCommand.ConnectionIndex == 1 && innerCommand.Name.Equals("MacroFunctionExecute") && (int)innerCommand.Parameters[0].Value >= index)
                                {
                                    innerCommand.Parameters[0].Value = ((int)innerCommand.Parameters[0].Value + changeValue);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends all templates from the list in their given order. A null list does nothing, not
        /// even setting Invalidated. No undo step is recorded here.
        /// </summary>
        public void AddTemplates(List<ControlTemplate> templates)
        {
            if (templates != null)
            {
                // Invalidated is raised before the list changes, so the project counts as modified
                // even if a listener of templatesChanged throws.
                Invalidated = true;
                props.Templates.AddRange(templates);
                if (templatesChanged != null)
                {
                    templatesChanged.Invoke();
                }
            }
        }

        /// <summary>
        /// Appends one template and notifies listeners. A null template is ignored, and no undo
        /// step is recorded.
        /// </summary>
        public void AddTemplate(ControlTemplate template)
        {
            if (template != null)
            {
                Invalidated = true;
                props.Templates.Add(template);
                if (templatesChanged != null)
                {
                    templatesChanged.Invoke();
                }
            }
        }

        /// <summary>
        /// Before removing the template, this detaches every control that uses it by renaming its
        /// template to the localized NO_TEMPLATE text. The ids of those controls are stored with a
        /// clone of the template so undo can rebind them. Controls are matched by template name
        /// and kind, not by reference, as names are unique only within a kind.
        /// </summary>
        public void RemoveTemplate(ControlTemplate template, bool addToUndoBuffer)
        {
            // A null template does nothing. Invalidated is set even when the template turns out
            // not to be in the list.
            if (template != null)
            {
                Invalidated = true;
                List<int> controlIds = new List<int>();
                // The clone is made before any control is renamed, so the undo data keeps the
                // template as it was.
                ControlTemplate templateCopy = (ControlTemplate)template.Clone();
                // A template that is not in the list gets no renaming, no undo step and no change
                // event.
                if (props.Templates.Contains(template))
                {
                    foreach (PageProperties page in Pages)
                    {
                        foreach (ControlProperties control in page.Controls)
                        {
                            // Both conditions are needed: a Button template and a Fader template
                            // may share a name, and only controls of the removed template's own
                            // type are detached.
                            if (control.Template != null && control.Template.Name == template.Name && control.Template.GetType() == template.GetType())
                            {
                                control.Template.Name = RM.GetString("NO_TEMPLATE");
                                controlIds.Add(control.Id);
                            }
                        }
                    }
                    // The undo step holds the cloned template first and the list of detached
                    // control ids second.
                    if (addToUndoBuffer)
                    {
                        Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.TemplateRemoved, new List<object>
						{
							templateCopy,
							controlIds
						}));
                    }
                    // Removal happens only after the undo step is recorded, so the step is
                    // complete before listeners react to templatesChanged.
                    props.Templates.Remove(template);
                    if (templatesChanged != null)
                    {
                        templatesChanged.Invoke();
                    }
                }
            }
        }

        /// <summary>
        /// Inserts at insertIndex, which must be between 0 and the current count inclusive;
        /// List.Insert throws ArgumentOutOfRangeException otherwise. The undo step stores the index
        /// and the inserted command so undo can take it out again.
        /// </summary>
        public void InsertHardwareCommand(IxvaraCommand cmd, int insertIndex, bool addToUndoBuffer)
        {
            if (cmd != null)
            {
                Invalidated = true;
                // Invalidated was already set above, so it stays true even if this insert throws.
                props.HardwareCommands.Insert(insertIndex, cmd);
                if (addToUndoBuffer)
                {
                    Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.HardwareCommandInserted, new List<object>
					{
						insertIndex,
						cmd
					}));
                }
                if (hardwareCommandsChanged != null)
                {
                    hardwareCommandsChanged.Invoke();
                }
            }
        }

        /// <summary>
        /// Replaces the command at index. A null command or an index outside 0..Count-1 is ignored
        /// without error.
        /// </summary>
        public void UpdateHardwareCommand(int index, IxvaraCommand cmd, bool addToUndoBuffer)
        {
            if (cmd != null && index >= 0 && index < props.HardwareCommands.Count)
            {
                Invalidated = true;
                if (addToUndoBuffer)
                {
                    // The undo step stores the command being replaced, read before the assignment
                    // below overwrites it, so undo can put the old one back at the same index.
                    Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.HardwareCommandChanged, new List<object>
					{
						index,
						props.HardwareCommands[index]
					}));
                }
                props.HardwareCommands[index] = cmd;
                if (hardwareCommandsChanged != null)
                {
                    hardwareCommandsChanged.Invoke();
                }
            }
        }

        /// <summary>
        /// Removes the command at index. An index outside 0..Count-1 does nothing.
        /// </summary>
        public void RemoveHardwareCommandAt(int index, bool addToUndoBuffer)
        {
            if (index >= 0 && index < props.HardwareCommands.Count)
            {
                // The command is read before removal so the undo step can hold both the position
                // and the command needed to reinsert it.
                IxvaraCommand ixvaraCommand = props.HardwareCommands[index];
                Invalidated = true;
                if (addToUndoBuffer)
                {
                    Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.HardwareCommandRemoved, new List<object>
					{
						index,
						ixvaraCommand
					}));
                }
                props.HardwareCommands.Remove(ixvaraCommand);
                if (hardwareCommandsChanged != null)
                {
                    hardwareCommandsChanged.Invoke();
                }
            }
        }

        /// <summary>
        /// Appends the command to the end of the on-load list; index is not used for placement and
        /// appears only in the undo step.
        /// </summary>
        public void InsertOnLoadCommand(IxvaraCommand cmd, int index, bool addToUndoBuffer)
        {
            if (cmd != null)
            {
                Invalidated = true;
                // Add rather than Insert: the new command always lands after every existing entry.
                props.OnLoadCommands.Add(cmd);
                if (addToUndoBuffer)
                {
                    Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.OnLoadCommandInserted, new List<object>
					{
						index,
						cmd
					}));
                }
                if (onLoadCommandsChanged != null)
                {
                    onLoadCommandsChanged.Invoke();
                }
            }
        }

        /// <summary>
        /// Replaces the on-load command at index; a null command or an out-of-range index is
        /// ignored. The undo step keeps the previous command, taken before the overwrite.
        /// </summary>
        public void UpdateOnLoadCommand(int index, IxvaraCommand cmd, bool addToUndoBuffer)
        {
            if (cmd != null && index >= 0 && index < props.OnLoadCommands.Count)
            {
                Invalidated = true;
                if (addToUndoBuffer)
                {
                    Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.OnLoadCommandChanged, new List<object>
					{
						index,
						props.OnLoadCommands[index]
					}));
                }
                props.OnLoadCommands[index] = cmd;
                if (onLoadCommandsChanged != null)
                {
                    onLoadCommandsChanged.Invoke();
                }
            }
        }

        /// <summary>
        /// Removes the on-load command at index, recording the index and the removed command for
        /// undo; an out-of-range index does nothing.
        /// </summary>
        public void RemoveOnLoadCommandAt(int index, bool addToUndoBuffer)
        {
            if (index >= 0 && index < props.OnLoadCommands.Count)
            {
                IxvaraCommand ixvaraCommand = props.OnLoadCommands[index];
                Invalidated = true;
                if (addToUndoBuffer)
                {
                    Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.OnLoadCommandRemoved, new List<object>
					{
						index,
						ixvaraCommand
					}));
                }
                props.OnLoadCommands.Remove(ixvaraCommand);
                if (onLoadCommandsChanged != null)
                {
                    onLoadCommandsChanged.Invoke();
                }
            }
        }

        /// <summary>
        /// Appends the file name to the audio list; index is stored only in the undo step and does
        /// not set the position. A null name is ignored, an empty string is accepted.
        /// </summary>
        public void InsertAudioFile(string filename, int index, bool addToUndoBuffer)
        {
            if (filename != null)
            {
                Invalidated = true;
                props.AudioFiles.Add(filename);
                if (addToUndoBuffer)
                {
                    Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.AudioFileInserted, new List<object>
					{
						index,
						filename
					}));
                }
                if (audioFilesChanged != null)
                {
                    audioFilesChanged.Invoke();
                }
            }
        }

        /// <summary>
        /// Replaces the audio file name at index, keeping the old name in the undo step; a null
        /// name or an out-of-range index is ignored.
        /// </summary>
        public void UpdateAudioFile(int index, string filename, bool addToUndoBuffer)
        {
            if (filename != null && index >= 0 && index < props.AudioFiles.Count)
            {
                Invalidated = true;
                if (addToUndoBuffer)
                {
                    Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.AudioFileChanged, new List<object>
					{
						index,
						props.AudioFiles[index]
					}));
                }
                props.AudioFiles[index] = filename;
                if (audioFilesChanged != null)
                {
                    audioFilesChanged.Invoke();
                }
            }
        }

        /// <summary>
        /// Removes an audio file only when AudiofileUsage reports no uses for it. Otherwise nothing
        /// changes, no undo step is recorded, and a message box lists each reported use.
        /// </summary>
        public void RemoveAudioFileAt(int index, bool addToUndoBuffer)
        {
            if (index >= 0 && index < props.AudioFiles.Count)
            {
                string text = props.AudioFiles[index];
                // The file name is read first because the usage check and the removal below both
                // work by name, not by position.
                List<string> list = this.AudiofileUsage(text);
                if (list.Count == 0)
                {
                    Invalidated = true;
                    if (addToUndoBuffer)
                    {
                        Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.AudioFileRemoved, new List<object>
						    {
							    index,
							    text
						    }));
                    }
                    props.AudioFiles.Remove(text);
                    if (audioFilesChanged != null)
                    {
                        audioFilesChanged.Invoke();
                    }
                }
                else
                {
                    // The message is the localized error text followed by a blank line and then
                    // one reported use per line.
                    string str = RM.GetString("ERROR_CANNOT_DELETE_MACRO_USED") + "\r\n\r\n";
                    foreach (var usage in list)
                    {
                        str = str + usage + "\r\n";
                    }
                    MessageBox.Show(str);
                }
            }
        }

        /// <summary>
        /// Appends the scheduled operation to the end of the list; index only goes into the undo
        /// step. A null operation is ignored.
        /// </summary>
        public void InsertScheduledCommand(ScheduledOperations operation, int index, bool addToUndoBuffer)
        {
            if (operation != null)
            {
                Invalidated = true;
                props.ScheduledCommands.Add(operation);
                if (addToUndoBuffer)
                {
                    Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.ScheduledCommandInserted, new List<object>
					{
						index,
						operation
					}));
                }
                if (scheduledCommandsChanged != null)
                {
                    scheduledCommandsChanged.Invoke();
                }
            }
        }

        /// <summary>
        /// Replaces the scheduled operation at index, keeping the previous one in the undo step; a
        /// null operation or an out-of-range index is ignored.
        /// </summary>
        public void UpdateScheduledCommand(int index, ScheduledOperations operation, bool addToUndoBuffer)
        {
            if (operation != null && index >= 0 && index < props.ScheduledCommands.Count)
            {
                Invalidated = true;
                if (addToUndoBuffer)
                {
                    Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.ScheduledCommandChanged, new List<object>
					{
						index,
						props.ScheduledCommands[index]
					}));
                }
                props.ScheduledCommands[index] = operation;
                if (scheduledCommandsChanged != null)
                {
                    scheduledCommandsChanged.Invoke();
                }
            }
        }

        /// <summary>
        /// Removes the scheduled operation at index and records its index and value for undo; an
        /// out-of-range index does nothing.
        /// </summary>
        public void RemoveScheduledCommandAt(int index, bool addToUndoBuffer)
        {
            if (index >= 0 && index < props.ScheduledCommands.Count)
            {
                ScheduledOperations scheduledOperations = props.ScheduledCommands[index];
                Invalidated = true;
                if (addToUndoBuffer)
                {
                    Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.ScheduledCommandRemoved, new List<object>
					{
						index,
						scheduledOperations
					}));
                }
                props.ScheduledCommands.Remove(scheduledOperations);
                if (scheduledCommandsChanged != null)
                {
                    scheduledCommandsChanged.Invoke();
                }
            }
        }
        /// <summary>
        /// Resizes every page of Program.CurrentProject to width by height and moves and resizes
        /// each control proportionally. The first page's current size is the reference for both
        /// scale factors. No undo step is recorded and Invalidated is not set here.
        /// </summary>
        public void ScaleProject(int width, int height)
        {
            // A zero or negative target size returns without changes, which also prevents division
            // by zero in the factors below.
            if (width <= 0 || height <= 0)
            {
                return;
            }
            // Without pages there is no reference size to compute the factors from.
            if (Program.CurrentProject.Pages.Count <= 0)
            {
                return;
            }
            // The factors are old size divided by new size, so positions and sizes are divided by
            // them. From 1024x768 to 800x600 both factors are 1.28, and a control at (512, 384)
            // sized 128x64 becomes (400, 300) sized 100x50; the int casts drop any fractional
            // part.
            double widthFactor = (double)Program.CurrentProject.Pages[0].Size.Width / (double)width;
            double heightFactor = (double)Program.CurrentProject.Pages[0].Size.Height / (double)height;
            Size newSize = new Size(width, height);
            List<ControlTemplate> rescaledTemplates = new List<ControlTemplate>();
            foreach (PageProperties page in Program.CurrentProject.Pages)
            {
                page.Size = newSize;
                foreach (ControlProperties control in page.Controls)
                {
                    // Fonts are rescaled only on the first control found for each template.
                    // Controls without a template keep their font, and later controls sharing a
                    // template are not rescaled again.
                    if (control.Template != null && !rescaledTemplates.Contains(control.Template))
                    {
                        // The font size is divided by the height factor alone; with factor 1.28 a
                        // 12 point font becomes 9.375 points.
                        control.Font = new Font(control.Font.Name, control.Font.SizeInPoints / (float)heightFactor, control.Font.Style, GraphicsUnit.Point);
                        rescaledTemplates.Add(control.Template);
                    }
                    // The X values use the width factor and the Y values the height factor, so a
                    // change in aspect ratio stretches controls unevenly.
                    control.RealLocation = new Point((int)((double)control.RealLocation.X / widthFactor), (int)((double)control.RealLocation.Y / heightFactor));
                    control.RealSize = new Size((int)((double)control.RealSize.Width / widthFactor), (int)((double)control.RealSize.Height / heightFactor));
                }
            }
        }

        /// <summary>
        /// Returns name itself if no page has it, otherwise the first free of "name 1", "name 2"
        /// and so on. With "Main" and "Main 1" taken, the result is "Main 2". The loop ends because
        /// the page list is finite.
        /// </summary>
        public string CreateDistinctPageName(string name)
        {
            int number = 1;
            string candidate = name;
            // The comparison is exact and case-sensitive, so "main" is seen as free when only
            // "Main" exists.
            while (!this.IsPageNameAvailable(candidate))
            {
                candidate = name + " " + number;
                number++;
            }
            return candidate;
        }

        /// <summary>
        /// Maps a control type to a localized base name for new objects, to be passed to
        /// CreateDistinctObjectName.
        /// </summary>
        public string CreatePrefix(ObjectType type)
        {
            string result = "";
            switch (type)
            {
                case ObjectType.Button:
                    result = RM.GetString("BUTTON");
                    break;
                case ObjectType.Chart:
                    result = RM.GetString("CHART");
                    break;
                case ObjectType.Fader:
                    result = RM.GetString("FADER");
                    break;
                case ObjectType.Media:
                    result = RM.GetString("MEDIA");
                    break;
                case ObjectType.Indicator:
                    result = RM.GetString("INDICATOR");
                    break;
                case ObjectType.Keyboard:
                    result = RM.GetString("KEYBOARD");
                    break;
                case ObjectType.Label:
                    result = RM.GetString("LABEL");
                    break;
                case ObjectType.StatusBar:
                    result = RM.GetString("STATUSBAR");
                    break;
                case ObjectType.TextField:
                    result = RM.GetString("TEXTFIELD");
                    break;
                case ObjectType.WebBrowser:
                    result = RM.GetString("WEBBROWSER");
                    break;
                // Types without a case fall back to the fixed text "Control", which is not
                // localized.
                default:
                    result = "Control";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Builds an object name not used by any control on any page. A trailing "(...)" part is
        /// removed first, so copying "Button (3)" starts again from "Button". Without
        /// forceAddNumber the bare prefix is returned if free; otherwise " (1)", " (2)" and so on
        /// are tried until a free name is found.
        /// </summary>
        public string CreateDistinctObjectName(string prefix, bool forceAddNumber)
        {
            // The "(" must come after index 1 and before the last ")". For "Button (3)" the "(" is
            // at 7, and Substring(0, 6) also drops the character just before it, giving "Button".
            // Any text inside the parentheses is removed this way, not only numbers.
            if (prefix.LastIndexOf("(") > 1 && prefix.LastIndexOf(")") != -1 && prefix.LastIndexOf("(") < prefix.LastIndexOf(")"))
            {
                prefix = prefix.Substring(0, prefix.LastIndexOf("(") - 1);
            }
            string candidate = prefix;
            // A taken prefix switches to numbered names, so "Button" in use leads to "Button (1)"
            // or the next free number.
            if (!forceAddNumber && !this.IsObjectNameAvailable(candidate))
            {
                forceAddNumber = true;
            }
            // Numbering always starts at 1, so the first free number is returned even when higher
            // numbers already exist.
            if (forceAddNumber)
            {
                int number = 1;
                do
                {
                    candidate = prefix + " (" + number + ")";
                    number++;
                }
                while (!this.IsObjectNameAvailable(candidate));
            }
            return candidate;
        }

        /// <summary>
        /// True when no page has exactly this name. Unlike object names, an empty page name counts
        /// as available if no page uses it.
        /// </summary>
        public bool IsPageNameAvailable(string name)
        {
            foreach (PageProperties page in this.Pages)
            {
                if (page.Name == name)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True when no control on any page has exactly this name; the comparison is
        /// case-sensitive.
        /// </summary>
        public bool IsObjectNameAvailable(string name)
        {
            // The empty name is never available, so CreateDistinctObjectName with an empty prefix
            // yields " (1)".
            if (name == "")
            {
                return false;
            }
            foreach (PageProperties page in this.Pages)
            {
                foreach (ControlProperties control in page.Controls)
                {
                    if (control.Name == name)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public void ExecuteWingsStopTriggerIfSet()
        {
        }

        /// <summary>
        /// Refreshes the calendar, playlist editor and playback viewer pages, in that order.
        /// </summary>
        public void UpdateJukeboxPages()
        {
            this.UpdateCalendarPage();
            this.UpdatePlaylistEditorPage();
            this.UpdatePlaybackViewerPage();
        }

        /// <summary>
        /// Adjusts the project after the page at FormerPageIndex is removed. A start page at or
        /// after that index moves back by one and is marked active, and every command container is
        /// handed to UpdateCommandsAfterPageRemovalSubroutine.
        /// </summary>
        public void UpdateCommandsAfterPageRemoval(int FormerPageIndex)
        {
            // The comparison includes equality, so if the start page itself was removed, the page
            // before it becomes the start page.
            if (this.Properties.StartPageIndex >= FormerPageIndex)
            {
                Properties.StartPageIndex--;
                if (Properties.StartPageIndex < 0)
                {
                    // Removing page 0 while it was the start page would give -1; it is raised back
                    // to 0. A start index of 3 after removing page 1 becomes 2.
                    Properties.StartPageIndex = 0;
                }
                // The new start page is flagged active through Properties.Pages; this indexes past
                // the end if no pages remain.
                this.Properties.Pages[Properties.StartPageIndex].IsActive = true;
            }
            
            //HARDWARE COMMANDS
            try
            {
                // Each container is updated inside its own try block, and any exception is
                // discarded so the other containers are still processed.
                UpdateCommandsAfterPageRemovalSubroutine(this.Properties.HardwareCommands, FormerPageIndex);
            }
            catch
            {
                ;
            }

            //ON LOAD COMMANDS
            try
            {
                UpdateCommandsAfterPageRemovalSubroutine(this.Properties.OnLoadCommands, FormerPageIndex);
            }
            catch
            {
                ;
            }

            //SYSTEM VARIABLE COMMANDS
            for (int i = 0; i < this.Properties.SystemVariables.Count; i++)
            {
                // A failure in one system variable's commands does not stop the loop from updating
                // the following variables.
                try
                {
                    UpdateCommandsAfterPageRemovalSubroutine(this.Properties.SystemVariables[i].Commands, FormerPageIndex);
                }
                catch
                {
                    ;
                }
            }

            //SCHEDULED COMMANDS
            for (int i = 0; i < this.Properties.ScheduledCommands.Count; i++)
            {
                try
                {
                    UpdateCommandsAfterPageRemovalSubroutine(this.Properties.ScheduledCommands[i].Commands, FormerPageIndex);
                }
                catch
                {
                    ;
                }
            }
            //MACRO FUNCTION COMMANDS
            for (int i = 0; i < this.Properties.MacroFunctions.Count; i++)
            {
                try
                {
                    UpdateCommandsAfterPageRemovalSubroutine(this.Properties.MacroFunctions[i].Commands, FormerPageIndex);
                }
                catch
                {
                    ;
                }
            }
            //TIMER COMMANDS
            for (int i = 0; i < this.Properties.Timers.Count; i++)
            {
                try
                {
                    UpdateCommandsAfterPageRemovalSubroutine(this.Properties.Timers[i].Commands, FormerPageIndex);
                }
                catch
                {
                    ;
                }
            }
            //PAGE COMMANDS
            for (int i = 0; i < this.Pages.Count; i++)
            {
                for (int j = 0; j < this.Pages[i].Controls.Count; j++)
                {
                    try
                    {
                        // Every control on every page is handled separately, so a failing control
                        // does not stop the rest.
                        UpdateCommandsAfterPageRemovalSubroutine(this.Pages[i].Controls[j].Commands, FormerPageIndex);
                    }
                    catch
                    {
                        ;
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes all commands for connection conn against a driver. The driver's event list is
        /// generated once and handed to every container in the same order as after a page removal,
        /// with exceptions discarded per container.
        /// </summary>
        public void UpdateCommandsFromDriver(int conn, SerialDriver tmp_Driver)
        {
            // GenerateEvents runs only once here, and the same list is shared by all subroutine
            // calls below.
            List<IxvaraCommand> driverevents = tmp_Driver.GenerateEvents();
            
            //HARDWARE COMMANDS
            try
            {
                UpdateCommandsFromDriverSubroutine(conn, tmp_Driver, this.Properties.HardwareCommands, driverevents);
            }
            catch
            {
                ;
            }

            //ON LOAD COMMANDS
            try
            {
                UpdateCommandsFromDriverSubroutine(conn, tmp_Driver, this.Properties.OnLoadCommands, driverevents);
            }
            catch
            {
                ;
            }

            //SYSTEM VARIABLE COMMANDS
            for (int i = 0; i < this.Properties.SystemVariables.Count; i++)
            {
                try
                {
                    UpdateCommandsFromDriverSubroutine(conn, tmp_Driver, this.Properties.SystemVariables[i].Commands, driverevents);
                }
                catch
                {
                    ;
                }
                try
                {
                    // A system variable's value source is a single command, so it goes through the
                    // single-command variant and is replaced by that call's return value.
                    if (this.Properties.SystemVariables[i].ValueSourceCommand != null)
                    {
                        // Assigning the return value means the source may be swapped for a new
                        // command object rather than changed in place.
                        this.Properties.SystemVariables[i].ValueSourceCommand = UpdateCommandFromDriverSubroutine(conn, tmp_Driver, this.Properties.SystemVariables[i].ValueSourceCommand, driverevents);
                    }
                }
                catch
                {
                    ;
                }
            }

            //SCHEDULED COMMANDS
            for (int i = 0; i < this.Properties.ScheduledCommands.Count; i++)
            {
                try
                {
                    UpdateCommandsFromDriverSubroutine(conn, tmp_Driver, this.Properties.ScheduledCommands[i].Commands, driverevents);
                }
                catch
                {
                    ;
                }
            }
            //TIMER COMMANDS
            for (int i = 0; i < this.Properties.Timers.Count; i++)
            {
                try
                {
                    UpdateCommandsFromDriverSubroutine(conn, tmp_Driver, this.Properties.Timers[i].Commands, driverevents);
                }
                catch
                {
                    ;
                }
            }

            //MACRO FUNCTIONS
            for (int i = 0; i < this.Properties.MacroFunctions.Count; i++)
            {
                try
                {
                    UpdateCommandsFromDriverSubroutine(conn, tmp_Driver, this.Properties.MacroFunctions[i].Commands, driverevents);
                }
                catch
                {
                    ;
                }
            }
            //PAGE COMMANDS
            for (int i = 0; i < this.Pages.Count; i++)
            {
                for (int j = 0; j < this.Pages[i].Controls.Count; j++)
                {
                    try
                    {
                        UpdateCommandsFromDriverSubroutine(conn, tmp_Driver, this.Pages[i].Controls[j].Commands, driverevents);
                    }
                    catch
                    {
                        ;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the lowest remote index from 1 to 255 not used by any page or control, or 0 when
        /// all of them are taken.
        /// </summary>
        public int GetFirstAvailableRemoteIndex()
        {
            int iStartIdx = 1;

            for (int i = 0; i < Pages.Count; i++)
            {
                // On any hit the candidate rises by one and the scan restarts from the first page,
                // since a page checked earlier may hold the new value. With page index 1 and a
                // control index 2 the search goes 1, 2, 3 and returns 3.
                if (Pages[i].RemoteIndex == iStartIdx)
                {
                    iStartIdx++;
                    // Setting i to -1 makes the loop's i++ restart the scan at page 0.
                    i = -1;
                }
                else
                {
                    // A page's controls are checked only when the page's own index did not match;
                    // on a match the full rescan covers them.
                    for (int j = 0; j < Pages[i].Controls.Count; j++)
                    {
                        try
                        {
                            if (Pages[i].Controls[j].RemoteIndex == iStartIdx)
                            {
                                iStartIdx++;
                                i = -1;
                                break;
                            }
                        }
                        catch
                        {
                            ;
                        }
                    }
                }
            }
            // Values above 255 are treated as none available and reported as 0.
            if (iStartIdx <= 255)
            {
                return iStartIdx;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the first page whose name matches exactly, or null when none does.
        /// </summary>
        public PageProperties GetPageByName(string pageName)
        {
            foreach (PageProperties pp in Pages)
            {
                if (pp.Name == pageName)
                {
                    return pp;
                }
            }
            return null;
        }

        /// <summary>
        /// Collects control names from all pages in page order, then control order; duplicate names
        /// are kept.
        /// </summary>
        public List<string> GetAllObjectNames()
        {
            List<string> allNames = new List<string>();
            foreach (PageProperties pp in Pages)
            {
                foreach (ControlProperties cp in pp.Controls)
                {
                    // An exception while reading one control is discarded, so that control is left
                    // out.
                    try
                    {
                        allNames.Add(cp.Name);
                    }
                    catch (Exception)
                    {
                        ;
                    }
                }
            }
            return allNames;
        }

        /// <summary>
        /// Returns each control's Id as text, in page then control order, with duplicates kept.
        /// </summary>
        public List<string> GetAllObjectIds()
        {
            List<string> allNames = new List<string>();
            foreach (PageProperties pp in Pages)
            {
                foreach (ControlProperties cp in pp.Controls)
                {
                    try
                    {
                        allNames.Add(cp.Id.ToString());
                    }
                    catch (Exception)
                    {
                        ;
                    }
                }
            }
            return allNames;
        }

        /// <summary>
        /// Collects device names in list order; the list must not be null.
        /// </summary>
        public List<string> GetAllDeviceNames()
        {
            List<string> allNames = new List<string>();
            foreach (IxvaraDevice id in this.Properties.Devices)
            {
                allNames.Add(id.Name);
            }
            return allNames;
        }

        /// <summary>
        /// Collects macro function names in list order, so a name's position matches the macro's
        /// index.
        /// </summary>
        public List<string> GetAllMacroFunctionNames()
        {
            List<string> allNames = new List<string>();
            foreach (MacroFunction mf in this.Properties.MacroFunctions)
            {
                allNames.Add(mf.Name);
            }
            return allNames;
        }

        /// <summary>
        /// Collects page names in page order.
        /// </summary>
        public List<string> GetAllPageNames()
        {
            List<string> allNames = new List<string>();
            foreach (PageProperties pp in this.Pages)
            {
                allNames.Add(pp.Name);
            }
            return allNames;
        }

        /// <summary>
        /// Collects system variable names in list order.
        /// </summary>
        public List<string> GetAllSystemVariableNames()
        {
            List<string> allNames = new List<string>();
            foreach (SystemVariable sv in this.Properties.SystemVariables)
            {
                allNames.Add(sv.Name);
            }
            return allNames;
        }

        /// <summary>
        /// Collects timer names in list order.
        /// </summary>
        public List<string> GetAllTimerNames()
        {
            List<string> allNames = new List<string>();
            foreach (IxvaraTimer it in this.Properties.Timers)
            {
                allNames.Add(it.Name);
            }
            return allNames;
        }

        /// <summary>
        /// Collects template names in list order; templates of different types may share a name.
        /// </summary>
        public List<string> GetAllTemplateNames()
        {
            List<string> allNames = new List<string>();
            foreach (ControlTemplate ct in this.Properties.Templates)
            {
                allNames.Add(ct.Name);
            }
            return allNames;
        }

        /// <summary>
        /// Builds picker items for controls of the given type only, from all pages.
        /// </summary>
        public List<ImageComboItem> GetAllControlsByType(ObjectType type)
        {
            List<ImageComboItem> allControls = new List<ImageComboItem>();
            foreach (PageProperties pp in this.Pages)
            {
                foreach (ControlProperties cp in pp.Controls)
                {
                    try
                    {
                        if (cp.ObjectType == type)
                        {
                            ImageComboItem item = new ImageComboItem();
                            // The text shows the page and the control, for example "Main > Button
                            // (1)", so equal control names on different pages can be told apart.
                            item.Text = pp.Name + " > " + cp.Name;
                            // The Tag carries the control Id as a boxed int, which lets the choice
                            // be resolved even when names repeat.
                            item.Tag = cp.Id;
                            allControls.Add(item);
                        }
                    }
                    catch
                    {
                        ;
                    }
                }
            }
            return allControls;
        }

        /// <summary>
        /// Builds a picker item for every control on every page, with the same text and Tag format
        /// as GetAllControlsByType.
        /// </summary>
        public List<ImageComboItem> GetAllObjectImageComboItems()
        {
            List<ImageComboItem> allControls = new List<ImageComboItem>();
            foreach (PageProperties pp in this.Pages)
            {
                foreach (ControlProperties cp in pp.Controls)
                {
                    try
                    {
                        ImageComboItem item = new ImageComboItem();
                        item.Text = pp.Name + " > " + cp.Name;
                        item.Tag = cp.Id;
                        allControls.Add(item);
                    }
                    catch
                    {
                        ;
                    }
                }
            }
            return allControls;
        }
        #endregion
    }
}
