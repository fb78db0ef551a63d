using System;
using System.Drawing;
using System.Windows.Forms;

namespace SCDesigner.App.TCForms
{
    /// <summary>
    /// Layout helpers of the small dialogs that are built in code: white labels on the dark
    /// dialog background, buttons and text fields at fixed places.
    /// </summary>
    internal static class SimpleDialogLayout
    {
        public static Label Label(string text, int x, int y)
        {
            Label l = new Label();
            l.AutoSize = true;
            l.ForeColor = Color.White;
            l.Location = new Point(x, y);
            l.Text = text;
            return l;
        }

        public static TextBox TextBox(string text, int x, int y, int width)
        {
            TextBox t = new TextBox();
            t.Location = new Point(x, y);
            t.Size = new Size(width, 20);
            t.Text = text ?? "";
            return t;
        }

        public static Button Button(string text, int x, int y, DialogResult result)
        {
            Button b = new Button();
            b.Text = text;
            b.Location = new Point(x, y);
            b.Size = new Size(90, 25);
            b.DialogResult = result;
            return b;
        }

        /// <summary>Fixed dialog around the controls, centred on its owner.</summary>
        public static void Finish(Form form, string title, Size clientSize, Button accept, Button cancel, params Control[] controls)
        {
            form.ClientSize = clientSize;
            form.Controls.AddRange(controls);
            form.AcceptButton = accept;
            form.CancelButton = cancel;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.Text = title;
        }
    }
}
