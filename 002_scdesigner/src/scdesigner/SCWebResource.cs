/*
 * Declares three web events. GetImage and GetText are EventType.Get events with URL, update
 * interval and alternate-text parameters, limited to images and textfields respectively and to the
 * OnChange trigger. SendHTTPRequest is a Send event with only a URL, open to buttons, labels and
 * images. The constructor calls UpdateNode, which lists these shared static events in
 * EventCollection and sets those limits on them.
 */
using System;
using System.Text;

namespace scdesigner
{
    public class SCWebResource
    {
        public SCEvent[] EventCollection = new SCEvent[0];

        public SCWebResource()
        {
            UpdateNode();
        }

        public void UpdateNode()
        {
            // The list is reset before adding so repeated calls rebuild it; changes to the static
            // events affect every instance.
            EventCollection = new SCEvent[0];

            EventCollection = SCDesigner.add(EventCollection, GetImage);
            EventCollection = SCDesigner.add(EventCollection, GetText);
            EventCollection = SCDesigner.add(EventCollection, SendHTTPRequest);

            GetImage.AllowedObjectTypes = new ObjectType[] { ObjectType.Image };
            GetText.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield };
            SendHTTPRequest.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Label, ObjectType.Image };

            GetImage.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange};
            GetText.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange};
            SendHTTPRequest.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
        }


        #region " ---------- EVENTS ---------- "

        /// <summary>
        /// The template text holds the xxx and zzz tokens but not yyy, so text substitution fills
        /// the URL and the alternate text while the interval stays a parameter only.
        /// </summary>
        public static SCEvent GetImage = new SCEvent("GetImage", "", System.Text.Encoding.Default.GetBytes("GetImage xxx zzz"), 0, new SCParameter[] { new SCParameter("xxx", "URL", "", ParameterType.String, -255, -255), new SCParameter("yyy", "Update Interval (sec)", "", ParameterType.Decimal, 1, 32767), new SCParameter("zzz", "Alternate Text", "", ParameterType.String, -255, -255) }, EventType.Get);
        public static SCEvent GetText = new SCEvent("GetText", "", System.Text.Encoding.Default.GetBytes("GetText xxx zzz"), 0, new SCParameter[] { new SCParameter("xxx", "URL", "", ParameterType.String, -255, -255), new SCParameter("yyy", "Update Interval (sec)", "", ParameterType.Decimal, 1, 32767), new SCParameter("zzz", "Alternate Text", "", ParameterType.String, -255, -255) }, EventType.Get);
        public static SCEvent SendHTTPRequest = new SCEvent("SendHTTPRequest", "", System.Text.Encoding.Default.GetBytes("SendHTTPRequest xxx"), 0, new SCParameter[] { new SCParameter("xxx", "URL", "", ParameterType.String, -255, -255) }, EventType.Send);
        

        #endregion
    }
}
