/*
 * iButton subtype adding an optional OnOffEvent, carried through serialization and Clone.
 */
using System;
using System.Runtime.Serialization;

namespace scdesigner.IPhone
{
	[Serializable]
	public class iSwitch : iButton, ISerializable
	{
		public SCEvent OnOffEvent;

		public iSwitch(string name)
			: base(name)
		{

		}

		protected iSwitch(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Latest can understand anything, including past versions
			OnOffEvent = (SCEvent)info.GetValue("OnOffEvent", typeof(SCEvent));
		}

		/// <summary>
		/// Events are cloned into the new instance one by one. A null OnOffEvent stays null in the
		/// clone.
		/// </summary>
		public override iLabel Clone()
		{
			iSwitch clone = new iSwitch(Name);
			foreach (SCEvent cur in this.Events)
			{
				clone.Events.Add((SCEvent)cur.Clone());
			}

			if (OnOffEvent != null)
			{
				clone.OnOffEvent = (SCEvent)OnOffEvent.Clone();
			}

			return clone;
		}


		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base fields are written first. OnOffEvent is added even when null, and the
			// constructor then reads null back.
			base.GetObjectData(info, context);
			// Latest can write using latest schema. 

			info.AddValue("OnOffEvent", OnOffEvent);
		}


	}
}
