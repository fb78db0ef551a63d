/*
 * Describes the events a DMX LAN node offers. The event templates are static and built once by the
 * static constructor. Each instance then builds its own EventCollection from those templates.
 * Because the templates are shared, the ModifyValue change made by every constructor applies to
 * all instances.
 */
using System;
using System.Windows.Forms;

namespace scdesigner
{
	// ==================================================================
	// SCLANDMX5125inout class.
	// This is a LAN node.
	// ==================================================================

    public class SCLANDMX5125inout
    {
        public SCEvent[] EventCollection = new SCEvent[] { };
        public static SCEvent SetChannelValue, SetSingleChannelValue, GetChannelValue, StartDMXIn, StopDMXIn;

        public SCLANDMX5125inout()
        {
            UpdateNode();
            UpdateDescriptions();
            UpdateModifyValue();
        }

        private void UpdateModifyValue()
        {
            // The change is made on the shared static events, so it affects every instance.
            SetChannelValue.Parameter[0].ModifyValue = -1;
            GetChannelValue.Parameter[0].ModifyValue = -1;
        }

        public void UpdateNode()
        {
            // The collection is rebuilt from an empty array, so calling this again does not add
            // duplicates.
            EventCollection = new SCEvent[] { };    
            EventCollection = SCDesigner.add( EventCollection, GetChannelValue );
            EventCollection = SCDesigner.add(EventCollection, SetChannelValue);
            EventCollection = SCDesigner.add(EventCollection, SetSingleChannelValue);
        }

        public void UpdateDescriptions()
        {
        }

		static SCLANDMX5125inout()
        {
            // The templates start with command bytes 255 (set), 171 (single set) and 254 (get).
            // Channel parameters allow 0 to 512 and value parameters 0 to 255.
            SetChannelValue = new SCEvent("SetChannelValue", "", new byte[] { 255, 0, 0, 0 }, 0, new SCParameter[] { new SCParameter(2, "Channel", 0, ParameterType.Byte, 0, 512), new SCParameter(3, "Value", 0, ParameterType.Byte, 0, 255) }, EventType.Send, 0, 255);
            SetSingleChannelValue = new SCEvent("SetSingleChannelValue", "", new byte[] { 171, 0, 0, 0, 1, 1 }, 0, new SCParameter[] { new SCParameter(2, "Channel", 0, ParameterType.Byte, 0, 512), new SCParameter(5, "Value", 0, ParameterType.Byte, 0, 255) }, EventType.Send, 1, 255);
            GetChannelValue = new SCEvent("GetChannelValue", "", new byte[] { 254, 0, 0 }, 0, new SCParameter[] { new SCParameter(2, "Channel", 0, ParameterType.Byte, 0, 512) }, EventType.Send, 0, 255);
            // The start and stop events are each a single command byte, 165 and 167, with no
            // parameters.
            StartDMXIn = new SCEvent("StartDMXIn", "", new byte[] { 165 }, 0, null, EventType.Send);
            StopDMXIn = new SCEvent("StopDMXIn", "", new byte[] { 167 }, 0, null, EventType.Send);
        }
    }//class
}//namespace
