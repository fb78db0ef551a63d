using System;
using System.Collections.Generic;

namespace SharedLibrary.Code
{
    /// <summary>
    /// A macro function: a named list of commands that elements, other commands or a remote
    /// panel (by RemoteIndex) run together.
    /// </summary>
    [Serializable]
    public class MacroFunction : ICloneable
    {
        private string name = "";
        private List<IxvaraCommand> commands = new List<IxvaraCommand>();
        private int remoteIndex;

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
        /// Number under which a remote panel runs this macro; 0 means none.
        /// </summary>
        public int RemoteIndex
        {
            get { return remoteIndex; }
            set { remoteIndex = value; }
        }

        /// <summary>
        /// A copy whose commands are copies too.
        /// </summary>
        public object Clone()
        {
            MacroFunction copy = (MacroFunction)this.MemberwiseClone();
            copy.commands = new List<IxvaraCommand>(commands.Count);
            foreach (IxvaraCommand c in commands)
                copy.commands.Add((IxvaraCommand)c.Clone());
            return copy;
        }
    }
}
