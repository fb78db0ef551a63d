// Stands in for the AbstractRenderer base class of the Calendar DayView control library.
using System;
using System.Drawing;

namespace Calendar
{
	/// <summary>
	/// Draws the parts of a DayView. Derived renderers give the colors and fonts and draw the
	/// headers, hour labels and appointments; the half-hour slots are drawn here from the colors.
	/// </summary>
	public abstract class AbstractRenderer : IDisposable
	{
		private Font hourFont;
		private Font minuteFont;

		public abstract Font BaseFont { get; set; }
		public abstract Color HalfHourSeperatorColor { get; set; }
		public abstract Color HourSeperatorColor { get; set; }
		public abstract Color WorkingHourColor { get; set; }
		public abstract Color BackColor { get; set; }
		public abstract Color SelectionColor { get; set; }

		/// <summary>
		/// Bold, twice the base font size, for the hour digits.
		/// </summary>
		public Font HourFont
		{
			get
			{
				if (hourFont == null) hourFont = new Font(BaseFont.FontFamily, BaseFont.Size * 2, FontStyle.Bold);
				return hourFont;
			}
		}

		/// <summary>
		/// The base font's family and size, for the minutes next to the hour.
		/// </summary>
		public Font MinuteFont
		{
			get
			{
				if (minuteFont == null) minuteFont = new Font(BaseFont.FontFamily, BaseFont.Size, FontStyle.Regular);
				return minuteFont;
			}
		}

		public abstract void DrawHourLabel(Graphics g, Rectangle rect, int hour, bool ampm);
		public abstract void DrawDayHeader(Graphics g, Rectangle rect, DateTime date);
		public abstract void DrawDayBackground(Graphics g, Rectangle rect);
		public abstract void DrawAppointment(Graphics g, Rectangle rect, Appointment appointment, bool isSelected, Rectangle gripRect);

		/// <summary>
		/// Fills one half-hour slot: selection, working hour or free time, with the separator line
		/// on top (full line at the hour, half line at the half hour).
		/// </summary>
		public virtual void DrawHourRange(Graphics g, Rectangle rect, bool workingHour, bool selected, bool fullHour)
		{
			Color fill = selected ? SelectionColor : (workingHour ? WorkingHourColor : BackColor);
			using (SolidBrush brush = new SolidBrush(fill))
			{
				g.FillRectangle(brush, rect);
			}
			using (Pen pen = new Pen(fullHour ? HourSeperatorColor : HalfHourSeperatorColor))
			{
				g.DrawLine(pen, rect.Left, rect.Top, rect.Right, rect.Top);
				g.DrawLine(pen, rect.Left, rect.Top, rect.Left, rect.Bottom);
			}
		}

		/// <summary>
		/// Mixes two colors: ratio 0 gives c1, ratio 1 gives c2.
		/// </summary>
		public static Color InterpolateColors(Color c1, Color c2, float ratio)
		{
			if (ratio < 0) ratio = 0;
			if (ratio > 1) ratio = 1;
			return Color.FromArgb(
				(int)(c1.A + (c2.A - c1.A) * ratio),
				(int)(c1.R + (c2.R - c1.R) * ratio),
				(int)(c1.G + (c2.G - c1.G) * ratio),
				(int)(c1.B + (c2.B - c1.B) * ratio));
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool mainThread)
		{
			if (hourFont != null) hourFont.Dispose();
			if (minuteFont != null) minuteFont.Dispose();
			hourFont = null;
			minuteFont = null;
		}
	}
}
