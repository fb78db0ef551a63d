using System;
using System.Collections.Generic;
using SharedLibrary.Code.Properties;

namespace SharedLibrary.Code
{
    /// <summary>
    /// A command of a device: the bytes to send (Values, with parameter values put in at their
    /// placeholders), the connection it goes to, the trigger that runs it on an element and the
    /// replies a driver waits for. A macro command holds its steps in MakroCommands.
    /// </summary>
    [Serializable]
    public abstract class IxvaraCommand : ICloneable
    {
        private string name = "";
        private string description = "";
        private List<byte> values = new List<byte>();
        private int connectionIndex;
        private List<IxvaraCommandParameter> parameters = new List<IxvaraCommandParameter>();
        private List<IxvaraCommand> makroCommands;
        private CommandType commandType = CommandType.Send;
        private CommandTrigger trigger = CommandTrigger.OnClick;
        private ObjectType[] allowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Fader, ObjectType.Media, ObjectType.Indicator, ObjectType.Keyboard, ObjectType.Label, ObjectType.Statusbar, ObjectType.Textfield };
        private CommandTrigger[] allowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnChange, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnSpecialValue, CommandTrigger.OnTimer };
        private int minValue = 0;
        private int maxValue = 100;
        private bool enabled = true;
        private int hardwareButtonCode;
        private IxvaraCommand returnCommandReceive;
        private IxvaraCommand returnCommandExecute;
        private int returnCommandTimeout;
        private int driverIcon;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// The name shown in command lists.
        /// </summary>
        public virtual string DisplayName
        {
            get { return name; }
        }

        public List<byte> Values
        {
            get { return values; }
            set { values = value; }
        }

        /// <summary>
        /// Index of the device in the project's device list.
        /// </summary>
        public int ConnectionIndex
        {
            get { return connectionIndex; }
            set { connectionIndex = value; }
        }

        public List<IxvaraCommandParameter> Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }

        /// <summary>
        /// Steps of a macro command; null for a plain command.
        /// </summary>
        public List<IxvaraCommand> MakroCommands
        {
            get { return makroCommands; }
            set { makroCommands = value; }
        }

        public CommandType CommandType
        {
            get { return commandType; }
            set { commandType = value; }
        }

        public CommandTrigger Trigger
        {
            get { return trigger; }
            set { trigger = value; }
        }

        public ObjectType[] AllowedObjectTypes
        {
            get { return allowedObjectTypes; }
            set { allowedObjectTypes = value; }
        }

        public CommandTrigger[] AllowedTriggerTypes
        {
            get { return allowedTriggerTypes; }
            set { allowedTriggerTypes = value; }
        }

        public int MinValue
        {
            get { return minValue; }
            set { minValue = value; }
        }

        public int MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public int HardwareButtonCode
        {
            get { return hardwareButtonCode; }
            set { hardwareButtonCode = value; }
        }

        /// <summary>
        /// Reply the device sends when it has received the command.
        /// </summary>
        public IxvaraCommand ReturnCommandReceive
        {
            get { return returnCommandReceive; }
            set { returnCommandReceive = value; }
        }

        /// <summary>
        /// Reply the device sends when it has executed the command.
        /// </summary>
        public IxvaraCommand ReturnCommandExecute
        {
            get { return returnCommandExecute; }
            set { returnCommandExecute = value; }
        }

        /// <summary>
        /// Milliseconds to wait for a reply.
        /// </summary>
        public int ReturnCommandTimeout
        {
            get { return returnCommandTimeout; }
            set { returnCommandTimeout = value; }
        }

        /// <summary>
        /// Icon index a serial driver gives the command; 0 means the icon of its command type.
        /// </summary>
        public int DriverIcon
        {
            get { return driverIcon; }
            set { driverIcon = value; }
        }

        /// <summary>
        /// A copy that shares nothing changeable with this command: bytes, parameters, macro steps
        /// and replies are copied too.
        /// </summary>
        public virtual object Clone()
        {
            IxvaraCommand c = (IxvaraCommand)this.MemberwiseClone();
            if (values != null)
                c.values = new List<byte>(values);
            if (parameters != null)
            {
                c.parameters = new List<IxvaraCommandParameter>(parameters.Count);
                foreach (IxvaraCommandParameter p in parameters)
                    c.parameters.Add(p == null ? null : (IxvaraCommandParameter)p.Clone());
            }
            if (makroCommands != null)
            {
                c.makroCommands = new List<IxvaraCommand>(makroCommands.Count);
                foreach (IxvaraCommand m in makroCommands)
                    c.makroCommands.Add(m == null ? null : (IxvaraCommand)m.Clone());
            }
            if (allowedObjectTypes != null)
                c.allowedObjectTypes = (ObjectType[])allowedObjectTypes.Clone();
            if (allowedTriggerTypes != null)
                c.allowedTriggerTypes = (CommandTrigger[])allowedTriggerTypes.Clone();
            if (returnCommandReceive != null)
                c.returnCommandReceive = (IxvaraCommand)returnCommandReceive.Clone();
            if (returnCommandExecute != null)
                c.returnCommandExecute = (IxvaraCommand)returnCommandExecute.Clone();
            return c;
        }
    }
}
