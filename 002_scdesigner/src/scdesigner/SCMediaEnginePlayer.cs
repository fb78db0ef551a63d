/*
 * Declares twenty static SCEvent descriptors, adds all of them to EventCollection, and limits
 * which object types and triggers each one may be attached to. The constructor runs UpdateNode and
 * then UpdateDescriptions. UpdateNode writes its restriction arrays onto the static descriptors,
 * so the latest call sets the lists seen by every instance. Eighteen descriptors use
 * EventType.Send and may be attached to Button, Image, Label and Textfield on eight triggers. The
 * two Get descriptors use EventType.Get and respond only to OnChange.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace scdesigner {
	public class SCMediaEnginePlayer {
		/// <summary>
		/// Seventeen descriptors pass null for the parameter array and so declare no parameters;
		/// only the three Content events below declare any.
		/// </summary>
		public static SCEvent Pause = new SCEvent("Pause", "", new byte[]{0x03, 0x00}, 0, null, EventType.Send);		
		public static SCEvent Play = new SCEvent("Play", "", new byte[]{0x05, 0x00}, 0, null, EventType.Send);		
		public static SCEvent Reset = new SCEvent("Reset", "", new byte[]{0x01, 0x00}, 0, null, EventType.Send);
		public static SCEvent SoftwareRestart = new SCEvent("SoftwareRestart", "", new byte[]{0x1B, 0x00}, 0, null, EventType.Send);		
		public static SCEvent SoftwareTerminate = new SCEvent("SoftwareTerminate", "", new byte[]{0x1C, 0x00}, 0, null, EventType.Send);		
		public static SCEvent SchedulerStart = new SCEvent("SchedulerStart", "", new byte[]{0x22, 0x00}, 0, null, EventType.Send);		
		public static SCEvent SchedulerStop = new SCEvent("SchedulerStop", "", new byte[]{0x23, 0x00}, 0, null, EventType.Send);
		public static SCEvent PCReboot = new SCEvent("PCReboot", "", new byte[]{0x1D, 0x00}, 0, null, EventType.Send);		
		public static SCEvent PCLogOff = new SCEvent("PCLogOff", "", new byte[]{0x1E, 0x00}, 0, null, EventType.Send);		
		public static SCEvent PCShutDown = new SCEvent("PCShutDown", "", new byte[]{0x1F, 0x00}, 0, null, EventType.Send);		
		public static SCEvent PCSwitchOff = new SCEvent("PCSwitchOff", "", new byte[]{0x20, 0x00}, 0, null, EventType.Send);		
		public static SCEvent Stop = new SCEvent("Stop", "", new byte[]{0x3C, 0x00}, 0, null, EventType.Send);
		public static SCEvent SoftwareMinimize = new SCEvent("SoftwareMinimize", "", new byte[]{0x44, 0x00}, 0, null, EventType.Send);		
		public static SCEvent SoftwareMaximize = new SCEvent("SoftwareMaximize", "", new byte[]{0x45, 0x00}, 0, null, EventType.Send);		
		public static SCEvent SoftwareRestore = new SCEvent("SoftwareRestore", "", new byte[]{0x46, 0x00}, 0, null, EventType.Send);		
		/// <summary>
		/// These two are the only descriptors built with EventType.Get, and UpdateNode gives them a
		/// narrower, different set of object types and triggers than the Send events.
		/// </summary>
		public static SCEvent GetApplicationStatus = new SCEvent("GetApplicationStatus", "", new byte[]{0x4C, 0x00}, 0, null, EventType.Get);		
		public static SCEvent GetApplicationVersion = new SCEvent("GetApplicationVersion", "", new byte[]{0x56, 0x00}, 0, null, EventType.Get);
		/// <summary>
		/// The three Content events are the only ones here with parameters: each has the same index
		/// parameter, and the two Set variants add a ParameterType.String parameter, labelled URL
		/// or Text.
		/// </summary>
		public static SCEvent ContentSelect = new SCEvent("ContentSelect", "", new byte[]{0x3E, 0x00, 0x00}, 0, new SCParameter[]{new SCParameter(2, "Remote Index (0-250)", (int)1, ParameterType.Byte, 0, 250)}, EventType.Send);		
		public static SCEvent ContentSourceSet = new SCEvent("ContentSourceSet", "", new byte[]{0x5E, 0x00, 0x00, 0x61}, 0, new SCParameter[]{new SCParameter(2, "Remote Index (0-250)", (int)1, ParameterType.Byte, 0, 250),new SCParameter("a", "URL", "", ParameterType.String, -255, -255)}, EventType.Send);		
		public static SCEvent ContentTextSet = new SCEvent("ContentTextSet", "", new byte[]{0x4E, 0x00, 0x00, 0x61}, 0, new SCParameter[]{new SCParameter(2, "Remote Index (0-250)", (int)1, ParameterType.Byte, 0, 250), new SCParameter("a", "Text", "", ParameterType.String, -255, -255)}, EventType.Send);

		/// <summary>
		/// Rebuilt by UpdateNode; the add calls there follow case-insensitive alphabetical order of
		/// the event names.
		/// </summary>
		public SCEvent[] EventCollection = new SCEvent[0];
		
		public SCMediaEnginePlayer() {
			UpdateNode();
			UpdateDescriptions();
		}
		
		public void UpdateNode() {
			// Resetting first means repeated calls rebuild the twenty entries instead of appending
			// duplicates.
			EventCollection = new SCEvent[0];
			EventCollection = SCDesigner.add(EventCollection, ContentSelect);
			EventCollection = SCDesigner.add(EventCollection, ContentSourceSet);
			EventCollection = SCDesigner.add(EventCollection, ContentTextSet);
			EventCollection = SCDesigner.add(EventCollection, GetApplicationStatus);
			EventCollection = SCDesigner.add(EventCollection, GetApplicationVersion);
			EventCollection = SCDesigner.add(EventCollection, Pause);
			EventCollection = SCDesigner.add(EventCollection, PCLogOff);
			EventCollection = SCDesigner.add(EventCollection, PCReboot);
			EventCollection = SCDesigner.add(EventCollection, PCShutDown);
			EventCollection = SCDesigner.add(EventCollection, PCSwitchOff);
			EventCollection = SCDesigner.add(EventCollection, Play);
			EventCollection = SCDesigner.add(EventCollection, Reset);
			EventCollection = SCDesigner.add(EventCollection, SchedulerStart);
			EventCollection = SCDesigner.add(EventCollection, SchedulerStop);
			EventCollection = SCDesigner.add(EventCollection, SoftwareMaximize);
			EventCollection = SCDesigner.add(EventCollection, SoftwareMinimize);
			EventCollection = SCDesigner.add(EventCollection, SoftwareRestart);
			EventCollection = SCDesigner.add(EventCollection, SoftwareRestore);
			EventCollection = SCDesigner.add(EventCollection, SoftwareTerminate);
			EventCollection = SCDesigner.add(EventCollection, Stop);
	
			// Each event receives its own new array, so editing one event's list does not change
			// another's. Apart from the two Get events, every event accepts the same four object
			// types.
			ContentSelect.AllowedObjectTypes = new ObjectType[]{
				ObjectType.Button ,
ObjectType.Image ,
ObjectType.Label ,
ObjectType.Textfield  
			};
			ContentSourceSet.AllowedObjectTypes = new ObjectType[]{
				ObjectType.Button ,
ObjectType.Image ,
ObjectType.Label ,
ObjectType.Textfield  
			};
			ContentTextSet.AllowedObjectTypes = new ObjectType[]{
				ObjectType.Button ,
ObjectType.Image ,
ObjectType.Label ,
ObjectType.Textfield  
			};
			// GetApplicationStatus also accepts SystemVariable, while GetApplicationVersion
			// accepts only Textfield; neither accepts Button, Image or Label.
			GetApplicationStatus.AllowedObjectTypes = new ObjectType[]{
				ObjectType.Textfield ,
ObjectType.SystemVariable  
			};
			GetApplicationVersion.AllowedObjectTypes = new ObjectType[]{
				ObjectType.Textfield  
			};
			Pause.AllowedObjectTypes = new ObjectType[]{
				ObjectType.Button  ,
ObjectType.Image  ,
ObjectType.Label  ,
ObjectType.Textfield  
			};
			PCLogOff.AllowedObjectTypes = new ObjectType[]{
				ObjectType.Button  ,
ObjectType.Image  ,
ObjectType.Label  ,
ObjectType.Textfield  
			};
			PCReboot.AllowedObjectTypes = new ObjectType[]{
				ObjectType.Button  ,
ObjectType.Image  ,
ObjectType.Label  ,
ObjectType.Textfield  
			};
			PCShutDown.AllowedObjectTypes = new ObjectType[]{
				ObjectType.Button  ,
ObjectType.Image  ,
ObjectType.Label  ,
ObjectType.Textfield  
			};
			PCSwitchOff.AllowedObjectTypes = new ObjectType[]{
				ObjectType.Button  ,
ObjectType.Image  ,
ObjectType.Label  ,
ObjectType.Textfield  
			};
			SoftwareMaximize.AllowedObjectTypes = new ObjectType[]{
				ObjectType.Button  ,
ObjectType.Image  ,
ObjectType.Label  ,
ObjectType.Textfield  
			};
			SoftwareMinimize.AllowedObjectTypes = new ObjectType[]{
				ObjectType.Button  ,
ObjectType.Image  ,
ObjectType.Label  ,
ObjectType.Textfield  
			};
			SoftwareRestart.AllowedObjectTypes = new ObjectType[]{
				ObjectType.Button  ,
ObjectType.Image  ,
ObjectType.Label  ,
ObjectType.Textfield  
			};
			SoftwareRestore.AllowedObjectTypes = new ObjectType[]{
				ObjectType.Button  ,
ObjectType.Image  ,
ObjectType.Label  ,
ObjectType.Textfield  
			};
			SoftwareTerminate.AllowedObjectTypes = new ObjectType[]{
				ObjectType.Button  ,
ObjectType.Image  ,
ObjectType.Label  ,
ObjectType.Textfield  
			};
			Play.AllowedObjectTypes = new ObjectType[]{
				ObjectType.Button  ,
ObjectType.Image  ,
ObjectType.Label  ,
ObjectType.Textfield  
			};
			Reset.AllowedObjectTypes = new ObjectType[]{
				ObjectType.Button  ,
ObjectType.Image  ,
ObjectType.Label  ,
ObjectType.Textfield  
			};
			SchedulerStart.AllowedObjectTypes = new ObjectType[]{
				ObjectType.Button  ,
ObjectType.Image  ,
ObjectType.Label  ,
ObjectType.Textfield  
			};
			SchedulerStop.AllowedObjectTypes = new ObjectType[]{
				ObjectType.Button  ,
ObjectType.Image  ,
ObjectType.Label  ,
ObjectType.Textfield  
			};
			Stop.AllowedObjectTypes = new ObjectType[]{
				ObjectType.Button  ,
ObjectType.Image  ,
ObjectType.Label  ,
ObjectType.Textfield  
			};
			// Every Send event gets the same eight triggers. OnChange is left out here, unlike in
			// the SCLogic events, and is used only by the two Get events below.
			ContentSelect.AllowedTriggerTypes = new EventTrigger[]{
				EventTrigger.OnButtonDown ,
EventTrigger.OnButtonUp ,
EventTrigger.OnClick ,
EventTrigger.OnDoubleClick ,
EventTrigger.OnExit ,
EventTrigger.OnHoldDown ,
EventTrigger.OnLoad ,
EventTrigger.OnTimer  
			};
			ContentSourceSet.AllowedTriggerTypes = new EventTrigger[]{
				EventTrigger.OnButtonDown ,
EventTrigger.OnButtonUp ,
EventTrigger.OnClick ,
EventTrigger.OnDoubleClick ,
EventTrigger.OnExit ,
EventTrigger.OnHoldDown ,
EventTrigger.OnLoad ,
EventTrigger.OnTimer  
			};
			ContentTextSet.AllowedTriggerTypes = new EventTrigger[]{
				EventTrigger.OnButtonDown ,
EventTrigger.OnButtonUp ,
EventTrigger.OnClick ,
EventTrigger.OnDoubleClick ,
EventTrigger.OnExit ,
EventTrigger.OnHoldDown ,
EventTrigger.OnLoad ,
EventTrigger.OnTimer  
			};
			// The Get events can be triggered only by OnChange, so they fire when the attached
			// object's value changes rather than on a click or timer.
			GetApplicationStatus.AllowedTriggerTypes = new EventTrigger[]{
				EventTrigger.OnChange  
			};
			GetApplicationVersion.AllowedTriggerTypes = new EventTrigger[]{
				EventTrigger.OnChange  
			};
			Pause.AllowedTriggerTypes = new EventTrigger[]{
				EventTrigger.OnButtonDown  ,
EventTrigger.OnButtonUp  ,
EventTrigger.OnClick  ,
EventTrigger.OnDoubleClick  ,
EventTrigger.OnExit  ,
EventTrigger.OnHoldDown  ,
EventTrigger.OnLoad  ,
EventTrigger.OnTimer  
			};
			PCLogOff.AllowedTriggerTypes = new EventTrigger[]{
				EventTrigger.OnButtonDown  ,
EventTrigger.OnButtonUp  ,
EventTrigger.OnClick  ,
EventTrigger.OnDoubleClick  ,
EventTrigger.OnExit  ,
EventTrigger.OnHoldDown  ,
EventTrigger.OnLoad  ,
EventTrigger.OnTimer  
			};
			PCReboot.AllowedTriggerTypes = new EventTrigger[]{
				EventTrigger.OnButtonDown  ,
EventTrigger.OnButtonUp  ,
EventTrigger.OnClick  ,
EventTrigger.OnDoubleClick  ,
EventTrigger.OnExit  ,
EventTrigger.OnHoldDown  ,
EventTrigger.OnLoad  ,
EventTrigger.OnTimer  
			};
			PCShutDown.AllowedTriggerTypes = new EventTrigger[]{
				EventTrigger.OnButtonDown  ,
EventTrigger.OnButtonUp  ,
EventTrigger.OnClick  ,
EventTrigger.OnDoubleClick  ,
EventTrigger.OnExit  ,
EventTrigger.OnHoldDown  ,
EventTrigger.OnLoad  ,
EventTrigger.OnTimer  
			};
			PCSwitchOff.AllowedTriggerTypes = new EventTrigger[]{
				EventTrigger.OnButtonDown  ,
EventTrigger.OnButtonUp  ,
EventTrigger.OnClick  ,
EventTrigger.OnDoubleClick  ,
EventTrigger.OnExit  ,
EventTrigger.OnHoldDown  ,
EventTrigger.OnLoad  ,
EventTrigger.OnTimer  
			};
			SoftwareMaximize.AllowedTriggerTypes = new EventTrigger[]{
				EventTrigger.OnButtonDown  ,
EventTrigger.OnButtonUp  ,
EventTrigger.OnClick  ,
EventTrigger.OnDoubleClick  ,
EventTrigger.OnExit  ,
EventTrigger.OnHoldDown  ,
EventTrigger.OnLoad  ,
EventTrigger.OnTimer  
			};
			SoftwareMinimize.AllowedTriggerTypes = new EventTrigger[]{
				EventTrigger.OnButtonDown  ,
EventTrigger.OnButtonUp  ,
EventTrigger.OnClick  ,
EventTrigger.OnDoubleClick  ,
EventTrigger.OnExit  ,
EventTrigger.OnHoldDown  ,
EventTrigger.OnLoad  ,
EventTrigger.OnTimer  
			};
			SoftwareRestart.AllowedTriggerTypes = new EventTrigger[]{
				EventTrigger.OnButtonDown  ,
EventTrigger.OnButtonUp  ,
EventTrigger.OnClick  ,
EventTrigger.OnDoubleClick  ,
EventTrigger.OnExit  ,
EventTrigger.OnHoldDown  ,
EventTrigger.OnLoad  ,
EventTrigger.OnTimer  
			};
			SoftwareRestore.AllowedTriggerTypes = new EventTrigger[]{
				EventTrigger.OnButtonDown  ,
EventTrigger.OnButtonUp  ,
EventTrigger.OnClick  ,
EventTrigger.OnDoubleClick  ,
EventTrigger.OnExit  ,
EventTrigger.OnHoldDown  ,
EventTrigger.OnLoad  ,
EventTrigger.OnTimer  
			};
			SoftwareTerminate.AllowedTriggerTypes = new EventTrigger[]{
				EventTrigger.OnButtonDown  ,
EventTrigger.OnButtonUp  ,
EventTrigger.OnClick  ,
EventTrigger.OnDoubleClick  ,
EventTrigger.OnExit  ,
EventTrigger.OnHoldDown  ,
EventTrigger.OnLoad  ,
EventTrigger.OnTimer  
			};
			Play.AllowedTriggerTypes = new EventTrigger[]{
				EventTrigger.OnButtonDown  ,
EventTrigger.OnButtonUp  ,
EventTrigger.OnClick  ,
EventTrigger.OnDoubleClick  ,
EventTrigger.OnExit  ,
EventTrigger.OnHoldDown  ,
EventTrigger.OnLoad  ,
EventTrigger.OnTimer  
			};
			Reset.AllowedTriggerTypes = new EventTrigger[]{
				EventTrigger.OnButtonDown  ,
EventTrigger.OnButtonUp  ,
EventTrigger.OnClick  ,
EventTrigger.OnDoubleClick  ,
EventTrigger.OnExit  ,
EventTrigger.OnHoldDown  ,
EventTrigger.OnLoad  ,
EventTrigger.OnTimer  
			};
			SchedulerStart.AllowedTriggerTypes = new EventTrigger[]{
				EventTrigger.OnButtonDown  ,
EventTrigger.OnButtonUp  ,
EventTrigger.OnClick  ,
EventTrigger.OnDoubleClick  ,
EventTrigger.OnExit  ,
EventTrigger.OnHoldDown  ,
EventTrigger.OnLoad  ,
EventTrigger.OnTimer  
			};
			SchedulerStop.AllowedTriggerTypes = new EventTrigger[]{
				EventTrigger.OnButtonDown  ,
EventTrigger.OnButtonUp  ,
EventTrigger.OnClick  ,
EventTrigger.OnDoubleClick  ,
EventTrigger.OnExit  ,
EventTrigger.OnHoldDown  ,
EventTrigger.OnLoad  ,
EventTrigger.OnTimer  
			};
			Stop.AllowedTriggerTypes = new EventTrigger[]{
				EventTrigger.OnButtonDown  ,
EventTrigger.OnButtonUp  ,
EventTrigger.OnClick  ,
EventTrigger.OnDoubleClick  ,
EventTrigger.OnExit  ,
EventTrigger.OnHoldDown  ,
EventTrigger.OnLoad  ,
EventTrigger.OnTimer  
			};
		}
		public void UpdateDescriptions() {
		}
	}
}
