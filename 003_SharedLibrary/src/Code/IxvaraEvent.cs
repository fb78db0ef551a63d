using System;
using System.Collections.Generic;

namespace SharedLibrary.Code
{
    /// <summary>
    /// The command that devices and serial drivers create.
    /// </summary>
    [Serializable]
    public class IxvaraEvent : IxvaraCommand
    {
        public IxvaraEvent() { }

        /// <summary>
        /// owner is the device whose command list the command belongs to; the command keeps only
        /// its connection index.
        /// </summary>
        public IxvaraEvent(object owner, string name, List<byte> values, int connectionIndex, List<IxvaraCommandParameter> parameters, CommandType commandType)
        {
            Name = name;
            Values = values;
            ConnectionIndex = connectionIndex;
            Parameters = parameters;
            CommandType = commandType;
        }

        public IxvaraEvent(object owner, string name, List<byte> values, int connectionIndex, List<IxvaraCommandParameter> parameters, CommandType commandType, int minValue, int maxValue)
            : this(owner, name, values, connectionIndex, parameters, commandType)
        {
            MinValue = minValue;
            MaxValue = maxValue;
        }
    }
}
