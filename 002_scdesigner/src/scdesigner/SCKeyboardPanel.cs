/*
 * A numeric on-screen keypad of twelve buttons (digits 0–9, BKSP and DEL) that edits whatever
 * TextBox is assigned through ControlledObject. Every button shares one click handler, which reads
 * the button's caption and then inserts it, deletes forward or deletes backward at the caret or
 * selection, before handing focus back to the TextBox. On resize the buttons are laid out in two
 * rows. The layout depends on the order in which InitializeComponent adds them to Controls. Font
 * changes reach every button, and the background copies the parent's colour.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace scdesigner
{
    public class SCKeyboardPanel : UserControl
    {
        /// <summary>
        /// TextBox edited by the keys; while it is null a click throws inside kb_Click, the
        /// exception is swallowed, and nothing changes.
        /// </summary>
        TextBox innerControlledObject = null;
        private IContainer components = null;
        private Button kb6;
        private Button kb12;
        private Button kb10;
        private Button kb9;
        private Button kb8;
        private Button kb7;
        private Button kb5;
        private Button kb4;
        private Button kb3;
        private Button kb2;
        private Button kb1;
        private Button kb11;

        public SCKeyboardPanel()
        {
            InitializeComponent();
        }

        public TextBox ControlledObject
        {
            get
            {
                return innerControlledObject;
            }
            set
            {
                innerControlledObject = value;
            }
        }

        /// <summary>
        /// The button caption decides the action. Example on "12345" with the caret at 2 and
        /// nothing selected: BKSP gives "1" + "345" = "1345" with the caret at 1, DEL gives "12" +
        /// "45" = "1245" with the caret still at 2, and "7" gives "127345" with the caret at 3.
        /// </summary>
        private void kb_Click(object sender, EventArgs e)
        {
            try
            {
                // The selection stays visible while the text is rewritten; the finally block sets
                // HideSelection back to true.
                ControlledObject.HideSelection = false;

                String letter = ((Button)sender).Text;
                // Captured before Text is reassigned, because assigning Text can move the
                // TextBox's own caret.
                int selectionStart = ControlledObject.SelectionStart;
                if (selectionStart < 0)
                {
                    selectionStart = 0;
                }
                if (letter.Equals("DEL"))
                {
                    if (ControlledObject != null)
                    {
                        if (ControlledObject.SelectedText.Length > 0)
                        {
                            ControlledObject.Text = ControlledObject.Text.Remove(ControlledObject.SelectionStart, ControlledObject.SelectionLength);
                        }
                        else if (ControlledObject.SelectionStart < ControlledObject.Text.Length)
                        {
                            // With the caret at the end of the text there is no following
                            // character, so DEL removes nothing.
                            ControlledObject.Text = ControlledObject.Text.Substring(0, ControlledObject.SelectionStart) + ControlledObject.Text.Substring(ControlledObject.SelectionStart + 1);
                        }
                        ControlledObject.SelectionStart = selectionStart;
                    }
                }
                else if (letter.Equals("BKSP"))
                {
                    if (ControlledObject != null)
                    {
                        if (ControlledObject.SelectedText.Length > 0)
                        {
                            ControlledObject.Text = ControlledObject.Text.Remove(ControlledObject.SelectionStart, ControlledObject.SelectionLength);
                            ControlledObject.SelectionStart = selectionStart;
                        }
                        else if (ControlledObject.SelectionStart == 1)
                        {
                            ControlledObject.Text = ControlledObject.Text.Substring(1);
                            ControlledObject.SelectionStart = 0;
                        }
                        else if (ControlledObject.SelectionStart > 1)
                        {
                            ControlledObject.Text = ControlledObject.Text.Substring(0, ControlledObject.SelectionStart - 1) + ControlledObject.Text.Substring(ControlledObject.SelectionStart);
                            ControlledObject.SelectionStart = selectionStart - 1;
                        }
                    }
                }
                else
                {
                    if (ControlledObject != null)
                    {
                        if (ControlledObject.SelectedText.Length > 0)
                        {
                            // A selection is replaced by the typed character rather than inserted
                            // beside it.
                            ControlledObject.Text = ControlledObject.Text.Remove(ControlledObject.SelectionStart, ControlledObject.SelectionLength).Insert(ControlledObject.SelectionStart, letter);
                        }
                        else
                        {
                            ControlledObject.Text = ControlledObject.Text.Substring(0, ControlledObject.SelectionStart) + letter + ControlledObject.Text.Substring(ControlledObject.SelectionStart);
                        }
                        ControlledObject.SelectionStart = selectionStart + 1;
                    }
                }
                // Clears any selection left after the Text assignment so the next key acts at a
                // plain caret.
                ControlledObject.SelectionLength = 0;
            }
            catch (Exception)
            {
            }
            finally
            {
                try
                {
                    if (ControlledObject != null)
                    {
                        // Runs even after a swallowed exception, so the TextBox always gets focus
                        // back.
                        ControlledObject.Focus();
                        ControlledObject.HideSelection = true;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The colour is copied only when the parent changes; later changes to the parent's colour
        /// are not followed.
        /// </summary>
        private void SCKeyboardPanel_ParentChanged(object sender, EventArgs e)
        {
            if (this.Parent != null)
            {
                this.BackColor = this.Parent.BackColor;
            }
        }

        private void SCKeyboardPanel_Resize(object sender, EventArgs e)
        {
            UpdateScale();
        }

        /// <summary>
        /// Cells are a sixth of the width and half the height. Example at 182×51: each cell is 30
        /// wide and 25 high. Indices 0–4 go to x = 0…120, and BKSP at index 5 sits at x = 150 with
        /// width 182−150 = 32. The second row starts at index 6 at y = 25, and DEL at index 11 ends
        /// it, also 32 wide.
        /// </summary>
        private void UpdateScale()
        {
            int tmpWidth = (int)Math.Floor(((double)this.Width) / 6d);
            int tmpHeight = (int)Math.Floor(((double)(this.Height / 2)));
            int mode = 0;
            for (int i = 0; i < this.Controls.Count; i++)
            {
                if (mode == 0)
                {
                    this.Controls[i].Location = new Point(i * tmpWidth, 0);
                }
                else
                {
                    this.Controls[i].Location = new Point((i - 6) * tmpWidth, tmpHeight);
                }
                // The two edit keys stretch to the right edge and take up the pixels that integer
                // division leaves over.
                if (this.Controls[i].Text.Equals("BKSP") || this.Controls[i].Text.Equals("DEL"))
                {
                    this.Controls[i].Size = new Size(this.Width - this.Controls[i].Location.X, tmpHeight);
                    if (this.Controls[i].Text.Equals("BKSP"))
                    {
                        // Reaching BKSP switches later controls to the second row, so BKSP must be
                        // the sixth control added.
                        mode = 1;
                    }
                }
                else
                {
                    this.Controls[i].Size = new Size(tmpWidth, tmpHeight);
                }
            }
        }

        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                // Only the font changes here; button sizes change only when UpdateScale runs
                // again.
                for (int i = 0; i < this.Controls.Count; i++)
                {
                    this.Controls[i].Font = value;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of Controls.Add calls sets the indices UpdateScale relies on. The positions
        /// given here are replaced by that layout whenever the panel resizes.
        /// </summary>
        private void InitializeComponent()
        {
            this.kb6 = new Button();
            this.kb12 = new Button();
            this.kb10 = new Button();
            this.kb9 = new Button();
            this.kb8 = new Button();
            this.kb7 = new Button();
            this.kb5 = new Button();
            this.kb4 = new Button();
            this.kb3 = new Button();
            this.kb2 = new Button();
            this.kb1 = new Button();
            this.kb11 = new Button();
            this.SuspendLayout();
            // 
            // kb6
            // 
            this.kb6.Location = new Point(129, 0);
            this.kb6.Name = "kb6";
            this.kb6.Size = new Size(46, 20);
            this.kb6.TabIndex = 35;
            this.kb6.Text = "BKSP";
            this.kb6.Click += new EventHandler(this.kb_Click);
            // 
            // kb12
            // 
            this.kb12.Location = new Point(129, 26);
            this.kb12.Name = "kb12";
            this.kb12.Size = new Size(46, 20);
            this.kb12.TabIndex = 34;
            this.kb12.Text = "DEL";
            this.kb12.Click += new EventHandler(this.kb_Click);
            // 
            // kb10
            // 
            this.kb10.Location = new Point(77, 26);
            this.kb10.Name = "kb10";
            this.kb10.Size = new Size(20, 20);
            this.kb10.TabIndex = 33;
            this.kb10.Text = "9";
            this.kb10.Click += new EventHandler(this.kb_Click);
            // 
            // kb9
            // 
            this.kb9.Location = new Point(51, 26);
            this.kb9.Name = "kb9";
            this.kb9.Size = new Size(20, 20);
            this.kb9.TabIndex = 32;
            this.kb9.Text = "8";
            this.kb9.Click += new EventHandler(this.kb_Click);
            // 
            // kb8
            // 
            this.kb8.Location = new Point(26, 26);
            this.kb8.Name = "kb8";
            this.kb8.Size = new Size(20, 20);
            this.kb8.TabIndex = 31;
            this.kb8.Text = "7";
            this.kb8.Click += new EventHandler(this.kb_Click);
            // 
            // kb7
            // 
            this.kb7.Location = new Point(0, 26);
            this.kb7.Name = "kb7";
            this.kb7.Size = new Size(20, 20);
            this.kb7.TabIndex = 30;
            this.kb7.Text = "6";
            this.kb7.Click += new EventHandler(this.kb_Click);
            // 
            // kb5
            // 
            this.kb5.Location = new Point(103, 0);
            this.kb5.Name = "kb5";
            this.kb5.Size = new Size(20, 20);
            this.kb5.TabIndex = 29;
            this.kb5.Text = "5";
            this.kb5.Click += new EventHandler(this.kb_Click);
            // 
            // kb4
            // 
            this.kb4.Location = new Point(77, 0);
            this.kb4.Name = "kb4";
            this.kb4.Size = new Size(20, 20);
            this.kb4.TabIndex = 28;
            this.kb4.Text = "4";
            this.kb4.Click += new EventHandler(this.kb_Click);
            // 
            // kb3
            // 
            this.kb3.Location = new Point(51, 0);
            this.kb3.Name = "kb3";
            this.kb3.Size = new Size(20, 20);
            this.kb3.TabIndex = 27;
            this.kb3.Text = "3";
            this.kb3.Click += new EventHandler(this.kb_Click);
            // 
            // kb2
            // 
            this.kb2.Location = new Point(25, 0);
            this.kb2.Name = "kb2";
            this.kb2.Size = new Size(20, 20);
            this.kb2.TabIndex = 26;
            this.kb2.Text = "2";
            this.kb2.Click += new EventHandler(this.kb_Click);
            // 
            // kb1
            // 
            this.kb1.Location = new Point(0, 0);
            this.kb1.Name = "kb1";
            this.kb1.Size = new Size(20, 20);
            this.kb1.TabIndex = 25;
            this.kb1.Text = "1";
            this.kb1.Click += new EventHandler(this.kb_Click);
            // 
            // kb11
            // 
            this.kb11.Location = new Point(103, 26);
            this.kb11.Name = "kb11";
            this.kb11.Size = new Size(20, 20);
            this.kb11.TabIndex = 24;
            this.kb11.Text = "0";
            this.kb11.Click += new EventHandler(this.kb_Click);
            // 
            // SCKeyboardPanel
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.kb1);
            this.Controls.Add(this.kb2);
            this.Controls.Add(this.kb3);
            this.Controls.Add(this.kb4);
            this.Controls.Add(this.kb5);
            this.Controls.Add(this.kb6);
            this.Controls.Add(this.kb7);
            this.Controls.Add(this.kb8);
            this.Controls.Add(this.kb9);
            this.Controls.Add(this.kb10);
            this.Controls.Add(this.kb11);
            this.Controls.Add(this.kb12);
            this.Name = "SCKeyboardPanel";
            this.Size = new Size(182, 51);
            this.Resize += new EventHandler(this.SCKeyboardPanel_Resize);
            this.ParentChanged += new EventHandler(this.SCKeyboardPanel_ParentChanged);
            this.ResumeLayout(false);
        }
    }

}
