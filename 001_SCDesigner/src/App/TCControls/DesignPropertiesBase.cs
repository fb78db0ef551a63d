using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SharedLibrary.Code.Templates;

namespace SCDesigner.App.TCControls
{
    /// <summary>
    /// Base of the design editors of the element kinds: holds the edited template, fills the
    /// controls from it (UpdateControls) and tells listeners of each change (TemplateChangedEvent).
    /// </summary>
    public class DesignPropertiesBase : UserControl
    {
        public delegate void TemplateChanged();
        public event TemplateChanged TemplateChangedEvent;

        private ControlTemplate template;

        protected OpenFileDialog openFileDialog1;
        protected FontDialog fontDialog1;
        protected ToolTip toolTip1;
        private System.ComponentModel.IContainer baseComponents;

        public DesignPropertiesBase()
        {
            baseComponents = new System.ComponentModel.Container();
            openFileDialog1 = new OpenFileDialog();
            fontDialog1 = new FontDialog();
            toolTip1 = new ToolTip(baseComponents);
            this.BackColor = System.Drawing.Color.Transparent;
            this.ForeColor = System.Drawing.Color.White;
        }

        /// <summary>The edited template; setting it fills the controls.</summary>
        public ControlTemplate Template
        {
            get { return template; }
            set
            {
                template = value;
                if (template != null)
                    UpdateControls();
            }
        }

        /// <summary>Copies the template into the controls.</summary>
        protected virtual void UpdateControls()
        {
            // While the rows are refreshed, the editors raise their change events; updatingRows
            // makes Changed ignore them, so refreshing never writes back into the template.
            updatingRows = true;
            foreach (Action refresh in rowRefreshers)
                refresh();
            updatingRows = false;
        }

        #region Rows of the editors built in code
        /// <summary>
        /// Top of the next row in pixels; rows stack downward in the order they are added.
        /// </summary>
        private int nextRowTop = 6;
        private bool updatingRows = false;
        private List<Action> rowRefreshers = new List<Action>();

        private void AddRow(string label, Control editor, Action refresh)
        {
            Label l = new Label();
            l.AutoSize = true;
            l.ForeColor = System.Drawing.Color.White;
            l.Location = new Point(6, nextRowTop + 3);
            l.Text = label;
            editor.Location = new Point(110, nextRowTop);
            Controls.Add(l);
            Controls.Add(editor);
            rowRefreshers.Add(refresh);
            // A row takes at least 26 px, or the editor height plus 6, e.g. a 40 px picture box
            // takes 46 px. The control's height follows the last row.
            nextRowTop += Math.Max(26, editor.Height + 6);
            this.Height = nextRowTop + 6;
        }

        /// <summary>A change made by the user (not by filling the controls) goes into the template.</summary>
        private void Changed(Action apply)
        {
            // Rows are added in the derived constructors before Template is set, so events before
            // that are ignored.
            if (updatingRows || template == null)
                return;
            apply();
            CallChangedEvent();
        }

        protected void AddFontRow()
        {
            Button b = new Button();
            b.Size = new System.Drawing.Size(120, 23);
            b.ForeColor = System.Drawing.Color.White;
            b.FlatStyle = FlatStyle.Flat;
            b.Click += delegate
            {
                fontDialog1.Font = template.Font;
                // Nothing changes on Cancel or when the same font is picked.
                if (fontDialog1.ShowDialog(this) == DialogResult.OK && template.Font != fontDialog1.Font)
                {
                    template.Font = fontDialog1.Font;
                    // Refreshes every row, so the button text shows the new font.
                    UpdateControls();
                    CallChangedEvent();
                }
            };
            // Button text is the font name and size, e.g. "Arial (12)".
            AddRow("Font", b, delegate { b.Text = template.Font.Name + " (" + template.Font.Size + ")"; });
        }

