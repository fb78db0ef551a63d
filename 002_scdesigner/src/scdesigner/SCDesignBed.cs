/*
 * Hosts a Windows Forms control inside a designer object, keeping it fitted one pixel inside the
 * bed's own bounds. Setting Child or resizing the bed runs AlignChild, which adds the child to
 * Controls and sizes it. In view mode OnPaint shows the child. In other modes it hides the child
 * and paints its name as a placeholder. Both constructors hook Resize, so later size changes keep
 * the child fitted.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Drawing;

namespace scdesigner
{
	/// <summary>
	/// Designer object that hosts an embedded child control.
	/// </summary>
	[Serializable()]
	public class SCDesignBed : SCObject
	{		
		private Control innerChild;

		/// <summary>
		/// Restores the bed from a stream. Each GetValue throws if its key is missing, so only the
		/// two try blocks below tolerate absent entries.
		/// </summary>
		public SCDesignBed(SerializationInfo info, StreamingContext ctxt) 
		{
			Size = (Size)info.GetValue("Size", typeof(Size));
			Location = (Point)info.GetValue("Location", typeof(Point));
			Text = (String)info.GetValue("Text", typeof(String));
			ForeColor = (Color)info.GetValue("ForeColor", typeof(Color));
			BackColor = (Color)info.GetValue("BackColor", typeof(Color));
			Name = (String)info.GetValue("Name", typeof(String));
			Font = (Font)info.GetValue("Font", typeof(Font));
			events = (SCEvent[])info.GetValue("Events", typeof(SCEvent[]));
			MinValue = (int)info.GetValue("MinValue", typeof(int));
			MaxValue = (int)info.GetValue("MaxValue", typeof(int));
			Template = (SCObjectTemplate)info.GetValue("Template", typeof(SCObjectTemplate));
			Id = (int)info.GetValue("Id", typeof(int));
			UpdateInterval = (int)info.GetValue("UpdateInterval", typeof(int));
			PositionAndSizeLocked = (bool)info.GetValue("PositionLocked", typeof(bool));
			AppearanceImages = (Image[])info.GetValue("AppearanceImages", typeof(Image[]));
			Properties = (SCObjectProperty[])info.GetValue("Properties", typeof(SCObjectProperty[]));
			RepeatTimerInterval = (int)info.GetValue("RepeatTimerInterval", typeof(int));
			RepeatTimer.Interval = RepeatTimerInterval;
			RemoteIndex = (int)info.GetValue("RemoteIndex", typeof(int));
			innerEnabled = (bool)info.GetValue("Enabled", typeof(bool));
			ObjectEventLinkMode = (ObjectEventLinkMode)info.GetValue("ObjectEventLinkMode", typeof(int));
			OverlayImage = (Bitmap)info.GetValue("OverlayImage", typeof(Bitmap));
			OverlayImageMode = (int)info.GetValue("OverlayImageMode", typeof(int));
			ShowPleaseStandByMessage = (bool)info.GetValue("ShowPleaseStandByMessage", typeof(bool));
            try
            {
                // The stored key is named AllowDelete but it fills AllowManipulation. When the key
                // is absent, the exception is caught and manipulation defaults to true.
                AllowManipulation = (bool)info.GetValue("AllowDelete", typeof(bool));
            }
            catch (Exception) { AllowManipulation = true; }
            try
            {
                // The three visibility values share one try block. A missing key stops the reads
                // at that point, and the values not yet read keep whatever they held before.
                VisibilityConditionOperator = (int)info.GetValue("VisibilityConditionOperator", typeof(int));
                VisibilityConditionValue1 = (string)info.GetValue("VisibilityConditionValue1", typeof(string));
                VisibilityConditionValue2 = (string)info.GetValue("VisibilityConditionValue2", typeof(string));
            }
            catch (Exception) { }

			Type = ObjectType.DesignBed;

			// Registered in both constructors, so every later resize fits the child again through
			// AlignChild.
			Resize += new EventHandler(SCDesignBed_Resize);

			this.ListViewItem.ImageIndex = 41;
		}

		public SCDesignBed() 
		{
			Type = ObjectType.DesignBed;

			Resize += new EventHandler(SCDesignBed_Resize);

			this.ListViewItem.ImageIndex = 41;

			BackColor = Color.LightGray;
			ForeColor = Color.Black;
		}

		// -----------------------------------------------------------------------

		private void SCDesignBed_Resize(object sender, EventArgs e)
		{
			AlignChild();
		}

		// -----------------------------------------------------------------------

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) 
		{
			DrawFrames(e.Graphics);

			if( Child != null )
			{
				// The parent's Background is drawn shifted by the negative location, so the bed
				// repeats the page pixels behind it. For example, a bed at (50, 20) draws the
				// background from (-50, -20).
				if( ParentMode == DesignerMode.View)
				{
					Child.Show();

					try
					{
						// Zeichnen eines virtuellen Hintergrundes (Maske)
						e.Graphics.DrawImage(((SCPage)Parent).Background, new Point(-Location.X, -Location.Y));
					}
					catch(Exception) { }

					Child.Cursor = Cursors.Default;
				}
				else
				{
					// Outside view mode the real control is hidden and only its name is painted.
					Child.Hide();
					DrawText(Child.Name, e.Graphics);
				}
			}
			else
			{
				DrawText("No Child", e.Graphics);
			}
		}

		// -----------------------------------------------------------------------

		private void DrawText(String text, Graphics g)
		{
			using( SolidBrush b = new SolidBrush(ForeColor) )
			{
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center;

				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
				g.DrawString(text, Font, b, new Rectangle(0, 0, Width, Height), sf);
			}
		}

		// -----------------------------------------------------------------------

		private void AlignChild()
		{
			if( Child != null )
			{
				// The child is added here rather than in the setter alone, so a resize also puts
				// it back into Controls if it is missing.
				if(!Controls.Contains(Child))
					Controls.Add(Child);

				// Fitting needs both sides above 4 pixels. A bed 3 pixels wide leaves the child
				// unchanged. Otherwise the child sits at (1, 1) and is 2 pixels smaller each way.
				if(Size.Width > 4)
				{
					if(Size.Height > 4)
					{
						Child.Location = new Point(1, 1);
						Child.Size = new Size(Width - 2, Height - 2);
					}
				}
			}
		}

		// -----------------------------------------------------------------------

		public Control Child
		{
			get{
				return innerChild;
			}
			// Setting the child places it and sizes it immediately; the old child is removed
			// from Controls.
			set{
				// The old child is removed only when a different control is assigned, so
				// reassigning the same control keeps it in Controls.
				if( innerChild != null && innerChild != value && Controls.Contains(innerChild) )
					Controls.Remove(innerChild);
				innerChild = value;
				AlignChild();
			}
		}
	}
}
