using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Devices;

namespace SCDesigner.App.TCForms
{
    /// <summary>
    /// Editor of a project element that runs a list of commands: a system variable (name, value,
    /// commands on change), a timer (name, interval, commands on each tick), a macro function
    /// (name, remote index, commands) or a scheduled operation (name, commands). The constructor
    /// with an element kind makes a new element, the one with an element edits that element;
    /// OK leaves it in Result.
    /// </summary>
    public class TCCommandListDialog : BaseWindow
    {
        /// <summary>
        /// Picks which element Create makes and which row under the name is shown: value text,
        /// interval, remote index, or none for scheduled operations.
        /// </summary>
        public enum ElementType
        {
            SystemVariable,
            Timer,
            MacroFunction,
            ScheduledCommand
        }

        private ElementType type;
        private object result;

        private TextBox txtName;
        private Label lblValue;
        private TextBox txtValue;
        private NumericUpDown numericValue;
        private ListView listCommands;
        private Button btnAdd;
        private Button btnEdit;
        private Button btnRemove;
        private Button btnUp;
        private Button btnDown;
        private Button btnOK;
        private Button btnCancel;

        public TCCommandListDialog(ElementType type)
            : this(Create(type))
        {
        }

        /// <summary>Edits element (a SystemVariable, IxvaraTimer, MacroFunction or ScheduledOperations).</summary>
        public TCCommandListDialog(object element)
        {
            // Add, edit, remove and move work on the list returned by this element's Commands.
            // Name and value are written back only in btnOK_Click.
            result = element;
            if (element is SystemVariable) type = ElementType.SystemVariable;
            else if (element is IxvaraTimer) type = ElementType.Timer;
            else if (element is MacroFunction) type = ElementType.MacroFunction;
            else if (element is ScheduledOperations) type = ElementType.ScheduledCommand;
            else throw new ArgumentException("element");
            // The controls must exist before FillControls, and type must already be set, because
            // FillControls branches on it.
            InitializeComponent();
            FillControls();
        }

        /// <summary>The new or edited element.</summary>
        public object Result
        {
            get { return result; }
        }

        /// <summary>
        /// Each new element gets the lowest free numbered name of its kind. A new variable starts
        /// at 0 and a new timer at 1000 ms.
        /// </summary>
        private static object Create(ElementType type)
        {
            switch (type)
            {
                case ElementType.SystemVariable:
                    SystemVariable v = new SystemVariable();
                    v.Name = UniqueName("Variable", Program.CurrentProject.Properties.SystemVariables.ConvertAll(x => x.Name));
                    v.Value = 0;
                    return v;
                case ElementType.Timer:
                    IxvaraTimer t = new IxvaraTimer();
                    t.Name = UniqueName("Timer", Program.CurrentProject.Properties.Timers.ConvertAll(x => x.Name));
                    t.Interval = 1000;
                    return t;
                case ElementType.MacroFunction:
                    MacroFunction m = new MacroFunction();
                    m.Name = UniqueName("Macro", Program.CurrentProject.Properties.MacroFunctions.ConvertAll(x => x.Name));
                    return m;
                default:
                    ScheduledOperations s = new ScheduledOperations();
                    s.Name = UniqueName("Operation", Program.CurrentProject.Properties.ScheduledCommands.ConvertAll(x => x.Name));
                    return s;
            }
        }

        /// <summary>
        /// Counts up from 1 to the first unused suffix. With Timer1 and Timer3 in use, this returns
        /// Timer2. The match is exact and case-sensitive.
        /// </summary>
        private static string UniqueName(string baseName, List<string> used)
        {
            int i = 1;
            while (used.Contains(baseName + i))
                i++;
            return baseName + i;
        }

        private List<IxvaraCommand> Commands
        {
            get
            {
                switch (type)
                {
                    case ElementType.SystemVariable: return ((SystemVariable)result).Commands;
                    case ElementType.Timer: return ((IxvaraTimer)result).Commands;
                    case ElementType.MacroFunction: return ((MacroFunction)result).Commands;
                    default: return ((ScheduledOperations)result).Commands;
                }
            }
        }

        private ObjectType ElementObjectType
        {
            get
            {
                switch (type)
                {
                    case ElementType.SystemVariable: return ObjectType.ProjectVariable;
                    case ElementType.Timer: return ObjectType.ProjectTimer;
                    case ElementType.MacroFunction: return ObjectType.ProjectMacroFunction;
                    default: return ObjectType.ProjectScheduler;
                }
            }
        }

