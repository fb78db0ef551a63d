using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Globalization;
using scdesigner;

namespace Calendar
{
	#region Renderer Class
	/// <summary>
	/// Calendar renderer whose colors and font are saved through ISerializable and can also be
	/// exported as a flat array.
	/// </summary>
	[Serializable()]
	public class TCRenderer : AbstractRenderer, System.Runtime.Serialization.ISerializable
	{
		#region custom

		private Color halfHourSeperatorColor;
		private Color hourSeperatorColor;
		private Color workingHourColor;
		private Color backColor;
		private Color selectionColor;

		private Font baseFont;

		public Color HeaderColor;
		public Color HeaderColorToday;
		public Color ForeColor;
		public Color Appointment;
		public Color AppointmentGrip;
		public Color AppointmentSeries;
		public Color AppointmentGripSeries;

		#endregion custom

		#region Constructors
		/// <summary>
		/// Creates a new renderer with default values.
		/// </summary>
		public TCRenderer()
		{
			SetDefaultValues();
		}
        #endregion Constructors


		#region ISerializable Members
		/// <summary>
		/// Fields are read by the same key names GetObjectData writes; a missing key throws, except
		/// for the two series colors below.
		/// </summary>
		public TCRenderer(SerializationInfo info, StreamingContext ctxt)
		{
            BaseFont = (Font)info.GetValue("BaseFont", typeof(Font));
            HalfHourSeperatorColor = (Color)info.GetValue("HalfHourSeperatorColor", typeof(Color));
            HourSeperatorColor = (Color)info.GetValue("HourSeperatorColor", typeof(Color));
            WorkingHourColor = (Color)info.GetValue("WorkingHourColor", typeof(Color));
            BackColor = (Color)info.GetValue("BackColor", typeof(Color));
            SelectionColor = (Color)info.GetValue("SelectionColor", typeof(Color));
            HeaderColor = (Color)info.GetValue("HeaderColor", typeof(Color));
            HeaderColorToday = (Color)info.GetValue("HeaderColorToday", typeof(Color));
            ForeColor = (Color)info.GetValue("ForeColor", typeof(Color));
            Appointment = (Color)info.GetValue("Appointment", typeof(Color));
            AppointmentGrip = (Color)info.GetValue("AppointmentGripDefaultColor", typeof(Color));
            // Data saved without the series colors has no such keys; in that case the catch sets
            // the same values SetDefaultValues uses.
            try
            {
                AppointmentSeries = (Color)info.GetValue("AppointmentSeries", typeof(Color));
                AppointmentGripSeries = (Color)info.GetValue("AppointmentGripSeriesDefaultColor", typeof(Color));
            }
            catch (Exception) { AppointmentSeries = Color.FromArgb(200, 200, 200); AppointmentGripSeries = Color.FromArgb(100, 100, 100); }
		}

