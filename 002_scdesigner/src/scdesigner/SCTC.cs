/*
 * Defines the touch-control event set from three static SCEvent definitions shared by the whole
 * process. UpdateNode fills a fresh EventCollection with ButtonExecute and MacroFunctionExecute,
 * in that order, and sets the object types and triggers each one accepts. The constructor calls
 * UpdateNode and then UpdateDescriptions.
 */
using System;

namespace scdesigner
{
	public class SCTC
	{
		/// <summary>
		/// The array belongs to each instance, but its elements are the static events, so every
		/// instance holds the same SCEvent objects.
		/// </summary>
		public SCEvent[] EventCollection = new SCEvent[0];
		/// <summary>
		/// Built once per process, so a change made through any SCTC instance, such as in
		/// UpdateNode, is seen by all of them.
		/// </summary>
		public static SCEvent MacroFunctionExecute = new SCEvent("ExecuteMacroFunction", "", new Byte[] { (0x29 + 0x05), 0, 0, 0, 0 }, 0, new SCParameter[] { new SCParameter(2, "Function RI", (int)0, ParameterType.Byte, 0, 255), }, EventType.Send);
		public static SCEvent ButtonExecute = new SCEvent("ButtonExecute", "", new Byte[] { (0x4C + 0x05), 0, 0, 0, 0 }, 0, new SCParameter[] { new SCParameter(2, "Button RI", (int)0, ParameterType.Byte, 0, 255), }, EventType.Send);
		public static SCEvent SendFileRequest = new SCEvent("SendFileRequest", "", new Byte[] { (0x4D + 0x05), 0, 0, 0, 0 }, 0, new SCParameter[] { new SCParameter(2, "Filename", (int)0, ParameterType.String, 0, 255), new SCParameter(2, "Path", (int)0, ParameterType.String, 0, 255), }, EventType.Send);
		public SCTC()
		{
			UpdateNode();
			UpdateDescriptions();
		}

		public void UpdateNode()
		{
			// Starting from an empty array keeps repeated calls from adding duplicates.
			EventCollection = new SCEvent[0];
			EventCollection = SCDesigner.add(EventCollection, ButtonExecute);
			EventCollection = SCDesigner.add(EventCollection, MacroFunctionExecute);

			// Assigning these on the static events replaces whatever any earlier call set.
			ButtonExecute.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label, ObjectType.Textfield };
			MacroFunctionExecute.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Image, ObjectType.Label, ObjectType.Textfield };

			ButtonExecute.AllowedTriggerTypes = new EventTrigger[]
				{ 
                                EventTrigger.OnButtonDown,
				EventTrigger.OnButtonUp,
				EventTrigger.OnClick,
				EventTrigger.OnDoubleClick,
				EventTrigger.OnExit,
				EventTrigger.OnHoldDown,
				EventTrigger.OnLoad,
				EventTrigger.OnTimer };

			MacroFunctionExecute.AllowedTriggerTypes = new EventTrigger[]
				{ 
                                EventTrigger.OnButtonDown,
				EventTrigger.OnButtonUp,
				EventTrigger.OnClick,
				EventTrigger.OnDoubleClick,
				EventTrigger.OnExit,
				EventTrigger.OnHoldDown,
				EventTrigger.OnLoad,
				EventTrigger.OnTimer };
		}
		public void UpdateDescriptions()
		{
		}
	}


}
