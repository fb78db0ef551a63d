/*
 * Slider control built on iSnapper that adds a FloatEvent and an integer range MinValue to
 * MaxValue, which defaults to 0 to 255. Serialization runs the base class first and then adds its
 * own three keys.
 */
using System;
using System.Runtime.Serialization;

namespace scdesigner.IPhone
{
	[Serializable]
	public class iSlider : iSnapper
	{
		public SCEvent FloatEvent;
		public int MinValue;
		public int MaxValue = 255;

		public iSlider(string name)
			: base(name)
		{

		}

		/// <summary>
		/// Both range reads share one try, so if either key is missing both fall back. Example:
		/// data with MinValue 10 but no MaxValue ends up as 0 to 255. FloatEvent is read unguarded.
		/// </summary>
		protected iSlider(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			FloatEvent = (SCEvent)info.GetValue("FloatEvent", typeof(SCEvent));

			try
			{
				// Or Try for old project compatibility
				MinValue = info.GetInt32("MinValue");
				MaxValue = info.GetInt32("MaxValue");
			}
			catch (Exception)
			{
				MinValue = 0;
				MaxValue = 255;
			}
		}

		/// <summary>
		/// Builds a new iSlider from Name and copies fields by hand rather than calling the base
		/// Clone. Events are cloned one by one, the two SCEvent fields are cloned only when set,
		/// and the range is copied.
		/// </summary>
		public override iLabel Clone()
		{
			iSlider clone = new iSlider(Name);
			foreach (SCEvent cur in this.Events)
			{
				clone.Events.Add((SCEvent)cur.Clone());
			}

			if (OnOffEvent != null)
			{
				clone.OnOffEvent = (SCEvent)OnOffEvent.Clone();
			}

			if (FloatEvent != null)
			{
				clone.FloatEvent = (SCEvent)FloatEvent.Clone();
			}

			clone.MinValue = this.MinValue;
			clone.MaxValue = this.MaxValue;

			return clone;
		}


		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Latest can write using latest schema. 
			info.AddValue("FloatEvent", FloatEvent);
			info.AddValue("MinValue", (int)MinValue);
			info.AddValue("MaxValue", (int)MaxValue);
		}

	}
}
