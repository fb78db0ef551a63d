/*
 * Holds a floor's name and room list, serialized either as XML through its public fields or
 * through ISerializable, whose writer and reading constructor share the keys Name and Rooms.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace SCDesigner.IPhone
{
    /// <summary>
    /// This class represents a floor inside a multi-story building.
    /// </summary>
    [Serializable]
    public class Floor : ISerializable
    {
        public string Name;
        [XmlArray("Rooms")]
        [XmlArrayItem("Room")]
        public List<Room> Rooms;
        /// <summary>
        /// Neither stored by GetObjectData nor copied by Clone, so restored and cloned floors start
        /// expanded.
        /// </summary>
        public bool IsExpanded = true;

        public Floor()
            : this("")
        { }

        public Floor(string name)
        {
            Name = name;
            Rooms = new List<Room>();
        }

        protected Floor(SerializationInfo info, StreamingContext context)
        {
            Name = info.GetString("Name");
            Rooms = (List<Room>)info.GetValue("Rooms", typeof(List<Room>));
        }

        /// <summary>
        /// Deep copy: each room is cloned, so editing the copy's rooms leaves this floor unchanged.
        /// </summary>
        public Floor Clone()
        {
            Floor c = new Floor(Name);
            c.Rooms = new List<Room>();
            foreach (Room r in Rooms)
                c.Rooms.Add(r.Clone());
            return c;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", Name);
            info.AddValue("Rooms", Rooms);
        }
    }
}