        /// <summary>Variables and macros run their commands when their value changes or they are called, timers and operations when they fire.</summary>
        private List<CommandTrigger> Triggers
        {
            get
            {
                if (type == ElementType.SystemVariable || type == ElementType.MacroFunction)
                    return new List<CommandTrigger>() { CommandTrigger.ValueChanged };
                return new List<CommandTrigger>() { CommandTrigger.TimerTriggered };
            }
        }

        private void FillControls()
        {
            switch (type)
            {
                case ElementType.SystemVariable:
                    txtName.Text = ((SystemVariable)result).Name;
                    lblValue.Text = "Value";
                    // Value may hold an int or a string, because btnOK_Click stores either. Null
                    // shows as an empty box.
                    txtValue.Text = ((SystemVariable)result).Value != null ? ((SystemVariable)result).Value.ToString() : "";
                    txtValue.Visible = true;
                    numericValue.Visible = false;
                    Text = "Variable";
                    break;
                case ElementType.Timer:
                    txtName.Text = ((IxvaraTimer)result).Name;
                    lblValue.Text = "Interval (ms)";
                    // Minimum and Maximum are set before Value, and Value is raised to Minimum,
                    // because NumericUpDown throws when Value is outside its range. A stored
                    // interval of 0 shows as 1.
                    numericValue.Minimum = 1;
                    numericValue.Maximum = int.MaxValue;
                    numericValue.Value = Math.Max(1, ((IxvaraTimer)result).Interval);
                    Text = "Timer";
                    break;
                case ElementType.MacroFunction:
                    txtName.Text = ((MacroFunction)result).Name;
                    lblValue.Text = "Remote index";
                    numericValue.Minimum = 0;
                    numericValue.Maximum = int.MaxValue;
                    // A negative remote index shows as 0 and is saved as 0 on OK.
                    numericValue.Value = Math.Max(0, ((MacroFunction)result).RemoteIndex);
                    Text = "Macro";
                    break;
                default:
                    txtName.Text = ((ScheduledOperations)result).Name;
                    // The value row is hidden. txtValue is already hidden from
                    // InitializeComponent.
                    lblValue.Visible = numericValue.Visible = false;
                    Text = "Scheduled operation";
                    break;
            }
            // Selects the first command if there is one.
            FillCommands(0);
        }

        private void FillCommands(int select)
        {
            listCommands.Items.Clear();
            foreach (IxvaraCommand c in Commands)
            {
                // A connection index outside the project's device list, such as -1, leaves the
                // Device column empty.
                string device = c.ConnectionIndex >= 0 && c.ConnectionIndex < Program.CurrentProject.Devices.Count
                    ? Program.CurrentProject.Devices[c.ConnectionIndex].DisplayName : "";
                listCommands.Items.Add(new ListViewItem(new string[] { c.DisplayName, device, c.Trigger.ToString() }));
            }
            // An index out of range, such as -1 after removing the only command, leaves nothing
            // selected.
            if (select >= 0 && select < listCommands.Items.Count)
                listCommands.Items[select].Selected = true;
            UpdateButtons();
        }

        private int SelectedIndex
        {
            // MultiSelect is off, so there is at most one selected index. -1 means none.
            get { return listCommands.SelectedIndices.Count > 0 ? listCommands.SelectedIndices[0] : -1; }
        }

