/*
 * Defines the calendar event templates a page object can bind to: twelve static SCEvent entries of
 * type Get, each with its own first code byte (0 through 11) and the same four parameters. The
 * templates are static, so every SCOutlookCalendar instance shares them. Constructing an instance
 * runs UpdateNode, which rebuilds that instance's EventCollection and then writes the allowed
 * object and trigger types onto the shared templates. Those restrictions therefore exist on the
 * templates only after an instance has been constructed or UpdateNode has run.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace scdesigner
{
	/// <summary>
	/// Each instance holds only EventCollection; the event definitions live in static fields and
	/// are the same for all instances.
	/// </summary>
	public class SCOutlookCalendar
	{

		/// <summary>
		/// Code bytes {0, 0}. All twelve templates repeat this parameter list: an Offset decimal
		/// limited to 0..1000 and a Location string, both with 1 as first argument, then two byte
		/// flags limited to 0..1 for all-day events and blank locations, both with 2 as first
		/// argument. Each template builds its own array, so editing this list changes only this
		/// event.
		/// </summary>
		public static SCEvent GetNextAppointmentName = new SCEvent("GetNextAppointmentName", "", new byte[] {(byte) 0, (byte)0}, 0, 
			new SCParameter[] {
								  new SCParameter(1, "Offset", 0, ParameterType.Decimal, 0, 1000), 
								  new SCParameter(1, "Location", "", ParameterType.String, -255, -255),
								  new SCParameter(2, "Include All Day Event", 0, ParameterType.Byte, 0, 1),
								  new SCParameter(2, "Include Blank Locations", 0, ParameterType.Byte, 0, 1)
							  },  EventType.Get);
		/// <summary>
		/// Code byte 1; one of three templates that UpdateNode also lets bind to an Indicator, next
		/// to Textfield and SystemVariable.
		/// </summary>
		public static SCEvent GetNextAppointmentStatus = new SCEvent("GetNextAppointmentStatus", "", new byte[] {(byte) 1, (byte)0}, 0, 
			new SCParameter[] {
								  new SCParameter(1, "Offset", 0, ParameterType.Decimal, 0, 1000), 
								  new SCParameter(1, "Location", "", ParameterType.String, -255, -255),
								  new SCParameter(2, "Include All Day Event", 0, ParameterType.Byte, 0, 1),
								  new SCParameter(2, "Include Blank Locations", 0, ParameterType.Byte, 0, 1)
							  },  EventType.Get);
		/// <summary>
		/// Code byte 2; the only template restricted to Image objects, with no text target allowed.
		/// </summary>
		public static SCEvent GetNextAppointmentImage = new SCEvent("GetNextAppointmentImage", "", new byte[] {(byte) 2, (byte)0}, 0, 
			new SCParameter[] {
								  new SCParameter(1, "Offset", 0, ParameterType.Decimal, 0, 1000), 
								  new SCParameter(1, "Location", "", ParameterType.String, -255, -255),
								  new SCParameter(2, "Include All Day Event", 0, ParameterType.Byte, 0, 1),
								  new SCParameter(2, "Include Blank Locations", 0, ParameterType.Byte, 0, 1)
							  },  EventType.Get);
		/// <summary>
		/// Code byte 3; like Status and Active, it also accepts an Indicator target.
		/// </summary>
		public static SCEvent GetNextAppointmentText = new SCEvent("GetNextAppointmentText", "", new byte[] {(byte) 3, (byte)0}, 0, 
			new SCParameter[] {
								  new SCParameter(1, "Offset", 0, ParameterType.Decimal, 0, 1000), 
								  new SCParameter(1, "Location", "", ParameterType.String, -255, -255),
								  new SCParameter(2, "Include All Day Event", 0, ParameterType.Byte, 0, 1),
								  new SCParameter(2, "Include Blank Locations", 0, ParameterType.Byte, 0, 1)
							  },  EventType.Get);
		/// <summary>
		/// Code byte 4; binds only to text fields and system variables.
		/// </summary>
		public static SCEvent GetNextAppointmentDateStart = new SCEvent("GetNextAppointmentDateStart", "", new byte[] {(byte) 4, (byte)0}, 0, 
			new SCParameter[] {
								  new SCParameter(1, "Offset", 0, ParameterType.Decimal, 0, 1000), 
								  new SCParameter(1, "Location", "", ParameterType.String, -255, -255),
								  new SCParameter(2, "Include All Day Event", 0, ParameterType.Byte, 0, 1),
								  new SCParameter(2, "Include Blank Locations", 0, ParameterType.Byte, 0, 1)
							  },  EventType.Get);
		/// <summary>
		/// Code byte 5; shares DateStart's parameters, targets and trigger, so the two differ only
		/// in name and code byte.
		/// </summary>
		public static SCEvent GetNextAppointmentDateEnd = new SCEvent("GetNextAppointmentDateEnd", "", new byte[] {(byte) 5, (byte)0}, 0, 
			new SCParameter[] {
								  new SCParameter(1, "Offset", 0, ParameterType.Decimal, 0, 1000), 
								  new SCParameter(1, "Location", "", ParameterType.String, -255, -255),
								  new SCParameter(2, "Include All Day Event", 0, ParameterType.Byte, 0, 1),
								  new SCParameter(2, "Include Blank Locations", 0, ParameterType.Byte, 0, 1)
							  },  EventType.Get);
		/// <summary>
		/// Code byte 6; restricted to Textfield and SystemVariable targets.
		/// </summary>
		public static SCEvent GetNextAppointmentAttendees = new SCEvent("GetNextAppointmentAttendees", "", new byte[] {(byte) 6, (byte)0}, 0, 
			new SCParameter[] {
								  new SCParameter(1, "Offset", 0, ParameterType.Decimal, 0, 1000), 
								  new SCParameter(1, "Location", "", ParameterType.String, -255, -255),
								  new SCParameter(2, "Include All Day Event", 0, ParameterType.Byte, 0, 1),
								  new SCParameter(2, "Include Blank Locations", 0, ParameterType.Byte, 0, 1)
							  },  EventType.Get);
		/// <summary>
		/// Code byte 7; accepts Indicator targets as well, alongside Status and Text.
		/// </summary>
		public static SCEvent GetNextAppointmentActive = new SCEvent("GetNextAppointmentActive", "", new byte[] {(byte) 7, (byte)0}, 0, 
			new SCParameter[] {
								  new SCParameter(1, "Offset", 0, ParameterType.Decimal, 0, 1000), 
								  new SCParameter(1, "Location", "", ParameterType.String, -255, -255),
								  new SCParameter(2, "Include All Day Event", 0, ParameterType.Byte, 0, 1),
								  new SCParameter(2, "Include Blank Locations", 0, ParameterType.Byte, 0, 1)
							  },  EventType.Get);
		/// <summary>
		/// Code byte 8; TimeEnd (9) and TimeStartRelative (11) share its targets and its single
		/// OnChange trigger.
		/// </summary>
		public static SCEvent GetNextAppointmentTimeStart = new SCEvent("GetNextAppointmentTimeStart", "", new byte[] {(byte) 8, (byte)0}, 0, 
			new SCParameter[] {
								  new SCParameter(1, "Offset", 0, ParameterType.Decimal, 0, 1000), 
								  new SCParameter(1, "Location", "", ParameterType.String, -255, -255),
								  new SCParameter(2, "Include All Day Event", 0, ParameterType.Byte, 0, 1),
								  new SCParameter(2, "Include Blank Locations", 0, ParameterType.Byte, 0, 1)
							  },  EventType.Get);
		public static SCEvent GetNextAppointmentTimeEnd = new SCEvent("GetNextAppointmentTimeEnd", "", new byte[] {(byte) 9, (byte)0}, 0, 
			new SCParameter[] {
								  new SCParameter(1, "Offset", 0, ParameterType.Decimal, 0, 1000), 
								  new SCParameter(1, "Location", "", ParameterType.String, -255, -255),
								  new SCParameter(2, "Include All Day Event", 0, ParameterType.Byte, 0, 1),
								  new SCParameter(2, "Include Blank Locations", 0, ParameterType.Byte, 0, 1)
							  },  EventType.Get);
		/// <summary>
		/// Code byte 10; the first code bytes run in declaration order from Name at 0.
		/// </summary>
		public static SCEvent GetNextAppointmentLocation = new SCEvent("GetNextAppointmentLocation", "", new byte[] {(byte) 10, (byte)0}, 0, 
			new SCParameter[] {
								  new SCParameter(1, "Offset", 0, ParameterType.Decimal, 0, 1000), 
								  new SCParameter(1, "Location", "", ParameterType.String, -255, -255),
								  new SCParameter(2, "Include All Day Event", 0, ParameterType.Byte, 0, 1),
								  new SCParameter(2, "Include Blank Locations", 0, ParameterType.Byte, 0, 1)
							  },  EventType.Get);

		/// <summary>
		/// Code byte 11, the last in sequence; like every other template, it appears in
		/// EventCollection only because UpdateNode adds it.
		/// </summary>
		public static SCEvent GetNextAppointmentTimeStartRelative = new SCEvent("GetNextAppointmentTimeStartRelative", "", new byte[] {(byte) 11, (byte)0}, 0, 
			new SCParameter[] {
								  new SCParameter(1, "Offset", 0, ParameterType.Decimal, 0, 1000), 
								  new SCParameter(1, "Location", "", ParameterType.String, -255, -255),
								  new SCParameter(2, "Include All Day Event", 0, ParameterType.Byte, 0, 1),
								  new SCParameter(2, "Include Blank Locations", 0, ParameterType.Byte, 0, 1)
							  },  EventType.Get);


		/// <summary>
		/// Starts as an empty array so the field is never null before UpdateNode replaces it as a
		/// whole.
		/// </summary>
		public SCEvent[] EventCollection = new SCEvent[0];
		
		/// <summary>
		/// Runs UpdateNode and then UpdateDescriptions, so a new instance already has its
		/// EventCollection filled.
		/// </summary>
		public SCOutlookCalendar()
		{
			UpdateNode();
			UpdateDescriptions();
		}

		/// <summary>
		/// Rebuilds the event list and reapplies each template's allowed object and trigger types.
		/// Those properties sit on static objects, so each call overwrites them for all instances;
		/// repeated calls give the same result.
		/// </summary>
		public void UpdateNode()
		{
			// Resetting to an empty array first makes repeated calls rebuild the list instead of
			// appending a second set of twelve entries.
			EventCollection = new SCEvent[0];
		
			// Events are added in alphabetical order of name, not by code byte. EventCollection[0]
			// is Active (code 7), and the last entry is TimeStartRelative (code 11). Each add
			// result is assigned back to the field.
			EventCollection = SCDesigner.add(EventCollection, GetNextAppointmentActive);
			EventCollection = SCDesigner.add(EventCollection, GetNextAppointmentAttendees);
			EventCollection = SCDesigner.add(EventCollection, GetNextAppointmentDateEnd);
			EventCollection = SCDesigner.add(EventCollection, GetNextAppointmentDateStart);
			EventCollection = SCDesigner.add(EventCollection, GetNextAppointmentImage);
			EventCollection = SCDesigner.add(EventCollection, GetNextAppointmentLocation);
			EventCollection = SCDesigner.add(EventCollection, GetNextAppointmentName);
			EventCollection = SCDesigner.add(EventCollection, GetNextAppointmentStatus);
			EventCollection = SCDesigner.add(EventCollection, GetNextAppointmentText);
			EventCollection = SCDesigner.add(EventCollection, GetNextAppointmentTimeEnd);
			EventCollection = SCDesigner.add(EventCollection, GetNextAppointmentTimeStart);
			EventCollection = SCDesigner.add(EventCollection, GetNextAppointmentTimeStartRelative);

			// Active, Status and Text are the three that may also target an Indicator. Image may
			// target only an Image. The remaining eight take a Textfield or SystemVariable.
			GetNextAppointmentActive.AllowedObjectTypes = new ObjectType[] {ObjectType.Textfield, ObjectType.SystemVariable, ObjectType.Indicator};
			GetNextAppointmentAttendees.AllowedObjectTypes = new ObjectType[] {ObjectType.Textfield, ObjectType.SystemVariable};
			GetNextAppointmentDateStart.AllowedObjectTypes = new ObjectType[] {ObjectType.Textfield, ObjectType.SystemVariable};
			GetNextAppointmentDateEnd.AllowedObjectTypes = new ObjectType[] {ObjectType.Textfield, ObjectType.SystemVariable};
			GetNextAppointmentName.AllowedObjectTypes = new ObjectType[] {ObjectType.Textfield, ObjectType.SystemVariable};
			GetNextAppointmentStatus.AllowedObjectTypes = new ObjectType[] {ObjectType.Textfield, ObjectType.SystemVariable, ObjectType.Indicator};
			GetNextAppointmentImage.AllowedObjectTypes = new ObjectType[] {ObjectType.Image};
			GetNextAppointmentText.AllowedObjectTypes = new ObjectType[] {ObjectType.Textfield, ObjectType.SystemVariable, ObjectType.Indicator};
			GetNextAppointmentTimeEnd.AllowedObjectTypes = new ObjectType[] {ObjectType.Textfield, ObjectType.SystemVariable};
			GetNextAppointmentTimeStart.AllowedObjectTypes = new ObjectType[] {ObjectType.Textfield, ObjectType.SystemVariable};
			GetNextAppointmentTimeStartRelative.AllowedObjectTypes = new ObjectType[] {ObjectType.Textfield, ObjectType.SystemVariable};
			GetNextAppointmentLocation.AllowedObjectTypes = new ObjectType[] {ObjectType.Textfield, ObjectType.SystemVariable};

			// Every calendar template lists OnChange as its only allowed trigger.
			GetNextAppointmentActive.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange};
			GetNextAppointmentAttendees.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange};
			GetNextAppointmentDateEnd.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange};
			GetNextAppointmentDateStart.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange};
			GetNextAppointmentName.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange};
			GetNextAppointmentStatus.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange};
			GetNextAppointmentImage.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange};
			GetNextAppointmentText.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange};
			GetNextAppointmentTimeStart.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange};
			GetNextAppointmentTimeStartRelative.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange};
			GetNextAppointmentTimeEnd.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange};
			GetNextAppointmentLocation.AllowedTriggerTypes = new EventTrigger[] { EventTrigger.OnChange};
		}

		public void UpdateDescriptions()
		{
		}

	}
}
