using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SharedLibrary.Code;

namespace SCDesigner.App.TCForms
{
    /// <summary>
    /// Builds the formula that joins the values of an iPhone control's commands: a list of
    /// commands, numbers, brackets and operators in written order (the export turns it into
    /// postfix). Result holds the formula, Changed whether it differs from the given one.
    /// </summary>
    public class CommandsConnectionAssistant : BaseWindow
    {
        private static readonly string[] Operators = { "(", ")", "AND", "OR", "NOT", "+", "-", "*", "/", "<", ">", "=", "!=" };

        private List<IxvaraCommand> commands;
        private ArrayList original;
        private ArrayList result;
        private ListBox listCommands;
        private ListBox listFormula;
        private TextBox txtNumber;
        private Label lblFormula;

        public CommandsConnectionAssistant(List<IxvaraCommand> commands, ArrayList connection)
        {
            this.commands = commands;
            this.original = connection ?? new ArrayList();
            // A separate list, so editing the formula leaves the given one as it was for the
            // comparison in Changed.
            this.result = new ArrayList(this.original);
            InitializeComponent();
            foreach (IxvaraCommand c in commands)
                listCommands.Items.Add(c.DisplayName);
            ShowFormula();
        }

        public ArrayList Result
        {
            get { return result; }
        }

        public bool Changed
        {
            get
            {
                // Compared by count, then token by token with Equals. Numbers are stored as the
                // typed text, so "1.0" and "1" count as different.
                if (result.Count != original.Count)
                    return true;
                for (int i = 0; i < result.Count; i++)
                    if (!Equals(result[i], original[i]))
                        return true;
                return false;
            }
        }

        private static string TokenText(object token)
        {
            // Commands are shown in brackets so they can be told apart from operators and numbers.
            return token is IxvaraCommand ? "[" + ((IxvaraCommand)token).DisplayName + "]" : token.ToString();
        }

        private void ShowFormula()
        {
            listFormula.Items.Clear();
            List<string> parts = new List<string>();
            foreach (object token in result)
            {
                listFormula.Items.Add(TokenText(token));
                parts.Add(TokenText(token));
            }
            lblFormula.Text = string.Join(" ", parts.ToArray());
        }

        private void Append(object token)
        {
            // Inserts after the selected token, or at the end when nothing is selected. With token
            // 2 selected, the new token goes to 3 and becomes the selection, so the next token
            // follows it.
            int at = listFormula.SelectedIndex >= 0 ? listFormula.SelectedIndex + 1 : result.Count;
            result.Insert(at, token);
            ShowFormula();
            listFormula.SelectedIndex = at;
        }

        private void InitializeComponent()
        {
            listCommands = new ListBox();
            listCommands.Location = new Point(12, 30);
            listCommands.Size = new Size(220, 200);
            listCommands.DoubleClick += delegate { if (listCommands.SelectedIndex >= 0) Append(commands[listCommands.SelectedIndex]); };
            Button btnAddCommand = SimpleDialogLayout.Button("Add >", 12, 236, DialogResult.None);
            btnAddCommand.Click += delegate { if (listCommands.SelectedIndex >= 0) Append(commands[listCommands.SelectedIndex]); };

            FlowLayoutPanel operators = new FlowLayoutPanel();
            operators.Location = new Point(242, 30);
            operators.Size = new Size(110, 200);
            foreach (string op in Operators)
            {
                Button b = new Button();
                b.Text = op;
                b.Size = new Size(48, 22);
                string token = op;
                b.Click += delegate { Append(token); };
                operators.Controls.Add(b);
            }
            txtNumber = SimpleDialogLayout.TextBox("", 242, 238, 60);
            Button btnNumber = SimpleDialogLayout.Button("Number", 306, 236, DialogResult.None);
            btnNumber.Width = 60;
            btnNumber.Click += delegate
            {
                double d;
                if (double.TryParse(txtNumber.Text, out d))
                    Append(txtNumber.Text);
            };

            listFormula = new ListBox();
            listFormula.Location = new Point(376, 30);
            listFormula.Size = new Size(200, 200);
            Button btnRemove = SimpleDialogLayout.Button("Remove", 376, 236, DialogResult.None);
            btnRemove.Click += delegate
            {
                int i = listFormula.SelectedIndex;
                if (i >= 0)
                {
                    result.RemoveAt(i);
                    ShowFormula();
                    if (result.Count > 0)
                        listFormula.SelectedIndex = Math.Min(i, result.Count - 1);
                }
            };
            Button btnClear = SimpleDialogLayout.Button("Clear", 486, 236, DialogResult.None);
            btnClear.Click += delegate { result.Clear(); ShowFormula(); };

            lblFormula = SimpleDialogLayout.Label("", 12, 272);
            lblFormula.AutoSize = false;
            lblFormula.Size = new Size(564, 36);
            Button btnOK = SimpleDialogLayout.Button("OK", 390, 314, DialogResult.OK);
            Button btnCancel = SimpleDialogLayout.Button("Cancel", 486, 314, DialogResult.Cancel);
            SimpleDialogLayout.Finish(this, "Connection of the commands", new Size(588, 351), btnOK, btnCancel,
                SimpleDialogLayout.Label("Commands", 12, 12), listCommands, btnAddCommand, SimpleDialogLayout.Label("Operators", 242, 12), operators,
                txtNumber, btnNumber, SimpleDialogLayout.Label("Formula", 376, 12), listFormula, btnRemove, btnClear, lblFormula, btnOK, btnCancel);
        }
    }
}
