using System;

namespace SharedLibrary.Code
{
    /// <summary>
    /// One parameter of a command: where its value goes in the command bytes (Placeholder, a byte
    /// index or a "(ParN)" text), how it is written (ValueType), its range and the editor it gets.
    /// </summary>
    [Serializable]
    public class IxvaraCommandParameter : ICloneable
    {
        public object Placeholder;
        public string Label;
        public object Value;
        public ParameterType ValueType;
        public int MinValue;
        public int MaxValue;
        public int ModifyValue;
        public ControlType ControlType;

        public IxvaraCommandParameter(int placeholder, string label, object value, ParameterType valueType)
            : this(placeholder, label, value, valueType, ControlType.None) { }

        public IxvaraCommandParameter(int placeholder, string label, object value, ParameterType valueType, ControlType controlType)
            : this(placeholder, label, value, valueType, 0, 0, 0, controlType) { }

        public IxvaraCommandParameter(int placeholder, string label, object value, ParameterType valueType, int minValue, int maxValue, ControlType controlType)
            : this(placeholder, label, value, valueType, minValue, maxValue, 0, controlType) { }

        public IxvaraCommandParameter(int placeholder, string label, object value, ParameterType valueType, int minValue, int maxValue, int modifyValue, ControlType controlType)
        {
            this.Placeholder = placeholder;
            this.Label = label;
            this.Value = value;
            this.ValueType = valueType;
            this.MinValue = minValue;
            this.MaxValue = maxValue;
            this.ModifyValue = modifyValue;
            this.ControlType = controlType;
        }

        /// <summary>
        /// Text placeholders such as "(Par1)" come from serial driver files.
        /// </summary>
        public IxvaraCommandParameter(string placeholder, string label, object value, ParameterType valueType, int minValue, int maxValue, int modifyValue)
        {
            this.Placeholder = placeholder;
            this.Label = label;
            this.Value = value;
            this.ValueType = valueType;
            this.MinValue = minValue;
            this.MaxValue = maxValue;
            this.ModifyValue = modifyValue;
            this.ControlType = ControlType.None;
        }

        /// <summary>
        /// The name shown in command lists.
        /// </summary>
        public string DisplayName
        {
            get { return Label; }
        }

        /// <summary>
        /// The value as the command list shows it.
        /// </summary>
        public object DisplayValue
        {
            get { return Value; }
        }

        public object Clone()
        {
            IxvaraCommandParameter p = (IxvaraCommandParameter)this.MemberwiseClone();
            if (Value is ICloneable)
                p.Value = ((ICloneable)Value).Clone();
            return p;
        }
    }
}
