/*
 * Builds text lists of every place in the project that refers to a given page, control or timer,
 * so the designer can show what depends on it. Each of the three methods walks the same sources in
 * the same order: hardware commands, on-load commands, timers, macro functions, system variables,
 * scheduled operations, and finally the controls on the pages. For each source it tests every
 * top-level command, and one level of commands inside its MakroCommands, against a command name
 * and the first parameter's value. Matches are appended as labelled lines, so the list order
 * follows the scan order. The page analysis also appends the control analysis for each control on
 * the analysed page.
 */
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Components;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SCDesigner.App.AppCode
{
    #region Benutzungsanalyse
    /// Auflistung der Benutzungen einzelner dynamischer Objekte
    public partial class DesignerProject : ISerializable
    {
        //Seitenbenutzung in Hardware-Tasten,Einstiegs- und Timerbefehle,Macrofunktionen,System- Variablenbefehle und Makrobefehle nachgeschaltet
        /// Liste der Dependenzen einer Seite
        public List<string> PageUsage(Int32 pageIndex)
        {
            // Hardwarelist
            List<string> result = new List<string>();
            // The result holds every place that jumps to page pageIndex, followed by the usages of
            // each control on that page. A command matches when its Name is exactly "PageJump" and
            // its first parameter's Value equals pageIndex. The && short-circuits, so
            // Parameters[0] is read only for PageJump commands. Those commands must therefore have
            // at least one parameter with a non-null Value. A null source collection is skipped
            // rather than treated as an error.
            if (null != Properties.HardwareCommands)
            {
                // Each hardware command gives at most one line: either for itself or for the first
                // matching command in its macro.
                foreach (IxvaraCommand currentCommand in Properties.HardwareCommands)
                {
                    // For pageIndex 3, a PageJump whose first parameter holds 3 matches here. A
                    // PageJump holding 2 falls through to the macro check, just like a command
                    // with any other name.
                    if (currentCommand.Name.Equals("PageJump") && currentCommand.Parameters[0].Value.Equals(pageIndex))
                    {
                        // The line reads: the hardware label, the button code in parentheses, a
                        // colon, then the command's display name.
                        result.Add(RM.GetString("HARDWARE_BUTTONS") + " (" + currentCommand.HardwareButtonCode + "): " + currentCommand.DisplayName);
                        // This continue skips only the macro of this command. Later hardware
                        // commands and their macros are still examined.
                        continue;
                    }
                    // Only one level of nesting is searched: the MakroCommands of a sub-command
                    // are never looked into.
                    if (null != currentCommand.MakroCommands)
                    {
                        // The macro is searched only when the command itself did not match,
                        // because a direct hit continues to the next hardware command before this
                        // point.
                        foreach (IxvaraCommand currentSubCommand in currentCommand.MakroCommands)
                        {
                            if (currentSubCommand.Name.Equals("PageJump") && currentSubCommand.Parameters[0].Value.Equals(pageIndex))
                            {
                                // The button code shown here is read from the sub-command, not
                                // from the hardware command that holds the macro.
                                result.Add(RM.GetString("HARDWARE_BUTTONS") + " (" + currentSubCommand.HardwareButtonCode + "): " + currentSubCommand.DisplayName);
                                // Stopping at the first match keeps one line per macro, even when
                                // the macro jumps to the page several times.
                                break;
                            }
                        }
                    }
                }
            }

            // On-load commands use the same rules as hardware commands. Their lines carry no
            // button code: just the label, a colon and the display name.
            if (null != Properties.OnLoadCommands)
            {
                foreach (IxvaraCommand currentCommand in Properties.OnLoadCommands)
                {
                    // A direct match is listed, and the continue below moves straight on to the
                    // next on-load command.
                    if (currentCommand.Name.Equals("PageJump") && currentCommand.Parameters[0].Value.Equals(pageIndex))
                    {
                        result.Add(RM.GetString("ONLOAD_COMMANDS") + ": " + currentCommand.DisplayName);
                        // As with the hardware list, a direct hit skips only the macro of this
                        // command.
                        continue;
                    }
                    if (null != currentCommand.MakroCommands)
                    {
                        foreach (IxvaraCommand currentSubCommand in currentCommand.MakroCommands)
                        {
                            if (currentSubCommand.Name.Equals("PageJump") && currentSubCommand.Parameters[0].Value.Equals(pageIndex))
                            {
                                // The display name shown is the sub-command's, so the line names
                                // the step inside the macro rather than the command that holds it.
                                result.Add(RM.GetString("ONLOAD_COMMANDS") + ": " + currentSubCommand.DisplayName);
                                break;
                            }
                        }
                    }
                }
            }

            // Properties.Timers is checked for null, but each timer's Commands list is iterated
            // directly, so that list must exist for every timer.
            if (null != Properties.Timers)
            {
                foreach (IxvaraTimer currentTimer in Properties.Timers)
                {
                    // Within one timer, a direct hit ends the whole timer, while a macro hit ends
                    // only that macro. A timer can therefore give several lines. For commands A
                    // (whose macro jumps here), B (a PageJump here) and C (another PageJump here),
                    // the lines are A's and B's; C is never reached.
                    foreach (IxvaraCommand currentCommand in currentTimer.Commands)
                    {
                        if (currentCommand.Name.Equals("PageJump") && currentCommand.Parameters[0].Value.Equals(pageIndex))
                        {
                            // Timer lines read: the label, a colon, the timer's name, then the
                            // command's display name in parentheses.
                            result.Add(RM.GetString("TIMERS") + ": " + currentTimer.Name + " (" + currentCommand.DisplayName + ")");
                            // This break leaves the loop over the timer's commands, so the next
                            // timer is scanned from its first command.
                            break;
                        }
                        if (null != currentCommand.MakroCommands)
                        {
                            foreach (IxvaraCommand currentSubCommand in currentCommand.MakroCommands)
                            {
                                if (currentSubCommand.Name.Equals("PageJump") && currentSubCommand.Parameters[0].Value.Equals(pageIndex))
                                {
                                    result.Add(RM.GetString("TIMERS") + ": " + currentTimer.Name + " (" + currentSubCommand.DisplayName + ")");
                                    // This break leaves only the macro loop, so the timer's next
                                    // top-level command is still tested.
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // Macro functions follow the timer pattern: a direct hit ends the function, a macro
            // hit ends only that macro. Lines carry the macro function's name.
            if (null != Properties.MacroFunctions)
            {
                foreach (MacroFunction currentMacro in Properties.MacroFunctions)
                {
                    // Each macro function's Commands list is iterated without a null check, so it
                    // must be non-null.
                    foreach (IxvaraCommand currentCommand in currentMacro.Commands)
                    {
                        if (currentCommand.Name.Equals("PageJump") && currentCommand.Parameters[0].Value.Equals(pageIndex))
                        {
                            result.Add(RM.GetString("MACRO_FUNCTIONS") + ": " + currentMacro.Name + " (" + currentCommand.DisplayName + ")");
                            break;
                        }
                        if (null != currentCommand.MakroCommands)
                        {
                            foreach (IxvaraCommand currentSubCommand in currentCommand.MakroCommands)
                            {
                                if (currentSubCommand.Name.Equals("PageJump") && currentSubCommand.Parameters[0].Value.Equals(pageIndex))
                                {
                                    result.Add(RM.GetString("MACRO_FUNCTIONS") + ": " + currentMacro.Name + " (" + currentSubCommand.DisplayName + ")");
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // Variables are the one source here where nothing ends the variable early. A
            // value-source hit, direct hits and macro hits can all add lines for the same
            // variable.
            if (null != Properties.SystemVariables)
            {
                foreach (SystemVariable currentVariable in Properties.SystemVariables)
                {
                    // ValueSourceCommand is tested for null first, because a variable may have no
                    // value source. Its Parameters[0] is read only when the name is PageJump.
                    if (null != currentVariable.ValueSourceCommand && currentVariable.ValueSourceCommand.Name.Equals("PageJump") && currentVariable.ValueSourceCommand.Parameters[0].Value.Equals(pageIndex))
                    {
                        result.Add(RM.GetString("VARIABLES") + ": " + currentVariable.Name + " (" + currentVariable.ValueSourceCommand.DisplayName + ")");
                        // A match on the value source is listed, and the scan goes on with this
                        // variable's own commands and the variables after it.
                    }
                    // A direct hit does not break here, so every command of the variable that
                    // jumps to the page is listed. For commands A and B, both PageJump to 3,
                    // pageIndex 3 gives two lines for the variable.
                    foreach (IxvaraCommand currentCommand in currentVariable.Commands)
                    {
                        if (currentCommand.Name.Equals("PageJump") && currentCommand.Parameters[0].Value.Equals(pageIndex))
                        {
                            result.Add(RM.GetString("VARIABLES") + ": " + currentVariable.Name + " (" + currentCommand.DisplayName + ")");
                        }
                        else
                        {
                            // The else means the macro of a command that matched directly is not
                            // searched. A macro still stops at its first hit.
                            if (null != currentCommand.MakroCommands)
                            {
                                foreach (IxvaraCommand currentSubCommand in currentCommand.MakroCommands)
                                {
                                    if (currentSubCommand.Name.Equals("PageJump") && currentSubCommand.Parameters[0].Value.Equals(pageIndex))
                                    {
                                        result.Add(RM.GetString("VARIABLES") + ": " + currentVariable.Name + " (" + currentSubCommand.DisplayName + ")");
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Scheduled operations use the timer pattern, with lines named after the operation.
            if (null != Properties.ScheduledCommands)
            {
                foreach (ScheduledOperations currentOperation in Properties.ScheduledCommands)
                {
                    // Each operation's Commands list must be non-null, since only the
                    // ScheduledCommands collection itself is null-checked.
                    foreach (IxvaraCommand currentCommand in currentOperation.Commands)
                    {
                        if (currentCommand.Name.Equals("PageJump") && currentCommand.Parameters[0].Value.Equals(pageIndex))
                        {
                            result.Add(RM.GetString("SCHEDULED_COMMANDS") + ": " + currentOperation.Name + " (" + currentCommand.DisplayName + ")");
                            break;
                        }
                        if (null != currentCommand.MakroCommands)
                        {
                            foreach (IxvaraCommand currentSubCommand in currentCommand.MakroCommands)
                            {
                                if (currentSubCommand.Name.Equals("PageJump") && currentSubCommand.Parameters[0].Value.Equals(pageIndex))
                                {
                                    result.Add(RM.GetString("SCHEDULED_COMMANDS") + ": " + currentOperation.Name + " (" + currentSubCommand.DisplayName + ")");
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // Controls on every page except the target are scanned. The target page's controls are
            // handled by the ControlUsage calls at the end.
            foreach (PageProperties currentPage in Pages)
            {
                // Reset for each page, so a page's name is written once, as a headline above its
                // indented lines, and only when the page has at least one hit.
                bool headlineAlreadyAdded = false;
                // Pages[pageIndex] is read once per page during this loop and again below, so
                // pageIndex must be a valid index into Pages. Pages are compared with Equals, not
                // by name.
                if (!currentPage.Equals(Pages[pageIndex]))
                {
                    // Every control's Commands list is iterated as is, so it must be non-null.
                    foreach (ControlProperties currentControl in currentPage.Controls)
                    {
                        foreach (IxvaraCommand currentCommand in currentControl.Commands)
                        {
                            if (currentCommand.Name.Equals("PageJump") && currentCommand.Parameters[0].Value.Equals(pageIndex))
                            {
                                if (!headlineAlreadyAdded)
                                {
                                    headlineAlreadyAdded = true;
                                    // The headline is the page name followed by a colon. Control
                                    // lines below it are indented by four spaces.
                                    result.Add(currentPage.Name + ":");
                                }
                                // Control lines read: the control's name, a colon, then the
                                // command's display name.
                                result.Add("    " + currentControl.Name + ": " + currentCommand.DisplayName);
                                // A direct hit ends this control's commands only. Later controls
                                // on the same page are still checked and may add more indented
                                // lines under the same headline.
                                break;
                            }
                            if (null != currentCommand.MakroCommands)
                            {
                                foreach (IxvaraCommand currentSubCommand in currentCommand.MakroCommands)
                                {
                                    if (currentSubCommand.Name.Equals("PageJump") && currentSubCommand.Parameters[0].Value.Equals(pageIndex))
                                    {
                                        // The same flag guards both branches, so whichever hit
                                        // comes first on the page writes the headline, and later
                                        // hits only add indented lines.
                                        if (!headlineAlreadyAdded)
                                        {
                                            headlineAlreadyAdded = true;
                                            result.Add(currentPage.Name + ":");
                                        }
                                        result.Add("    " + currentControl.Name + ": " + currentSubCommand.DisplayName);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Each control on the target page adds the places that act on that control. Every
            // ControlUsage call writes its own page headlines, so the same page name can appear
            // more than once in the combined list.
            foreach (ControlProperties currentControl in Pages[pageIndex].Controls)
            {
                result.AddRange(ControlUsage(currentControl));
            }

            // The caller gets a new list each time. Its lines are in scan order, with the control
            // results last.
            return result;
        }

        //Benutzungsanalyse ein- und ausgehend von Controlls,in Hardware-Tasten,Einstiegs- und Timerbefehlen,Macrofunktionen,System- Variablenbefehlen und Makrobefehlen
        /// Liste der Dependenzen eines Controls
        public List<string> ControlUsage(ControlProperties control)
        {
            // A command counts as a use of the control only when its Name is one of these entries;
            // every other command, PageJump included, is ignored. The list is rebuilt on every
            // call. IndexOf compares ordinally and case-sensitively, so "objecthide" would not
            // match "ObjectHide".
            List<string> commandList = new List<string>(){
                    "SetButtonText",
                    "SetButtonPressed",
                    "ButtonExecute",
                    "GetChart12HourMax",
                    "GetChart12HourMin",
                    "GetChart24HourMax",
                    "GetChart24HourMin",
                    "GetChartWeekMax",
                    "GetChartWeekMin",
                    "WebBrowserBack",
                    "WebBrowserForward",
                    "WebBrowserRefresh",
                    "WebBrowserSetURL",
                    "WebBrowserStop",
                    "GetObjectValue",
                    "ObjectDisable",
                    "ObjectEnable",
                    "ObjectHide",
                    "ObjectShow",
                    "SetObjectPosition",
                    "SetObjectSize",
                    "LoadImageToObject",
                    "LoadImageFolderToObject",
                    "LoadPDFToObject",
                    "LoadPlaylistToObject",
                    "LoadVideoToObject",
                    "MediaNext",
                    "MediaPause",
                    "MediaPlay",
                    "MediaPrevious",
                    "MediaStop",
                    "ClearOverlayDrawing",
                    "FaderDecrement",
                    "FaderIncrement",
                    "SetFaderValue",
                    "LoadTextToObject",
                    "SaveTextfieldContent",
                    "SetTextfieldText",
                    "SetIndicatorStatus",
                    "SetStatusbarValue",
                };

            // The sources and line formats are the same as in PageUsage. A command matches when
            // its Name is in commandList and its first parameter's Value equals control.Id.
            List<string> result = new List<string>();
            //Hardware
            if (null != Properties.HardwareCommands)
            {
                foreach (IxvaraCommand currentCommand in Properties.HardwareCommands)
                {
                    // For a control whose Id is 7, an ObjectHide command whose first parameter
                    // holds 7 matches. An ObjectHide holding 8 falls through to the macro check.
                    if (commandList.IndexOf(currentCommand.Name) != -1 && currentCommand.Parameters[0].Value.Equals(control.Id))
                    {
                        result.Add(RM.GetString("HARDWARE_BUTTONS") + " (" + currentCommand.HardwareButtonCode + "): " + currentCommand.DisplayName);
                        // A direct hit skips only the macro of this command, as in PageUsage.
                        continue;
                    }
                    if (null != currentCommand.MakroCommands)
                    {
                        foreach (IxvaraCommand currentSubCommand in currentCommand.MakroCommands)
                        {
                            // Only commands whose names appear in commandList have Parameters[0]
                            // read, so those commands must have at least one parameter with a
                            // non-null Value.
                            if (commandList.IndexOf(currentSubCommand.Name) != -1 && currentSubCommand.Parameters[0].Value.Equals(control.Id))
                            {
                                // The button code shown is the sub-command's own, as in PageUsage.
                                result.Add(RM.GetString("HARDWARE_BUTTONS") + " (" + currentSubCommand.HardwareButtonCode + "): " + currentSubCommand.DisplayName);
                                break;
                            }
                        }
                    }
                }
            }
            //Einstieg
            if (null != Properties.OnLoadCommands)
            {
                // On-load commands: a direct hit moves on to the next command, and a macro stops
                // at its first hit.
                foreach (IxvaraCommand currentCommand in Properties.OnLoadCommands)
                {
                    if (commandList.IndexOf(currentCommand.Name) != -1 && currentCommand.Parameters[0].Value.Equals(control.Id))
                    {
                        result.Add(RM.GetString("ONLOAD_COMMANDS") + ": " + currentCommand.DisplayName);
                        continue;
                    }
                    if (null != currentCommand.MakroCommands)
                    {
                        foreach (IxvaraCommand currentSubCommand in currentCommand.MakroCommands)
                        {
                            if (commandList.IndexOf(currentSubCommand.Name) != -1 && currentSubCommand.Parameters[0].Value.Equals(control.Id))
                            {
                                result.Add(RM.GetString("ONLOAD_COMMANDS") + ": " + currentSubCommand.DisplayName);
                                break;
                            }
                        }
                    }
                }
            }
            //Timer
            if (null != Properties.Timers)
            {
                // Within a timer, a direct hit ends the timer and a macro hit ends only that
                // macro, as in PageUsage.
                foreach (IxvaraTimer currentTimer in Properties.Timers)
                {
                    foreach (IxvaraCommand currentCommand in currentTimer.Commands)
                    {
                        if (commandList.IndexOf(currentCommand.Name) != -1 && currentCommand.Parameters[0].Value.Equals(control.Id))
                        {
                            result.Add(RM.GetString("TIMERS") + ": " + currentTimer.Name + " (" + currentCommand.DisplayName + ")");
                            // Later timers are still scanned after this break.
                            break;
                        }
                        if (null != currentCommand.MakroCommands)
                        {
                            foreach (IxvaraCommand currentSubCommand in currentCommand.MakroCommands)
                            {
                                if (commandList.IndexOf(currentSubCommand.Name) != -1 && currentSubCommand.Parameters[0].Value.Equals(control.Id))
                                {
                                    result.Add(RM.GetString("TIMERS") + ": " + currentTimer.Name + " (" + currentSubCommand.DisplayName + ")");
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            //Macrofunk
            if (null != Properties.MacroFunctions)
            {
                // Macro functions are scanned with the same break pattern as timers.
                foreach (MacroFunction currentMacro in Properties.MacroFunctions)
                {
                    foreach (IxvaraCommand currentCommand in currentMacro.Commands)
                    {
                        if (commandList.IndexOf(currentCommand.Name) != -1 && currentCommand.Parameters[0].Value.Equals(control.Id))
                        {
                            result.Add(RM.GetString("MACRO_FUNCTIONS") + ": " + currentMacro.Name + " (" + currentCommand.DisplayName + ")");
                            break;
                        }
                        if (null != currentCommand.MakroCommands)
                        {
                            foreach (IxvaraCommand currentSubCommand in currentCommand.MakroCommands)
                            {
                                if (commandList.IndexOf(currentSubCommand.Name) != -1 && currentSubCommand.Parameters[0].Value.Equals(control.Id))
                                {
                                    result.Add(RM.GetString("MACRO_FUNCTIONS") + ": " + currentMacro.Name + " (" + currentSubCommand.DisplayName + ")");
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            //Systemvariablen
            if (null != Properties.SystemVariables)
            {
                foreach (SystemVariable currentVariable in Properties.SystemVariables)
                {
                    // A match on the value source skips the rest of this variable, while later
                    // variables are still reported.
                    if (null != currentVariable.ValueSourceCommand && commandList.IndexOf(currentVariable.ValueSourceCommand.Name) != -1 && currentVariable.ValueSourceCommand.Parameters[0].Value.Equals(control.Id))
                    {
                        result.Add(RM.GetString("VARIABLES") + ": " + currentVariable.Name + " (" + currentVariable.ValueSourceCommand.DisplayName + ")");
                        continue;
                    }
                    // Unlike PageUsage, a direct hit in a variable's commands breaks here. Each
                    // variable therefore gives lines up to and including its first direct hit, or
                    // a single line when its value source already matched.
                    foreach (IxvaraCommand currentCommand in currentVariable.Commands)
                    {
                        if (commandList.IndexOf(currentCommand.Name) != -1 && currentCommand.Parameters[0].Value.Equals(control.Id))
                        {
                            result.Add(RM.GetString("VARIABLES") + ": " + currentVariable.Name + " (" + currentCommand.DisplayName + ")");
                            break;
                        }
                        if (null != currentCommand.MakroCommands)
                        {
                            // Only reached when the command itself did not match, because a direct
                            // hit breaks out above.
                            foreach (IxvaraCommand currentSubCommand in currentCommand.MakroCommands)
                            {
                                if (commandList.IndexOf(currentSubCommand.Name) != -1 && currentSubCommand.Parameters[0].Value.Equals(control.Id))
                                {
                                    result.Add(RM.GetString("VARIABLES") + ": " + currentVariable.Name + " (" + currentSubCommand.DisplayName + ")");
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            //geplante Befehle
            if (null != Properties.ScheduledCommands)
            {
                // Scheduled operations are scanned like timers, with the operation's name in each
                // line.
                foreach (ScheduledOperations currentOperation in Properties.ScheduledCommands)
                {
                    foreach (IxvaraCommand currentCommand in currentOperation.Commands)
                    {
                        if (commandList.IndexOf(currentCommand.Name) != -1 && currentCommand.Parameters[0].Value.Equals(control.Id))
                        {
                            result.Add(RM.GetString("SCHEDULED_COMMANDS") + ": " + currentOperation.Name + " (" + currentCommand.DisplayName + ")");
                            break;
                        }
                        if (null != currentCommand.MakroCommands)
                        {
                            foreach (IxvaraCommand currentSubCommand in currentCommand.MakroCommands)
                            {
                                if (commandList.IndexOf(currentSubCommand.Name) != -1 && currentSubCommand.Parameters[0].Value.Equals(control.Id))
                                {
                                    result.Add(RM.GetString("SCHEDULED_COMMANDS") + ": " + currentOperation.Name + " (" + currentSubCommand.DisplayName + ")");
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            //andere Buttons
            foreach (PageProperties currentPage in Pages)
            {
                // Unlike PageUsage, no page is skipped: the page holding the control is scanned as
                // well, and each page writes its own headline before its first hit.
                bool headlineAlreadyAdded = false;
                foreach (ControlProperties currentControl in currentPage.Controls)
                {
                    // Controls are excluded by Name, not by reference or Id. This keeps the
                    // control's own commands out of the list, but it also skips every control on
                    // any page that has the same Name.
                    if (currentControl.Name != control.Name)
                    {
                        foreach (IxvaraCommand currentCommand in currentControl.Commands)
                        {
                            if (commandList.IndexOf(currentCommand.Name) != -1 && currentCommand.Parameters[0].Value.Equals(control.Id))
                            {
                                if (!headlineAlreadyAdded)
                                {
                                    headlineAlreadyAdded = true;
                                    result.Add(currentPage.Name + ":");
                                }
                                // Control lines are indented four spaces below the page headline,
                                // with the control's name and the command's display name.
                                result.Add("    " + currentControl.Name + ": " + currentCommand.DisplayName);
                                // A direct hit ends this control's commands. Other controls on the
                                // page are still tested.
                                break;
                            }
                            if (null != currentCommand.MakroCommands)
                            {
                                foreach (IxvaraCommand currentSubCommand in currentCommand.MakroCommands)
                                {
                                    if (commandList.IndexOf(currentSubCommand.Name) != -1 && currentSubCommand.Parameters[0].Value.Equals(control.Id))
                                    {
                                        if (!headlineAlreadyAdded)
                                        {
                                            headlineAlreadyAdded = true;
                                            result.Add(currentPage.Name + ":");
                                        }
                                        result.Add("    " + currentControl.Name + ": " + currentSubCommand.DisplayName);
                                        // A macro hit ends only this macro, so the control's next
                                        // command can still add another line.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The result is a new list in scan order. It is empty when no source refers to the
            // control.
            return result;
        }

        //Timerbefehle in Hardware-Tasten,Einstiegs- und Timerbefehlen,Macrofunktionen,System- Variablenbefehlen und Makrobefehlen
        /// Liste der Dependenzen eines Timers
        public List<string> TimerUsage(Int32 timerIndex)
        {
            // The result lists every place that switches timer timerIndex on or off: commands
            // named TimerEnable or TimerDisable whose first parameter's Value equals timerIndex.
            // The name test and the value test are nested ifs. A command with a matching name but
            // another index therefore falls through to its macro check, the same as a command with
            // any other name.
            List<string> result = new List<string>();
            if (null != Properties.HardwareCommands)
            {
                foreach (IxvaraCommand currentCommand in Properties.HardwareCommands)
                {
                    // Parameters[0] is read only for the two timer command names, so only those
                    // commands need a first parameter with a non-null Value.
                    if (currentCommand.Name.Equals("TimerEnable") || currentCommand.Name.Equals("TimerDisable"))
                    {
                        // For timerIndex 2, TimerEnable or TimerDisable holding 2 matches.
                        // TimerEnable holding 1 goes on to the macro check.
                        if (currentCommand.Parameters[0].Value.Equals(timerIndex))
                        {
                            result.Add(RM.GetString("HARDWARE_BUTTONS") + " (" + currentCommand.HardwareButtonCode + "): " + currentCommand.DisplayName);
                            // This continue moves on to the next hardware command and skips the
                            // macro of this command.
                            continue;
                        }
                    }
                    // Each hardware command gives at most one line: for itself, or for the first
                    // matching command in its macro.
                    if (null != currentCommand.MakroCommands)
                    {
                        foreach (IxvaraCommand currentSubCommand in currentCommand.MakroCommands)
                        {
                            if (currentSubCommand.Name.Equals("TimerEnable") || currentSubCommand.Name.Equals("TimerDisable"))
                            {
                                if (currentSubCommand.Parameters[0].Value.Equals(timerIndex))
                                {
                                    // The button code shown is the one stored on the sub-command.
                                    result.Add(RM.GetString("HARDWARE_BUTTONS") + " (" + currentSubCommand.HardwareButtonCode + "): " + currentSubCommand.DisplayName);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            if (null != Properties.OnLoadCommands)
            {
                // On-load commands follow the hardware rules, and their lines carry no button
                // code.
                foreach (IxvaraCommand currentCommand in Properties.OnLoadCommands)
                {
                    if (currentCommand.Name.Equals("TimerEnable") || currentCommand.Name.Equals("TimerDisable"))
                    {
                        if (currentCommand.Parameters[0].Value.Equals(timerIndex))
                        {
                            result.Add(RM.GetString("ONLOAD_COMMANDS") + ": " + currentCommand.DisplayName);
                            // This continue moves on to the next on-load command, so the macro of
                            // a matching command is not searched.
                            continue;
                        }
                    }
                    if (null != currentCommand.MakroCommands)
                    {
                        foreach (IxvaraCommand currentSubCommand in currentCommand.MakroCommands)
                        {
                            if (currentSubCommand.Name.Equals("TimerEnable") || currentSubCommand.Name.Equals("TimerDisable"))
                            {
                                if (currentSubCommand.Parameters[0].Value.Equals(timerIndex))
                                {
                                    result.Add(RM.GetString("ONLOAD_COMMANDS") + ": " + currentSubCommand.DisplayName);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            if (null != Properties.Timers)
            {
                // Properties.Timers is read both here and for the index below, so timerIndex must
                // be a valid index whenever the collection holds any timers.
                foreach (IxvaraTimer currentTimer in Properties.Timers)
                {
                    // The analysed timer is skipped by comparing names with
                    // Properties.Timers[timerIndex], read once per timer. Its own commands are not
                    // listed, and neither are those of any other timer with the same name.
                    if (currentTimer.Name != Properties.Timers[timerIndex].Name)
                    {
                        // Each remaining timer ends at its first direct hit, while a macro hit
                        // ends only that macro.
                        foreach (IxvaraCommand currentCommand in currentTimer.Commands)
                        {
                            if (currentCommand.Name.Equals("TimerEnable") || currentCommand.Name.Equals("TimerDisable"))
                            {
                                if (currentCommand.Parameters[0].Value.Equals(timerIndex))
                                {
                                    result.Add(RM.GetString("TIMERS") + ": " + currentTimer.Name + " (" + currentCommand.DisplayName + ")");
                                    break;
                                }
                            }
                            if (null != currentCommand.MakroCommands)
                            {
                                foreach (IxvaraCommand currentSubCommand in currentCommand.MakroCommands)
                                {
                                    if (currentSubCommand.Name.Equals("TimerEnable") || currentSubCommand.Name.Equals("TimerDisable"))
                                    {
                                        if (currentSubCommand.Parameters[0].Value.Equals(timerIndex))
                                        {
                                            result.Add(RM.GetString("TIMERS") + ": " + currentTimer.Name + " (" + currentSubCommand.DisplayName + ")");
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (null != Properties.MacroFunctions)
            {
                // Macro functions are scanned with the timer break pattern, with lines named after
                // the function.
                foreach (MacroFunction currentMacro in Properties.MacroFunctions)
                {
                    foreach (IxvaraCommand currentCommand in currentMacro.Commands)
                    {
                        if (currentCommand.Name.Equals("TimerEnable") || currentCommand.Name.Equals("TimerDisable"))
                        {
                            if (currentCommand.Parameters[0].Value.Equals(timerIndex))
                            {
                                result.Add(RM.GetString("MACRO_FUNCTIONS") + ": " + currentMacro.Name + " (" + currentCommand.DisplayName + ")");
                                break;
                            }
                        }
                        if (null != currentCommand.MakroCommands)
                        {
                            foreach (IxvaraCommand currentSubCommand in currentCommand.MakroCommands)
                            {
                                if (currentSubCommand.Name.Equals("TimerEnable") || currentSubCommand.Name.Equals("TimerDisable"))
                                {
                                    if (currentSubCommand.Parameters[0].Value.Equals(timerIndex))
                                    {
                                        result.Add(RM.GetString("MACRO_FUNCTIONS") + ": " + currentMacro.Name + " (" + currentSubCommand.DisplayName + ")");
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (null != Properties.SystemVariables)
            {
                foreach (SystemVariable currentVariable in Properties.SystemVariables)
                {
                    // The value source may be null, so it is checked before its name is read. Of
                    // the three sources of lines, only the value source's Parameters are never
                    // read when it is missing.
                    if (null != currentVariable.ValueSourceCommand)
                    {
                        // The two names are tested in the opposite order from the other checks,
                        // but the outcome is the same: either name matches.
                        if (currentVariable.ValueSourceCommand.Name.Equals("TimerDisable") || currentVariable.ValueSourceCommand.Name.Equals("TimerEnable"))
                        {
                            if (currentVariable.ValueSourceCommand.Parameters[0].Value.Equals(timerIndex))
                            {
                                result.Add(RM.GetString("VARIABLES") + ": " + currentVariable.Name + " (" + currentVariable.ValueSourceCommand.DisplayName + ")");
                                // A match on a value source skips the rest of this variable,
                                // while later variables are still reported.
                                continue;
                            }
                        }
                    }
                    // A direct hit in the variable's commands ends that variable. A macro hit ends
                    // only the macro, so earlier macro hits and one direct hit can all appear for
                    // one variable.
                    foreach (IxvaraCommand currentCommand in currentVariable.Commands)
                    {
                        if (currentCommand.Name.Equals("TimerEnable") || currentCommand.Name.Equals("TimerDisable"))
                        {
                            if (currentCommand.Parameters[0].Value.Equals(timerIndex))
                            {
                                result.Add(RM.GetString("VARIABLES") + ": " + currentVariable.Name + " (" + currentCommand.DisplayName + ")");
                                break;
                            }
                        }
                        if (null != currentCommand.MakroCommands)
                        {
                            foreach (IxvaraCommand currentSubCommand in currentCommand.MakroCommands)
                            {
                                if (currentSubCommand.Name.Equals("TimerEnable") || currentSubCommand.Name.Equals("TimerDisable"))
                                {
                                    if (currentSubCommand.Parameters[0].Value.Equals(timerIndex))
                                    {
                                        result.Add(RM.GetString("VARIABLES") + ": " + currentVariable.Name + " (" + currentSubCommand.DisplayName + ")");
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (null != Properties.ScheduledCommands)
            {
                // Scheduled operations follow the timer pattern, with the operation's name in each
                // line.
                foreach (ScheduledOperations currentOperation in Properties.ScheduledCommands)
                {
                    foreach (IxvaraCommand currentCommand in currentOperation.Commands)
                    {
                        if (currentCommand.Name.Equals("TimerEnable") || currentCommand.Name.Equals("TimerDisable"))
                        {
                            if (currentCommand.Parameters[0].Value.Equals(timerIndex))
                            {
                                result.Add(RM.GetString("SCHEDULED_COMMANDS") + ": " + currentOperation.Name + " (" + currentCommand.DisplayName + ")");
                                break;
                            }
                        }
                        if (null != currentCommand.MakroCommands)
                        {
                            foreach (IxvaraCommand currentSubCommand in currentCommand.MakroCommands)
                            {
                                if (currentSubCommand.Name.Equals("TimerEnable") || currentSubCommand.Name.Equals("TimerDisable"))
                                {
                                    if (currentSubCommand.Parameters[0].Value.Equals(timerIndex))
                                    {
                                        result.Add(RM.GetString("SCHEDULED_COMMANDS") + ": " + currentOperation.Name + " (" + currentSubCommand.DisplayName + ")");
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Every page and every control is scanned; nothing is excluded. Each page's headline
            // is written once, before its first hit.
            foreach (PageProperties currentPage in Pages)
            {
                // The flag is set by whichever branch, direct or macro, finds the first hit on the
                // page.
                bool headlineAlreadyAdded = false;
                foreach (ControlProperties currentControl in currentPage.Controls)
                {
                    foreach (IxvaraCommand currentCommand in currentControl.Commands)
                    {
                        if (currentCommand.Name.Equals("TimerEnable") || currentCommand.Name.Equals("TimerDisable"))
                        {
                            if (currentCommand.Parameters[0].Value.Equals(timerIndex))
                            {
                                if (!headlineAlreadyAdded)
                                {
                                    headlineAlreadyAdded = true;
                                    result.Add(currentPage.Name + ":");
                                }
                                // Control lines are indented by four spaces under their page's
                                // headline.
                                result.Add("    " + currentControl.Name + ": " + currentCommand.DisplayName);
                                // A direct hit ends this control's commands. The page's remaining
                                // controls are still tested.
                                break;
                            }
                        }
                        if (null != currentCommand.MakroCommands)
                        {
                            foreach (IxvaraCommand currentSubCommand in currentCommand.MakroCommands)
                            {
                                if (currentSubCommand.Name.Equals("TimerEnable") || currentSubCommand.Name.Equals("TimerDisable"))
                                {
                                    if (currentSubCommand.Parameters[0].Value.Equals(timerIndex))
                                    {
                                        if (!headlineAlreadyAdded)
                                        {
                                            headlineAlreadyAdded = true;
                                            result.Add(currentPage.Name + ":");
                                        }
                                        result.Add("    " + currentControl.Name + ": " + currentSubCommand.DisplayName);
                                        // A macro hit ends only the macro, so the control's next
                                        // command may add another line.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The caller gets a new list in scan order. It is empty when no command enables or
            // disables the timer.
            return result;
        }
    }
    #endregion
}
