/*
 * Gives a user device a single send event, ASCIIOut, shared statically across instances and placed
 * in EventCollection by the constructor.
 */
using System;
using System.Text;
using System.Management;
using System.Data;

namespace scdesigner
{
    public class SCUserDevice
    {
        public static SCEvent ASCIIOut = new SCEvent("ASCIIOut", "Gibt eine Zeichenkette an das Gerät aus", System.Text.Encoding.ASCII.GetBytes("xxx"), 0, new SCParameter[1]{new SCParameter("xxx", "Zeichenkette", "", ParameterType.String, -255, -255)}, EventType.Send);
        public SCEvent[] EventCollection = new SCEvent[0];

	    public SCUserDevice()
		{
            UpdateNode();
        }

        public void UpdateNode()
        {
            // Resetting before adding keeps repeated calls from accumulating copies of ASCIIOut.
            EventCollection = new SCEvent[0];
            EventCollection = SCDesigner.add(EventCollection, SCUserDevice.ASCIIOut);
        }
	}
}
