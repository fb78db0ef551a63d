/*
 * A designer web-browser element that keeps its URL, scrollbar and browser-engine settings in a
 * ControlPropertiesWebbrowser object held in the inherited props field. Each property getter casts
 * props to that type and reads from it. Each setter writes only when the new value differs and
 * then raises the base change event, so assigning an unchanged value produces no event. An element
 * is built either from a size and location, which creates fresh properties, or around an existing
 * properties object.
 */
using System;
using System.Runtime.Serialization;
using SCDesigner.App;
using SharedLibrary.Code.Properties;
using System.Windows.Forms;
using System.Drawing;

using System.Net;

namespace SCDesigner.App.SCControls
{
    [Serializable()]
    public class SCWebBrowser : SCObject
    {
        /// <summary>
        /// The 100 by 100 size is shared by the parameterless constructor and the DefaultSize
        /// override.
        /// </summary>
        private static System.Drawing.Size DEFAULT_SIZE = new System.Drawing.Size(100, 100);

        public SCWebBrowser()
            : this(DEFAULT_SIZE.Width, DEFAULT_SIZE.Height, 0, 0)
        {
        }

        public SCWebBrowser(int width, int height, int x, int y)
        {
            this.props = new ControlPropertiesWebbrowser(width, height, x, y);
            this.Properties.RealSize = new Size(width, height);
            this.Properties.RealLocation = new Point(x, y);
            // A distinct name is assigned only while a project is open; otherwise Name keeps
            // whatever the base class gives it.
            if (Program.CurrentProject != null)
                this.Name = Program.CurrentProject.CreateDistinctObjectName(Program.CurrentProject.CreatePrefix(ObjectType.WebBrowser),true);
        }

        public SCWebBrowser(ControlPropertiesWebbrowser props)
        {
            // The given object is kept as is; RealSize, RealLocation and Name are not set here.
            this.props = props;
        }

        protected SCWebBrowser(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Serialization adds nothing beyond what the base class writes.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
        }

        public string Url
        {
            get
            {
                return ((ControlPropertiesWebbrowser)this.props).Url;

            }
            set
            {
                // The comparison keeps repeated assignments of the same URL from raising change
                // events.
                if (((ControlPropertiesWebbrowser)this.props).Url != value)
                {
                    ((ControlPropertiesWebbrowser)this.props).Url = value;

                    this.CallChangedEvent(false);
                }
            }
        }

        public bool ShowScrollbars
        {
            get
            {
                return ((ControlPropertiesWebbrowser)this.props).ShowScrollbars;

            }
            set
            {
                if (((ControlPropertiesWebbrowser)this.props).ShowScrollbars != value)
                {
                    ((ControlPropertiesWebbrowser)this.props).ShowScrollbars = value;

                    this.CallChangedEvent(false);
                }
            }
        }

        public bool IsFirefoxBrowser
        {
            get
            {
                return ((ControlPropertiesWebbrowser)this.props).IsFirefoxBrowser;

            }
            set
            {
                if (((ControlPropertiesWebbrowser)this.props).IsFirefoxBrowser != value)
                {
                    ((ControlPropertiesWebbrowser)this.props).IsFirefoxBrowser = value;

                    this.CallChangedEvent(false);
                }
            }
        }

        protected override Size DefaultSize
        {
            get { return DEFAULT_SIZE; }
        }

        /// <summary>
        /// Returns true only when the response status is 200 OK. A URL that does not yield an
        /// HttpWebRequest, a failed connection, or an error status all end in the catch and return
        /// false.
        /// </summary>
        private static bool IsUrlAvailable(string url)
        {
            try
            {
                //creating the HttpWebRequest
                HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    if (response.StatusCode == HttpStatusCode.OK)
                        return true;
                }
            }
            catch (Exception)
            {
                //whatever exception, you just say that the URL cant be accesed
            }
            return false;
        }
    }
}
