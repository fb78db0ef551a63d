using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace scdesigner.IPhone
{
    /// <summary>
    /// A floor of the building, holding its rooms.
    /// </summary>
    [Serializable]
    public class Floor : ISerializable
    {
        public string Name;
        public List<Room> Rooms;

        public Floor(string name)
        {
            Name = name;
            Rooms = new List<Room>();
        }

        /// <summary>
        /// Reads the keys GetObjectData writes; a missing key throws and the floor fails to load.
        /// </summary>
        protected Floor(SerializationInfo info, StreamingContext context)
        {
            Name = info.GetString("Name");
            Rooms = (List<Room>)info.GetValue("Rooms", typeof(List<Room>));
        }

        /// <summary>
        /// Deep copy: each room is cloned.
        /// </summary>
        public Floor Clone()
        {
            Floor c = new Floor(Name);
            // Name is an immutable string, so sharing it keeps the copy independent; only rooms
            // need cloning.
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
