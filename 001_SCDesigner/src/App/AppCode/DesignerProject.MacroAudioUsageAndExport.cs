/*
 * Builds reports and exports for a designer project. MacroUsage and AudiofileUsage walk the
 * project's command lists and return display lines saying where a macro or an audio file is used.
 * Those lists are hardware buttons, on-load commands, timers, macro functions, system variables,
 * scheduled commands and page controls, each checked together with its nested MakroCommands.
 * ProjectSaveInFolder fills a fresh folder with a preview image, copies of the audio files and the
 * project save. Project2ZippedViewerProject then has TarFolder pack that folder's top-level files
 * into transfer.tar and delete the originals. The export methods read Program.CurrentProject
 * rather than this instance, and the file ends with a grid bitmap, disposal of props and group
 * naming for controls.
 */
using ICSharpCode.SharpZipLib.Tar;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using SCDesigner;
using SCDesigner.App;
using SCDesigner.App.SCControls;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Components;

namespace SCDesigner.App.AppCode
{
    public partial class DesignerProject : ISerializable, IDisposable
    {
        /// <summary>
        /// Parameterless delegate types: a handler of any of them receives no data and must read
        /// whatever it needs from the project itself.
        /// </summary>
        public delegate void AudioFilesChanged();

        public delegate void DevicesChanged();

        public delegate void FocusedItemChanged();

        public delegate void HardwareCommandsChanged();

        public delegate void MacrosChanged();

        public delegate void OnLoadCommandsChanged();

        public delegate void PageAmountChanged();

        public delegate void ProjectInvalidated();

        public delegate void ProjectLoadFinished();

        public delegate void ProjectNameChanged();

        public delegate void ScheduledCommandsChanged();

        public delegate void SelectionOfPageChanged();

        public delegate void SystemVariablesChanged();

        public delegate void TemplatesChanged();

        public delegate void TimersChanged();

        public delegate void ZoomFactorChanged();

