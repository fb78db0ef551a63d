using System;
using System.Collections.Generic;

namespace SharedLibrary.Code
{
    /// <summary>
    /// A scheduled operation: a named list of commands that the project runs at planned times.
    /// </summary>
    [Serializable]
    public class ScheduledOperations : ICloneable
    {
        private string name = "";
        private List<IxvaraCommand> commands = new List<IxvaraCommand>();

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public List<IxvaraCommand> Commands
        {
            get { return commands; }
            set { commands = value; }
        }

        /// <summary>
        /// A copy whose commands are copies too.
        /// </summary>
        public object Clone()
        {
            ScheduledOperations copy = (ScheduledOperations)this.MemberwiseClone();
            copy.commands = new List<IxvaraCommand>(commands.Count);
            foreach (IxvaraCommand c in commands)
                copy.commands.Add((IxvaraCommand)c.Clone());
            return copy;
        }
    }
}
