using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Devices;

namespace SCDesigner.App.TCForms
{
    /// <summary>
    /// Chooses a command of one of the project's devices for an element of kind objectType: the
    /// device, its command (only those allowed for the element kind), the trigger (one of the
    /// element's triggers) and the values of the command's parameters. OK leaves the new command
    /// in Command; an existing command given to the constructor is shown for editing and is not
    /// changed itself.
    /// </summary>
    public class TCCommandDialog : BaseWindow
    {
        private ObjectType objectType;
        /// <summary>
        /// True when a command of any base or project device names objectType. When false,
        /// IsAllowed shows every command.
        /// </summary>
        private bool kindNamed;
        private List<CommandTrigger> triggers;
        private IxvaraCommand command;
        private List<IxvaraDevice> devices = new List<IxvaraDevice>();
        /// <summary>
        /// This runs parallel to listCommands.Items: row i of the list is shownCommands[i].
        /// </summary>
        private List<IxvaraCommand> shownCommands = new List<IxvaraCommand>();
        /// <summary>
        /// This runs parallel to the parameters of the shown command, so ParameterText and UpdateOK
        /// use one index i for both.
        /// </summary>
        private List<Control> parameterBoxes = new List<Control>();

        /// <summary>
        /// The page element kinds that a parameter pointing at an element (its ControlType names
        /// the kind) is chosen from.
        /// </summary>
        private static readonly Dictionary<ControlType, List<ObjectType>> elementKinds = new Dictionary<ControlType, List<ObjectType>>()
        {
            { ControlType.Progress, new List<ObjectType> { ObjectType.Fader, ObjectType.Indicator, ObjectType.Statusbar } },
            { ControlType.Image, new List<ObjectType> { ObjectType.Media } },
            { ControlType.MediaPlayer, new List<ObjectType> { ObjectType.Media } },
            { ControlType.Text, new List<ObjectType> { ObjectType.Textfield } },
            { ControlType.Button, new List<ObjectType> { ObjectType.Button } },
        };

        private ComboBox comboDevices;
        private ListBox listCommands;
        private ComboBox comboTriggers;
        private Panel panelParameters;
        private Label lblDescription;
        private Button btnOK;
        private Button btnCancel;

        public TCCommandDialog(ObjectType objectType, List<CommandTrigger> triggers)
            : this(objectType, triggers, null, null)
        {
        }

        public TCCommandDialog(ObjectType objectType, List<CommandTrigger> triggers, IxvaraDevice device)
            : this(objectType, triggers, device, null)
        {
        }

        public TCCommandDialog(ObjectType objectType, List<CommandTrigger> triggers, IxvaraDevice device, IxvaraCommand command)
        {
            this.objectType = objectType;
            // A null or empty list falls back to ManualTrigger alone, so triggers always has at
            // least one entry.
            this.triggers = triggers != null && triggers.Count > 0 ? triggers : new List<CommandTrigger>() { CommandTrigger.ManualTrigger };
            // This must run before the combos are filled, because it creates them and wires the
            // handlers that the settings below fire.
            InitializeComponent();

            if (Program.CurrentProject != null)
                devices.AddRange(Program.CurrentProject.Devices);
            // Base devices count here too, although only project devices are listed.
            kindNamed = Program.BaseDevices.Concat(devices).Any(d => d.Commands.Any(c => c.AllowedObjectTypes != null && Array.IndexOf(c.AllowedObjectTypes, objectType) >= 0));
            foreach (IxvaraDevice d in devices)
                comboDevices.Items.Add(d.DisplayName);

            // The device is chosen in this order: the given one, then the command's
            // ConnectionIndex if it is in range, then the first device. With no devices it is -1.
            int deviceIndex = device != null ? devices.IndexOf(device) : -1;
            if (deviceIndex < 0 && command != null && command.ConnectionIndex >= 0 && command.ConnectionIndex < devices.Count)
                deviceIndex = command.ConnectionIndex;
            if (deviceIndex < 0 && devices.Count > 0)
                deviceIndex = 0;
            // This fires comboDevices_SelectedIndexChanged, which fills shownCommands for the
            // search below.
            comboDevices.SelectedIndex = deviceIndex;

            if (command != null)
            {
                // The match is by Name, not by reference, because OK stores a clone rather than
                // the device's own command.
                for (int i = 0; i < shownCommands.Count; i++)
                {
                    if (shownCommands[i].Name == command.Name)
                    {
                        listCommands.SelectedIndex = i;
                        break;
                    }
                }
                // This runs after the selection, whose handler shows the template's values and
                // resets the trigger. Doing it afterwards shows the edited command's values
                // instead.
                ShowParameters(command);
                int t = this.triggers.IndexOf(command.Trigger);
                if (t >= 0)
                    comboTriggers.SelectedIndex = t;
            }
            UpdateOK();
        }