        /// <summary>
        /// Returns one display line per place that calls the macro at macroIndex. A command counts
        /// as a call when its ConnectionIndex is 1, its Name is MacroFunctionExecute and its first
        /// parameter Equals the boxed macroIndex. So a parameter stored as the int 3 matches
        /// macroIndex 3, but a long or string 3 does not. Parameters[0] is read only after the
        /// first two tests pass, so such commands need at least one parameter.
        /// </summary>
        public List<string> MacroUsage(int macroIndex)
        {
            List<string> list = new List<string>();
            if (Properties.HardwareCommands != null)
            {
                foreach (IxvaraCommand hardwareCommand in Properties.HardwareCommands)
                {
                    // A hit on a top-level hardware command breaks out of the hardware loop
                    // itself, so later hardware commands are not examined and this section yields
                    // at most one line.
                    if (hardwareCommand.ConnectionIndex == 1 && hardwareCommand.Name.Equals("MacroFunctionExecute") && hardwareCommand.Parameters[0].Value.Equals(macroIndex))
                    {
                        // Line shape: localized section label, the button code in parentheses,
                        // then the command's display name.
                        list.Add(RM.GetString("HARDWARE_BUTTONS") + " (" + hardwareCommand.HardwareButtonCode + "): " + hardwareCommand.DisplayName);
                        break;
                    }
                    if (hardwareCommand.MakroCommands == null)
                    {
                        continue;
                    }
                    // This break only leaves the nested list, so the outer scan goes on with the
                    // next hardware command.
                    foreach (IxvaraCommand makroCommand in hardwareCommand.MakroCommands)
                    {
                        if (makroCommand.ConnectionIndex == 1 && makroCommand.Name.Equals("MacroFunctionExecute") && makroCommand.Parameters[0].Value.Equals(macroIndex))
                        {
                            list.Add(RM.GetString("HARDWARE_BUTTONS") + " (" + makroCommand.HardwareButtonCode + "): " + makroCommand.DisplayName);
                            break;
                        }
                    }
                }
            }
            if (Properties.OnLoadCommands != null)
            {
                // Same rules as the hardware section: a top-level hit ends the whole on-load scan,
                // while a nested hit only ends that command's nested list.
                foreach (IxvaraCommand onLoadCommand in Properties.OnLoadCommands)
                {
                    if (onLoadCommand.ConnectionIndex == 1 && onLoadCommand.Name.Equals("MacroFunctionExecute") && onLoadCommand.Parameters[0].Value.Equals(macroIndex))
                    {
                        list.Add(RM.GetString("ONLOAD_COMMANDS") + ": " + onLoadCommand.DisplayName);
                        break;
                    }
                    if (onLoadCommand.MakroCommands == null)
                    {
                        continue;
                    }
                    foreach (IxvaraCommand makroCommand in onLoadCommand.MakroCommands)
                    {
                        if (makroCommand.ConnectionIndex == 1 && makroCommand.Name.Equals("MacroFunctionExecute") && makroCommand.Parameters[0].Value.Equals(macroIndex))
                        {
                            list.Add(RM.GetString("ONLOAD_COMMANDS") + ": " + makroCommand.DisplayName);
                            break;
                        }
                    }
                }
            }
            if (Properties.Timers != null)
            {
                // timer.Commands is iterated without a null check, so every timer in the list
                // needs a non-null command list.
                foreach (IxvaraTimer timer in Properties.Timers)
                {
                    foreach (IxvaraCommand command in timer.Commands)
                    {
                        // A hit leaves only this timer's command list, giving at most one line per
                        // direct hit, and the next timer is still scanned.
                        if (command.ConnectionIndex == 1 && command.Name.Equals("MacroFunctionExecute") && command.Parameters[0].Value.Equals(macroIndex))
                        {
                            list.Add(RM.GetString("TIMERS") + ": " + timer.Name + " (" + command.DisplayName + ")");
                            break;
                        }
                        if (command.MakroCommands == null)
                        {
                            continue;
                        }
                        foreach (IxvaraCommand makroCommand in command.MakroCommands)
                        {
                            if (makroCommand.ConnectionIndex == 1 && makroCommand.Name.Equals("MacroFunctionExecute") && makroCommand.Parameters[0].Value.Equals(macroIndex))
                            {
                                list.Add(RM.GetString("TIMERS") + ": " + timer.Name + " (" + makroCommand.DisplayName + ")");
                                break;
                            }
                        }
                    }
                }
            }
            if (Properties.MacroFunctions != null)
            {
                foreach (MacroFunction macroFunction in Properties.MacroFunctions)
                {
                    // Skips every macro whose name equals that of the macro being searched for, so
                    // a macro calling itself is not reported. macroIndex must be a valid index
                    // into MacroFunctions here, because the indexer is read for each macro.
                    if (!(macroFunction.Name != Properties.MacroFunctions[macroIndex].Name))
                    {
                        continue;
                    }
                    foreach (IxvaraCommand command in macroFunction.Commands)
                    {
                        if (command.ConnectionIndex == 1 && command.Name.Equals("MacroFunctionExecute") && command.Parameters[0].Value.Equals(macroIndex))
                        {
                            list.Add(RM.GetString("MACRO_FUNCTIONS") + ": " + macroFunction.Name + " (" + command.DisplayName + ")");
                            break;
                        }
                        if (command.MakroCommands == null)
                        {
                            continue;
                        }
                        foreach (IxvaraCommand makroCommand in command.MakroCommands)
                        {
                            if (makroCommand.ConnectionIndex == 1 && makroCommand.Name.Equals("MacroFunctionExecute") && makroCommand.Parameters[0].Value.Equals(macroIndex))
                            {
                                list.Add(RM.GetString("MACRO_FUNCTIONS") + ": " + macroFunction.Name + " (" + makroCommand.DisplayName + ")");
                                break;
                            }
                        }
                    }
                }
            }
            if (Properties.SystemVariables != null)
            {
                foreach (SystemVariable systemVariable in Properties.SystemVariables)
                {
                    // ValueSourceCommand is optional and null-checked. A hit on it breaks out of
                    // the whole variable loop, so no later variable is examined.
                    if (systemVariable.ValueSourceCommand != null && systemVariable.ValueSourceCommand.ConnectionIndex == 1 && systemVariable.ValueSourceCommand.Name.Equals("MacroFunctionExecute") && systemVariable.ValueSourceCommand.Parameters[0].Value.Equals(macroIndex))
                    {
                        list.Add(RM.GetString("VARIABLES") + ": " + systemVariable.Name + " (" + systemVariable.ValueSourceCommand.DisplayName + ")");
                        break;
                    }
                    // Commands, unlike ValueSourceCommand, is used without a null check, so each
                    // variable needs a non-null list.
                    foreach (IxvaraCommand command in systemVariable.Commands)
                    {
                        if (command.ConnectionIndex == 1 && command.Name.Equals("MacroFunctionExecute") && command.Parameters[0].Value.Equals(macroIndex))
                        {
                            list.Add(RM.GetString("VARIABLES") + ": " + systemVariable.Name + " (" + command.DisplayName + ")");
                            break;
                        }
                        if (command.MakroCommands == null)
                        {
                            continue;
                        }
                        foreach (IxvaraCommand makroCommand in command.MakroCommands)
                        {
                            if (makroCommand.ConnectionIndex == 1 && makroCommand.Name.Equals("MacroFunctionExecute") && makroCommand.Parameters[0].Value.Equals(macroIndex))
                            {
                                list.Add(RM.GetString("VARIABLES") + ": " + systemVariable.Name + " (" + makroCommand.DisplayName + ")");
                                break;
                            }
                        }
                    }
                }
            }
            if (Properties.ScheduledCommands != null)
            {
                // Scheduled entries follow the timer rules: one line per direct hit per entry, and
                // nested hits only end their own nested list.
                foreach (ScheduledOperations scheduledCommand in Properties.ScheduledCommands)
                {
                    foreach (IxvaraCommand command in scheduledCommand.Commands)
                    {
                        if (command.ConnectionIndex == 1 && command.Name.Equals("MacroFunctionExecute") && command.Parameters[0].Value.Equals(macroIndex))
                        {
                            list.Add(RM.GetString("SCHEDULED_COMMANDS") + ": " + scheduledCommand.Name + " (" + command.DisplayName + ")");
                            break;
                        }
                        if (command.MakroCommands == null)
                        {
                            continue;
                        }
                        foreach (IxvaraCommand makroCommand in command.MakroCommands)
                        {
                            if (makroCommand.ConnectionIndex == 1 && makroCommand.Name.Equals("MacroFunctionExecute") && makroCommand.Parameters[0].Value.Equals(macroIndex))
                            {
                                list.Add(RM.GetString("SCHEDULED_COMMANDS") + ": " + scheduledCommand.Name + " (" + makroCommand.DisplayName + ")");
                                break;
                            }
                        }
                    }
                }
            }
            // Each page with hits adds a header line "PageName:" followed by one indented line per
            // hit. For example, page Main with buttons A and B calling the macro yields "Main:", "
            // A: ...", "    B: ...". Pages without hits add nothing.
            foreach (PageProperties page in Pages)
            {
                // Reset for each page so the header is written at most once and only before that
                // page's first hit.
                bool pageNameWritten = false;
                foreach (ControlProperties control in page.Controls)
                {
                    foreach (IxvaraCommand command in control.Commands)
                    {
                        if (command.ConnectionIndex == 1 && command.Name.Equals("MacroFunctionExecute") && command.Parameters[0].Value.Equals(macroIndex))
                        {
                            if (!pageNameWritten)
                            {
                                pageNameWritten = true;
                                list.Add(page.Name + ":");
                            }
                            list.Add("    " + control.Name + ": " + command.DisplayName);
                            // Leaves this control's command list after a direct hit, so that hit
                            // reports the control once even if later commands also call the macro.
                            break;
                        }
                        if (command.MakroCommands == null)
                        {
                            continue;
                        }
                        foreach (IxvaraCommand makroCommand in command.MakroCommands)
                        {
                            if (makroCommand.ConnectionIndex == 1 && makroCommand.Name.Equals("MacroFunctionExecute") && makroCommand.Parameters[0].Value.Equals(macroIndex))
                            {
                                if (!pageNameWritten)
                                {
                                    pageNameWritten = true;
                                    list.Add(page.Name + ":");
                                }
                                list.Add("    " + control.Name + ": " + makroCommand.DisplayName);
                                // This break only leaves the nested list; a later command of the
                                // same control can still add another line for it.
                                break;
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Walks the same lists and builds the same line layout as MacroUsage, but a command
        /// matches when its Name is PlayAudio and path ends with the text of its first parameter;
        /// ConnectionIndex is not checked. Because the test is EndsWith, a stored bell.wav matches
        /// C:\Sounds\bell.wav, and it would also match any other path ending in the same
        /// characters. The comparison is the default culture-sensitive, case-sensitive EndsWith,
        /// and Parameters[0].Value must be non-null for ToString.
        /// </summary>
        public List<string> AudiofileUsage(string path)
        {
            List<string> list = new List<string>();
            if (Properties.HardwareCommands != null)
            {
                foreach (IxvaraCommand hardwareCommand in Properties.HardwareCommands)
                {
                    // As in MacroUsage, a top-level hit ends the whole hardware scan.
                    if (hardwareCommand.Name.Equals("PlayAudio") && path.EndsWith(hardwareCommand.Parameters[0].Value.ToString()))
                    {
                        list.Add(RM.GetString("HARDWARE_BUTTONS") + " (" + hardwareCommand.HardwareButtonCode + "): " + hardwareCommand.DisplayName);
                        break;
                    }
                    if (hardwareCommand.MakroCommands == null)
                    {
                        continue;
                    }
                    foreach (IxvaraCommand makroCommand in hardwareCommand.MakroCommands)
                    {
                        if (makroCommand.Name.Equals("PlayAudio") && path.EndsWith(makroCommand.Parameters[0].Value.ToString()))
                        {
                            list.Add(RM.GetString("HARDWARE_BUTTONS") + " (" + makroCommand.HardwareButtonCode + "): " + makroCommand.DisplayName);
                            break;
                        }
                    }
                }
            }
            if (Properties.OnLoadCommands != null)
            {
                foreach (IxvaraCommand onLoadCommand in Properties.OnLoadCommands)
                {
                    if (onLoadCommand.Name.Equals("PlayAudio") && path.EndsWith(onLoadCommand.Parameters[0].Value.ToString()))
                    {
                        list.Add(RM.GetString("ONLOAD_COMMANDS") + ": " + onLoadCommand.DisplayName);
                        break;
                    }
                    if (onLoadCommand.MakroCommands == null)
                    {
                        continue;
                    }
                    foreach (IxvaraCommand makroCommand in onLoadCommand.MakroCommands)
                    {
                        if (makroCommand.Name.Equals("PlayAudio") && path.EndsWith(makroCommand.Parameters[0].Value.ToString()))
                        {
                            list.Add(RM.GetString("ONLOAD_COMMANDS") + ": " + makroCommand.DisplayName);
                            break;
                        }
                    }
                }
            }
            if (Properties.Timers != null)
            {
                foreach (IxvaraTimer timer in Properties.Timers)
                {
                    foreach (IxvaraCommand command in timer.Commands)
                    {
                        if (command.Name.Equals("PlayAudio") && path.EndsWith(command.Parameters[0].Value.ToString()))
                        {
                            list.Add(RM.GetString("TIMERS") + ": " + timer.Name + " (" + command.DisplayName + ")");
                            break;
                        }
                        if (command.MakroCommands == null)
                        {
                            continue;
                        }
                        foreach (IxvaraCommand makroCommand in command.MakroCommands)
                        {
                            if (makroCommand.Name.Equals("PlayAudio") && path.EndsWith(makroCommand.Parameters[0].Value.ToString()))
                            {
                                list.Add(RM.GetString("TIMERS") + ": " + timer.Name + " (" + makroCommand.DisplayName + ")");
                                break;
                            }
                        }
                    }
                }
            }
            if (Properties.MacroFunctions != null)
            {
                // Unlike MacroUsage, no macro function is skipped here, so every macro's commands
                // are checked.
                foreach (MacroFunction macroFunction in Properties.MacroFunctions)
                {
                    foreach (IxvaraCommand command in macroFunction.Commands)
                    {
                        if (command.Name.Equals("PlayAudio") && path.EndsWith(command.Parameters[0].Value.ToString()))
                        {
                            list.Add(RM.GetString("MACRO_FUNCTIONS") + ": " + macroFunction.Name + " (" + command.DisplayName + ")");
                            break;
                        }
                        if (command.MakroCommands == null)
                        {
                            continue;
                        }
                        foreach (IxvaraCommand makroCommand in command.MakroCommands)
                        {
                            if (makroCommand.Name.Equals("PlayAudio") && path.EndsWith(makroCommand.Parameters[0].Value.ToString()))
                            {
                                list.Add(RM.GetString("MACRO_FUNCTIONS") + ": " + macroFunction.Name + " (" + makroCommand.DisplayName + ")");
                                break;
                            }
                        }
                    }
                }
            }
            if (Properties.SystemVariables != null)
            {
                foreach (SystemVariable systemVariable in Properties.SystemVariables)
                {
                    // A hit on the variable's ValueSourceCommand ends the scan of all variables,
                    // as in MacroUsage.
                    if (systemVariable.ValueSourceCommand != null && systemVariable.ValueSourceCommand.Name.Equals("PlayAudio") && path.EndsWith(systemVariable.ValueSourceCommand.Parameters[0].Value.ToString()))
                    {
                        list.Add(RM.GetString("VARIABLES") + ": " + systemVariable.Name + " (" + systemVariable.ValueSourceCommand.DisplayName + ")");
                        break;
                    }
                    foreach (IxvaraCommand command in systemVariable.Commands)
                    {
                        if (command.Name.Equals("PlayAudio") && path.EndsWith(command.Parameters[0].Value.ToString()))
                        {
                            list.Add(RM.GetString("VARIABLES") + ": " + systemVariable.Name + " (" + command.DisplayName + ")");
                            break;
                        }
                        if (command.MakroCommands == null)
                        {
                            continue;
                        }
                        foreach (IxvaraCommand makroCommand in command.MakroCommands)
                        {
                            if (makroCommand.Name.Equals("PlayAudio") && path.EndsWith(makroCommand.Parameters[0].Value.ToString()))
                            {
                                list.Add(RM.GetString("VARIABLES") + ": " + systemVariable.Name + " (" + makroCommand.DisplayName + ")");
                                break;
                            }
                        }
                    }
                }
            }
            if (Properties.ScheduledCommands != null)
            {
                foreach (ScheduledOperations scheduledCommand in Properties.ScheduledCommands)
                {
                    foreach (IxvaraCommand command in scheduledCommand.Commands)
                    {
                        if (command.Name.Equals("PlayAudio") && path.EndsWith(command.Parameters[0].Value.ToString()))
                        {
                            list.Add(RM.GetString("SCHEDULED_COMMANDS") + ": " + scheduledCommand.Name + " (" + command.DisplayName + ")");
                            break;
                        }
                        if (command.MakroCommands == null)
                        {
                            continue;
                        }
                        foreach (IxvaraCommand makroCommand in command.MakroCommands)
                        {
                            if (makroCommand.Name.Equals("PlayAudio") && path.EndsWith(makroCommand.Parameters[0].Value.ToString()))
                            {
                                list.Add(RM.GetString("SCHEDULED_COMMANDS") + ": " + scheduledCommand.Name + " (" + makroCommand.DisplayName + ")");
                                break;
                            }
                        }
                    }
                }
            }
            // Same page header and indentation scheme as in MacroUsage, with the header written
            // once per page before its first hit.
            foreach (PageProperties page in Pages)
            {
                bool pageNameWritten = false;
                foreach (ControlProperties control in page.Controls)
                {
                    foreach (IxvaraCommand command in control.Commands)
                    {
                        if (command.Name.Equals("PlayAudio") && path.EndsWith(command.Parameters[0].Value.ToString()))
                        {
                            if (!pageNameWritten)
                            {
                                pageNameWritten = true;
                                list.Add(page.Name + ":");
                            }
                            list.Add("    " + control.Name + ": " + command.DisplayName);
                            break;
                        }
                        if (command.MakroCommands == null)
                        {
                            continue;
                        }
                        foreach (IxvaraCommand makroCommand in command.MakroCommands)
                        {
                            if (makroCommand.Name.Equals("PlayAudio") && path.EndsWith(makroCommand.Parameters[0].Value.ToString()))
                            {
                                if (!pageNameWritten)
                                {
                                    pageNameWritten = true;
                                    list.Add(page.Name + ":");
                                }
                                list.Add("    " + control.Name + ": " + makroCommand.DisplayName);
                                break;
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Two-step export: ProjectSaveInFolder fills directory, then TarFolder packs it into
        /// transfer.tar inside that same directory. The result is false as soon as either step
        /// reports failure.
        /// </summary>
        public bool Project2ZippedViewerProject(string directory)
        {
            if (!ProjectSaveInFolder(directory))
            {
                return false;
            }
            if (!TarFolder(directory, Program.CurrentProject.Properties.Name))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces directory wholesale by deleting it recursively and creating it again, then
        /// writes Standard.plist from the current project's IPhoneStructure. Any exception, whether
        /// from the delete or from the plist writer, is swallowed and reported as false.
        /// </summary>
        public bool Project2IPhoneXML(string directory, string licenseType, bool isAyControl)
        {
            try
            {
                if (Directory.Exists(directory))
                {
                    Directory.Delete(directory, true);
                }
                Directory.CreateDirectory(directory);
                IPhone.IPhone.ProjectToIPhoneXml(Program.CurrentProject.IPhoneStructure, directory + "\\Standard.plist", licenseType, isAyControl);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Rebuilds dir with the preview image, copies of the audio files and the project save, all
        /// read from Program.CurrentProject. dir is trimmed first, so " C:\Out " and "C:\Out" name
        /// the same folder. The result is SaveForDebugViewer's, or false when anything outside the
        /// inner swallowing blocks throws.
        /// </summary>
        public bool ProjectSaveInFolder(string dir)
        {
            dir = dir.Trim();
            try
            {
                // Delete errors are swallowed and creation sits in finally, so the folder is still
                // created or kept when deleting fails, for example on a locked file. Files that
                // could not be deleted then stay next to the new output.
                try
                {
                    if (Directory.Exists(dir))
                    {
                        Directory.Delete(dir, true);
                    }
                }
                catch
                {
                }
                finally
                {
                    try
                    {
                        Directory.CreateDirectory(dir);
                    }
                    catch
                    {
                    }
                }
                // An out-of-range start page falls back to page 0, and that page is flagged active
                // so the preview below has a valid page to draw; for example, StartPageIndex 5
                // with 3 pages becomes 0. With no pages at all the next line throws, and the outer
                // catch returns false.
                if (Program.CurrentProject.Properties.StartPageIndex >= Program.CurrentProject.Pages.Count)
                {
                    Program.CurrentProject.Properties.StartPageIndex = 0;
                    Program.CurrentProject.Properties.Pages[Properties.StartPageIndex].IsActive = true;
                }
                // A 120x90 preview of the start page, without lock signs, saved as preview.png. The using
                // block disposes the bitmap once it is written.
                using (Image image = Program.CurrentProject.Pages[Program.CurrentProject.Properties.StartPageIndex].GeneratePreviewImage(new Size(120, 90), false, true, Program.CurrentProject.Properties.NoImageOperation, Program.CurrentProject.Properties.DefaultImage, Program.CurrentProject.Properties.DefaultImageText))
                {
                    image.Save(Path.Combine(Path.GetFullPath(dir), "preview.png"));
                }
                // Each existing audio file is copied into dir under its bare file name with
                // overwrite. Two sources with the same name in different folders therefore end up
                // as one file, and the later one in the list wins.
                if (Program.CurrentProject.Properties.AudioFiles.Count > 0)
                {
                    foreach (string audioFile in Program.CurrentProject.Properties.AudioFiles)
                    {
                        // A failed copy is ignored. A missing file only shows a message box naming
                        // it, and the save goes on.
                        if (File.Exists(audioFile))
                        {
                            FileInfo fileInfo = new FileInfo(audioFile);
                            string text = dir + "\\" + fileInfo.Name;
                            try
                            {
                                File.Copy(audioFile, text, overwrite: true);
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(RM.GetString("ERROR_AUDIOFILE_NOT_EXISTS") + audioFile);
                        }
                    }
                }
                // The project save comes last, as dir\<project name>.ixvara, and its success
                // decides the return value.
                return SaveForDebugViewer(dir + "\\" + Program.CurrentProject.Properties.Name + ".ixvara");
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Packs the top-level files of dir into dir\transfer.tar, with entry names made relative
        /// through RootPath, then deletes the packed originals so mainly the archive remains.
        /// GetFiles lists no subfolders, so their contents are not packed. Returns false when dir
        /// is missing, or after an error box when archiving throws.
        /// </summary>
        private bool TarFolder(string dir, string filename)
        {
            if (!Directory.Exists(dir))
            {
                return false;
            }
            TarArchive tarArchive = null;
            TarEntry entry = null;
            Stream outStream = null;
            try
            {
                try
                {
                    // An old transfer.tar is removed before the listing is taken so it is not
                    // packed into the new archive; a failed delete is ignored.
                    if (File.Exists(dir + "\\transfer.tar"))
                    {
                        File.Delete(dir + "\\transfer.tar");
                    }
                }
                catch (Exception)
                {
                }
                // The listing is taken before File.Create, so the new archive is not among the
                // files to pack.
                string[] files = Directory.GetFiles(dir);
                outStream = File.Create(dir + "\\transfer.tar");
                // The stream created above is handed to the archive, and the finally block closes
                // it through CloseArchive.
                tarArchive = TarArchive.CreateOutputTarArchive(outStream);
                tarArchive.RootPath = dir;
                foreach (string text in files)
                {
                    entry = TarEntry.CreateEntryFromFile(text);
                    tarArchive.WriteEntry(entry, recurse: true);
                }
                // Originals are deleted only after every entry has been written. An exception
                // while writing skips this loop, so the source files survive a failed archive.
                // Failures on single deletes are ignored.
                foreach (string path in files)
                {
                    try
                    {
                        File.Delete(path);
                    }
                    catch
                    {
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(RM.GetString("ERROR_COMPRESS") + ":\r\n" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            finally
            {
                // Closing in finally runs on both the success path and the error path.
                if (tarArchive != null)
                {
                    tarArchive.CloseArchive();
                }
            }
        }

        /// <summary>
        /// Draws a bitmap the size of the project resolution, with grid lines every GridSize pixels
        /// in gridColor and a one-pixel border; the caller owns the returned image. For example,
        /// width 800 with grid width 20 gives vertical lines at x = 0, 20, ..., 780, which is 40
        /// lines, plus the border's right edge at 799.
        /// </summary>
        private Image GenerateGridImage(Color gridColor)
        {
            Size resolution = Program.CurrentProject.Properties.Resolution;
            Size gridSize = Program.CurrentProject.GridSize;
            Image image = new Bitmap(resolution.Width, resolution.Height);
            Brush brush = new SolidBrush(gridColor);
            Pen pen = new Pen(brush, 1f);
            using (Graphics graphics = Graphics.FromImage(image))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.PixelOffsetMode = PixelOffsetMode.None;
                graphics.SmoothingMode = SmoothingMode.HighSpeed;
                // A zero or negative step would never advance the loop, so that direction is
                // skipped entirely.
                if (gridSize.Width > 0)
                {
                    for (int i = 0; i < image.Width; i += gridSize.Width)
                    {
                        graphics.DrawLine(pen, new Point(i, 0), new Point(i, image.Height));
                    }
                }
                if (gridSize.Height > 0)
                {
                    for (int j = 0; j < image.Height; j += gridSize.Height)
                    {
                        graphics.DrawLine(pen, new Point(0, j), new Point(image.Width, j));
                    }
                }
                // Width - 1 and Height - 1 because DrawRectangle covers one pixel more than the
                // given size; this keeps the right and bottom edges inside the bitmap.
                graphics.DrawRectangle(pen, 0, 0, image.Width - 1, image.Height - 1);
            }
            return image;
        }

        /// <summary>
        /// Runs only if Dispose() was never called. It passes false so props, a managed object that
        /// may already have been finalized, is left alone.
        /// </summary>
        ~DesignerProject()
        {
            Dispose(disposing: false);
        }

        /// <summary>
        /// Releases props now and suppresses the finalizer, since nothing is then left for it to
        /// do.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes repeated calls no-ops. props is nulled after disposal so later
        /// code finds it gone rather than holding a disposed object.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (props != null)
                    {
                        props.Dispose();
                    }
                    props = null;
                }
                disposed = true;
            }
        }

        /// <summary>
        /// An empty GroupName is what CreateNewGroup treats as ungrouped, so this detaches each
        /// listed object from its group.
        /// </summary>
        internal void RemoveGroup(List<SCObject> list)
        {
            foreach (SCObject item in list)
            {
                item.GroupName = "";
            }
        }

        /// <summary>
        /// Gives every object in list one group name that is not already used on the active page;
        /// names used on other pages are not considered. Objects in list that already belong to a
        /// group are moved to the new name.
        /// </summary>
        internal void CreateNewGroup(List<SCObject> list, string groupName)
        {
            List<string> groupNamesInUse = new List<string>();
            // Collects the distinct non-empty group names on the active page, including those of
            // objects in list that are already grouped.
            foreach (SCObject control in Program.CurrentProject.ActivePage.Controls)
            {
                if (control.GroupName != "" && !groupNamesInUse.Contains(control.GroupName))
                {
                    groupNamesInUse.Add(control.GroupName);
                }
            }
            // If groupName is taken, a counter suffix is tried from 1 upward. With "Group" and
            // "Group (1)" in use, the result is "Group (2)". The suffix is always appended to the
            // original groupName, never stacked onto a previous attempt.
            int number = 1;
            string uniqueName = groupName;
            while (groupNamesInUse.Contains(uniqueName))
            {
                uniqueName = $"{groupName} ({number})";
                number++;
            }
            foreach (SCObject item in list)
            {
                item.GroupName = uniqueName;
            }
        }
    }
}