		/// <summary>
		/// This is a special implementation of the ISerializable interface.
		/// It serializes the renderer to a file.
		/// All underlying objects that need to be restored are serialized in the file as well.
		/// </summary>
		/// <param name="info">A serialization info object.</param>
		/// <param name="ctxt">A streaming context object.</param>
		public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{		
			// serialize all settings of the renderer.

			info.AddValue("BaseFont", this.BaseFont);
			info.AddValue("HalfHourSeperatorColor", this.HalfHourSeperatorColor);
			info.AddValue("HourSeperatorColor", this.HourSeperatorColor);
			info.AddValue("WorkingHourColor", this.WorkingHourColor);
			info.AddValue("BackColor", this.BackColor);
			info.AddValue("SelectionColor", this.SelectionColor);

            info.AddValue("HeaderColor", this.HeaderColor);
            info.AddValue("HeaderColorToday", this.HeaderColorToday);
            info.AddValue("ForeColor", this.ForeColor);
            info.AddValue("Appointment", this.Appointment);
            info.AddValue("AppointmentGripDefaultColor", this.AppointmentGrip);
            info.AddValue("AppointmentSeries", this.AppointmentSeries);
            info.AddValue("AppointmentGripSeriesDefaultColor", this.AppointmentGripSeries);
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Sets default values.
		/// </summary>
		private void SetDefaultValues()
		{
			BaseFont = new Font("Trebuchet MS",8.0f,FontStyle.Regular);
			HalfHourSeperatorColor = Color.FromArgb(210,210,210);
			HourSeperatorColor = Color.FromArgb(200,200,200);
			WorkingHourColor = Color.FromArgb(255,255,255);
			BackColor = Color.FromArgb(240,240,240);
			SelectionColor = Color.FromArgb(76, 49, 106, 197);

            HeaderColor = Color.FromArgb(230,230,230);
            HeaderColorToday = Color.FromArgb(255,255,0);
            ForeColor = Color.FromArgb(150,150,150);
            Appointment = Color.FromArgb(255, 255, 255);
			AppointmentGrip = Color.FromArgb(255,255,0);
            AppointmentSeries = Color.FromArgb(200, 200, 200);
            AppointmentGripSeries = Color.FromArgb(100, 100, 100);
		}
		#endregion
        #region Misc
        /// <summary>
        /// The order of entries is positional: font name, size and style first, then the colors in
        /// a fixed order, so a reader must use the same order.
        /// </summary>
        public object[] toObjectArray()
        {
            return new object[] {
                BaseFont.Name,
                BaseFont.Size,
                (int)BaseFont.Style,
                SCProjectXMLWriter.Color2String(HalfHourSeperatorColor),
                SCProjectXMLWriter.Color2String(HourSeperatorColor),
                SCProjectXMLWriter.Color2String(WorkingHourColor),
                SCProjectXMLWriter.Color2String(BackColor),
                SCProjectXMLWriter.Color2String(SelectionColor),
                SCProjectXMLWriter.Color2String(HeaderColor),
                SCProjectXMLWriter.Color2String(HeaderColorToday),
                SCProjectXMLWriter.Color2String(ForeColor),
                SCProjectXMLWriter.Color2String(Appointment),
                SCProjectXMLWriter.Color2String(AppointmentGrip),
                SCProjectXMLWriter.Color2String(AppointmentSeries),
                SCProjectXMLWriter.Color2String(AppointmentGripSeries)
            };
        }
        #endregion
        #region dispose
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="mainThread"><c>true</c> to release both managed and unmanaged resources, can access base font; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool mainThread)
        {
            // Call base class version of method, this will call the abstract method ReleaseResources
            base.Dispose(mainThread);

                if (this.BaseFont != null) BaseFont.Dispose();
        }
        #endregion dispose

		#region Properties
		/// <summary>
		/// The base font that is used inside the TCalendar control.
		/// </summary>
		public override Font BaseFont
		{
			get
			{
				return baseFont;
			}
			set
			{
				baseFont = value;
			}
		}

		/// <summary>
		/// The color of the half hour vertical separation line.
		/// </summary>
		public override Color HalfHourSeperatorColor
		{
			get
			{
				return halfHourSeperatorColor;
			}
			set
			{
				halfHourSeperatorColor = value;
			}
		}

		/// <summary>
		/// The color of the full hour vertical separation line.
		/// </summary>
		public override Color HourSeperatorColor
		{
			get
			{
				return hourSeperatorColor;
			}
			set
			{
				hourSeperatorColor = value;
			}
		}

		/// <summary>
		/// The color of a regular working hour in the day background.
		/// </summary>
		public override Color WorkingHourColor
		{
			get
			{
				return workingHourColor;
			}
			set
			{
				workingHourColor = value;
			}
		}

		/// <summary>
		/// The color of a regular non-working hour in the day background.
		/// </summary>
		public override Color BackColor
		{
			get
			{
				return backColor;
			}
			set
			{
				backColor = value;
			}
		}
        #endregion Properties
        #region custom functions