        /// <summary>The command chosen, with device index, trigger and parameter values.</summary>
        public IxvaraCommand Command
        {
            get { return command; }
        }

        /// <summary>
        /// The commands name the page element kinds they may sit on. A kind no command names (the
        /// project's on-load, hardware, timer, macro, variable and scheduled commands) takes every
        /// command.
        /// </summary>
        private bool IsAllowed(IxvaraCommand c)
        {
            // A command with a null or empty list fits every kind.
            if (c.AllowedObjectTypes == null || c.AllowedObjectTypes.Length == 0 || !kindNamed)
                return true;
            return Array.IndexOf(c.AllowedObjectTypes, objectType) >= 0;
        }

        private void comboDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            listCommands.Items.Clear();
            // shownCommands is cleared together with the list items so that the two stay parallel.
            shownCommands.Clear();
            if (comboDevices.SelectedIndex >= 0)
            {
                foreach (IxvaraCommand c in devices[comboDevices.SelectedIndex].Commands)
                {
                    if (IsAllowed(c))
                    {
                        shownCommands.Add(c);
                        listCommands.Items.Add(c.DisplayName);
                    }
                }
            }
            ShowParameters(null);
            UpdateOK();
        }

        private void listCommands_SelectedIndexChanged(object sender, EventArgs e)
        {
            IxvaraCommand c = SelectedCommand;
            ShowParameters(c);
            comboTriggers.Items.Clear();
            foreach (CommandTrigger t in triggers)
            {
                // A command without a trigger list takes every trigger of the element.
                if (c == null || c.AllowedTriggerTypes == null || c.AllowedTriggerTypes.Length == 0 || Array.IndexOf(c.AllowedTriggerTypes, t) >= 0)
                    comboTriggers.Items.Add(t);
            }
            // If the command allows none of the element's triggers, all of them are offered rather
            // than none.
            if (comboTriggers.Items.Count == 0)
                foreach (CommandTrigger t in triggers)
                    comboTriggers.Items.Add(t);
            // Index 0 exists because triggers is never empty (see the constructor).
            comboTriggers.SelectedIndex = 0;
            lblDescription.Text = c != null ? c.Description : "";
            UpdateOK();
        }

        private IxvaraCommand SelectedCommand
        {
            get { return listCommands.SelectedIndex >= 0 ? shownCommands[listCommands.SelectedIndex] : null; }
        }

