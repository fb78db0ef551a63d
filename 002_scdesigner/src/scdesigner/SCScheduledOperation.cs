using System;
using System.Runtime.Serialization;

namespace scdesigner
{
	/// <summary>
	/// Events run once at a time of day (Hours:Minutes) on the chosen weekdays. Executed is set
	/// by the project scheduler when the events ran and cleared once the minute has passed.
	/// </summary>
	[Serializable]
	public class SCScheduledOperation : ISerializable
	{
		public SCEvent[] Events = new SCEvent[0];
		public string Name = "";
		public int Hours = 0;
		public int Minutes = 0;
		public bool Monday = false;
		public bool Tuesday = false;
		public bool Wednesday = false;
		public bool Thursday = false;
		public bool Friday = false;
		public bool Saturday = false;
		public bool Sunday = false;
		public bool Executed = false;

		public SCScheduledOperation()
		{
		}

		public SCScheduledOperation(SerializationInfo info, StreamingContext ctxt)
		{
			this.Events = (SCEvent[])info.GetValue("Events", typeof(SCEvent[]));
			this.Name = (string)info.GetValue("Name", typeof(string));
			this.Hours = (int)info.GetValue("Hours", typeof(int));
			this.Minutes = (int)info.GetValue("Minutes", typeof(int));
			this.Monday = (bool)info.GetValue("Monday", typeof(bool));
			this.Tuesday = (bool)info.GetValue("Tuesday", typeof(bool));
			this.Wednesday = (bool)info.GetValue("Wednesday", typeof(bool));
			this.Thursday = (bool)info.GetValue("Thursday", typeof(bool));
			this.Friday = (bool)info.GetValue("Friday", typeof(bool));
			this.Saturday = (bool)info.GetValue("Saturday", typeof(bool));
			this.Sunday = (bool)info.GetValue("Sunday", typeof(bool));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			info.AddValue("Events", this.Events);
			info.AddValue("Name", this.Name);
			info.AddValue("Hours", this.Hours);
			info.AddValue("Minutes", this.Minutes);
			info.AddValue("Monday", this.Monday);
			info.AddValue("Tuesday", this.Tuesday);
			info.AddValue("Wednesday", this.Wednesday);
			info.AddValue("Thursday", this.Thursday);
			info.AddValue("Friday", this.Friday);
			info.AddValue("Saturday", this.Saturday);
			info.AddValue("Sunday", this.Sunday);
		}

		/// <summary>
		/// The selected days as the digits of DayOfWeek (0 = Sunday ... 6 = Saturday), which the
		/// callers search with IndexOf(day + "").
		/// </summary>
		public string Weekdays
		{
			get
			{
				string result = "";
				if (Sunday) result += "0";
				if (Monday) result += "1";
				if (Tuesday) result += "2";
				if (Wednesday) result += "3";
				if (Thursday) result += "4";
				if (Friday) result += "5";
				if (Saturday) result += "6";
				return result;
			}
		}
	}
}
