/*
 * Wraps a WinForms WebBrowser as a designer object. In designer mode OnPaint hides the browser and
 * paints the object's name on white, and in view mode it places the browser inside a 1-pixel
 * border and shows it. Both constructors call Initialize to build the browser, the list entry and
 * the property list, and the serialization constructor then overwrites these with restored values,
 * including the property list. The public handlers forward to the browser and swallow any
 * exception, and each paint reads ShowScrollbars from the property list.
 */
using System;
using System.Runtime.Serialization;
using System.Drawing.Imaging;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace scdesigner
{
	/// <summary>
	/// Zusammenfassung für SCWebBrowser.
	/// </summary>
	[Serializable()]
	public class SCWebBrowser:SCObject
	{
        private WebBrowser Browser;

        public delegate void SetURL(string url);
        /// <summary>
        /// Bound to SetURLMethod by Initialize.
        /// </summary>
        public SetURL SetURLDelegate;

        /// <summary>
        /// Initialize runs first, so the list item it builds takes Width and Height from before the
        /// size below is set.
        /// </summary>
        public SCWebBrowser(int width, int height, int x, int y)
            : base()
        {
            this.Initialize();
            this.Size = new Size(width, height);
            this.Location = new Point(x, y);
        }

        /// <summary>
        /// Each GetValue outside a try throws SerializationException when its key is missing, and
        /// the try blocks make AppearanceImages, AllowDelete and the visibility values optional.
        /// Some keys differ from the member names: PositionLocked fills PositionAndSizeLocked, and
        /// AllowDelete fills AllowManipulation.
        /// </summary>
        public SCWebBrowser(SerializationInfo info, StreamingContext ctxt)
            : base()
        {
            this.Initialize();
            this.Size = (Size)info.GetValue("Size", typeof(Size));
            this.Location = (Point)info.GetValue("Location", typeof(Point));
            this.Text = (String)info.GetValue("Text", typeof(String));
            this.ForeColor = (Color)info.GetValue("ForeColor", typeof(Color));
            this.BackColor = (Color)info.GetValue("BackColor", typeof(Color));
            this.Name = (String)info.GetValue("Name", typeof(String));
            this.Font = (Font)info.GetValue("Font", typeof(Font));
            this.events = (SCEvent[])info.GetValue("Events", typeof(SCEvent[]));
            this.MinValue = (int)info.GetValue("MinValue", typeof(int));
            this.MaxValue = (int)info.GetValue("MaxValue", typeof(int));
            this.Template = (SCObjectTemplate)info.GetValue("Template", typeof(SCObjectTemplate));
            this.Id = (int)info.GetValue("Id", typeof(int));
            this.UpdateInterval = (int)info.GetValue("UpdateInterval", typeof(int));
            this.PositionAndSizeLocked = (bool)info.GetValue("PositionLocked", typeof(bool));
            
            try
            {
                // Images are regenerated only when a non-empty array is stored; if the key is
                // missing, AppearanceImages stays as Initialize left it.
                this.AppearanceImages = (Image[])info.GetValue("AppearanceImages", typeof(Image[]));
                if (this.AppearanceImages.Length > 0)
                {
                    SCDesigner.GraphicsGenerator.InitializeAppearanceImages(this);
                }
            }
            catch(Exception) { }
            // This replaces the list that Initialize built, including the appended ShowScrollbars
            // entry, so a stored list may lack a fourth entry; the ShowScrollbars getter allows
            // for that.
            this.Properties = (SCObjectProperty[])info.GetValue("Properties", typeof(SCObjectProperty[]));
            this.RepeatTimerInterval = (int)info.GetValue("RepeatTimerInterval", typeof(int));
            this.RepeatTimer.Interval = this.RepeatTimerInterval;
            this.RemoteIndex = (int)info.GetValue("RemoteIndex", typeof(int));
            this.innerEnabled = (bool)info.GetValue("Enabled", typeof(bool));
            // The mode is read as an int and cast to the enum.
            this.ObjectEventLinkMode = (ObjectEventLinkMode)info.GetValue("ObjectEventLinkMode", typeof(int));
            try
            {
                // If the AllowDelete key is missing, AllowManipulation defaults to true.
                this.AllowManipulation = (bool)info.GetValue("AllowDelete", typeof(bool));
            }
            catch (Exception) { this.AllowManipulation = true; }
            try
            {
                // If one of these three keys is missing, the values read before it keep what was
                // restored and the rest are left unchanged.
                this.VisibilityConditionOperator = (int)info.GetValue("VisibilityConditionOperator", typeof(int));
                this.VisibilityConditionValue1 = (string)info.GetValue("VisibilityConditionValue1", typeof(string));
                this.VisibilityConditionValue2 = (string)info.GetValue("VisibilityConditionValue2", typeof(string));
            }
            catch (Exception) { }
            // Runs again here because Initialize ran before Template and the other values were
            // restored.
            SCDesigner.GraphicsGenerator.InitializeTemplate(this);
        }
        private void Initialize()
        {
            this.BackColor = Color.Transparent;
            this.Browser = new WebBrowser();
            this.Controls.Add(this.Browser);
            this.SetURLDelegate = new SetURL(this.SetURLMethod);
            this.ListViewItem = new System.Windows.Forms.ListViewItem(new string[]{this.Name,this.Text,"","",this.Width+"",this.Height+""}, (int)SCDesignerItemImages.WebBrowser);
            this.Type = ObjectType.WebBrowser;
            this.DefaultSize = SCObject.DEFAULT_SIZE_WEBCLIENT;
            // Name, Text and Font are locked, and a settable ShowScrollbars entry with a starting
            // value of 1 is appended; the ShowScrollbars property reads it at index 3.
            this.Properties[(int)SCObjectPropertyType.Name].IsSetable = false; 
			this.Properties[(int)SCObjectPropertyType.Text].IsSetable = false; 
			this.Properties[(int)SCObjectPropertyType.Font].IsSetable = false;
            this.Properties = SCDesigner.add(this.Properties, new SCObjectProperty("ShowScrollbars",(int)1,(int)SCObjectPropertyType.ShowScrollbars));
            this.Properties[this.Properties.Length - 1].IsSetable = true;
           

            SCDesigner.GraphicsGenerator.InitializeAppearanceImages(this);
            SCDesigner.GraphicsGenerator.InitializeTemplate(this);
        }
        public bool ShowScrollbars
        {
            get 
            {
                // With 3 or fewer entries there is no stored value, so scrollbars count as shown;
                // otherwise only the value 1 means shown.
                return (this.Properties.Length <= 3 || ((int)this.Properties[3].Value == 1)); 
            }
            // Stores 1 or 0 at index 3 and repaints, and OnPaint then copies the value to the
            // browser.
            set 
            {
                if (value == true)
                {
                    this.Properties[3].Value = 1;
                }
                else
                {
                    this.Properties[3].Value = 0;
                }
                this.Invalidate();
            }
        }
        /// <summary>
        /// A string that Uri cannot parse, such as one with no scheme, throws; the exception is
        /// ignored and the current page stays.
        /// </summary>
        public void SetURLMethod(string url)
        {
            try
            {
                Browser.Url = new System.Uri(url);
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Has an event-handler signature so it can be attached to events; errors from the browser
        /// are swallowed.
        /// </summary>
        public void BrowseForward(object o, EventArgs e)
        {
            try
            {
                Browser.GoForward();
            }
            catch (Exception) { }
        }
        public void BrowseBack(object o, EventArgs e)
        {
            try
            {
                Browser.GoBack();
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Clears the page to about:blank whenever a connection starts, before the base handling
        /// runs.
        /// </summary>
        public override void OnConnectionStart()
        {
            Browser.Url = new Uri("about:blank");
            base.OnConnectionStart();
        }
        public void Stop(object o, EventArgs e)
        {
            try
            {
                Browser.Stop();
            }
            catch (Exception) { }
        }
        /// <summary>
        /// An overload alongside Control.Refresh(); this one reloads the page rather than
        /// repainting.
        /// </summary>
        public void Refresh(object o, EventArgs e)
        {
            try
            {
                Browser.Refresh();
            }
            catch (Exception) { }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Scrollbar state is reapplied on every paint, so a ShowScrollbars change takes effect
            // once Invalidate causes a repaint.
            Browser.ScrollBarsEnabled = ShowScrollbars;
            this.Enabled = Enabled;
            // Designer mode shows a placeholder instead of live content.
            if (ParentMode == DesignerMode.Designer)
            {
                if (Browser.Visible == true)
                {
                    Browser.Hide();
                }
                e.Graphics.Clear(Color.White);
                using (Font f = new Font("Arial",10f,FontStyle.Regular))
                {
                    using (SolidBrush b = new SolidBrush(Color.Black))
                    {
                        StringFormat sf = new StringFormat();
                        sf.Alignment = StringAlignment.Center;
                        sf.LineAlignment = StringAlignment.Center;
						e.Graphics.DrawString(this.Name, f, b, new RectangleF(0, 0, Width, Height), sf);
                    }
                }
            }
            else if(ParentMode == DesignerMode.View && Browser.Visible == false)
            {
                    
                // Runs only while the browser is hidden, so the layout happens once each time the
                // object enters view mode. A 300 by 200 object gets the browser at (1,1) with size
                // 298 by 198, which leaves a 1-pixel edge for DrawFrames.
                this.Browser.Dock = DockStyle.None;   
                this.Browser.Location = new Point (1,1);
                this.Browser.Size = new Size(Width-2,Height-2);
                Browser.BringToFront();
                Browser.Show();
            }
            DrawFrames(e.Graphics);
        }
    }
}
