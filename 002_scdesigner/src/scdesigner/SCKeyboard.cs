using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace scdesigner
{
	/// <summary>
	/// An on-screen keyboard: Keys laid out in Columns x Rows buttons, one character each. In view
	/// mode a pressed key becomes the object's Value (the character code) and the OnClick events
	/// run.
	/// </summary>
	[Serializable()]
	public class SCKeyboard : SCObject, ISerializable
	{
		public string Keys = "";
		public int Columns = 1;
		public int Rows = 1;
		public char LastKey;

		public SCKeyboard(int width, int height, int x, int y, string Keys, int Columns, int Rows)
			: base()
		{
			this.Keys = Keys;
			this.Columns = Math.Max(Columns, 1);
			this.Rows = Math.Max(Rows, 1);
			this.Initialize();
			this.Size = (width > 0 && height > 0) ? new Size(width, height) : SCObject.DEFAULT_SIZE_KEYBOARD;
			this.Location = new Point(x, y);
		}

		public SCKeyboard(SerializationInfo info, StreamingContext ctxt)
			: base()
		{
			this.Keys = info.GetString("Keys");
			this.Columns = info.GetInt32("Columns");
			this.Rows = info.GetInt32("Rows");
			this.Initialize();
			this.Size = (Size)info.GetValue("Size", typeof(Size));
			this.Location = (Point)info.GetValue("Location", typeof(Point));
			this.Text = info.GetString("Text");
			this.ForeColor = (Color)info.GetValue("ForeColor", typeof(Color));
			this.BackColor = (Color)info.GetValue("BackColor", typeof(Color));
			this.Name = info.GetString("Name");
			this.Font = (Font)info.GetValue("Font", typeof(Font));
			this.events = (SCEvent[])info.GetValue("Events", typeof(SCEvent[]));
			this.Template = (SCObjectTemplate)info.GetValue("Template", typeof(SCObjectTemplate));
			this.Id = (int)info.GetValue("Id", typeof(int));
			try { this.RemoteIndex = (int)info.GetValue("RemoteIndex", typeof(int)); }
			catch (Exception) { this.RemoteIndex = 0; }
			SCDesigner.GraphicsGenerator.InitializeTemplate(this);
			this.ForceImageRegeneration = true;
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
			info.AddValue("Keys", Keys);
			info.AddValue("Columns", Columns);
			info.AddValue("Rows", Rows);
		}

		private void Initialize()
		{
			this.Font = new Font("Arial", 10, FontStyle.Regular);
			this.ListViewItem = new ListViewItem(new string[] { Name, Text, "", "", "" + Width, "" + Height }, 10);
			this.Type = ObjectType.Keyboard;
			this.DefaultSize = SCObject.DEFAULT_SIZE_KEYBOARD;
			SCDesigner.GraphicsGenerator.InitializeAppearanceImages(this);
			SCDesigner.GraphicsGenerator.InitializeTemplate(this);
			this.Trigger = SCDesigner.add(this.Trigger, EventTrigger.OnClick);
			this.AllowedEventTypes = new EventType[] { EventType.Send };
			this.MouseUp += new MouseEventHandler(SCKeyboard_MouseUp);
		}

		/// <summary>
		/// The key cell at a point, or -1 outside the keys.
		/// </summary>
		public int KeyIndexAt(Point p)
		{
			if (Width <= 0 || Height <= 0) return -1;
			int column = p.X * Columns / Width;
			int row = p.Y * Rows / Height;
			int index = row * Columns + column;
			return (column >= 0 && column < Columns && row >= 0 && row < Rows && index < Keys.Length) ? index : -1;
		}

		private void SCKeyboard_MouseUp(object sender, MouseEventArgs e)
		{
			if (ParentMode != DesignerMode.View) return;
			int index = KeyIndexAt(e.Location);
			if (index < 0) return;
			LastKey = Keys[index];
			Value = (int)LastKey;
			ExecuteEvents(EventTrigger.OnClick);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (ForceImageRegeneration)
			{
				SCDesigner.GraphicsGenerator.GenerateObjectAppearance(this);
			}
			if (Background != null)
			{
				e.Graphics.DrawImage(Background, new Rectangle(0, 0, Width, Height));
			}
			using (Pen pen = new Pen(ForeColor))
			using (SolidBrush brush = new SolidBrush(ForeColor))
			using (StringFormat format = new StringFormat())
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				for (int i = 0; i < Keys.Length && i < Columns * Rows; i++)
				{
					int column = i % Columns, row = i / Columns;
					Rectangle cell = new Rectangle(column * Width / Columns, row * Height / Rows, Width / Columns - 1, Height / Rows - 1);
					e.Graphics.DrawRectangle(pen, cell);
					e.Graphics.DrawString(Keys[i].ToString(), Font, brush, cell, format);
				}
			}
			DrawFrames(e.Graphics);
			ForceImageRegeneration = false;
		}
	}
}
