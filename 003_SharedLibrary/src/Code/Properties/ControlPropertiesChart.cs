/*
 * Holds the settings of a chart control and renders it into one bitmap: a template background, a
 * faint grid, axes with tick labels, and a polyline of the timestamped samples in Values.
 * CreateObjectImages recomputes the vertical scale from the inherited minValue and maxValue, then
 * draws grid, scale and values in that order so the curve lies on top. The horizontal scale is set
 * by the Scaling setter, and the values pass also refreshes the 12-hour, 24-hour and week
 * extremes. Neither serialization nor cloning carries the samples.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Text;
using SharedLibrary.Code.Templates;
using System.Xml.Serialization;
namespace SharedLibrary.Code.Properties
{
    [Serializable()]
	public class ControlPropertiesChart : ControlProperties, ISerializable
	{
		#region Properties

		public ControlPropertiesChart()
			: this(40, 100, 0, 0)
		{
		}

		public ControlPropertiesChart(int width, int height, int x, int y)
			: this(width, height, x, y, new ControlTemplateChart())
		{
		}

		/// <summary>
		/// CreateObjectImages casts Template to ControlTemplateChart, so a template of another type
		/// makes each render fail and be logged.
		/// </summary>
		public ControlPropertiesChart(int width, int height, int x, int y, ControlTemplate template):
			base(width, height, x, y, template)
		{
			this.ObjectType = ObjectType.Chart;
		}

        /// <summary>
        /// The empty catch stops at the first missing or mismatched entry, so that entry and every
        /// later one keep their field defaults. Scaling is assigned through its property so that
        /// scaleX is recomputed as well.
        /// </summary>
        protected ControlPropertiesChart(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
            try
            {
                this.LoggedValueString = info.GetString("LoggedValueString");
                this.Scaling = (ChartScaling)info.GetValue("Scaling", typeof(ChartScaling));
                this.UnitX = info.GetString("UnitX");
                this.UnitY = info.GetString("UnitY");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Entry names must match those read by the protected constructor; LoggedValue and Values
        /// are not written.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("LoggedValueString", this.LoggedValueString);
            info.AddValue("Scaling", this.Scaling);
            info.AddValue("UnitX", this.UnitX);
            info.AddValue("UnitY", this.UnitY);
        }

        public override Size DefaultSize
		{
			get { return new Size(200, 200); }

		}

		protected string unitX = "";

		public string UnitX
		{
			get { return unitX; }
			set { unitX = value; }
		}

		protected string unitY = "";

		public string UnitY
		{
			get { return unitY; }
			set { unitY = value; }
		}

		protected string loggedValueString = "";

		public string LoggedValueString
		{
			get { return loggedValueString; }
			set { loggedValueString = value; }
		}

		protected SystemVariable loggedValue;

		public SystemVariable LoggedValue
		{
			get { return loggedValue; }
			set { loggedValue = value; }
		}

		/// <summary>
		/// Field default Hours matches the initial scaleX; the property setter is what keeps the
		/// two in step.
		/// </summary>
		protected ChartScaling scaling = ChartScaling.Hours;

		public ChartScaling Scaling
		{
			get
			{
				return scaling;
			}
			// Each 50-pixel grid step then spans 60, 3600 or 86400 key units: with Hours, a sample
			// 3600 units old sits 3600 / 72 = 50 px left of the right edge. Any other value leaves
			// scaleX as it was.
			set
			{
				scaling = value;
				if (scaling == ChartScaling.Minutes)
				{
					scaleX = 1.0 / 1.2;
				}
				else if (scaling == ChartScaling.Hours)
				{
					scaleX = 1.0 / 72.0;
				}
				else if (scaling == ChartScaling.Days)
				{
					scaleX = 1.0 / 1728.0;
				}
			}
		}

		/// <summary>
		/// Keys are timestamps in the units of DateTime.Now.Ticks / Helper.SCSecond.Second; values
		/// are the plotted samples.
		/// </summary>
		protected Dictionary<long, double> values = new Dictionary<long, double>();
		
		[XmlIgnore]
		public Dictionary<long, double> Values
		{
			get
			{
				return values;
			}
			set
			{
				values = value;
			}
		}

		/// <summary>
		/// scaleY is pixels per value unit, recomputed by UpdateScaleY before each render; scaleX
		/// is pixels per key unit, set by Scaling.
		/// </summary>
		private double scaleY = 4;
		private double scaleX = 1.0/72.0;

		private long cumulated_hours;

		private long time_begin;

		/// <summary>
		/// The published extremes are rounded to two decimals and change only when DrawValues
		/// completes over a non-empty Values; otherwise they keep their earlier values.
		/// </summary>
		private double weekMax;

		public double WeekMax
		{
			get
			{
				return weekMax;
			}
		}

		private double weekMin;

		public double WeekMin
		{
			get
			{
				return weekMin;
			}
		}

		private double hourMax12;

		public double HourMax12
		{
			get
			{
				return hourMax12;
			}
		}

		private double hourMin12;

		public double HourMin12
		{
			get
			{
				return hourMin12;
			}
		}

		private double hourMax24;

		public double HourMax24
		{
			get
			{
				return hourMax24;
			}
		}

		private double hourMin24;

		public double HourMin24
		{
			get
			{
				return hourMin24;
			}
		}
		/// <summary>
		/// Running extremes start at the opposite limits so the first sample always replaces them.
		/// They are reset before each pass over the samples, so the published highs and lows cover
		/// only the current window.
		/// </summary>
		private double newHourMax12 = double.MinValue;
		private double newHourMin12 = double.MaxValue;
		private double newHourMax24 = double.MinValue;
		private double newHourMin24 = double.MaxValue;
		private double newWeekMax = double.MinValue;
		private double newWeekMin = double.MaxValue;

		#endregion

		#region Design Methods

		private int lastx = -1;
		private int lasty = -1;

		/// <summary>
		/// UpdateScaleY must run first because DrawScale and DrawValues both read scaleY. The
		/// bitmap is cloned into defaultImage because img is disposed at the end of its using
		/// block; on any exception the error is logged and this method stores no image.
		/// </summary>
		public override void CreateObjectImages()
		{
			base.CreateObjectImages();

			try
			{
				UpdateScaleY();

				using (Image img = new Bitmap(RealSize.Width, RealSize.Height))
				{
					using (Graphics g = Graphics.FromImage(img))
					{
						g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
						g.InterpolationMode = InterpolationMode.HighQualityBicubic;
						g.PixelOffsetMode = PixelOffsetMode.HighSpeed;
						g.SmoothingMode = SmoothingMode.AntiAlias;

						RectangleF r = new RectangleF(0, 0, img.Width, img.Height);
						
						// A gradient from BackColor to BackColor2 when UseColors is set, else the
						// template image stretched over the whole area, else plain white.
						if (((ControlTemplateChart)Template).UseColors)
						{
							var gMode = ((ControlTemplateChart)Template).GradientMode;
							using (Brush brush = new LinearGradientBrush(r, BackColor, ((ControlTemplateChart)Template).BackColor2, gMode))
							{
								g.FillRectangle(brush, r);
							}
						}
						else if (((ControlTemplateChart)Template).Image != null)
						{
							lock (((ControlTemplateChart)Template).Image)
							{
								g.DrawImage(((ControlTemplateChart)Template).Image, r);
							}
						}
						else
						{
							g.FillRectangle(new SolidBrush(Color.White), r);
						}

						DrawGrid(g);
						DrawScale(g);
						DrawValues(g);
						this.defaultImage = (Image)img.Clone();
					}
				}
			}
			catch(Exception ex)
			{
				Components.WriteToEventLog("ControlPropertiesChart.CreateObjectImages() : " + ex.Message + "\r\n" + ex.StackTrace, true);
			}
		}

		public override Image MouseDownImage
		{
			get
			{
				return this.defaultImage;
			}
		}

		public override Image MouseOverImage
		{
			get
			{
				return this.defaultImage;
			}
		}

		/// <summary>
		/// Faint lines every 50 px counted from the right edge, in line with the x-axis ticks;
		/// horizontal lines start 80 px above the bottom and are not tied to the y-axis ticks.
		/// </summary>
		private void DrawGrid(Graphics g)
		{
			using (Pen linePenLight = new Pen(Color.FromArgb(50, LineColor)))
			{
				for (int i = RealSize.Width; i > 0; i -= 50)
				{
					g.DrawLine(linePenLight, i, 0, i, RealSize.Height);
				}

				for (int i = RealSize.Height - 80; i > 0; i -= 50)
				{
					g.DrawLine(linePenLight, 0, i, RealSize.Width, i);
				}
			}
		}

		private void DrawScale(Graphics g)
		{
			using (SolidBrush whiteTransparent = new SolidBrush(Color.FromArgb(150, Color.White)))
			{
				g.FillRectangle(whiteTransparent, new Rectangle(0, RealSize.Height - 30, RealSize.Width, 30));
				g.FillRectangle(whiteTransparent, new Rectangle(0, 0, 30, RealSize.Height - 30));
			}

			using (SolidBrush fg = new SolidBrush(ForeColor))
			{
				using (Pen linePen = new Pen(LineColor))
				{
					Point[] points = new Point[3];
					points[0] = new Point(30, 1);
					points[1] = new Point(30, RealSize.Height - 30);
					points[2] = new Point(RealSize.Width - 1, RealSize.Height - 30);
					g.DrawLines(linePen, points);

					// Ticks count 50-px steps from the right edge: with a UnitX of h the labels
					// read -0h, -1h, -2h moving left.
					for (int i = RealSize.Width; i > 0; i -= 50)
					{
						g.DrawLine(linePen, i, RealSize.Height - 30, i, RealSize.Height - 25);
						g.DrawString("-" + ((RealSize.Width - i) / 50).ToString() + UnitX, Font, fg, new PointF(i, RealSize.Height - 19));
					}

					// Y ticks step 50 px through the scaled range, shifted by offset so that
					// minValue falls on the x-axis. Example: Height 200, minValue 0, scaleY 2: i =
					// 0 sits at y 170 labelled 0, and i = 50 at y 120 labelled 25.
					int min = (int)Math.Floor(minValue * scaleY);
					int max = (int)Math.Ceiling(maxValue * scaleY);
					int offset = -(30) + (int)min;

					for (int i = min; i <= max; i += 50)
					{
						var val = RealSize.Height - i + offset;
						g.DrawLine(linePen, 25, val, 30, val);
						g.DrawString(((int)(i / scaleY)).ToString() + UnitY, Font, fg, new PointF(3, val + 3));
					}

					// A negative minValue brings 0 into range, so a zero line is drawn: minValue
					// -10 with scaleY 2 gives offset -50 and the line at Height - 50, 20 px above
					// the axis.
					if (minValue < 0)
					{
						using (Pen linePen2 = new Pen(Color.FromArgb(50, Color.Black)))
						{
							DrawSpecialLines(g, fg, linePen, linePen2, offset, 0);
						}
					}
				}
			}

		}

		/// <summary>
		/// Points are joined in the order the dictionary enumerates its keys. The same pass
		/// recomputes the extremes; any error is swallowed and leaves the published extremes
		/// unchanged.
		/// </summary>
		private void DrawValues(Graphics g)
		{
			try
			{
				if (this.values != null && this.values.Count > 0)
				{
					using (var pen = new Pen(new SolidBrush(LineColor), (float)((ControlTemplateChart)Template).LineWidth))
					{
						pen.LineJoin = LineJoin.Round;

						var points = new List<Point>();

						if (Values != null && Values.Count > 0)
						{
							int offset = 1;
							time_begin = DateTime.Now.Ticks / Helper.SCSecond.Second;
							newHourMax12 = double.MinValue;
							newHourMin12 = double.MaxValue;
							newHourMax24 = double.MinValue;
							newHourMin24 = double.MaxValue;
							newWeekMax = double.MinValue;
							newWeekMin = double.MaxValue;

							foreach (var key in Values.Keys)
							{
								double val = Values[key];
								// The truncated product is negated twice, so x = Width + (key -
								// now) * scaleX - 1. With Hours, a sample 7200 units old gives
								// -100 and x = Width - 101.
								var x = RealSize.Width - (int)((key - DateTime.Now.Ticks / Helper.SCSecond.Second) * scaleX) * -1 - offset;
								int min = (int)Math.Floor(minValue * scaleY);
								int offset2 = -(30) + (int)min;
								// With Height 200, minValue 0 and scaleY 2, a value of 50 maps to
								// y = 200 - 100 - 30 = 70.
								var y = (int)((RealSize.Height - val * scaleY) + offset2);
								// Samples left of the y-axis are not drawn but still count toward
								// the extremes.
								if (x >= 30)
								{
									points.Add(new Point(x, y));
								}

								// Age in whole hours, rounded up, compared against 12,
								// 24 and 168.
								cumulated_hours = (long)Math.Ceiling((time_begin - key) / 3600.0);
								// A difference of 43200 gives exactly 12 and stays in the 12-hour
								// window, while 43201 gives 13. Keys at or after time_begin give 0
								// or less and count in every window.
								if (cumulated_hours <= 12)
								{
									if (val > newHourMax12)
										newHourMax12 = val;
									if (val < newHourMin12)
										newHourMin12 = val;
								}
								if (cumulated_hours <= 24)
								{
									if (val > newHourMax24)
										newHourMax24 = val;
									if (val < newHourMin24)
										newHourMin24 = val;
								}
								if (cumulated_hours <= 24 * 7)
								{
									if (val > newWeekMax)
										newWeekMax = val;
									if (val < newWeekMin)
										newWeekMin = val;
								}

								lastx = x;
								lasty = y;
							}

							if (points != null && points.Count > 0)
								g.DrawLines(pen, points.ToArray());
						}
					}

					// A window with no sample keeps its starting limit, so HourMax12 reads
					// double.MinValue when no sample falls in the 12-hour window.
					this.hourMax12 = Math.Round(this.newHourMax12, 2);
					this.hourMax24 = Math.Round(this.newHourMax24, 2);
					this.hourMin12 = Math.Round(this.newHourMin12, 2);
					this.hourMin24 = Math.Round(this.newHourMin24, 2);
					this.weekMax = Math.Round(this.newWeekMax, 2);
					this.weekMin = Math.Round(this.newWeekMin, 2);
				}
			}
			catch { }
		}

		/// <summary>
		/// Uses the same y formula as the axis ticks, adding a faint line across the plot;
		/// DrawScale only passes 0.
		/// </summary>
		private void DrawSpecialLines(Graphics g, SolidBrush fg, Pen pen1, Pen pen2, int offset, int value)
		{
			int val;

			val = RealSize.Height - value + offset;
			g.DrawLine(pen1, 25, val, 30, val);
			g.DrawLine(pen2, 31, val, RealSize.Width - 1, val);
			g.DrawString(((int)(value / scaleY)).ToString() + UnitY, Font, fg, new PointF(3, val + 3));
		}

		/// <summary>
		/// scaleY = floor(Height / (maxValue - minValue)): Height 200 with range 100 gives 2, while
		/// range 300 gives 0, which the last check raises to 1, as it does for a negative range. A
		/// zero range or an exception also gives 1.
		/// </summary>
		public void UpdateScaleY()
		{
			try
			{
				var range = maxValue - minValue;
				if (range != 0)
				{
					scaleY = Math.Floor((double)RealSize.Height / (double)range);
				}
				else
				{
					scaleY = 1;
				}
			}
			catch (Exception)
			{
				scaleY = 1;
			}
			if (scaleY <= 0)
			{
				scaleY = 1;
			}
		}

		#endregion

		#region Cloning Methods

		/// <summary>
		/// Copies inherited fields one by one, deep-cloning commands and the template. Scaling goes
		/// through its setter so the clone's scaleX matches. Values is not copied, so the clone
		/// starts with no samples, and loggedValue is assigned directly rather than cloned.
		/// </summary>
		protected override object CloneIndividually()
		{
			ControlPropertiesChart cloneControl = new ControlPropertiesChart();

			cloneControl.AllowInput = this.AllowInput;
			cloneControl.AllowOverlayDrawing = this.AllowOverlayDrawing;
			cloneControl.commands = new List<IxvaraCommand>();
			foreach (var comm in this.commands)
			{
				cloneControl.commands.Add((IxvaraCommand)comm.Clone());
			}
			cloneControl.enabled = this.enabled;
			cloneControl.lockPositionAndSize = this.lockPositionAndSize;
			cloneControl.ExecuteEventsIfNotVisible = this.ExecuteEventsIfNotVisible;
			cloneControl.Id = this.Id;
			cloneControl.initialValue = this.initialValue;
			cloneControl.maxValue = this.maxValue;
			cloneControl.minValue = this.minValue;
			cloneControl.name = this.name;
			cloneControl.overlayImage = this.overlayImage;
			cloneControl.overlayImageLayout = this.overlayImageLayout;
			cloneControl.overlayPercent = this.overlayPercent;
			cloneControl.path = this.path;
			cloneControl.realLocation = this.realLocation;
			cloneControl.realSize = this.realSize;
			cloneControl.region = this.region;
			cloneControl.RemoteIndex = this.RemoteIndex;
			cloneControl.RepeatTimerInterval = this.RepeatTimerInterval;
			cloneControl.ShowPleaseStandByMessage = this.ShowPleaseStandByMessage;
			cloneControl.template = (ControlTemplate)this.template.Clone();
			cloneControl.text = this.text;
			cloneControl.UpdateInterval = this.UpdateInterval;
			cloneControl.value = this.value;
			cloneControl.VisibilityConditionOperator = this.VisibilityConditionOperator;
			cloneControl.VisibilityConditionValue1 = this.VisibilityConditionValue1;
			cloneControl.VisibilityConditionValue2 = this.VisibilityConditionValue2;
			cloneControl.visible = this.visible;
			cloneControl.showInDesignView = this.showInDesignView;
			cloneControl.groupName = this.groupName;

			cloneControl.Scaling = this.scaling;
			cloneControl.loggedValueString = this.loggedValueString;
			cloneControl.loggedValue = this.loggedValue;
			cloneControl.unitX = this.unitX;
			cloneControl.unitY = this.unitY;

			return cloneControl;
		}

		#endregion
	}
}
