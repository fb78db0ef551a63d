using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SCDesigner.App.TCControls
{
    /// <summary>
    /// Base of the device settings controls built in code: labelled fields that write into the
    /// device as they change, and the names of the required fields left empty.
    /// </summary>
    public class DeviceParameterRows : UserControl
    {
        /// <summary>
        /// Top of the next row in pixels.
        /// </summary>
        private int top = 8;
        /// <summary>
        /// Required text fields with their labels, in the order added.
        /// </summary>
        private List<KeyValuePair<string, TextBox>> required = new List<KeyValuePair<string, TextBox>>();

        public DeviceParameterRows()
        {
            this.BackColor = Color.Transparent;
            this.Size = new Size(400, 16);
        }

        protected void AddRow(string label, Control editor)
        {
            Label l = new Label();
            l.AutoSize = true;
            l.Location = new Point(8, top + 3);
            l.Text = label;
            editor.Location = new Point(160, top);
            Controls.Add(l);
            Controls.Add(editor);
            // Each row takes at least 28 px, or the editor height plus 8.
            top += Math.Max(28, editor.Height + 8);
            Height = top + 8;
        }

        protected TextBox AddText(string label, string value, bool isRequired, Action<string> set)
        {
            TextBox t = new TextBox();
            t.Width = 200;
            // A null value is shown as empty.
            t.Text = value ?? "";
            // Attached after the first text is set, so filling writes nothing back; every
            // keystroke then writes into the device.
            t.TextChanged += delegate { set(t.Text); };
            AddRow(label, t);
            if (isRequired)
                required.Add(new KeyValuePair<string, TextBox>(label, t));
            return t;
        }

        protected TextBox AddPassword(string label, string value, Action<string> set)
        {
            // Password fields are never required.
            TextBox t = AddText(label, value, false, set);
            t.UseSystemPasswordChar = true;
            return t;
        }

        protected NumericUpDown AddNumber(string label, decimal min, decimal max, decimal value, Action<decimal> set)
        {
            NumericUpDown n = new NumericUpDown();
            n.Minimum = min;
            n.Maximum = max;
            n.Width = 90;
            // NumericUpDown.Value throws outside Minimum..Maximum, so the value is clamped. The
            // handler is attached later, so the clamped value reaches the device only after an
            // edit.
            n.Value = Math.Max(min, Math.Min(max, value));
            n.ValueChanged += delegate { set(n.Value); };
            AddRow(label, n);
            return n;
        }

        protected CheckBox AddCheck(string label, bool value, Action<bool> set)
        {
            CheckBox c = new CheckBox();
            c.AutoSize = true;
            c.Checked = value;
            c.CheckedChanged += delegate { set(c.Checked); };
            AddRow(label, c);
            return c;
        }

        /// <summary>
        /// Labels of the required fields that are empty or whitespace only; an empty list when all
        /// are filled.
        /// </summary>
        public List<string> GetEmptyControlNames()
        {
            List<string> names = new List<string>();
            foreach (KeyValuePair<string, TextBox> r in required)
                if (r.Value.Text.Trim() == "")
                    names.Add(r.Key);
            return names;
        }
    }
}