        protected void AddColorRow(string label, Func<Color> get, Action<Color> set, bool useTransparency)
        {
            ColorPanel p = new ColorPanel();
            p.Size = new System.Drawing.Size(40, 20);
            p.UseTransparency = useTransparency;
            // Colour rows that use transparency give each picked colour alpha 150.
            p.Transparency = 150;
            // A pick equal to the stored colour is not written and raises no change.
            p.ColorChanged += delegate { if (get() != p.Color) Changed(delegate { set(p.Color); }); };
            AddRow(label, p, delegate { p.Color = get(); });
        }

        protected void AddNumberRow(string label, int min, int max, Func<int> get, Action<int> set)
        {
            NumericUpDown n = new NumericUpDown();
            n.Minimum = min;
            n.Maximum = max;
            n.Width = 70;
            n.ValueChanged += delegate { if (get() != (int)n.Value) Changed(delegate { set((int)n.Value); }); };
            // NumericUpDown.Value throws outside Minimum..Maximum, so a stored value is shown
            // clamped. The clamped value is written back only when the user edits it.
            AddRow(label, n, delegate { n.Value = Math.Max(min, Math.Min(max, get())); });
        }

        protected void AddCheckRow(string label, Func<bool> get, Action<bool> set)
        {
            CheckBox c = new CheckBox();
            c.AutoSize = true;
            c.CheckedChanged += delegate { if (get() != c.Checked) Changed(delegate { set(c.Checked); }); };
            AddRow(label, c, delegate { c.Checked = get(); });
        }

        protected void AddTextRow(string label, Func<string> get, Action<string> set)
        {
            TextBox t = new TextBox();
            t.Width = 120;
            t.TextChanged += delegate { if (get() != t.Text) Changed(delegate { set(t.Text); }); };
            // A null template text is shown as an empty box.
            AddRow(label, t, delegate { t.Text = get() ?? ""; });
        }

        protected void AddChoiceRow<T>(string label, Func<T> get, Action<T> set)
        {
            ComboBox c = new ComboBox();
            c.DropDownStyle = ComboBoxStyle.DropDownList;
            c.Width = 120;
            // Items are the boxed enum values, so SelectedItem = get() selects by Equals and (T)
            // unboxes. T must be an enum type, or Enum.GetValues throws.
            foreach (object v in Enum.GetValues(typeof(T)))
                c.Items.Add(v);
            c.SelectedIndexChanged += delegate { if (c.SelectedItem != null && !get().Equals(c.SelectedItem)) Changed(delegate { set((T)c.SelectedItem); }); };
            AddRow(label, c, delegate { c.SelectedItem = get(); });
        }

        protected void AddImageRow(string label, Func<Image> get, Action<Image> set)
        {
            PictureBox p = new PictureBox();
            p.Size = new System.Drawing.Size(60, 40);
            p.BorderStyle = BorderStyle.FixedSingle;
            p.SizeMode = PictureBoxSizeMode.Zoom;
            p.Cursor = Cursors.Hand;
            p.Click += delegate
            {
                openFileDialog1.InitialDirectory = Program.LastUsedPathImages;
                openFileDialog1.Filter = "Image Files|*.jpg;*.gif;*.bmp;*.png;*.jpeg|All Files|*.*";
                if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    // If loading fails, neither the template nor the remembered folder changes.
                    Image img = Image.FromFile(openFileDialog1.FileName);
                    Program.LastUsedPathImages = System.IO.Path.GetDirectoryName(openFileDialog1.FileName);
                    Changed(delegate { set(img); });
                    // The preview is set here directly because no row refresh follows the change.
                    p.Image = img;
                }
            };
            AddRow(label, p, delegate { p.Image = get(); });
        }
        #endregion

        protected void CallChangedEvent()
        {
            if (TemplateChangedEvent != null)
                TemplateChangedEvent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container disposes the tooltip; the dialogs are not in it and are disposed
                // on their own.
                baseComponents.Dispose();
                openFileDialog1.Dispose();
                fontDialog1.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
