/*
 * Serializable room holding a name, a RoomCategory and a list of iLabel controls, with custom
 * ISerializable read and write and a deep Clone. GetObjectData writes the keys Name, Switches and
 * Category, which the protected constructor reads back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;

namespace scdesigner.IPhone
{
	[Serializable]
	public class Room : ISerializable
	{
		public string Name;
		public List<iLabel> Switches;

		public RoomCategory Category;

		public Room(string name, RoomCategory category)
		{
			Name = name;
			Category = category;
			Switches = new List<iLabel>();
		}


		/// <summary>
		/// Name and Switches are read unguarded, so data lacking either key throws. Category alone
		/// is optional.
		/// </summary>
		protected Room(SerializationInfo info, StreamingContext context)
		{
			// Latest can understand anything, including past versions
			Name = info.GetString("Name");
			Switches = (List<iLabel>)info.GetValue("Switches", typeof(List<iLabel>));
			try
			{
				// Latest can understand anything, including past versions
				Category = (RoomCategory)info.GetValue("Category", typeof(RoomCategory));
			}
			catch (Exception)
			{
				// Data without a Category entry, or with one that fails to convert, gets Remote.
				Category = RoomCategory.Remote;
			}
		}





		/// <summary>
		/// Each control is copied through its virtual Clone, so an iSlider in the list stays an
		/// iSlider with its own fields. The list made by the constructor is replaced by a fresh
		/// one.
		/// </summary>
		public Room Clone()
		{
			Room clone = new Room(this.Name, this.Category);

			clone.Switches = new List<iLabel>();
			foreach (iLabel curSwitch in Switches)
			{
				clone.Switches.Add((iLabel)curSwitch.Clone());
			}

			return clone;
		}


		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Latest can write using latest schema. 
			info.AddValue("Name", Name);
			info.AddValue("Switches", Switches);
			info.AddValue("Category", Category);
		}

	}
}
