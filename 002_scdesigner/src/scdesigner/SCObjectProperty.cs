/*
 * A named property value with optional default choices, a settable flag and a value type code. It
 * is serialized through ISerializable under five fixed key names.
 */
using System;
using System.Runtime.Serialization;

namespace scdesigner
{
	/// <summary>
	/// Summary description for SCObjectProperty.
	/// </summary>
	[Serializable()]
	public class SCObjectProperty : ISerializable
	{
		public string Name;
		public object Value;
		/// <summary>
		/// The constructors leave this false; it is set only directly or by deserialization.
		/// </summary>
		public bool IsSetable;
		/// <summary>
		/// Starts as an empty array, but the first constructor can replace it with whatever it is
		/// given, including null.
		/// </summary>
		public SCObjectProperty[] DefaultValues = new SCObjectProperty[]{};
		/// <summary>
		/// VALUE_TYPE_INT unless the third constructor passes another code.
		/// </summary>
		public int ValueType = VALUE_TYPE_INT;

		public const int VALUE_TYPE_INT=1010;
		public const int VALUE_TYPE_STRING=1011;


		public SCObjectProperty(string Name, object Value, SCObjectProperty[] DefaultValues)
		{
			this.Name = Name;
			this.Value = Value;
			this.DefaultValues = DefaultValues;
		}

		public SCObjectProperty(string Name, object Value)
		{
			this.Name = Name;
			this.Value = Value;
		}

		public SCObjectProperty(string Name, object Value, int ValueType)
		{
			this.Name = Name;
			this.Value = Value;
			this.ValueType = ValueType;
		}


		/// <summary>
		/// Reads the same five keys that GetObjectData writes; renaming a key on either side stops
		/// data written under the old name from loading.
		/// </summary>
		public SCObjectProperty(SerializationInfo info, StreamingContext ctxt)
		{
			this.Name = (string)info.GetValue("Name", typeof(string));
			this.Value = info.GetValue("Value", typeof(object));
			this.DefaultValues = (SCObjectProperty[])info.GetValue("DefaultValues", typeof(SCObjectProperty[]));
			this.IsSetable = (bool)info.GetValue("IsSetable", typeof(bool));
			this.ValueType = (int)info.GetValue("ValueType", typeof(int));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			info.AddValue("Name", Name);
			info.AddValue("Value", Value);
			info.AddValue("DefaultValues", DefaultValues);
			info.AddValue("IsSetable", IsSetable);
			info.AddValue("ValueType", ValueType);
		}
	}
}
