using System;
using System.Runtime.Serialization;

namespace scdesigner
{
	[Serializable] 
	public class SCCustomEventList : ISerializable
	{

		public SCEvent[] events;

		public SCCustomEventList()
		{
			events = new SCEvent[] {};
		}

		/// <summary>
		/// Deserialization constructor; the key "events" must match the one written in
		/// GetObjectData.
		/// </summary>
		public SCCustomEventList(SerializationInfo info, StreamingContext ctxt)
		{
			//Get the values from info and assign them to the appropriate properties
			events = (SCEvent[])info.GetValue("events", typeof(SCEvent[]));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			info.AddValue("events",events);

		}
	}
}
