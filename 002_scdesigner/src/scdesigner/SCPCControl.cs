/*
 * Declares one static SCEvent with a single index parameter and adds it to EventCollection. It
 * limits the event to buttons, labels and images on nine triggers, among them OnSpecialValue,
 * which neither of the other two classes here uses.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace scdesigner {
	public class SCPCControl {
		public static SCEvent PcTriggerExecute = new SCEvent("PcTriggerExecute", "", new byte[]{0x2E, 0x00, 0x00, 0x00, 0x00}, 0, new SCParameter[]{new SCParameter(2, "Index (0-250)", (int)0, ParameterType.Byte, 0, 250)}, EventType.Send);		
		
		public SCEvent[] EventCollection = new SCEvent[0];
		
		public SCPCControl() {
			UpdateNode();
		}
		
		public void UpdateNode() {
			EventCollection = new SCEvent[0];
			EventCollection = SCDesigner.add(EventCollection, PcTriggerExecute);
	
			// This writes to the static descriptor, so each UpdateNode call resets it for every
			// instance.
			PcTriggerExecute.AllowedObjectTypes = new ObjectType[]{
				ObjectType.Button ,
ObjectType.Label ,
ObjectType.Image  
			};
			
			PcTriggerExecute.AllowedTriggerTypes = new EventTrigger[]{
				EventTrigger.OnButtonDown ,
EventTrigger.OnButtonUp ,
EventTrigger.OnClick ,
EventTrigger.OnDoubleClick ,
EventTrigger.OnExit ,
EventTrigger.OnHoldDown ,
EventTrigger.OnLoad ,
EventTrigger.OnSpecialValue ,
EventTrigger.OnTimer 
			};
		}
	}
}
