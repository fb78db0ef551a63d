/*
 * Switch control extending iSwitch with a ControlIcon Category that defaults to Sign. The Category
 * is saved after the base fields and restored in the protected constructor.
 */
using System;
using System.Runtime.Serialization;

namespace scdesigner.IPhone
{
	[Serializable]
	public class iSnapper : iSwitch, ISerializable
	{
		public ControlIcon Category = ControlIcon.Sign;

		public iSnapper(string name)
			: base(name)
		{

		}

		/// <summary>
		/// Category is read without a fallback, so data lacking that key throws.
		/// </summary>
		protected iSnapper(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Latest can understand anything, including past versions
			Category = (ControlIcon)info.GetValue("Category", typeof(ControlIcon));
		}

		/// <summary>
		/// Builds a fresh iSnapper and clones Events and OnOffEvent (when set) element by element.
		/// Category, an enum, is copied by value.
		/// </summary>
		public override iLabel Clone()
		{
			iSnapper clone = new iSnapper(Name);
			foreach (SCEvent cur in this.Events)
			{
				clone.Events.Add((SCEvent)cur.Clone());
			}

			if (OnOffEvent != null)
			{
				clone.OnOffEvent = (SCEvent)OnOffEvent.Clone();
			}

			clone.Category = Category;

			return clone;
		}


		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Latest can write using latest schema. 
			info.AddValue("Category", Category);

		}

	}
}
