using System;
using System.Drawing;
using System.Windows.Forms;

namespace SCDesigner.App.TCControls.PropertiesUI
{
    /// <summary>
    /// A panel of labelled editors for the property editors built in code. Each editor reads its
    /// value once and reports each change of the user through its setter.
    /// </summary>
    internal class PropertyRows : Panel
    {
        private int top = 4;

        public PropertyRows()
        {
            this.Width = 230;
            this.Height = 8;
            this.BackColor = Color.Transparent;
        }

        private void Add(string label, Control editor)
        {
            Label l = new Label();
            l.AutoSize = true;
            l.ForeColor = Color.White;
            // The label sits 3 px lower so that it lines up with the editor's text.
            l.Location = new Point(4, top + 3);
            l.Text = label;
            editor.Location = new Point(110, top);
            Controls.Add(l);
            Controls.Add(editor);
            // Rows are at least 26 px apart, and the panel grows to hold them.
            top += Math.Max(26, editor.Height + 6);
            Height = top + 4;
        }

        public NumericUpDown Number(string label, int min, int max, int value, Action<int> set)
        {
            NumericUpDown n = new NumericUpDown();
            n.Minimum = min;
            n.Maximum = max;
            n.Width = 90;
            // The value is clamped because NumericUpDown rejects a value outside Minimum to
            // Maximum. It is set before the handler is attached, so loading the value reports
            // nothing.
            n.Value = Math.Max(min, Math.Min(max, value));
            n.ValueChanged += delegate { set((int)n.Value); };
            Add(label, n);
            return n;
        }

        public TextBox Text(string label, string value, Action<string> set)
        {
            TextBox t = new TextBox();
            t.Width = 110;
            t.Text = value ?? "";
            // The text is reported both on leaving and on Enter, so the same text may arrive
            // twice.
            t.Validated += delegate { set(t.Text); };
            t.KeyDown += delegate(object s, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) set(t.Text); };
            Add(label, t);
            return t;
        }

        public CheckBox Check(string label, bool value, Action<bool> set)
        {
            CheckBox c = new CheckBox();
            c.AutoSize = true;
            c.Checked = value;
            c.CheckedChanged += delegate { set(c.Checked); };
            Add(label, c);
            return c;
        }

        public ComboBox Choice<T>(string label, T value, Action<T> set)
        {
            ComboBox c = new ComboBox();
            c.DropDownStyle = ComboBoxStyle.DropDownList;
            c.Width = 110;
            foreach (object v in Enum.GetValues(typeof(T)))
                c.Items.Add(v);
            c.SelectedItem = value;
            // SelectedItem is null when nothing is selected, for example when value matched no
            // item.
            c.SelectedIndexChanged += delegate { if (c.SelectedItem != null) set((T)c.SelectedItem); };
            Add(label, c);
            return c;
        }
    }
}
