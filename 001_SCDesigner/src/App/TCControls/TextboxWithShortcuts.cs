/*
 * Makes the text box apply copy, cut, paste, select-all, undo and Delete when the key is released,
 * not when it is pressed. Key-down suppresses the native handling of Ctrl+V, Ctrl+Z and Delete so
 * those edits happen only on key-up.
 */
#region

using System.Windows.Forms;

#endregion

namespace SCDesigner.App.TCControls
{
    public class TextboxWithShortcuts : TextBox
    {
        /// <summary>
        /// Keeps the native control from acting on key press for keys that are applied on key release.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyData == (Keys.Control | Keys.V) || e.KeyData == (Keys.Control | Keys.Z) ||
                e.KeyData == Keys.Delete)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }

            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            // KeyData holds the key together with its modifiers, so Ctrl+Shift+C does not match
            // here.
            if (e.KeyData == (Keys.Control | Keys.C))
            {
                Copy();
                e.Handled = true;
            }
            else if (e.KeyData == (Keys.Control | Keys.X))
            {
                Cut();
                e.Handled = true;
            }
            else if (e.KeyData == (Keys.Control | Keys.V))
            {
                Paste();
                e.Handled = true;
            }
            else if (e.KeyData == (Keys.Control | Keys.A))
            {
                SelectAll();
                e.Handled = true;
            }
            else if (e.KeyData == (Keys.Control | Keys.Z))
            {
                Undo();
                e.Handled = true;
            }
            else if (e.KeyData == (Keys.Delete))
            {
                try
                {
                    // Removes the selected range, e.g. "abcdef" with start 2 and length 3 becomes
                    // "ab" + "f" = "abf".
                    if (SelectionLength > 0)
                    {
                        var orig = SelectionStart;
                        Text = Text.Substring(0, SelectionStart) +
                                Text.Substring(SelectionStart + SelectionLength);
                        // Assigning Text moves the caret, so the saved start is put back.
                        SelectionStart = orig;
                    }
                    else
                    {
                        var orig = SelectionStart;
                        // With the caret at the end of the text there is no character after it, so
                        // nothing is removed.
                        if (SelectionStart < Text.Length)
                        {
                            Text = Text.Substring(0, SelectionStart) +
                                    Text.Substring(SelectionStart + 1);
                        }
                        SelectionStart = orig;
                    }
                }
                catch
                { }

            }

            // Raises KeyUp for subscribers whether or not a shortcut matched.
            base.OnKeyUp(e);
        }
    }
}
