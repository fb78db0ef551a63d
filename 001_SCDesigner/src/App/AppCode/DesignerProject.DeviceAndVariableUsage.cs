/*
 * Reports where parts of a designer project refer to one device connection or one system variable,
 * returning human-readable lines for display. DeviceUsage matches commands whose ConnectionIndex
 * equals the requested index, while VariableUsage matches command parameters whose text contains
 * the variable name wrapped in percent signs. Both walk the project in a fixed order: hardware
 * commands, on-load commands, timers, macro functions, system variables, scheduled commands, then
 * page controls. Each also looks exactly one level into a command's MakroCommands. DeviceUsage
 * additionally walks the floor and room layout held by Program.CurrentProject. Each call builds
 * and returns a new list, so the order of its lines is the scan order.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SCDesigner.IPhone;
using SharedLibrary.Components;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace SCDesigner.App.AppCode
{
    public partial class DesignerProject : ISerializable, IDisposable
    {
        /// <summary>
        /// Collects a line for every place that sends a command to connection deviceIndex, grouped
        /// by section in scan order, and returns an empty list when nothing matches. Section lines
        /// start with the RM.GetString text for keys such as HARDWARE_BUTTONS or TIMERS. For
        /// example, with deviceIndex 2 and a hardware command with button code 5 named Power on
        /// connection 2, the line is that label followed by " (5): Power".
        /// </summary>
        public List<string> DeviceUsage(int deviceIndex)
        {
            List<string> usage = new List<string>();
            // Only the top-level collections are null-checked here; the Commands lists of timers,
            // macro functions, variables, scheduled operations and controls are enumerated without
            // a check, so each must be non-null.
            if (Properties.HardwareCommands != null)
            {
                // Each hardware command is tested directly first, and its macro steps are examined
                // only when the command itself does not match.
                foreach (IxvaraCommand command in Properties.HardwareCommands)
                {
                    if (command.ConnectionIndex == deviceIndex)
                    {
                        // Hardware lines carry the button code in parentheses so that several
                        // buttons firing commands with the same display name can be told apart.
                        usage.Add(
                            RM.GetString("HARDWARE_BUTTONS") + " (" + command.HardwareButtonCode + "): " +
                            command.DisplayName);
                        // This break leaves the whole foreach over HardwareCommands, so once one
                        // top-level hardware command matches, no later hardware command or its
                        // macro steps is examined.
                        break;
                    }

                    // Only the direct MakroCommands of the command are searched; steps nested
                    // inside those steps are not.
                    if (command.MakroCommands != null)
                    {
                        foreach (IxvaraCommand subCommand in command.MakroCommands)
                        {
                            if (subCommand.ConnectionIndex == deviceIndex)
                            {
                                // The line uses the sub-command's own HardwareButtonCode, not the
                                // button code of the command that holds it.
                                usage.Add(
                                    RM.GetString("HARDWARE_BUTTONS") + " (" + subCommand.HardwareButtonCode + "): " +
                                    subCommand.DisplayName);
                                // This break ends only the macro-step loop, so the scan moves on
                                // to the next hardware command.
                                break;
                            }
                        }
                    }
                }
            }

            // On-load lines have no button code, only the section label and the command's display
            // name.
            if (Properties.OnLoadCommands != null)
            {
                foreach (IxvaraCommand command in Properties.OnLoadCommands)
                {
                    if (command.ConnectionIndex == deviceIndex)
                    {
                        usage.Add(RM.GetString("ONLOAD_COMMANDS") + ": " + command.DisplayName);
                        // As with hardware commands, a direct match ends the scan of the whole
                        // OnLoadCommands collection.
                        break;
                    }

                    if (command.MakroCommands != null)
                    {
                        foreach (IxvaraCommand subCommand in command.MakroCommands)
                        {
                            if (subCommand.ConnectionIndex == deviceIndex)
                            {
                                usage.Add(RM.GetString("ONLOAD_COMMANDS") + ": " + subCommand.DisplayName);
                                break;
                            }
                        }
                    }
                }
            }

            // Timer lines name the timer and put the matching command's display name in
            // parentheses.
            if (Properties.Timers != null)
            {
                foreach (IxvaraTimer timer in Properties.Timers)
                {
                    // The break below leaves only this loop, so each timer gets at most one line
                    // from a direct match before the scan moves to the next timer.
                    foreach (IxvaraCommand command in timer.Commands)
                    {
                        if (command.ConnectionIndex == deviceIndex)
                        {
                            usage.Add(RM.GetString("TIMERS") + ": " + timer.Name + " (" + command.DisplayName + ")");
                            break;
                        }
                        // Because the inner break ends only the macro-step loop, one timer can
                        // still add a line for each of its commands whose macro steps hit the
                        // device.
                        if (command.MakroCommands != null)
                        {
                            foreach (var subCommand in command.MakroCommands)
                            {
                                if (subCommand.ConnectionIndex == deviceIndex)
                                {
                                    usage.Add(RM.GetString("TIMERS") + ": " + timer.Name + " (" + subCommand.DisplayName + ")");
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // Same shape as the timer scan: the function name leads, the command name follows in
            // parentheses, and a direct match moves on to the next function.
            if (Properties.MacroFunctions != null)
            {
                foreach (MacroFunction function in Properties.MacroFunctions)
                {
                    foreach (IxvaraCommand command in function.Commands)
                    {
                        if (command.ConnectionIndex == deviceIndex)
                        {
                            usage.Add(RM.GetString("MACRO_FUNCTIONS") + ": " + function.Name + " (" + command.DisplayName + ")");
                            break;
                        }
                        if (command.MakroCommands != null)
                        {
                            foreach (var subCommand in command.MakroCommands)
                            {
                                if (subCommand.ConnectionIndex == deviceIndex)
                                {
                                    usage.Add(RM.GetString("MACRO_FUNCTIONS") + ": " + function.Name + " (" + subCommand.DisplayName + ")");
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // For each variable the ValueSourceCommand, which may be null, is tested before the
            // variable's command list.
            if (Properties.SystemVariables != null)
            {
                foreach (SystemVariable var in Properties.SystemVariables)
                {
                    if (var.ValueSourceCommand != null && var.ValueSourceCommand.ConnectionIndex == deviceIndex)
                    {
                        usage.Add(RM.GetString("VARIABLES") + ": " + var.Name + " (" + var.ValueSourceCommand.DisplayName + ")");
                        // This break leaves the whole SystemVariables loop, so variables after the
                        // first one whose value source uses the device are not examined.
                        break;
                    }
                    // A direct match in a variable's commands ends only this variable's command
                    // loop, and the next variable is still scanned.
                    foreach (IxvaraCommand command in var.Commands)
                    {
                        if (command.ConnectionIndex == deviceIndex)
                        {
                            usage.Add(RM.GetString("VARIABLES") + ": " + var.Name + " (" + command.DisplayName + ")");
                            break;
                        }
                        if (command.MakroCommands != null)
                        {
                            foreach (IxvaraCommand subCommand in command.MakroCommands)
                            {
                                if (subCommand.ConnectionIndex == deviceIndex)
                                {
                                    usage.Add(RM.GetString("VARIABLES") + ": " + var.Name + " (" + subCommand.DisplayName + ")");
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // Scheduled operations follow the same rules as timers, with the operation's Name as
            // the label in front of the parentheses.
            if (Properties.ScheduledCommands != null)
            {
                foreach (ScheduledOperations commands in Properties.ScheduledCommands)
                {
                    foreach (IxvaraCommand command in commands.Commands)
                    {
                        if (command.ConnectionIndex == deviceIndex)
                        {
                            usage.Add(RM.GetString("SCHEDULED_COMMANDS") + ": " + commands.Name + " (" + command.DisplayName + ")");
                            break;
                        }
                        if (command.MakroCommands != null)
                        {
                            foreach (IxvaraCommand subCommand in command.MakroCommands)
                            {
                                if (subCommand.ConnectionIndex == deviceIndex)
                                {
                                    usage.Add(RM.GetString("SCHEDULED_COMMANDS") + ": " + commands.Name + " (" + subCommand.DisplayName + ")");
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // pageName records whether the header line for the current page has been added; it is
            // reset per page so that a header appears once, and only for pages with at least one
            // hit.
            bool pageName;
            foreach (PageProperties page in Pages)
            {
                pageName = false;
                // Every control on every page is scanned, and its lines are indented under the
                // page header.
                foreach (ControlProperties our in page.Controls)
                {
                    foreach (IxvaraCommand command in our.Commands)
                    {
                        if (command.ConnectionIndex == deviceIndex)
                        {
                            if (!pageName)
                            {
                                pageName = true;
                                // The header is the page name plus a colon; for page "Main",
                                // control "Btn1" and command "On" the list gets "Main:" then "
                                // Btn1: On".
                                usage.Add(page.Name + ":");
                            }
                            usage.Add("    " + our.Name + ": " + command.DisplayName);
                            // A direct match moves on to the next control, so each control
                            // contributes at most one direct-match line.
                            break;
                        }
                        // Macro steps are checked only for commands that did not match directly,
                        // and the header is still added on the first hit within the page.
                        if (command.MakroCommands != null)
                        {
                            foreach (var subCommand in command.MakroCommands)
                            {
                                if (subCommand.ConnectionIndex == deviceIndex)
                                {
                                    if (!pageName)
                                    {
                                        pageName = true;
                                        usage.Add(page.Name + ":");
                                    }
                                    usage.Add("    " + our.Name + ": " + subCommand.DisplayName);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // The layout is read from Program.CurrentProject rather than from this instance, and
            // this section is skipped when that structure is null or empty.
            if (Program.CurrentProject.IPhoneStructure != null && Program.CurrentProject.IPhoneStructure.Count > 0)
            {
                foreach (Floor floor in Program.CurrentProject.IPhoneStructure)
                {
                    foreach (Room room in floor.Rooms)
                    {
                        foreach (iLabel iLabel in room.Switches)
                        {
                            // The three type tests are independent ifs: iButton is searched
                            // through Events, iSwitch through OnOffEvents and iSlider through
                            // FloatEvents.
                            if (iLabel is iButton)
                            {
                                foreach (var command in ((iButton)iLabel).Events)
                                {
                                    if (command.ConnectionIndex == deviceIndex)
                                    {
                                        // Layout lines have no section label; they read "floor,
                                        // room, label: command" built from the Name properties.
                                        usage.Add(floor.Name + ", " + room.Name + ", " + iLabel.Name + ": " + command.DisplayName);
                                        // Ends this label's event loop, so a button gives at most
                                        // one direct-match line.
                                        break;
                                    }
                                    if (command.MakroCommands != null)
                                    {
                                        foreach (var subCommand in command.MakroCommands)
                                        {
                                            if (subCommand.ConnectionIndex == deviceIndex)
                                            {
                                                usage.Add(floor.Name + ", " + room.Name + ", " + iLabel.Name + ": " + subCommand.DisplayName);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            // The switch case uses the same match-then-macro pattern as buttons,
                            // over OnOffEvents.
                            if (iLabel is iSwitch)
                            {
                                foreach (var command in ((iSwitch)iLabel).OnOffEvents)
                                {
                                    if (command.ConnectionIndex == deviceIndex)
                                    {
                                        usage.Add(floor.Name + ", " + room.Name + ", " + iLabel.Name + ": " + command.DisplayName);
                                        break;
                                    }
                                    if (command.MakroCommands != null)
                                    {
                                        foreach (var subCommand in command.MakroCommands)
                                        {
                                            if (subCommand.ConnectionIndex == deviceIndex)
                                            {
                                                usage.Add(floor.Name + ", " + room.Name + ", " + iLabel.Name + ": " + subCommand.DisplayName);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            // The slider case uses the same pattern over FloatEvents.
                            if (iLabel is iSlider)
                            {
                                foreach (var command in ((iSlider)iLabel).FloatEvents)
                                {
                                    if (command.ConnectionIndex == deviceIndex)
                                    {
                                        usage.Add(floor.Name + ", " + room.Name + ", " + iLabel.Name + ": " + command.DisplayName);
                                        break;
                                    }
                                    if (command.MakroCommands != null)
                                    {
                                        foreach (var subCommand in command.MakroCommands)
                                        {
                                            if (subCommand.ConnectionIndex == deviceIndex)
                                            {
                                                usage.Add(floor.Name + ", " + room.Name + ", " + iLabel.Name + ": " + subCommand.DisplayName);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The caller receives the lines in the order the sections were scanned.
            return usage;
        }

        /// <summary>
        /// Lists every place whose command parameters, or whose control visibility conditions,
        /// contain the placeholder made from the variable name between percent signs. The test is
        /// an ordinal, case-sensitive substring search. For name "Temp" the pattern is "%Temp%": a
        /// value "Set %Temp% now" matches, while "%Temperature%" does not, because "e" follows
        /// "%Temp". Here each break leaves only a parameter loop, so each command and each macro
        /// step adds at most one line, and later commands are still scanned.
        /// </summary>
        public List<string> VariableUsage(SystemVariable var)
        {
            // The line formats match DeviceUsage so that both lists can be shown the same way.
            var usage = new List<string>();
            if (Properties.HardwareCommands != null)
            {
                foreach (var command in Properties.HardwareCommands)
                {
                    // Commands without parameters are skipped, but their macro steps are still
                    // examined below.
                    if (command.Parameters != null)
                    {
                        foreach (var parameter in command.Parameters)
                        {
                            // Each parameter value is turned into text with ToString before the
                            // placeholder search, so non-string values are matched through their
                            // string form.
                            if (parameter.Value.ToString().Contains("%" + var.Name + "%"))
                            {
                                usage.Add(RM.GetString("HARDWARE_BUTTONS") + " (" + command.HardwareButtonCode + "): " + command.DisplayName);
                                // Only the parameter loop ends, so one command gives at most one
                                // line however many of its parameters use the variable.
                                break;
                            }
                        }
                    }
                    // Macro steps are checked whether or not the parent matched, so a command and
                    // one of its steps can both add a line.
                    if (command.MakroCommands != null)
                    {
                        foreach (var subCommand in command.MakroCommands)
                        {
                            if (subCommand.Parameters != null)
                            {
                                foreach (var parameter in subCommand.Parameters)
                                {
                                    if (parameter.Value.ToString().Contains("%" + var.Name + "%"))
                                    {
                                        // As in DeviceUsage, a step's line shows the step's own
                                        // HardwareButtonCode.
                                        usage.Add(RM.GetString("HARDWARE_BUTTONS") + " (" + subCommand.HardwareButtonCode + "): " + subCommand.DisplayName);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // On-load commands are checked in the same way, with no button code in the line.
            if (Properties.OnLoadCommands != null)
            {
                foreach (var command in Properties.OnLoadCommands)
                {
                    if (command.Parameters != null)
                    {
                        foreach (var parameter in command.Parameters)
                        {
                            if (parameter.Value.ToString().Contains("%" + var.Name + "%"))
                            {
                                usage.Add(RM.GetString("ONLOAD_COMMANDS") + ": " + command.DisplayName);
                                break;
                            }
                        }
                    }
                    if (command.MakroCommands != null)
                    {
                        foreach (var subCommand in command.MakroCommands)
                        {
                            if (subCommand.Parameters != null)
                            {
                                foreach (var parameter in subCommand.Parameters)
                                {
                                    if (parameter.Value.ToString().Contains("%" + var.Name + "%"))
                                    {
                                        usage.Add(RM.GetString("ONLOAD_COMMANDS") + ": " + subCommand.DisplayName);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // timer.Commands is enumerated without a null check, so every timer needs a command
            // list.
            if (Properties.Timers != null)
            {
                foreach (IxvaraTimer timer in Properties.Timers)
                {
                    // Each command of the timer is checked on its own, so a timer can produce
                    // several lines.
                    foreach (IxvaraCommand command in timer.Commands)
                    {
                        if (command.Parameters != null)
                        {
                            foreach (IxvaraCommandParameter parameter in command.Parameters)
                            {
                                if (parameter.Value.ToString().Contains("%" + var.Name + "%"))
                                {
                                    usage.Add(RM.GetString("TIMERS") + ": " + timer.Name + " (" + command.DisplayName + ")");
                                    break;
                                }
                            }
                        }
                        if (command.MakroCommands != null)
                        {
                            foreach (var subCommand in command.MakroCommands)
                            {
                                if (subCommand.Parameters != null)
                                {
                                    foreach (var parameter in subCommand.Parameters)
                                    {
                                        if (parameter.Value.ToString().Contains("%" + var.Name + "%"))
                                        {
                                            usage.Add(RM.GetString("TIMERS") + ": " + timer.Name + " (" + subCommand.DisplayName + ")");
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Macro functions are scanned exactly like timers, labelled with the function name.
            if (Properties.MacroFunctions != null)
            {
                foreach (MacroFunction function in Properties.MacroFunctions)
                {
                    foreach (IxvaraCommand command in function.Commands)
                    {
                        if (command.Parameters != null)
                        {
                            foreach (IxvaraCommandParameter parameter in command.Parameters)
                            {
                                if (parameter.Value.ToString().Contains("%" + var.Name + "%"))
                                {
                                    usage.Add(RM.GetString("MACRO_FUNCTIONS") + ": " + function.Name + " (" + command.DisplayName + ")");
                                    break;
                                }
                            }
                        }
                        if (command.MakroCommands != null)
                        {
                            foreach (var subCommand in command.MakroCommands)
                            {
                                if (subCommand.Parameters != null)
                                {
                                    foreach (var parameter in subCommand.Parameters)
                                    {
                                        if (parameter.Value.ToString().Contains("%" + var.Name + "%"))
                                        {
                                            usage.Add(RM.GetString("MACRO_FUNCTIONS") + ": " + function.Name + " (" + subCommand.DisplayName + ")");
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Other variables can refer to this one through their value source or through their
            // commands.
            if (Properties.SystemVariables != null)
            {
                foreach (SystemVariable internalVar in Properties.SystemVariables)
                {
                    // Variables are compared by name, so the variable's own references are not
                    // reported, nor are those of any other variable with the same name.
                    if (internalVar.Name != var.Name)
                    {
                        // The value-source command is searched only when it exists and has
                        // parameters.
                        if (internalVar.ValueSourceCommand != null && internalVar.ValueSourceCommand.Parameters != null)
                        {
                            foreach (IxvaraCommandParameter parameter in internalVar.ValueSourceCommand.Parameters)
                            {
                                if (parameter.Value.ToString().Contains("%" + var.Name + "%"))
                                {
                                    usage.Add(RM.GetString("VARIABLES") + ": " + internalVar.Name + " (" + internalVar.ValueSourceCommand.DisplayName + ")");
                                    break;
                                }
                            }
                        }
                        // internalVar.Commands is enumerated without a null check.
                        foreach (IxvaraCommand command in internalVar.Commands)
                        {
                            if (command.Parameters != null)
                            {
                                foreach (IxvaraCommandParameter parameter in command.Parameters)
                                {
                                    if (parameter.Value.ToString().Contains("%" + var.Name + "%"))
                                    {
                                        usage.Add(RM.GetString("VARIABLES") + ": " + internalVar.Name + " (" + command.DisplayName + ")");
                                        break;
                                    }
                                }
                            }
                            if (command.MakroCommands != null)
                            {
                                foreach (var subCommand in command.MakroCommands)
                                {
                                    if (subCommand.Parameters != null)
                                    {
                                        foreach (var parameter in subCommand.Parameters)
                                        {
                                            if (parameter.Value.ToString().Contains("%" + var.Name + "%"))
                                            {
                                                usage.Add(RM.GetString("VARIABLES") + ": " + internalVar.Name + " (" + subCommand.DisplayName + ")");
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Scheduled operations are scanned exactly like timers, labelled with the operation's
            // Name.
            if (Properties.ScheduledCommands != null)
            {
                foreach (ScheduledOperations commands in Properties.ScheduledCommands)
                {
                    foreach (IxvaraCommand command in commands.Commands)
                    {
                        if (command.Parameters != null)
                        {
                            foreach (IxvaraCommandParameter parameter in command.Parameters)
                            {
                                if (parameter.Value.ToString().Contains("%" + var.Name + "%"))
                                {
                                    usage.Add(RM.GetString("SCHEDULED_COMMANDS") + ": " + commands.Name + " (" + command.DisplayName + ")");
                                    break;
                                }
                            }
                        }
                        if (command.MakroCommands != null)
                        {
                            foreach (var subCommand in command.MakroCommands)
                            {
                                if (subCommand.Parameters != null)
                                {
                                    foreach (var parameter in subCommand.Parameters)
                                    {
                                        if (parameter.Value.ToString().Contains("%" + var.Name + "%"))
                                        {
                                            usage.Add(RM.GetString("SCHEDULED_COMMANDS") + ": " + commands.Name + " (" + subCommand.DisplayName + ")");
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Same per-page header flag as in DeviceUsage: reset for each page and set on the
            // first hit.
            bool pageName;
            foreach (PageProperties page in Pages)
            {
                pageName = false;
                foreach (ControlProperties control in page.Controls)
                {
                    // A visibility condition hit lists only the control name, with no command,
                    // because no command is involved.
                    if (control.VisibilityConditionValue1 != "" && control.VisibilityConditionValue1.Contains("%" + var.Name + "%"))
                    {
                        if (!pageName)
                        {
                            pageName = true;
                            usage.Add(page.Name + ":");
                        }
                        usage.Add("    " + control.Name);
                    }

                    // This check is separate from the one above, so a control whose two condition
                    // values both contain the placeholder is listed twice.
                    if (control.VisibilityConditionValue2 != "" && control.VisibilityConditionValue2.Contains("%" + var.Name + "%"))
                    {
                        if (!pageName)
                        {
                            pageName = true;
                            usage.Add(page.Name + ":");
                        }
                        usage.Add("    " + control.Name);
                    }
                    // The control's commands are then searched, so one control can appear both for
                    // a visibility condition and for a command.
                    foreach (IxvaraCommand command in control.Commands)
                    {
                        if (command.Parameters != null)
                        {
                            foreach (IxvaraCommandParameter parameter in command.Parameters)
                            {
                                if (parameter.Value.ToString().Contains("%" + var.Name + "%"))
                                {
                                    if (!pageName)
                                    {
                                        pageName = true;
                                        usage.Add(page.Name + ":");
                                    }
                                    // Command lines under a page read "    control: command", with
                                    // the same four-space indent as the condition lines.
                                    usage.Add("    " + control.Name + ": " + command.DisplayName);
                                    break;
                                }
                            }
                        }
                        // Macro steps of control commands are checked regardless of whether the
                        // parent command matched.
                        if (command.MakroCommands != null)
                        {
                            foreach (var subCommand in command.MakroCommands)
                            {
                                if (subCommand.Parameters != null)
                                {
                                    foreach (var parameter in subCommand.Parameters)
                                    {
                                        if (parameter.Value.ToString().Contains("%" + var.Name + "%"))
                                        {
                                            if (!pageName)
                                            {
                                                pageName = true;
                                                usage.Add(page.Name + ":");
                                            }
                                            usage.Add("    " + control.Name + ": " + subCommand.DisplayName);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Unlike DeviceUsage, this search ends with the pages and does not walk the
            // Program.CurrentProject floor and room layout.
            return usage;
        }
    }
}
