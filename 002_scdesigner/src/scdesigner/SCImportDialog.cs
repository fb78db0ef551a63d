using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace scdesigner
{
	/// <summary>
	/// Copies a file to a chosen place: the first path is the source, the second the proposed
	/// target. OK copies (overwriting) and closes with DialogResult.OK.
	/// </summary>
	public class SCImportDialog : Form
	{
		private TextBox source = new TextBox();
		private TextBox target = new TextBox();
		private Button ok = new Button();
		private Button cancel = new Button();
		private Button browse = new Button();

		public SCImportDialog(string[] paths)
		{
			Text = "Export";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(460, 110);
			source.SetBounds(10, 10, 440, 20);
			source.ReadOnly = true;
			// With fewer than two paths the missing fields stay empty; paths beyond the second are
			// ignored.
			source.Text = paths.Length > 0 ? paths[0] : "";
			target.SetBounds(10, 40, 350, 20);
			target.Text = paths.Length > 1 ? paths[1] : "";
			browse.SetBounds(370, 38, 80, 24);
			browse.Text = "...";
			browse.Click += new EventHandler(browse_Click);
			ok.SetBounds(290, 75, 75, 25);
			ok.Text = "OK";
			ok.Click += new EventHandler(ok_Click);
			cancel.SetBounds(375, 75, 75, 25);
			cancel.Text = "Cancel";
			// Cancel closes through its DialogResult. OK has none, so a failed copy leaves the
			// dialog open.
			cancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { source, target, browse, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public string Target
		{
			get { return target.Text; }
		}

		private void browse_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				// Browsing starts at the current target, and the target changes only when the save
				// dialog is confirmed.
				dialog.FileName = target.Text;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					target.Text = dialog.FileName;
				}
			}
		}

		private void ok_Click(object sender, EventArgs e)
		{
			try
			{
				// The third argument overwrites an existing target. Any failure (missing source,
				// empty target, no access) is shown, and the dialog stays open.
				File.Copy(source.Text, target.Text, true);
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
