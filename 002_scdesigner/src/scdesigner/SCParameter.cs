using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;


namespace scdesigner
{
    /// <summary>
    /// Parameter of a SCObject which is displayed in the List and OnInit section of the definition file
    /// </summary>
    [Serializable()]
    public class SCParameter : ISerializable 
    {
        public object Placeholder;
        public string Label;
        public object Value;
        public ParameterType ValueType;
        public int MinValue;
        public int MaxValue;
        public int ModifyValue;

        /// <summary>
        /// Default Constructor w/o modify value
        /// </summary>
        public SCParameter(object Placeholder, string Label, object Value, ParameterType ValueType, int MinValue, int MaxValue)
        {
            this.Placeholder = Placeholder;
            this.Label = Label;
            this.Value = Value;
            this.ValueType = ValueType;
            this.MinValue = MinValue;
            this.MaxValue = MaxValue;
        }

        /// <summary>
        /// Constructor with the full range of the value type (Byte 0..255, Word 0..65535, other
        /// numbers 0..Int32.MaxValue; no range for strings)
        /// </summary>
        public SCParameter(object Placeholder, string Label, object Value, ParameterType ValueType)
            : this(Placeholder, Label, Value, ValueType, 0,
                   ValueType == ParameterType.Byte ? 255 : ValueType == ParameterType.Word ? 65535 : ValueType == ParameterType.String ? 0 : Int32.MaxValue)
        {
        }

        /// <summary>
        /// Constructor of a value of the given type and range, without placeholder and label
        /// </summary>
        public SCParameter(object Value, ParameterType ValueType, int MinValue, int MaxValue)
            : this(null, null, Value, ValueType, MinValue, MaxValue)
        {
        }

        /// <summary>
        /// Constructor of a value read from a template node: the node's text
        /// </summary>
        public SCParameter(XmlNode module, ParameterType ValueType, int MinValue, int MaxValue)
            : this(module.InnerText, ValueType, MinValue, MaxValue)
        {
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <remarks>
        /// Can not handle enum values which have to be converted to int => Constructor(Value = (int)value)
        /// </remarks>
        public SCParameter(object Placeholder, string Label, object Value, ParameterType ValueType, int MinValue, int MaxValue, int ModifyValue)
        {
            this.Placeholder = Placeholder;
            this.Label = Label;
            this.Value = Value;
            this.ValueType = ValueType;
            this.MinValue = MinValue;
            this.MaxValue = MaxValue;
            this.ModifyValue = ModifyValue;
        }

        /// <summary>
        /// Makes copy
        /// </summary>
        /// <returns></returns>
        public SCParameter Clone()
        {
            return new SCParameter(this.Placeholder, this.Label, this.Value, this.ValueType, this.MinValue, this.MaxValue, this.ModifyValue);
        }

        /// <summary>
        /// Needed for serialization
        /// </summary>
        /// <example>SCObjectDefinition definition = (SCObjectDefinition)formatter.Deserialize(fileStream);</example>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        public SCParameter(SerializationInfo info, StreamingContext ctxt)
        {
            this.Placeholder = (Object)info.GetValue("Placeholder", typeof(Object));
            this.Label = (String)info.GetValue("Label", typeof(string));
            this.Value = (Object)info.GetValue("Value", typeof(Object));
            // ValueType is stored as an int, so this cast depends on the numbering of
            // ParameterType staying the same.
            this.ValueType = (ParameterType)info.GetValue("ValueType", typeof(int));
            this.MinValue = (int)info.GetValue("MinValue", typeof(int));
            this.MaxValue = (int)info.GetValue("MaxValue", typeof(int));
            // ModifyValue is optional on read. Data without it loads and keeps ModifyValue at 0.
            try
            {
            this.ModifyValue = (int)info.GetValue("ModifyValue", typeof(int));
            }
            catch (Exception e) { } //other property handling in old templates
        }
        
        /// <summary>
        /// Needed for serialization
        /// </summary>
        /// <example>formatter.Serialize(fileStream, this);</example>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        public void GetObjectData (SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("Placeholder", Placeholder);
            info.AddValue("Label", Label);
            info.AddValue("Value", Value);
            info.AddValue("ValueType", (int)this.ValueType);
            info.AddValue("MinValue", this.MinValue);
            info.AddValue("MaxValue", this.MaxValue);
            info.AddValue("ModifyValue", this.ModifyValue);
        }

        //7 fields to compare
        /// <summary>
        /// Dumping compare of label, max, min, mod, placeholder, value, valuetype
        /// </summary>
        public override bool Equals(object obj)
        {
          try {
            if (obj is SCParameter) {
            	SCParameter parameter = (SCParameter)obj;
            	// Placeholder and Value are of type object, so they are compared by value with
            	// object.Equals. Equals
            	// is overridden without GetHashCode, so hash-based collections do not use this
            	// equality.
            	if (parameter.Label==this.Label && 
            	    parameter.MaxValue==this.MaxValue &&
            	    parameter.MinValue==this.MinValue &&
            	    parameter.ModifyValue==this.ModifyValue &&
            	    object.Equals(parameter.Placeholder, this.Placeholder) &&
            	    object.Equals(parameter.Value, this.Value) &&
            	    parameter.ValueType==this.ValueType)
            	    return true;
            }
            return false;
          }
          catch(Exception e)
          {
          	return false;
          }
        }

    } //endclass SCParameter
} //end namespace
