/*
 * Declares the RSS feed events a design can bind to objects. The static constructor builds the
 * four shared events once, each with its own two-byte code and parameter list. Each instance
 * constructor then calls UpdateNode, which gathers the events into EventCollection and sets which
 * object types and triggers each one accepts.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Management;

namespace scdesigner
{
	public class SCRSSFeed
	{
		public static SCEvent GetNextItemHeadline;
		public static SCEvent GetNextItemText;
		public static SCEvent GetNextItemImage;

		public static SCEvent GetAllHeadlines;

		public SCEvent[] EventCollection = new SCEvent[0];

		static SCRSSFeed()
		{
			GetNextItemHeadline = new SCEvent("GetNextItemHeadline", "", new byte[] { 0x00, 0x00 }, 0, new SCParameter[] { new SCParameter(ControlParameterType.Word, "Offset", 0, ParameterType.Decimal, 0, 1000) }, EventType.Get);
			GetNextItemText = new SCEvent("GetNextItemText", "", new byte[] { 0x01, 0x00 }, 0, new SCParameter[] { new SCParameter(ControlParameterType.Word, "Offset", 0, ParameterType.Decimal, 0, 1000) }, EventType.Get);
			GetNextItemImage = new SCEvent("GetNextItemImage", "", new byte[] { 0x02, 0x00 }, 0, new SCParameter[] { new SCParameter(ControlParameterType.Word, "Offset", 0, ParameterType.Decimal, 0, 1000) }, EventType.Get);

			// Three parameters: Max Count, Separator (default " - "), and Line Break, a byte
			// bounded by 0 and 1. GetAllRSSHeadlines tests that value with line_break==1 to add
			// CR/LF around the separator.
			GetAllHeadlines = new SCEvent("GetAllHeadlines", "", new byte[] { 0x03, 0x00 }, 0, new SCParameter[] { new SCParameter(ControlParameterType.Word, "Max Count", 1000, ParameterType.Decimal, 0, 1000), new SCParameter(ControlParameterType.Word, "Separator", " - ", ParameterType.String, -255, -255), new SCParameter(ControlParameterType.Byte, "Line Break", 0, ParameterType.Byte, 0, 1) }, EventType.Get);
		}

		public SCRSSFeed()
		{
			UpdateNode();
			UpdateDescriptions();
		}

		/// <summary>
		/// Starts from an empty array, so calling this again rebuilds the list instead of appending
		/// duplicates. The add order fixes the order the events are listed in. The events are
		/// static, so the allowed types set here are shared by every instance.
		/// </summary>
		public void UpdateNode()
		{
			EventCollection = new SCEvent[0];
			EventCollection = SCDesigner.add(EventCollection,GetAllHeadlines);
			EventCollection = SCDesigner.add(EventCollection,GetNextItemHeadline);
			EventCollection = SCDesigner.add(EventCollection,GetNextItemImage);
			EventCollection = SCDesigner.add(EventCollection,GetNextItemText);

			GetAllHeadlines.AllowedObjectTypes = new ObjectType[]{ObjectType.Textfield, ObjectType.SystemVariable};
			GetNextItemHeadline.AllowedObjectTypes = new ObjectType[]{ObjectType.Textfield, ObjectType.SystemVariable};
			// Only the image event binds to Image objects; the other three target text fields or
			// system variables.
			GetNextItemImage.AllowedObjectTypes = new ObjectType[]{ObjectType.Image};
			GetNextItemText.AllowedObjectTypes = new ObjectType[]{ObjectType.Textfield, ObjectType.SystemVariable};

			// All four events fire only on OnChange.
			GetAllHeadlines.AllowedTriggerTypes = new EventTrigger[]{EventTrigger.OnChange};
			GetNextItemHeadline.AllowedTriggerTypes = new EventTrigger[]{EventTrigger.OnChange};
			GetNextItemImage.AllowedTriggerTypes = new EventTrigger[]{EventTrigger.OnChange};
			GetNextItemText.AllowedTriggerTypes = new EventTrigger[]{EventTrigger.OnChange};
		}
		public void UpdateDescriptions()
		{
		}
	}
}
