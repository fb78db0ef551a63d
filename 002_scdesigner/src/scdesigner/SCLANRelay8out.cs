/*
 * Describes the events an eight-relay LAN node offers, built from static templates created once.
 * Each constructor rebuilds the instance's EventCollection and sets which object types and
 * triggers each event accepts. The templates are shared, so these settings apply to all instances,
 * and every new instance sets them again. GetChannelValue feeds system variables or text fields on
 * OnChange. SetChannelValue and UpdateAllChannels attach to buttons, images and labels for user,
 * load, exit and timer triggers.
 */
using System;

namespace scdesigner
{
	// ==================================================================
	// SCLANRelay8out class.
	// This is a LAN node.
	// ==================================================================

    public class SCLANRelay8out
    {
        public SCEvent[] EventCollection = new SCEvent[] { };
        public static SCEvent SetChannelValue, GetChannelValue, UpdateAllChannels;

        public SCLANRelay8out()
        {
            UpdateNode();
            UpdateDescriptions();
            // ModifyValue is set on the shared Relay parameter of both events, so every instance
            // sees it.
            GetChannelValue.Parameter[0].ModifyValue = -1;
            SetChannelValue.Parameter[0].ModifyValue = -1;
        }

        public void UpdateNode()
        {
            // Rebuilt from an empty array, so repeated calls do not add duplicates.
            EventCollection = new SCEvent[] { };
            EventCollection = SCDesigner.add(EventCollection, GetChannelValue);
            EventCollection = SCDesigner.add(EventCollection, SetChannelValue);
            EventCollection = SCDesigner.add(EventCollection, UpdateAllChannels);
            GetChannelValue.AllowedObjectTypes = new ObjectType[] { ObjectType.SystemVariable, ObjectType.Textfield };
            SetChannelValue.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            UpdateAllChannels.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            GetChannelValue.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            UpdateAllChannels.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
            SetChannelValue.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
        }

        public void UpdateDescriptions()
        {
        }

		static SCLANRelay8out()
        {
            // The relay parameter allows 1 to 8 and the value 0 to 1. Command bytes are 165 (set)
            // and 162 (get). {160, 0} for update is the same message
            // SCDeviceProtocolSCLan.AutoUpdate sends as its poll.
            SetChannelValue = new SCEvent("SetChannelValue", "", new byte[] { 165, 0, 0, 0 }, 0, new SCParameter[] { new SCParameter(2, "Relay", 0, ParameterType.Byte, 1, 8), new SCParameter(3, "Value", 0, ParameterType.Byte, 0, 1) }, EventType.Send);
            GetChannelValue = new SCEvent("GetChannelValue", "", new byte[] { 162, 0, 0 }, 0, new SCParameter[] { new SCParameter(2, "Relay", 0, ParameterType.Byte, 1, 8) }, EventType.Send);
            UpdateAllChannels = new SCEvent("UpdateAllChannels", "", new byte[] { 160, 0 }, 0, null, EventType.Send);
        }
    }//class
}//namespace