        /// <summary>
        /// Adds offset to each RGB channel and clamps the result to 0..255; alpha is not carried
        /// over, so the result is opaque. Example: (230,230,230) + 200 gives (255,255,255), and -10
        /// gives (220,220,220).
        /// </summary>
        public Color AddColor(Color org, int offset)
        {
            int r = org.R + offset;
            int g = org.G + offset;
            int b = org.B + offset;

            if (r < 0) r = 0;
            if (g < 0) g = 0;
            if (b < 0) b = 0;

            if (r > 255) r = 255;
            if (g > 255) g = 255;
            if (b > 255) b = 255;

            return Color.FromArgb(r, g, b);
        }
        #endregion custom functions

        #region RenderMethods

        /// <summary>
        /// The color that is used inside the calendar to selected a hour and all appointments inside.
        /// </summary>
        public override Color SelectionColor
        {
            get
            {
                return selectionColor;
            }
            set
            {
                selectionColor = value;
            }
        }

        /// <summary>
        /// Draws an hour label at the specified position with the specified size.
        /// </summary>
        /// <param name="g">The Graphics object used for drawing.</param>
        /// <param name="rect">Specifies the rectangle in which the label should be drawn.</param>
        /// <param name="hour">The number that should be displayed.</param>
        /// <param name="ampm">Specifies whether to display "AM" or "PM" next to the hour.</param>
        public override void DrawHourLabel(Graphics g, Rectangle rect, int hour, bool ampm)
        {
            if (g == null) throw new ArgumentNullException("g");
            
            Color forefrom = this.ForeColor;
            using (Pen pen = new Pen(forefrom))
            {
                g.DrawLine(pen,rect.Left,rect.Y,rect.Width,rect.Y);
            }
            using (SolidBrush brush = new SolidBrush(forefrom))
            {
                string ampm_ = "";
                if (ampm)
                {
                    if (hour < 12) ampm_ = "AM";
                    else ampm_ = "PM";
                    // In AM/PM mode noon stays 12 while other hours wrap, so 13 becomes 1 and 0
                    // stays 0.
                    if (hour != 12) hour %= 12;
                }
                else
                {
                    // In 24-hour mode the small text drawn next to the hour shows "00" as its
                    // minutes.
                    ampm_ = "00";
                }
                g.DrawString(hour.ToString("##00",CultureInfo.InvariantCulture), HourFont, brush, rect);
                // The minute or AM/PM text starts 27 pixels to the right of the hour digits.
                rect.X += 27;
                g.DrawString(ampm_, MinuteFont, brush, rect);
            }
        }

