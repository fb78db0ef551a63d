/*
 * Defines three group address events: write, read and link. The static constructor builds them
 * once with their parameters, and the constructor calls UpdateNode, which puts them into
 * EventCollection and sets the read event's 0 to 255 range and which object types and triggers
 * each event accepts. Because the events are static, those settings apply alike to every instance.
 * getAllValueTypeItems supplies the value type choices, each shown with image index 95.
 */
using System;

namespace scdesigner
{
	public class SCSiemensN148
	{
		/// <summary>
		/// Shared templates created by the static constructor; every instance's UpdateNode lists
		/// and edits these same objects.
		/// </summary>
		public static SCEvent GroupAddressWrite;
		public static SCEvent GroupAddressRead;
		public static SCEvent GroupAddressLink;

		public SCEvent[] EventCollection = new SCEvent[0];

		public SCSiemensN148()
		{
			UpdateNode();
		}

		public void UpdateNode()
		{
			// Rebuilt from empty so repeated calls keep exactly three entries, in the order link,
			// read, write.
			EventCollection = new SCEvent[0];
			EventCollection = (SCEvent[])SCDesigner.add(EventCollection, GroupAddressLink);
			EventCollection = (SCEvent[])SCDesigner.add(EventCollection, GroupAddressRead);
			EventCollection = (SCEvent[])SCDesigner.add(EventCollection, GroupAddressWrite);

			GroupAddressRead.MinValue = 0;
			GroupAddressRead.MaxValue = 255;

			GroupAddressRead.AllowedObjectTypes = new ObjectType[4]{ObjectType.Textfield,ObjectType.SystemVariable, ObjectType.Indicator, ObjectType.Statusbar};
			GroupAddressWrite.AllowedObjectTypes = new ObjectType[9]{ObjectType.Textfield, ObjectType.SystemVariable, ObjectType.Indicator, ObjectType.Statusbar, ObjectType.Button, ObjectType.FaderHorizontal, ObjectType.FaderVertical, ObjectType.Image, ObjectType.Label};
			GroupAddressLink.AllowedObjectTypes = new ObjectType[3]{ObjectType.Button, ObjectType.FaderHorizontal, ObjectType.FaderVertical};

			GroupAddressRead.AllowedTriggerTypes = new EventTrigger[1]{EventTrigger.OnChange};
			GroupAddressWrite.AllowedTriggerTypes = new EventTrigger[11]{EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnHoldDown, EventTrigger.OnIndicatorOff, EventTrigger.OnIndicatorOn, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer, EventTrigger.OnChange};
			GroupAddressLink.AllowedTriggerTypes = new EventTrigger[11]{EventTrigger.OnButtonDown, EventTrigger.OnButtonUp, EventTrigger.OnClick, EventTrigger.OnDoubleClick, EventTrigger.OnHoldDown, EventTrigger.OnIndicatorOff, EventTrigger.OnIndicatorOn, EventTrigger.OnLoad, EventTrigger.OnSpecialValue, EventTrigger.OnTimer, EventTrigger.OnChange};
		}

		/// <summary>
		/// Items are labelled "code:label"; codes 2, 3, 4 and 5 match the Type values ProcessInput
		/// stores for 2-, 3-, 4-byte and other-length payloads.
		/// </summary>
		internal static object[] getAllValueTypeItems()
		{
			SharedLibrary.Controls.ImageComboItem[] items = new SharedLibrary.Controls.ImageComboItem[0];
			items = (SharedLibrary.Controls.ImageComboItem[])SCDesigner.add(items, new SharedLibrary.Controls.ImageComboItem("2:1 Bit", 95));
			items = (SharedLibrary.Controls.ImageComboItem[])SCDesigner.add(items, new SharedLibrary.Controls.ImageComboItem("6:3 Bit", 95));
			items = (SharedLibrary.Controls.ImageComboItem[])SCDesigner.add(items, new SharedLibrary.Controls.ImageComboItem("3:1 Byte", 95));
			items = (SharedLibrary.Controls.ImageComboItem[])SCDesigner.add(items, new SharedLibrary.Controls.ImageComboItem("4:2 Byte", 95));
			items = (SharedLibrary.Controls.ImageComboItem[])SCDesigner.add(items, new SharedLibrary.Controls.ImageComboItem("5:String", 95));
			return items;
		}

		static SCSiemensN148()
		{
			// Each group address parameter defaults to "0/0/0", the same main/middle/sub form
			// ProcessInput builds as a cache key.
			GroupAddressWrite = new SCEvent("GroupAddressWrite","",new byte[5]{0,0,0,0,0}, 0, new SCParameter[]{new SCParameter((int)2, "Group Address","0/0/0",ParameterType.String,-255,-255),new SCParameter((int)3,"Value Type",0,ParameterType.Byte,0,100),new SCParameter((int)4, "Value",0,ParameterType.String,-255,-255)}, EventType.Send);
			GroupAddressRead = new SCEvent("GroupAddressRead","",new byte[5]{1,0,0,0,0}, 0, new SCParameter[]{new SCParameter((int)2, "Group Address","0/0/0",ParameterType.String,-255,-255),new SCParameter((int)3,"Request Update",0,ParameterType.Byte,0,1)}, EventType.Get);
			GroupAddressLink = new SCEvent("GroupAddressLink","",new byte[5]{2,0,0,0,0}, 0, new SCParameter[]{new SCParameter((int)1, "Group Address","0/0/0",ParameterType.String,-255,-255),new SCParameter((int)2, "Value Type",0,ParameterType.Byte,0,100),new SCParameter((int)3, "Send",1,ParameterType.Byte,0,1)}, EventType.Link);

		}

	}
}