        /// <summary>
        /// One field per parameter, filled with the values of source. A list parameter's value in
        /// the device's command holds its choices ("1 Bit|3 Bit|..."); it gets a list of them, and
        /// the command keeps the one chosen. A timer or macro parameter gets the list of the
        /// project's timers or macros and keeps the position of the one chosen; a parameter that
        /// points at an element gets a button that picks it from a page (FindObjectDialog).
        /// </summary>
        private void ShowParameters(IxvaraCommand source)
        {
            panelParameters.Controls.Clear();
            parameterBoxes.Clear();
            if (source == null || source.Parameters == null)
                return;
            // For a list parameter, the device's own command holds all the choices. An edited
            // source holds only the one chosen.
            IxvaraCommand template = SelectedCommand;
            int y = 4;
            foreach (IxvaraCommandParameter p in source.Parameters)
            {
                Label l = new Label();
                l.AutoSize = false;
                l.Location = new Point(4, y + 3);
                l.Size = new Size(150, 20);
                l.ForeColor = Color.White;
                l.Text = p.Label;
                Control box;
                // parameterBoxes.Count is p's position, so template.Parameters at that position is
                // the same parameter. The count check covers a template with fewer parameters.
                if (p.ControlType == ControlType.StringList && template != null && parameterBoxes.Count < template.Parameters.Count)
                {
                    ComboBox choices = new ComboBox();
                    choices.DropDownStyle = ComboBoxStyle.DropDownList;
                    // For example, "1 Bit|3 Bit" gives the two entries "1 Bit" and "3 Bit".
                    choices.Items.AddRange(template.Parameters[parameterBoxes.Count].Value.ToString().Split('|'));
                    choices.SelectedItem = p.Value;
                    // On a new command p.Value is the whole choice string, which is not one of the
                    // entries, so the first choice is taken.
                    if (choices.SelectedIndex < 0)
                        choices.SelectedIndex = 0;
                    box = choices;
                }
                else if (p.ControlType == ControlType.Timer || p.ControlType == ControlType.Macro)
                {
                    ComboBox choices = new ComboBox();
                    choices.DropDownStyle = ComboBoxStyle.DropDownList;
                    if (p.ControlType == ControlType.Timer)
                        choices.Items.AddRange(Program.CurrentProject.Properties.Timers.Select(t => t.Name).ToArray());
                    else
                        choices.Items.AddRange(Program.CurrentProject.Properties.MacroFunctions.Select(m => m.Name).ToArray());
                    // The stored value is a position. A value past the end, or one that is not an
                    // int, leaves nothing chosen, which UpdateOK marks as invalid.
                    if (p.Value is int && (int)p.Value < choices.Items.Count)
                        choices.SelectedIndex = (int)p.Value;
                    box = choices;
                }
                else
                {
                    box = new TextBox();
                    box.Text = p.Value != null ? p.Value.ToString() : "";
                    if (elementKinds.ContainsKey(p.ControlType))
                    {
                        Button find = new Button();
                        find.Text = "...";
                        find.Location = new Point(334, y);
                        find.Size = new Size(26, 23);
                        // box is declared inside the loop, so each button writes to its own field.
                        find.Click += delegate
                        {
                            int id;
                            // A field that holds no number passes -1 instead of an id.
                            using (FindObjectDialog dialog = new FindObjectDialog(elementKinds[p.ControlType], int.TryParse(box.Text, out id) ? id : -1))
                            {
                                if (dialog.ShowDialog(this) == DialogResult.OK)
                                    box.Text = dialog.SelectedID.ToString();
                            }
                        };
                        panelParameters.Controls.Add(find);
                    }
                }
                box.Location = new Point(160, y);
                // The field is 30 narrower when the "..." button at x 334 sits beside it: 160 +
                // 170 = 330.
                box.Size = new Size(elementKinds.ContainsKey(p.ControlType) ? 170 : 200, 20);
                // Any edit re-checks every field and the OK button.
                box.TextChanged += delegate { UpdateOK(); };
                panelParameters.Controls.Add(l);
                panelParameters.Controls.Add(box);
                parameterBoxes.Add(box);
                // 26 is the field height of 20 plus a gap of 6.
                y += 26;
            }
        }

