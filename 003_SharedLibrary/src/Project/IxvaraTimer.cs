using System;
using System.Collections.Generic;

namespace SharedLibrary.Code
{
    /// <summary>
    /// A project timer: its commands run every Interval milliseconds while the project runs.
    /// </summary>
    [Serializable]
    public class IxvaraTimer : ICloneable
    {
        private string name = "";
        private List<IxvaraCommand> commands = new List<IxvaraCommand>();
        private int interval = 1000;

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
        /// Milliseconds between two runs.
        /// </summary>
        public int Interval
        {
            get { return interval; }
            set { interval = value; }
        }

        /// <summary>
        /// A copy whose commands are copies too.
        /// </summary>
        public object Clone()
        {
            IxvaraTimer copy = (IxvaraTimer)this.MemberwiseClone();
            copy.commands = new List<IxvaraCommand>(commands.Count);
            foreach (IxvaraCommand c in commands)
                copy.commands.Add((IxvaraCommand)c.Clone());
            return copy;
        }
    }
}
