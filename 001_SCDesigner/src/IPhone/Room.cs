/*
 * Holds one room of the phone layout: its name, category, media-control flag, password and a list
 * of iLabel switches. Rooms can be deep-copied and saved through ISerializable, where
 * GetObjectData writes five named values and the protected constructor reads them back. Category,
 * IsMediaControlRoom and Password may be missing from stored data and then get default values, so
 * older data without them still loads.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using SharedLibrary;

namespace SCDesigner.IPhone
{
    [Serializable]
    public class Room : ISerializable
    {
        public String Name;
        [System.Xml.Serialization.XmlArray("Switches"), System.Xml.Serialization.XmlArrayItem("Switch")]
        public List<iLabel> Switches;
        public RoomCategory Category;
        public bool IsMediaControlRoom;
        public String Password = "";

        public bool IsExpanded = true;

        public Room()
            : this("",RoomCategory.Bathroom)
        {
        }

        public Room(String name, RoomCategory category)
        {
            Name = name;
            Category = category;
            Switches = new List<iLabel>();
        }

        /// <summary>
        /// Name and Switches have no fallback, so if either is missing the exception propagates.
        /// Each later try replaces a failed read with a default: Category becomes Remote (not the
        /// Bathroom used by the parameterless constructor), the flag becomes false and Password
        /// becomes empty. IsExpanded is never stored, so a loaded room starts expanded.
        /// </summary>
        protected Room(SerializationInfo info, StreamingContext context)
        {
            Name = info.GetString("Name");
            Switches = (List<iLabel>)info.GetValue("Switches", typeof(List<iLabel>));
            try
            {
                Category = (RoomCategory)info.GetValue("Category", typeof(RoomCategory));
            }
            catch
            {
                Category = RoomCategory.Remote;
            }
            try
            {
                IsMediaControlRoom = info.GetBoolean("IsMediaControlRoom");
            }
            catch
            {
                IsMediaControlRoom = false;
            }
            try
            {
                Password = info.GetString("Password");
            }
            catch
            {
                Password = "";
            }
        }

        /// <summary>
        /// Each switch is copied through its own Clone, so changing the copy's labels leaves the
        /// original room untouched. IsExpanded is not copied and stays true in the copy.
        /// </summary>
        public Room Clone()
        {
            Room cloned = new Room(Name, Category);
            cloned.IsMediaControlRoom = IsMediaControlRoom;
            cloned.Switches = new List<iLabel>();
            foreach (iLabel label in Switches)
                cloned.Switches.Add(label.Clone());
            cloned.Password = Password;
            return cloned;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", Name);
            info.AddValue("Switches", Switches);
            info.AddValue("Category", Category);
            info.AddValue("IsMediaControlRoom", IsMediaControlRoom);
            info.AddValue("Password", Password);

        }
    }
}