        private void UpdateButtons()
        {
            int i = SelectedIndex;
            btnEdit.Enabled = btnRemove.Enabled = i >= 0;
            btnUp.Enabled = i > 0;
            // Down is off on the last command and Up on the first. OK needs a name that is not
            // blank.
            btnDown.Enabled = i >= 0 && i < Commands.Count - 1;
            btnOK.Enabled = txtName.Text.Trim() != "";
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (TCCommandDialog dlg = new TCCommandDialog(ElementObjectType, Triggers))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    Commands.Add(dlg.Command);
                    // The new command goes to the end of the list and is selected there.
                    FillCommands(Commands.Count - 1);
                }
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            int i = SelectedIndex;
            if (i < 0)
                return;
            IxvaraCommand cmd = Commands[i];
            // With no matching device, the command dialog is opened with a null device.
            IxvaraDevice device = cmd.ConnectionIndex >= 0 && cmd.ConnectionIndex < Program.CurrentProject.Devices.Count
                ? Program.CurrentProject.Devices[cmd.ConnectionIndex] : null;
            using (TCCommandDialog dlg = new TCCommandDialog(ElementObjectType, Triggers, device, cmd))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The edited command replaces the old one at the same position.
                    Commands[i] = dlg.Command;
                    FillCommands(i);
                }
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            int i = SelectedIndex;
            if (i < 0)
                return;
            Commands.RemoveAt(i);
            // After removing the last command, the new last one is selected. With 3 commands,
            // removing index 2 selects 1.
            FillCommands(Math.Min(i, Commands.Count - 1));
        }

        /// <summary>
        /// Swaps the selected command with its neighbour: -1 is up and 1 is down. The selection
        /// follows the moved command. A move past either end does nothing.
        /// </summary>
        private void Move(int delta)
        {
            int i = SelectedIndex;
            int j = i + delta;
            if (i < 0 || j < 0 || j >= Commands.Count)
                return;
            IxvaraCommand c = Commands[i];
            Commands[i] = Commands[j];
            Commands[j] = c;
            FillCommands(j);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            switch (type)
            {
                case ElementType.SystemVariable:
                    SystemVariable v = (SystemVariable)result;
                    v.Name = name;
                    int number;
                    // Whole-number text is stored as an int and anything else as the raw string.
                    // For example, "42" becomes 42, while "4.2" and "" stay strings.
                    if (int.TryParse(txtValue.Text, out number))
                        v.Value = number;
                    else
                        v.Value = txtValue.Text;
                    break;
                case ElementType.Timer:
                    ((IxvaraTimer)result).Name = name;
                    ((IxvaraTimer)result).Interval = (int)numericValue.Value;
                    break;
                case ElementType.MacroFunction:
                    ((MacroFunction)result).Name = name;
                    ((MacroFunction)result).RemoteIndex = (int)numericValue.Value;
                    break;
                default:
                    ((ScheduledOperations)result).Name = name;
                    break;
            }
            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// A null click handler adds nothing, so Cancel works only through its DialogResult.
        /// </summary>
        private static Button CreateButton(string text, int x, int y, EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            b.Location = new Point(x, y);
            b.Size = new Size(90, 25);
            b.Click += click;
            return b;
        }

        /// <summary>
        /// Double-clicking the list runs btnEdit_Click, which ignores the click when nothing is
        /// selected.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.txtName = new TextBox();
            this.txtName.Location = new Point(110, 12);
            this.txtName.Size = new Size(250, 20);
            this.txtName.TextChanged += delegate { UpdateButtons(); };
            this.lblValue = SimpleDialogLayout.Label("", 12, 44);
            this.txtValue = new TextBox();
            this.txtValue.Location = new Point(110, 41);
            this.txtValue.Size = new Size(250, 20);
            this.txtValue.Visible = false;
            this.numericValue = new NumericUpDown();
            this.numericValue.Location = new Point(110, 41);
            this.numericValue.Size = new Size(120, 20);

            this.listCommands = new ListView();
            this.listCommands.Location = new Point(12, 94);
            this.listCommands.Size = new Size(440, 220);
            this.listCommands.View = View.Details;
            this.listCommands.FullRowSelect = true;
            this.listCommands.HideSelection = false;
            this.listCommands.MultiSelect = false;
            this.listCommands.Columns.Add("Command", 180);
            this.listCommands.Columns.Add("Device", 130);
            this.listCommands.Columns.Add("Trigger", 110);
            this.listCommands.SelectedIndexChanged += delegate { UpdateButtons(); };
            this.listCommands.DoubleClick += new EventHandler(btnEdit_Click);

            this.btnAdd = CreateButton("Add ...", 462, 94, new EventHandler(btnAdd_Click));
            this.btnEdit = CreateButton("Edit ...", 462, 124, new EventHandler(btnEdit_Click));
            this.btnRemove = CreateButton("Remove", 462, 154, new EventHandler(btnRemove_Click));
            this.btnUp = CreateButton("Up", 462, 194, delegate { Move(-1); });
            this.btnDown = CreateButton("Down", 462, 224, delegate { Move(1); });
            this.btnOK = CreateButton("OK", 366, 326, new EventHandler(btnOK_Click));
            this.btnCancel = CreateButton("Cancel", 462, 326, null);
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.ClientSize = new Size(564, 362);
            this.Controls.AddRange(new Control[] { SimpleDialogLayout.Label("Name", 12, 15), txtName, lblValue, txtValue, numericValue,
                SimpleDialogLayout.Label("Commands", 12, 76), listCommands, btnAdd, btnEdit, btnRemove, btnUp, btnDown, btnOK, btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "TCCommandListDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
