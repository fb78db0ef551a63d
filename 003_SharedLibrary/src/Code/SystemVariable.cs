using System;
using System.Collections.Generic;

namespace SharedLibrary.Code
{
    /// <summary>
    /// A project variable: a named value that commands read and write. With UseValueSource set,
    /// the value comes from the reply of ValueSourceCommand; Commands run when it changes.
    /// </summary>
    [Serializable]
    public class SystemVariable : ICloneable
    {
        private static readonly Random idSource = new Random();

        private string name = "";
        private object value = "";
        private bool useValueSource;
        private IxvaraCommand valueSourceCommand;
        private List<IxvaraCommand> commands = new List<IxvaraCommand>();
        private int uniqueID;

        public SystemVariable()
        {
            RecreateUniqueID();
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public bool UseValueSource
        {
            get { return useValueSource; }
            set { useValueSource = value; }
        }

        public IxvaraCommand ValueSourceCommand
        {
            get { return valueSourceCommand; }
            set { valueSourceCommand = value; }
        }

        public List<IxvaraCommand> Commands
        {
            get { return commands; }
            set { commands = value; }
        }

        /// <summary>
        /// Identifies the variable in the project independent of its name; a project makes it
        /// unique with RecreateUniqueID.
        /// </summary>
        public int UniqueID
        {
            get { return uniqueID; }
        }

        /// <summary>
        /// Draws a new random positive ID.
        /// </summary>
        public void RecreateUniqueID()
        {
            lock (idSource)
                uniqueID = idSource.Next(1, int.MaxValue);
        }

        /// <summary>
        /// Integer text is parsed directly. Otherwise it is parsed as a double and truncated toward
        /// zero, so "12.7" gives 12. Non-numeric text throws.
        /// </summary>
        public int Int
        {
            get
            {
                int i;
                if (int.TryParse(value.ToString(), out i))
                    return i;
                return (int)double.Parse(value.ToString());
            }
        }

        /// <summary>
        /// A copy with the same ID whose commands are copies too.
        /// </summary>
        public object Clone()
        {
            SystemVariable copy = (SystemVariable)this.MemberwiseClone();
            if (valueSourceCommand != null)
                copy.valueSourceCommand = (IxvaraCommand)valueSourceCommand.Clone();
            if (commands != null)
            {
                copy.commands = new List<IxvaraCommand>(commands.Count);
                foreach (IxvaraCommand c in commands)
                    copy.commands.Add((IxvaraCommand)c.Clone());
            }
            return copy;
        }
    }
}
