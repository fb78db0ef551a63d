/*
 * Describes the SCNetModule device as a catalogue of five events whose byte templates carry
 * channel, value and fade-time tokens. The events are static, so every instance shares them. The
 * constructor calls UpdateNode to list them in EventCollection and set which object types and
 * triggers each one accepts. It then calls UpdateDescription to fill their descriptions from the
 * SCDesigner.RM resources. Because the events are shared, rerunning either method on any instance
 * changes them for all instances.
 */
using System;
using System.Text;
using System.Net.Sockets;

namespace scdesigner
{
    /// <summary>
    /// This class defines a SCNetModule device
    /// </summary>
    public class SCNetModule
    {
        /// <summary>
        /// Events offered by this device, rebuilt by UpdateNode; it starts as an empty array rather
        /// than null.
        /// </summary>
        public SCEvent[] EventCollection = new SCEvent[0];

        public SCNetModule()
        {
            UpdateNode();
            UpdateDescription();
        }

        public void UpdateNode()
        {
            // Starting from an empty array makes a repeated call rebuild the list rather than grow
            // it; entries are added in alphabetical order of name.
            EventCollection = new SCEvent[0];

            EventCollection = SCDesigner.add(EventCollection, OutputChannelDecrement);
            EventCollection = SCDesigner.add(EventCollection, OutputChannelFade);
            EventCollection = SCDesigner.add(EventCollection, OutputChannelIncrement);
            EventCollection = SCDesigner.add(EventCollection, OutputChannelLink);
            EventCollection = SCDesigner.add(EventCollection, OutputChannelSet);

            // Link is the only event limited to the two fader types; the other four accept
            // buttons, images and labels.
            OutputChannelDecrement.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            OutputChannelFade.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            OutputChannelIncrement.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            OutputChannelLink.AllowedObjectTypes = new ObjectType[] { ObjectType.FaderHorizontal, ObjectType.FaderVertical };
            OutputChannelSet.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };

            OutputChannelDecrement.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            OutputChannelFade.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            OutputChannelIncrement.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
            // Link fires only on OnChange, while the other four share one list of nine triggers.
            OutputChannelLink.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            OutputChannelSet.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
        }

        public void UpdateDescription()
        {
            // Each description is read from the resources using the event's own name as the key.
            OutputChannelDecrement.Description = SCDesigner.RM.GetString("OutputChannelDecrement");
            OutputChannelFade.Description = SCDesigner.RM.GetString("OutputChannelFade");
            OutputChannelIncrement.Description = SCDesigner.RM.GetString("OutputChannelIncrement");
            OutputChannelLink.Description = SCDesigner.RM.GetString("OutputChannelLink");
            OutputChannelSet.Description = SCDesigner.RM.GetString("OutputChannelSet");
        }

        #region " ---------- EVENTS ---------- "

        /// <summary>
        /// The parameters name the template tokens ccc and xxx (plus ttt for Fade), with ranges
        /// 1-512 for the channel and 0-255 for the value. For example, Set with ccc 5 and xxx 200
        /// becomes aN0.5:200# once ProcessValue replaces the tokens.
        /// </summary>
        public static SCEvent OutputChannelSet = new SCEvent("OutputChannelSet", "", Encoding.ASCII.GetBytes("aN0.ccc:xxx#"), 0, new SCParameter[] { new SCParameter("ccc", "Channel (1-512)", 1, ParameterType.String, 1, 512), new SCParameter("xxx", "Value (0-255)", 0, ParameterType.String, 0, 255) }, EventType.Send);
        public static SCEvent OutputChannelIncrement = new SCEvent("OutputChannelIncrement", "", Encoding.ASCII.GetBytes("aN0.ccc+xxx#"), 0, new SCParameter[] { new SCParameter("ccc", "Channel (1-512)", 1, ParameterType.String, 1, 512), new SCParameter("xxx", "Value (0-255)", 0, ParameterType.String, 0, 255) }, EventType.Send);
        public static SCEvent OutputChannelDecrement = new SCEvent("OutputChannelDecrement", "", Encoding.ASCII.GetBytes("aN0.ccc-xxx#"), 0, new SCParameter[] { new SCParameter("ccc", "Channel (1-512)", 1, ParameterType.String, 1, 512), new SCParameter("xxx", "Value (0-255)", 0, ParameterType.String, 0, 255) }, EventType.Send);
        /// <summary>
        /// Fade adds a third token, ttt, counted in tenths of a second, so 25 stands for 2.5 s,
        /// within 0-999.
        /// </summary>
        public static SCEvent OutputChannelFade = new SCEvent("OutputChannelFade", "", Encoding.ASCII.GetBytes("aN0.ccc<xxx.ttt#"), 0, new SCParameter[] { new SCParameter("ccc", "Channel (1-512)", 1, ParameterType.String, 1, 512), new SCParameter("xxx", "Value (0-255)", 0, ParameterType.String, 0, 255), new SCParameter("ttt", "Time x 0.1s (0-999)", 0, ParameterType.String, 0, 999) }, EventType.Send);
        /// <summary>
        /// Link uses the same template as Set but is an EventType.Link event. Its xxx parameter
        /// carries "[Value]", and ProcessValue fills any parameter whose Label is "[Value]" with
        /// the caller's ObjectValue.
        /// </summary>
        public static SCEvent OutputChannelLink = new SCEvent("OutputChannelLink", "", Encoding.ASCII.GetBytes("aN0.ccc:xxx#"), 0, new SCParameter[] { new SCParameter("ccc", "Channel (1-512)", 1, ParameterType.String, 1, 512), new SCParameter("xxx", "[Value]", 0, ParameterType.String, 0, 255) }, EventType.Link, 0, 255);
        

        #endregion
    }
}
