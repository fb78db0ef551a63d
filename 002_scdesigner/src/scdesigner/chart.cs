/*
 * Records one system variable over time and draws it as a line chart with a grid, axis labels and
 * 12-hour, 24-hour and weekly extremes. OnConnectionStart resolves the logged variable by name and
 * starts a background thread. That thread loads earlier samples from an XML file and then, every
 * LogInterval seconds, appends a [time stamp, value] pair, drops the oldest sample at the cap,
 * rewrites the file and asks the UI thread to repaint. OnPaint walks the samples newest first,
 * using ScaleX for x and ScaleY for y. The six chart settings live in Properties at fixed
 * positions 3 to 8.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Xml.Serialization;
using System.IO;
using SharedLibrary.Helper;

namespace scdesigner
{
    [Serializable]
    public class SCChart : SCObject
    {
        /// <summary>
        /// Each element is an object[] of {long time stamp, float value}; the logger thread
        /// replaces this reference while OnPaint reads it.
        /// </summary>
        private object[] Values;
        public static string RootPath = "";
        /// <summary>
        /// With the default LogInterval of 60 seconds, 10080 samples cover seven days.
        /// </summary>
        public static int MaxValueCount = 60 * 24 * 7;
        public int LogInterval = 60;
        public SCSystemVariable LoggedValue;
        private Thread ThreadLogger;
        private bool StoredValuesUnreadable;
        public double HourMax12;
        public double HourMin12;
        public double HourMax24;
        public double HourMin24;
        public double WeekMax;
        public double WeekMin;

        /// <summary>
        /// Pixels per time-stamp unit: 10/12 means 60 units span 50 pixels, one grid step.
        /// </summary>
        public double ScaleX = (double)10 / 12;
        public double ScaleY = 4;

        public SCChart(int width, int height, int x, int y): base()
        {
            Initialize();

            this.Size = new Size(width, height);
            this.Location = new Point(x, y);
        }

        public SCChart(SerializationInfo info, StreamingContext ctxt)
        {
            Initialize();
            Size = (Size)info.GetValue("Size", typeof(Size));
            Location = (Point)info.GetValue("Location", typeof(Point));
            Text = (string)info.GetValue("Text", typeof(string));
            ForeColor = (Color)info.GetValue("ForeColor", typeof(Color));
            BackColor = (Color)info.GetValue("BackColor", typeof(Color));
            Name = (string)info.GetValue("Name", typeof(string));
            Font = (Font)info.GetValue("Font", typeof(Font));
            this.events = (SCEvent[])info.GetValue("Events", typeof(SCEvent[]));
            MinValue = (int)info.GetValue("MinValue", typeof(int));
            MaxValue = (int)info.GetValue("MaxValue", typeof(int));
            Template = (SCObjectTemplate)info.GetValue("Template", typeof(SCObjectTemplate));
            Id = (int)info.GetValue("Id", typeof(int));
            UpdateInterval = (int)info.GetValue("UpdateInterval", typeof(int));
            PositionAndSizeLocked = (bool)info.GetValue("PositionLocked", typeof(bool));
            AppearanceImages = (Image[])info.GetValue("AppearanceImages", typeof(Image[]));
            // A stored image array that does not hold exactly one image is rebuilt from scratch.
            if (AppearanceImages.Length != 1)
            {
                SCDesigner.GraphicsGenerator.InitializeAppearanceImages(this);
            }
            this.Properties = (SCObjectProperty[])info.GetValue("Properties", typeof(SCObjectProperty[]));
            // A stored array with fewer than five entries gets the six chart properties appended
            // with defaults, so the getters reading indices 3 to 8 stay in range.
            if (this.Properties.Length < 5)
            {
                this.Properties = SCDesigner.add(this.Properties, new SCObjectProperty("UnitX", "", (int)(SCDesigner.SCObjectPropertyDefinitions.TCHAR)));
                this.Properties = SCDesigner.add(this.Properties, new SCObjectProperty("UnitY", "", (int)(SCDesigner.SCObjectPropertyDefinitions.TCHAR)));
                this.Properties = SCDesigner.add(this.Properties, new SCObjectProperty("LoggedValueString", "", (int)(SCDesigner.SCObjectPropertyDefinitions.TCHAR)));
                this.Properties = SCDesigner.add(this.Properties, new SCObjectProperty("Scaling", 0, (int)SCDesigner.SCObjectPropertyDefinitions.INTEGER32));
                this.Properties = SCDesigner.add(this.Properties, new SCObjectProperty("ValueYMax", 50, (int)SCDesigner.SCObjectPropertyDefinitions.INTEGER32));
                this.Properties = SCDesigner.add(this.Properties, new SCObjectProperty("ValueYMin", 0, (int)SCDesigner.SCObjectPropertyDefinitions.INTEGER32));
            }

            RepeatTimerInterval = (int)info.GetValue("RepeatTimerInterval", typeof(int));
            RepeatTimer.Interval = RepeatTimerInterval;
            RemoteIndex = (int)info.GetValue("RemoteIndex", typeof(int));
            innerEnabled = (bool)info.GetValue("Enabled", typeof(bool));
            ObjectEventLinkMode = (ObjectEventLinkMode)info.GetValue("ObjectEventLinkMode", typeof(int));
            this.AllowOverlayDrawing = (bool)info.GetValue("AllowOverlayDrawing", typeof(bool));
            this.AllowManipulation = (bool)info.GetValue("AllowDelete", typeof(bool));
            this.VisibilityConditionOperator = (int)info.GetValue("VisibilityConditionOperator", typeof(int));
            this.VisibilityConditionValue1 = (string)info.GetValue("VisibilityConditionValue1", typeof(string));
            this.VisibilityConditionValue2 = (string)info.GetValue("VisibilityConditionValue2", typeof(string));
            SCDesigner.GraphicsGenerator.InitializeTemplate(this);
            UpdateScaleY();
        }
        private void UpdateScaleX()
        {
            // Assigning Scaling to itself runs its setter, which recomputes ScaleX from the stored
            // property value.
            Scaling = Scaling; //Update ScaleX
        }
        public override void OnConnectionStart()
        {
            UpdateScaleX();
            // RootPath is static, so every chart in the project shares one folder under the user's
            // application data; each chart stores its samples in Name + ".xml".
            RootPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\AV Daldetor\\Ixvara Designer\\Runtime Storage\\" + SCDesigner.Project.Name + "\\Values";
            base.OnConnectionStart();
            LoggedValue = ParentProject.FindSystemVariable(LoggedValueString);
            // The logger runs on its own below-normal thread so the waits and file writes never
            // block the UI.
            ThreadLogger = new Thread(new ThreadStart(UpdateLogger));
            ThreadLogger.Priority = ThreadPriority.BelowNormal;
            ThreadLogger.Start();
        }
        /// <summary>
        /// LoadValues starts from an empty list on every call. After any read or parse failure the
        /// list stays empty. StoredValuesUnreadable is set only if the file exists, so a missing
        /// file just means no history, while an existing file that fails to load blocks SaveValues
        /// from overwriting it.
        /// </summary>
        private void LoadValues()
        {
            Values = new object[0][];
            StoredValuesUnreadable = false;
            try
            {
                using (FileStream stream = File.Open(RootPath + "\\" + Name + ".xml", FileMode.Open))
                {
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(SCChartXML));
                    SCChartXML readback = (SCChartXML)serializer.Deserialize(stream);
                    Values = readback.Values;
                }
            }
            catch (Exception ex) { StoredValuesUnreadable = File.Exists(RootPath + "\\" + Name + ".xml"); }
        }
        public void UpdateLogger()
        {
            // The thread waits one full interval before loading, so the first sample is taken one
            // interval after the connection starts.
            Thread.Sleep(1000 * LogInterval);
            LoadValues();
            try
            {
                // BeginInvoke runs InvokedInvalidate on the UI thread; the empty catch covers a
                // control that cannot accept the call.
                this.BeginInvoke(new EventHandler(InvokedInvalidate));
            }
            catch (Exception ex) { }
            // The loop condition is checked only once per interval, so the thread may keep running
            // up to LogInterval seconds after connections are disabled.
            while (SCDesigner.Project != null && SCDesigner.App.ConnectionsEnabled)
            {
                    try
                    {
                        // Once the cap is reached, the oldest sample (index 0) is removed before
                        // appending, so the array never grows past MaxValueCount.
                        if (Values.Length >= MaxValueCount)
                        {
                            object[] values2 = new object[Values.Length - 1];
                            Array.Copy(Values, 1, values2, 0, Values.Length - 1);
                            Values = null;
                            Values = values2;
                        }
                        // The time stamp is Ticks / SCSecond.Second / 60, the same unit OnPaint
                        // computes for now. The value is read as LoggedValue.Double and stored as
                        // a float.
                        Values = SCDesigner.add(Values, new object[] { DateTime.Now.Ticks / SCSecond.Second / 60, (float)LoggedValue.Double });
                        // The whole array is rewritten after every sample; an exception anywhere
                        // in this block skips that sample and the loop goes on.
                        SaveValues();
                        this.BeginInvoke(new EventHandler(InvokedInvalidate));
                    }
                    catch (Exception ex) { }
                Thread.Sleep(1000 * LogInterval);
            }
        }
        private void SaveValues()
        {
            if (StoredValuesUnreadable)
            {
                return;
            }
            // Creates the folder on first save, since RootPath can point to a project that has no
            // stored values yet.
            if (!Directory.Exists(RootPath))
            {
                Directory.CreateDirectory(RootPath);
            }
            SCChartXML xml = new SCChartXML();
            xml.Values = Values;
            // FileMode.Create truncates an existing file, so the saved file holds exactly the
            // current array.
            using (FileStream stream = File.Open(RootPath + "\\" + Name + ".xml", FileMode.Create))
            {
                System.Xml.Serialization.XmlSerializer xmlser = new System.Xml.Serialization.XmlSerializer(typeof(SCChartXML));
                xmlser.Serialize(stream, xml);
            }
        }
        public override void OnConnectionStop()
        {
            base.OnConnectionStop();
        }
        public string UnitX
        {
            // Concatenating with "" turns a null property value into an empty string.
            get { return "" + Properties[3].Value; }
            set
            {
                Properties[3].Value = value;
            }
        }
        public string UnitY
        {
            get { return "" + Properties[4].Value; }
            set
            {
                Properties[4].Value = value;
            }
        }
        public string LoggedValueString
        {
            get { return "" + Properties[5].Value; }
            set
            {
                Properties[5].Value = value;
            }
        }
        public enum ChartScaling { Days, Hours }
        public ChartScaling Scaling
        {
            get 
            {
                // Only a stored 0 yields Days; 1 and every other value yield Hours.
                if ((int)Properties[6].Value == 0)
                {
                    return ChartScaling.Days;
                }
                else if ((int)Properties[6].Value == 1)
                {
                    return ChartScaling.Hours;
                }
                return ChartScaling.Hours;
            }
            set
            {
                Properties[6].Value = (int)value;
                if (Scaling == ChartScaling.Hours)
                {
                    // Hours: 60 units × 10/12 = 50 pixels, so each 50-pixel grid step is 60 units.
                    ScaleX = (double)10 / 12;
                }
                else if (Scaling == ChartScaling.Days)
                {
                    // Days: 1440 units × 50/1440 = 50 pixels, so each grid step is 1440 units.
                    ScaleX = (double)1 / 24 / 60 * 50;
                }
            }
        }
        public int ValueYMax
        {
            get { return (int)Properties[7].Value; }
            set
            {
                Properties[7].Value = value;
                UpdateScaleY();
            }
        }
        /// <summary>
        /// ScaleY is whole pixels per value unit. Example: Height 330, ValueYMax 50 and ValueYMin 0
        /// give floor(330/50) = 6. Equal limits divide by zero and give infinity, and ValueYMin
        /// above ValueYMax gives a negative result; both, like any exception, fall back to 1.
        /// </summary>
        private void UpdateScaleY()
        {
            try
            {
                double range = ValueYMax - ValueYMin;
                ScaleY = Math.Floor(Height / range);
            }
            catch (Exception ex)
            {
                ScaleY = 1;
            }
            if (ScaleY <= 0 || double.IsInfinity(ScaleY) || double.IsNaN(ScaleY))
            {
                ScaleY = 1;
            }
        }
        public int ValueYMin
        {
            get { return (int)Properties[8].Value; }
            set
            {
                Properties[8].Value = value;
                UpdateScaleY();
            }
        }
        private void Initialize()
        {
            // Only an empty starting array; LoadValues replaces it with the stored samples once
            // logging starts.
            Values = new SCValuePoint[0];
            BackColor = Color.Transparent;
            ListViewItem = new ListViewItem(new string[] { Name, Text, "", "", "" + Width, "" + Height }, (int)SCEditor.ImageIndex.Chart);
            Type = ObjectType.Chart;
            DefaultSize = DEFAULT_SIZE_CHART;

            // The order of these six additions fixes the indices 3 to 8 used by the UnitX through
            // ValueYMin accessors.
            this.Properties = SCDesigner.add(this.Properties, new SCObjectProperty("UnitX", "", (int)(SCDesigner.SCObjectPropertyDefinitions.TCHAR)));
            this.Properties = SCDesigner.add(this.Properties, new SCObjectProperty("UnitY", "", (int)(SCDesigner.SCObjectPropertyDefinitions.TCHAR)));
            this.Properties = SCDesigner.add(this.Properties, new SCObjectProperty("LoggedValueString", "", (int)(SCDesigner.SCObjectPropertyDefinitions.TCHAR)));
            this.Properties = SCDesigner.add(this.Properties, new SCObjectProperty("Scaling", 0, (int)SCDesigner.SCObjectPropertyDefinitions.INTEGER32));
            this.Properties = SCDesigner.add(this.Properties, new SCObjectProperty("ValueYMax", 50, (int)SCDesigner.SCObjectPropertyDefinitions.INTEGER32));
            this.Properties = SCDesigner.add(this.Properties, new SCObjectProperty("ValueYMin", 0, (int)SCDesigner.SCObjectPropertyDefinitions.INTEGER32));

            this.Properties[0].IsSetable = false;
            this.Properties[1].IsSetable = false;
            this.Properties[2].IsSetable = false;

            SCDesigner.GraphicsGenerator.InitializeAppearanceImages(this);
            SCDesigner.GraphicsGenerator.InitializeTemplate(this);
        }
        
        protected override void OnPaint(PaintEventArgs e)
        {
            // ScaleY is recomputed on every paint because it depends on Height, which can change
            // without going through the ValueY setters.
            UpdateScaleY();
            Enabled = Enabled;
            if (ForceImageRegeneration)
            {
                SCDesigner.GraphicsGenerator.GenerateObjectAppearance(this);
            }
            if (Background != null)
            {
                e.Graphics.DrawImage(Background, 0, 0);
            }
            int lastX = -1;
            int lastY = -1;
            DrawGrid(e.Graphics);
            long minutesAgo = 0;
            long minutesNow = DateTime.Now.Ticks / SCSecond.Second / 60;
            double hour12Max = 0;
            double hour12Min = 0;
            double hour24Max = 0;
            double hour24Min = 0;
            double weekMax = 0;
            double weekMin = 0;
            bool first = true;
            using (Pen p = new Pen(Color.Red, 1))
            {
                using (SolidBrush fg = new SolidBrush(ForeColor))
                {
                    // Paint iterates a local copy of the reference, so the logger thread swapping
                    // in a new array mid-paint does not affect this pass.
                    object[] snapshot = Values;
                    if (snapshot != null && snapshot.Length > 0)
                    {
                        int offset_right = 1;
                        for (int i = snapshot.Length - 1; i >= 0; i--)
                        {
                            object[] values = (object[])snapshot[i];
                            // This works out to Width + (int)((t - now) × ScaleX) - 1. Example
                            // with hour scaling: a sample 120 units old gives (int)(-100), so x =
                            // Width - 101. Older samples land further left.
                            int x = Width - (int)(((long)values[0] - DateTime.Now.Ticks / SCSecond.Second / 60) * ScaleX) * -1 - offset_right;
                            int offset = (int)Math.Floor(ValueYMin * ScaleY);
                            int const1 = -30 + offset;
                            // A value equal to ValueYMin lands at Height - 30, the x-axis line
                            // that DrawScale draws. Example: Height 330, ScaleY 6, ValueYMin 0 and
                            // value 10 give y = 330 - 60 - 30 = 240.
                            int y = (int)(Height - ((float)values[1]) * ScaleY) + const1;
                            
                            // A segment is drawn only when the current point is on screen and a
                            // newer point exists. Samples off the left edge are skipped but still
                            // feed the statistics below.
                            if(x >= 0 && !first)
                            {
                                 e.Graphics.DrawLine(p, new Point(lastX, lastY), new Point(x, y));
                            }
                            // Integer division by 60 gives the figure compared against 12, 24 and
                            // 24*7. Example: an age of 779 units gives 12, so that sample still
                            // counts in the first window.
                            minutesAgo = (minutesNow - (long)values[0]) / 60;
                            if (minutesAgo <= 12)
                            {
                                // The `first` check seeds the extremes with the newest sample.
                                // Because the newest sample has the smallest age, a window it
                                // falls outside holds no samples, and its extremes stay 0.
                                if ((float)values[1] > hour12Max || first)
                                {
                                    hour12Max = (float)values[1];
                                }
                                if ((float)values[1] < hour12Min || first)
                                {
                                    hour12Min = (float)values[1];
                                }
                            }
                            if (minutesAgo <= 24)
                            {
                                if ((float)values[1] > hour24Max || first)
                                {
                                    hour24Max = (float)values[1];
                                }
                                if ((float)values[1] < hour24Min || first)
                                {
                                    hour24Min = (float)values[1];
                                }
                            }
                            if (minutesAgo <= 24*7)
                            {
                                if ((float)values[1] > weekMax || first)
                                {
                                    weekMax = (float)values[1];
                                }
                                if ((float)values[1] < weekMin || first)
                                {
                                    weekMin = (float)values[1];
                                }
                            }
                            lastX = x;
                            lastY = y;
                            first = false;
                        }
                    }
                }
            }
            // All six statistics are 0 when there are no samples, rounded to two decimals
            // otherwise.
            HourMax12 = Math.Round(hour12Max, 2);
            HourMax24 = Math.Round(hour24Max, 2);
            HourMin12 = Math.Round(hour12Min, 2);
            HourMin24 = Math.Round(hour24Min, 2);
            WeekMax = Math.Round(weekMax, 2);
            WeekMin = Math.Round(weekMin, 2);
            // The scale is drawn after the curve so its half-transparent bands cover line parts
            // that reach into the label margins.
            DrawScale(e.Graphics);
            DrawFrames(e.Graphics);
            ForceImageRegeneration = false;
        }
        private void DrawGrid(Graphics g)
        {
            using (Pen p = new Pen(Color.FromArgb(50, Color.Black)))
            {
                // Vertical grid lines start at the right edge and step left every 50 pixels,
                // matching the x labels in DrawScale.
                for (int i = Width; i > 0; i -= 50)
                {
                    g.DrawLine(p, i, 0, i, Height);
                }
                // Horizontal grid lines start 80 pixels above the bottom and step up every 50
                // pixels.
                for (int i = Height - 80; i > 0; i -= 50)
                {
                    g.DrawLine(p, 0, i, Width, i);
                }
            }
        }
        private void DrawScale(Graphics g)
        {
            using (SolidBrush bg = new SolidBrush(Color.FromArgb(180, Color.White)))
            {
                // Half-transparent bands 30 pixels wide hold the x labels at the bottom and the y
                // labels on the left.
                g.FillRectangle(bg, new Rectangle(0, Height - 30, Width, 30));
                g.FillRectangle(bg, new Rectangle(0, 0, 30, Height - 30));
            }
            using (SolidBrush fg = new SolidBrush(ForeColor))
            {
                using (Pen p = new Pen(Color.Black))
                {
                    Point[] points = new Point[3];
                    points[0] = new Point(30, 1);
                    points[1] = new Point(30, Height - 30);
                    points[2] = new Point(Width - 1, Height - 30);
                    g.DrawLines(p, points);
                    for (int i = Width; i > 0; i -= 50)
                    {
                        g.DrawLine(p, i, Height - 30, i, Height - 25);
                        // Labels count grid steps back from the right edge: "-0" at x = Width,
                        // "-1" 50 pixels to its left, and so on, each followed by UnitX.
                        g.DrawString("-" + ((Width - i) / 50) + UnitX, Font, fg, new PointF(i, Height - 19));
                    }

                    int offset = (int)Math.Floor(ValueYMin * ScaleY);
                    int offset2 = (int)Math.Ceiling(ValueYMax * ScaleY);
                    int const1 = -30 + offset;
                    // Ticks step 50 pixels from ValueYMin × ScaleY up to ValueYMax × ScaleY, and
                    // each label is converted back with i / ScaleY. Example: ScaleY 6, limits 0
                    // and 50 give ticks at 0, 50, …, 300, labelled 0, 8, 16, …, 50.
                    for (int i = offset; i <= offset2; i += 50)
                    {
                        int y = Height - i + const1;
                        g.DrawLine(p, 25, y, 30, y);
                        g.DrawString("" + (int)(i / ScaleY) + UnitY, Font, fg, new PointF(3, y + 3));
                    }
                    // Only when the range includes negative values is a full-width zero line
                    // drawn, using the same y formula as the curve.
                    if (ValueYMin < 0)
                    {
                        using (Pen pen2 = new Pen(Color.FromArgb(50, Color.Black)))
                        {
                            DrawSpecialLines(g, fg, p, pen2, const1, 0);
                        }
                    }
                }
            }
        }
        private void DrawSpecialLines(Graphics g, SolidBrush fg, Pen pen1, Pen pen2, int offset, int value)
        {
            // The y formula matches OnPaint's with ScaleY already applied to value; the only
            // caller passes 0, so the line sits where a sample of 0 is drawn.
            int y = Height - value + offset;
            g.DrawLine(pen1, 25, y, 30, y);
            g.DrawLine(pen2, 31, y, Width - 1, y);
            g.DrawString("" + (int)(value / ScaleY) + UnitY, Font, fg, new PointF(3, y + 3));
        }
    }
    /// <summary>
    /// A time and value pair.
    /// </summary>
    public class SCValuePoint
    {
        public long Time;
        public float Value;
        public SCValuePoint(long time, float value)
        {
            Time = time;
            Value = value;
        }
    }
    /// <summary>
    /// Wraps the sample array so XmlSerializer can read and write it as one root object.
    /// </summary>
    public class SCChartXML
    {
        public object[] Values;
    }
}
