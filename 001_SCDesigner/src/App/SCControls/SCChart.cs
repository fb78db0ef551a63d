using SharedLibrary.Code.Properties;
using SharedLibrary.Code.Templates;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace SCDesigner.App.SCControls
{
    /// <summary>
    /// A Chart.
    /// </summary>
    [Serializable]
    public class SCChart : SCObject
    {
        #region Class SCChartXML
        /// <summary>
        /// Need to create this data structure to be able to easily serialize the stored values (int/long tuple)
        /// </summary>
        private class SCChartXML
        {
            /// <summary>
            /// Values is a list of objects so that the time/value pairs can be serialized easily.
            /// </summary>
            public List<object> Values;


            public SCChartXML()
            { }
        }
        #endregion


        #region Constructor

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SCChart()
            : this(DEFAULT_SIZE.Width, DEFAULT_SIZE.Height, 0, 0)
        {
        }

        /// <summary>
        /// A chart starts at 100 by 100, and DefaultSize returns this same size.
        /// </summary>
        private static Size DEFAULT_SIZE = new Size(100, 100);

        /// <summary>
        /// Detailed Constructor
        /// </summary>
        /// <param name="width">Width</param>
        /// <param name="height">Height</param>
        /// <param name="x">X Coordinate</param>
        /// <param name="y">Y Coordinate</param>
        public SCChart(int width, int height, int x, int y)
        {
            props = new ControlPropertiesChart(width, height, x, y);
            // The update interval starts at 10.
            props.UpdateInterval = 10;
            if (Program.CurrentProject != null)
            {
                // With an open project, the chart takes the project's chart template and a
                // distinct name built from the chart prefix; without one, it falls back to a
                // default template and no name.
                Properties.Template = Program.CurrentProject.Design.TemplateChart;
                Properties.Name = Program.CurrentProject.CreateDistinctObjectName(Program.CurrentProject.CreatePrefix(ObjectType.CHART), true);
            }
            else // fallback init
            {
                Properties.Template = new ControlTemplateChart();
            }

            Properties.RealSize = new Size(width, height);
            Properties.RealLocation = new Point(x, y);
            // Each construction path fills the chart with preview values, so the designer always
            // draws a curve.
            InsertDummyData();
        }

        /// <summary>
        /// Detailed Constructor
        /// </summary>
        public SCChart(ControlPropertiesChart props)
        {
            this.props = props;
            InsertDummyData();
        }

        #endregion

        #region Serialisation
        /// <summary>
        /// Constructor is needed for deserialization.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        protected SCChart(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            // Deserialization recomputes the Y scale from the stored Min and Max values; any
            // failure is ignored and leaves the scale as it was.
            try
            {
                ((ControlPropertiesChart)props).UpdateScaleY();
            }
            catch (Exception)
            {
            }

            // Preview values are regenerated instead of being restored from stored data.
            InsertDummyData();
        }

        /// <summary>
        /// Populates a SerializationInfo with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The SerializationInfo to populate with data.</param>
        /// <param name="ctxt">The destination for this serialization.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
        }

        #endregion


        #region Properties
        /// <summary>
        /// Gets or sets the unit of the x-axis.
        /// </summary>
        public string UnitX
        {
            get
            {
                return ((ControlPropertiesChart)props).UnitX;
            }
            set
            {
                if (((ControlPropertiesChart)props).UnitX != value)
                {
                    // ForceImageRegeneration is set before the value changes, so the next redraw
                    // rebuilds the axis labels.
                    ForceImageRegeneration = true;
                    ((ControlPropertiesChart)props).UnitX = value;
                    CallChangedEvent(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the unit of the y-axis.
        /// </summary>
        public string UnitY
        {
            get
            {
                return ((ControlPropertiesChart)props).UnitY;
            }
            set
            {
                if (((ControlPropertiesChart)props).UnitY != value)
                {
                    ForceImageRegeneration = true;
                    ((ControlPropertiesChart)props).UnitY = value;
                    CallChangedEvent(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the logged value string that our engine should observe and log every n seconds (or minutes).
        /// </summary>
        public string LoggedValueString
        {
            get
            {
                return ((ControlPropertiesChart)props).LoggedValueString;
            }
            set
            {
                if (((ControlPropertiesChart)props).LoggedValueString != value)
                {
                    ((ControlPropertiesChart)props).LoggedValueString = value;
                    CallChangedEvent(false);
                }
            }
        }


        /// <summary>
        /// Gets or sets the scaling of the chart. Over past seconds, minutes or days.
        /// </summary>
        public ChartScaling Scaling
        {
            get
            {
                return ((ControlPropertiesChart)props).Scaling;
            }
            set
            {
                if (((ControlPropertiesChart)props).Scaling != value)
                {
                    ((ControlPropertiesChart)props).Scaling = value;
                    // The spacing of the preview timestamps depends on the scaling, so the preview
                    // data is rebuilt whenever the scaling changes.
                    InsertDummyData();
                    CallChangedEvent(false);
                }
            }
        }
        #endregion

        #region TemplateProperties
        /// <summary>
        /// Gets or sets if we should use the colors
        /// </summary>
        public bool UseColors
        {
            get
            {
                return ((ControlTemplateChart)Template).UseColors;
            }
            set
            {
                if (((ControlTemplateChart)Template).UseColors != value)
                {
                    ((ControlTemplateChart)Template).UseColors = value;
                    CallChangedEvent(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the gradient mode
        /// </summary>
        public System.Drawing.Drawing2D.LinearGradientMode GradientMode
        {
            get
            {
                return ((ControlTemplateChart)Template).GradientMode;
            }
            set
            {
                if (((ControlTemplateChart)Template).GradientMode != value)
                {
                    ((ControlTemplateChart)Template).GradientMode = value;
                    CallChangedEvent(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets backcolor 2.
        /// </summary>
        public Color BackColor2
        {
            get
            {
                return ((ControlTemplateChart)Template).BackColor2;
            }
            set
            {
                if (((ControlTemplateChart)Template).BackColor2 != value)
                {
                    ((ControlTemplateChart)Template).BackColor2 = value;
                    CallChangedEvent(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the image
        /// </summary>
        public Image Image
        {
            get
            {
                return ((ControlTemplateChart)Template).Image;
            }
            set
            {
                if (((ControlTemplateChart)Template).Image != value)
                {
                    ((ControlTemplateChart)Template).Image = value;
                    CallChangedEvent(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the image description
        /// </summary>
        public string ImageDescription
        {
            get
            {
                return ((ControlTemplateChart)Template).ImageDescription;
            }
            set
            {
                if (((ControlTemplateChart)Template).ImageDescription != value)
                {
                    ((ControlTemplateChart)Template).ImageDescription = value;
                    CallChangedEvent(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum value that the chart can display
        /// </summary>
        public int ValueYMax 
        { 
            get 
            { 
                return ((ControlPropertiesChart)props).MaxValue; 
            } 
            set 
            {
                // Changing Min or Max recomputes the Y scale before the changed event is raised,
                // so listeners see a consistent scale.
                if (props.MaxValue != value)
                {
                    ForceImageRegeneration = true;
                    ((ControlPropertiesChart)props).MaxValue = value;
                    ((ControlPropertiesChart)props).UpdateScaleY();
                    CallChangedEvent(false);

                }
            } 
        }

        /// <summary>
        /// Gets or sets the minimum value that the chart can display
        /// </summary>
        public int ValueYMin { 
            get 
            { 
                return ((ControlPropertiesChart)props).MinValue;
            } 
            set 
            {
                if (props.MinValue != value)
                {
                    ForceImageRegeneration = true;
                    ((ControlPropertiesChart)props).MinValue = value;
                    ((ControlPropertiesChart)props).UpdateScaleY();
                    CallChangedEvent(false);
                }
            } 
        }

        #endregion

        /// <summary>
        /// Gets the default size
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                return DEFAULT_SIZE;
            }
        }

        /// <summary>
        /// Fills the chart with random dummy values
        /// </summary>
        private void InsertDummyData()
        {
            ((ControlPropertiesChart)props).Values = new Dictionary<long, double>();
            // Timestamps are taken in units of SCSecond.Second and run backward from now.
            long start_ticks = System.DateTime.Now.Ticks / SharedLibrary.Helper.SCSecond.Second;

            Random rand = new Random();
            // Random.Next excludes its upper bound, and it throws when MinValue is greater than
            // MaxValue.
            int startvalue = rand.Next(props.MinValue, props.MaxValue);

            // Fifty points are created, each moving the value by a step between -10 and 9.
            for (int i = 0; i < 50; i++)            
            {
                ((ControlPropertiesChart)props).Values[start_ticks] = startvalue;

                startvalue += rand.Next(-10, 10);
                // A value that leaves the range is pulled back a tenth of the span inside it. For
                // example, with Min 0 and Max 100, going over 100 sets the value to 90, and going
                // under 0 sets it to 10.
                if (startvalue > props.MaxValue)
                    startvalue = props.MaxValue - (props.MaxValue -  props.MinValue) / 10;

                if (startvalue < props.MinValue)
                    startvalue = props.MinValue + (props.MaxValue - props.MinValue) / 10;

                // The step back in time per point depends on the scaling, and any other scaling
                // leaves every point at the same timestamp. Each later point then replaces the
                // value stored at that timestamp.
                if (Scaling == ChartScaling.SECONDS)
                    start_ticks -= 1000 * 50;
                else if (Scaling == ChartScaling.MINUTES)
                    start_ticks -= 1000 * 1;
                else if (Scaling == ChartScaling.HOURS)
                    start_ticks -= 25;
            }
        }

      
    }

    #region Class SCValuePoint
    /// <summary>
    /// Value Point object.
    /// </summary>
    public class SCValuePoint
    {
        /// <summary>
        /// The time stamp is stored as a long, and the value is stored as a float.
        /// </summary>
        public long Time;
        public float Value;

        public SCValuePoint(long time, float value)
        {
            this.Time = time;
            this.Value = value;
        }
    }
    #endregion
}
