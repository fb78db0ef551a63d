/*
 * iLabel subtype carrying a FloatEvent, a Unit string that defaults to empty, and DecimalPlaces,
 * which defaults to 0. All three are saved under their own keys after the iLabel data and read
 * back in the protected constructor.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

namespace scdesigner.IPhone
{
	[Serializable]
	public class iValueDisplay : iLabel
	{
		public SCEvent FloatEvent;
		public string Unit = "";
		public int DecimalPlaces = 0;

		public iValueDisplay(string name)
			: base(name)
		{

		}

		/// <summary>
		/// All three keys are read unguarded, so data lacking any one of them throws.
		/// </summary>
		protected iValueDisplay(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Latest can understand anything, including past versions
			FloatEvent = (SCEvent)info.GetValue("FloatEvent", typeof(SCEvent));
			Unit = info.GetString("Unit");
			DecimalPlaces = info.GetInt32("DecimalPlaces");
		}

		/// <summary>
		/// Copies Name, FloatEvent (cloned only when set), Unit and DecimalPlaces. Unit is an
		/// immutable string, so sharing it is enough.
		/// </summary>
		public override iLabel Clone()
		{
			iValueDisplay clone = new iValueDisplay(Name);
			if (FloatEvent != null)
			{
				clone.FloatEvent = (SCEvent)FloatEvent.Clone();
			}
			clone.Unit = Unit;
			clone.DecimalPlaces = DecimalPlaces;

			return clone;
		}


		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Latest can write using latest schema. 
			info.AddValue("FloatEvent", FloatEvent);
			info.AddValue("Unit", Unit);
			info.AddValue("DecimalPlaces", DecimalPlaces);
		}

	}
}
