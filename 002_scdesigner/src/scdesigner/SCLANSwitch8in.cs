/*
 * Describes the events an eight-input LAN node offers; the node is only read, never set.
 * GetChannelValue reads one input, 1 to 8, into system variables or text fields on OnChange.
 * UpdateAllChannels, attached to buttons, images or labels, asks for all inputs. The templates are
 * static, so the settings made by each constructor apply to every instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace scdesigner
{
	// ==================================================================
	// SCLANSwitch8in class.
	// This is a LAN node.
	// ==================================================================
    public class SCLANSwitch8in
    {
        public SCEvent[] EventCollection = new SCEvent[] {};
        public static SCEvent GetChannelValue, UpdateAllChannels;

        public SCLANSwitch8in()
        {
            UpdateNode( );
            UpdateDescriptions( );
            // Set on the shared Input parameter, so it applies to every instance.
            GetChannelValue.Parameter[0].ModifyValue = -1;
        }

	    public void UpdateNode( )
	    {
            // Rebuilt from an empty array, so repeated calls do not add duplicates.
            EventCollection = new SCEvent[] {};    
            EventCollection = SCDesigner.add( EventCollection, GetChannelValue );
            EventCollection = SCDesigner.add( EventCollection, UpdateAllChannels );
            GetChannelValue.AllowedObjectTypes = new ObjectType[] { ObjectType.SystemVariable, ObjectType.Textfield };
            UpdateAllChannels.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label };
            GetChannelValue.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange };
            UpdateAllChannels.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnTimer };
        }

        public void UpdateDescriptions()
        {
        }

		static SCLANSwitch8in()
        {
            // Uses the same 162 get and {160, 0} update messages as the relay node, and {160, 0}
            // is also the LAN protocol's poll message.
            GetChannelValue = new SCEvent( "GetChannelValue" , "", new byte[] { 162, 0, 0 } , 0, new SCParameter[] { new SCParameter(2   , "Input" ,0, ParameterType.Byte, 1, 8 ) } , EventType.Send);
            UpdateAllChannels = new SCEvent("UpdateAllChannels", "", new byte[] { 160, 0 }, 0, null, EventType.Send);
        }
    }//class
}//namespace