        /// <summary>
        /// The text of a parameter in the type its value has (or its parameter type asks for);
        /// null when the text does not convert.
        /// </summary>
        private static object ConvertValue(IxvaraCommandParameter p, string text)
        {
            try
            {
                // A non-string value keeps its type. Parsing uses the invariant culture, so "1.5"
                // reads the same in every locale.
                if (p.Value != null && !(p.Value is string))
                    return Convert.ChangeType(text, p.Value.GetType(), CultureInfo.InvariantCulture);
                // String parameters take any text, the empty text included.
                if (p.Value is string || p.ValueType == ParameterType.String)
                    return text;
                // With no value and no string type, an integer is expected; "" or "abc" gives
                // null.
                return int.Parse(text, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The text of parameter field i; a list of timers or macros gives the position of the one
        /// chosen (none chosen: empty, which does not convert).
        /// </summary>
        private string ParameterText(int i)
        {
            ControlType kind = SelectedCommand.Parameters[i].ControlType;
            if (kind != ControlType.Timer && kind != ControlType.Macro)
                return parameterBoxes[i].Text;
            int chosen = ((ComboBox)parameterBoxes[i]).SelectedIndex;
            // The empty text never converts, so a list with nothing chosen keeps OK disabled.
            return chosen >= 0 ? chosen.ToString() : "";
        }

        private void UpdateOK()
        {
            // A trigger must be chosen as well as a command.
            bool ok = SelectedCommand != null && comboTriggers.SelectedIndex >= 0;
            if (ok)
            {
                for (int i = 0; i < parameterBoxes.Count; i++)
                {
                    bool valid = ConvertValue(SelectedCommand.Parameters[i], ParameterText(i)) != null;
                    // MistyRose marks a field whose text does not convert.
                    parameterBoxes[i].BackColor = valid ? SystemColors.Window : Color.MistyRose;
                    ok &= valid;
                }
            }
            btnOK.Enabled = ok;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The result is a clone of the device's command, so Command never returns the device's
            // own object.
            IxvaraCommand c = (IxvaraCommand)SelectedCommand.Clone();
            // This is the device's position in the project's device list, which the combo mirrors;
            // the constructor reads it back the same way.
            c.ConnectionIndex = comboDevices.SelectedIndex;
            c.Trigger = (CommandTrigger)comboTriggers.SelectedItem;
            for (int i = 0; i < parameterBoxes.Count; i++)
                c.Parameters[i].Value = ConvertValue(c.Parameters[i], ParameterText(i));
            command = c;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.comboDevices = new ComboBox();
            this.comboDevices.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboDevices.Location = new Point(12, 28);
            this.comboDevices.Size = new Size(250, 21);
            this.comboDevices.SelectedIndexChanged += new EventHandler(comboDevices_SelectedIndexChanged);

            this.listCommands = new ListBox();
            this.listCommands.Location = new Point(12, 76);
            this.listCommands.Size = new Size(250, 290);
            this.listCommands.SelectedIndexChanged += new EventHandler(listCommands_SelectedIndexChanged);
            this.listCommands.DoubleClick += delegate { if (btnOK.Enabled) btnOK_Click(this, EventArgs.Empty); };

            this.comboTriggers = new ComboBox();
            this.comboTriggers.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboTriggers.Location = new Point(280, 28);
            this.comboTriggers.Size = new Size(370, 21);
            this.comboTriggers.SelectedIndexChanged += delegate { UpdateOK(); };

            this.lblDescription = SimpleDialogLayout.Label("", 280, 56);
            this.lblDescription.AutoSize = false;
            this.lblDescription.Size = new Size(370, 36);

            this.panelParameters = new Panel();
            this.panelParameters.AutoScroll = true;
            this.panelParameters.BorderStyle = BorderStyle.FixedSingle;
            this.panelParameters.Location = new Point(280, 96);
            this.panelParameters.Size = new Size(370, 270);

            this.btnOK = new Button();
            this.btnOK.Text = "OK";
            this.btnOK.Location = new Point(494, 378);
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnCancel = new Button();
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new Point(575, 378);
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.ClientSize = new Size(662, 415);
            this.Controls.AddRange(new Control[] { SimpleDialogLayout.Label("Device", 12, 10), comboDevices, SimpleDialogLayout.Label("Command", 12, 58), listCommands,
                SimpleDialogLayout.Label("Trigger", 280, 10), comboTriggers, lblDescription, panelParameters, btnOK, btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "TCCommandDialog";
            this.Text = "Command";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
