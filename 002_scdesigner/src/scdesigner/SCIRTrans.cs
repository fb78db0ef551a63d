/*
 * Defines four IRTrans send events as static SCEvent templates, each with an ASCII command pattern
 * whose placeholder tokens match the names of its SCParameters. The two device-database commands
 * take a remote, a command and an LED choice defaulting to "B". The two CCF commands take a single
 * hex string. The constructor calls UpdateNode, which rebuilds EventCollection in a fixed order
 * and sets the object types and triggers each event accepts. Because the events are static, every
 * UpdateNode call sets those lists again on instances shared by all SCIRTrans objects.
 */
using System;
using System.Text;

namespace scdesigner
{
	public class SCIRTrans
	{
		public SCEvent[] EventCollection = new SCEvent[] {};

		public SCIRTrans()
		{
			UpdateNode();
		}

		public void UpdateNode()
		{
			// Reset first so that calling UpdateNode again does not append duplicate entries.
			EventCollection = new SCEvent[] {};
			// Static fields are initialized before the first instance is built, so these
			// references are already set when the constructor runs.
			EventCollection = SCDesigner.add(EventCollection, SendIRCommand);
			EventCollection = SCDesigner.add(EventCollection, SendIRCommandRepeat);
			// The CCF variants follow the database commands in the collection.
			EventCollection = SCDesigner.add(EventCollection, SendIRCCFCommand);
			EventCollection = SCDesigner.add(EventCollection, SendIRCCFCommandRepeat);

			// All four events accept the same three object types.
			SendIRCommand.AllowedObjectTypes = new ObjectType[] {ObjectType.Button, ObjectType.Label, ObjectType.Image};
			SendIRCommandRepeat.AllowedObjectTypes = new ObjectType[] {ObjectType.Button, ObjectType.Label, ObjectType.Image};
			SendIRCCFCommand.AllowedObjectTypes = new ObjectType[] {ObjectType.Button, ObjectType.Label, ObjectType.Image};
			SendIRCCFCommandRepeat.AllowedObjectTypes = new ObjectType[] {ObjectType.Button, ObjectType.Label, ObjectType.Image};

			// All four events also accept the same nine triggers; changing one list does not
			// change the others, because each is a separate array.
			SendIRCommand.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
			SendIRCommandRepeat.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
			SendIRCCFCommand.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
			SendIRCCFCommandRepeat.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnExit, EventTrigger.OnHoldDown, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer };
		}

		// IRTrans events

		/// <summary>
		/// Send an IR Command from the device database
		/// </summary>
		public static SCEvent SendIRCommand = new SCEvent("SendIRCommand",
			"Schickt einen IR Befehl aus der Gerätedatenbank",
			System.Text.Encoding.ASCII.GetBytes("snd rrr,ccc,lll"),
			0,
			new SCParameter[] {
							new SCParameter("rrr", "Remote", "", ParameterType.String, -255, -255),
							new SCParameter("ccc", "Command", "", ParameterType.String, -255, -255),
							new SCParameter("lll", "LED (I=internal, E=external, B=both)", "B", ParameterType.String, -255, -255)
						},EventType.Send);

		/// <summary>
		/// Send an IR Repeat Command from the device database
		/// </summary>
		public static SCEvent SendIRCommandRepeat = new SCEvent("SendIRCommandRepeat",
			"Schickt einen IR (Wiederholungs-)Befehl aus der Gerätedatenbank",
			System.Text.Encoding.ASCII.GetBytes("sndr rrr,ccc,lll"),
			0,
			new SCParameter[] {
							new SCParameter("rrr", "Remote", "", ParameterType.String, -255, -255),
							new SCParameter("ccc", "Command", "", ParameterType.String, -255, -255),
							new SCParameter("lll", "LED (I=internal, E=external, B=both)", "B", ParameterType.String, -255, -255)
						},EventType.Send);

		/// <summary>
		/// Send a CCF Command
		/// </summary>
		public static SCEvent SendIRCCFCommand = new SCEvent("SendIRCCFCommand",
			"Schickt einen CCF-Befehl",
			System.Text.Encoding.ASCII.GetBytes("sndccf ccc"),
			0,
			new SCParameter[] {
							new SCParameter("ccc", "CCF HEX-String", "", ParameterType.String, -255, -255)
						},EventType.Send);

		/// <summary>
		/// Send a CCF Repeat Command
		/// </summary>
		public static SCEvent SendIRCCFCommandRepeat = new SCEvent("SendIRCCFCommandRepeat",
			"Schickt einen CCF-(Wiederholungs-)Befehl",
			System.Text.Encoding.ASCII.GetBytes("sndccfr ccc"),
			0,
			new SCParameter[] {
							new SCParameter("ccc", "CCF HEX-String", "", ParameterType.String, -255, -255)
						},EventType.Send);
	}
}