        /// <summary>
        /// Draws the day header in the specified bounds.
        /// </summary>
        /// <param name="g">The Graphics object used for drawing.</param>
        /// <param name="rect">Specifies the rectangle in which the header should be drawn.</param>
        /// <param name="date">The date which should be shown inside the day header.</param>
        public override void DrawDayHeader(Graphics g, Rectangle rect, DateTime date)
        {
            if (g == null) throw new ArgumentNullException("g");
            
            //Declare string formats
            using (StringFormat fSubjects = new StringFormat())
            using (StringFormat fSubtitled = new StringFormat())
            {
                fSubjects.Alignment = StringAlignment.Center;
                fSubjects.FormatFlags =  StringFormatFlags.NoWrap;
                fSubjects.LineAlignment = StringAlignment.Center;

                fSubtitled.Alignment = StringAlignment.Near;
                fSubtitled.FormatFlags =  StringFormatFlags.NoWrap;
                fSubtitled.LineAlignment = StringAlignment.Center;

                // Fill background
                using(SolidBrush b = new SolidBrush(BackColor))
                {
                    g.FillRectangle(b, rect);
                }

                // Draw border
                using(Pen p = new Pen(ForeColor))
                {
                    g.DrawRectangle(p, rect);
                }

                //Upper part
                Rectangle rectUpper = new Rectangle(rect.Left + 1, rect.Top+1, rect.Width - 2, rect.Height/2+1);

                //Lower part
                Rectangle rectLower = new Rectangle(rect.Left + 1, rect.Top + rect.Height/2 + 1, rect.Width - 2, rect.Height/2-1);

                // The upper half fades from the header color lightened by 200 (nearly white) down
                // to the plain color; the lower half uses a slightly darker narrow band from -10
                // to -5.
                using (LinearGradientBrush lgb = new LinearGradientBrush(rectUpper, AddColor(HeaderColor, 200), HeaderColor, LinearGradientMode.Vertical))
                {
                    g.FillRectangle(lgb, rectUpper);
                }

                using (LinearGradientBrush lgb = new LinearGradientBrush(rectLower,AddColor(HeaderColor,-10),AddColor(HeaderColor,-5),
                    LinearGradientMode.Vertical))
                {
                    g.FillRectangle(lgb, rectLower);
                }

                //Determine if the date is today
                if (date.Date.Equals(DateTime.Now.Date)) 
                {
                    using (LinearGradientBrush lgb = new LinearGradientBrush(rectUpper,AddColor(HeaderColorToday,200),HeaderColorToday,LinearGradientMode.Vertical))
                    {
                        g.FillRectangle(lgb, rectUpper);
                    }

                    using (LinearGradientBrush lgb = new LinearGradientBrush(rectLower,AddColor(HeaderColorToday,-10),AddColor(HeaderColorToday,-5),
                               LinearGradientMode.Vertical))
                    {
                        g.FillRectangle(lgb, rectLower);
                    }

                }

                //Draw the string

                g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

                string day = CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(date.DayOfWeek);

                // Headers narrower than 105 pixels show the abbreviated day name from the current
                // culture so it still fits.
                if (rect.Width < 105) day = CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(date.DayOfWeek);

                // The day name is drawn moved 2 pixels right and 1 down; the offset is undone
                // before the date number is drawn at the left edge.
                rect.Offset(2, 1);
                using (SolidBrush sb = new SolidBrush(ForeColor))
                {
                    using (Font f = new Font("Trebuchet MS", 8.0f))
                    {
                        g.DrawString(day, f, sb, rect, fSubjects);
                    }
                    rect.Offset(-2, -1);
                    using (Font f = new Font("Trebuchet MS", 9.0f, FontStyle.Bold))
                    {
                        g.DrawString(date.ToString(" d"), f, sb, rect, fSubtitled);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the background of a day (excluding the header).
        /// </summary>
        /// <param name="g">The Graphics object used for drawing.</param>
        /// <param name="rect">Specifies the rectangle in which the background should be drawn.</param>
        public override void DrawDayBackground(Graphics g, Rectangle rect)
        { }

        /// <summary>
        /// Draws an appointment inside the specified rectangle.
        /// </summary>
        /// <param name="g">The Graphics object used for drawing.</param>
        /// <param name="rect">The area in that the Appointment is drawn in.</param>
        /// <param name="appointment">The Appointment object that holds all information.</param>
        /// <param name="isSelected">Indicates if the object is selected.</param>
        /// <param name="gripRect">Returns valid data when isSelected = true.</param>
        public override void DrawAppointment(Graphics g, Rectangle rect, Appointment appointment, bool isSelected, Rectangle gripRect)
        {
            if (appointment == null) throw new ArgumentNullException("appointment");
            if (g == null) throw new ArgumentNullException("g");

            // A zero-width or zero-height rectangle draws nothing; a non-zero size can still end
            // up below 1 after the grip is subtracted, so it is clamped to 1.
            if (rect.Width == 0 ) return;
            if (rect.Height == 0) return;

            // The body starts after the grip, so the grip area on the left stays free for its own
            // fill.
            rect.X += gripRect.Width;
            rect.Width -= gripRect.Width;

            if (rect.Width < 1) rect.Width = 1;

            using (StringFormat sf = new StringFormat())
            {
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Near;

                Color start = AbstractRenderer.InterpolateColors(appointment.Color, Appointment, 0.4f);
                Color stop = AbstractRenderer.InterpolateColors(appointment.Color, AddColor(Appointment,-10), 0.7f);

                if (appointment.Locked)
                {
                    using (Brush windowHatch = new HatchBrush(HatchStyle.BackwardDiagonal,
                    System.Drawing.Color.Black, appointment.Color))
                    {
                        g.FillRectangle(windowHatch, rect);
                    }

                    // Locked appointments lower the gradient's alpha to 230 and 180 so the hatch
                    // underneath shows through.
                    start = Color.FromArgb(230,start);
                    stop = Color.FromArgb(180, stop);
                    System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
                    gp.AddRectangle(rect);
                }

                using (LinearGradientBrush lgb = new LinearGradientBrush(rect, start,
                    stop, LinearGradientMode.Vertical))
                {
                    g.FillRectangle(lgb, rect);
                }

                if (isSelected)
                {
                    using (Pen p = new Pen(this.SelectionColor,4.0f))
                    {
                        g.DrawRectangle(p,rect);
                    }
                }
                else
                {
                    //Fill the resize grip.
                    gripRect.Width +=1;

                    start = AbstractRenderer.InterpolateColors(appointment.BorderColor, appointment.Color, 0.2f);
                    stop = AbstractRenderer.InterpolateColors(appointment.BorderColor,Color.White, 0.6f);

                    using (LinearGradientBrush lgb2 = new LinearGradientBrush(rect, start,
                        stop, LinearGradientMode.Vertical))
                    {
                        g.FillRectangle(lgb2, gripRect);
                    }
                    // shadow
                    int left = rect.X+6;
                    int right = rect.Right+1;
                    int top = rect.Y+1;
                    int bottom = rect.Bottom+1;

                    // Five shadow lines below and to the right, each moved out 1 pixel, with alpha
                    // falling from 70 to 22 in steps of 12.
                    for (int i = 0; i < 5; i++)
                    {
                        using (Pen p = new Pen(Color.FromArgb(70 - i * 12, Color.Black)))
                        {
                            g.DrawLine(p, left + i, bottom + i, right + i - 1, bottom + i);
                            g.DrawLine(p, right + i, top + i, right + i, bottom + i);
                        }
                    }
                }

                rect.X += gripRect.Width;

                g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                int headerHeight = 0;
                using (SolidBrush sb2 = new SolidBrush(this.ForeColor))
                {
                        // An appointment with no playlist or timeline set is shown with a red
                        // italic title as a warning.
                        if (!appointment.PlaylistOrTimelineSet)
                        {
                            using (Font f = new Font(BaseFont, FontStyle.Italic))
                            using (SolidBrush sb_red = new SolidBrush(Color.Red))
                            {
                                g.DrawString(appointment.Title, f, sb_red, rect, sf);
                                SizeF sz = g.MeasureString(appointment.Title, f, rect.Width, sf);
                                headerHeight = (int)sz.Height;
                            }
                        }
                        else
                        {
                            g.DrawString(appointment.Title, BaseFont, sb2, rect, sf);
                            SizeF sz = g.MeasureString(appointment.Title, BaseFont, rect.Width, sf);
                            headerHeight = (int)sz.Height;
                        }

                        using (Font f2 = new Font(BaseFont.FontFamily, BaseFont.SizeInPoints - 1))
                        using (StringFormat sfSub = new StringFormat())
                        {
                            sfSub.LineAlignment = StringAlignment.Far;
                            sfSub.Alignment = StringAlignment.Center;

                            int subheight = (int)g.MeasureString(appointment.DateRange, f2, rect.Width, sfSub).Height;

                            // The date range is only drawn when it fits under the title without
                            // overlapping it.
                            if (headerHeight + subheight < rect.Height)
                                g.DrawString(appointment.DateRange,f2,sb2,rect, sfSub);
                        }
                }
                // The hint is restored because the Graphics object is shared with the rest of the
                // calendar painting.
                g.TextRenderingHint = TextRenderingHint.SystemDefault;
            }
        }

        #endregion
    }

    #endregion
}
