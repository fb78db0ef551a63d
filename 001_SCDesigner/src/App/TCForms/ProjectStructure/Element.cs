using System.Collections.Generic;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;

namespace SCDesigner.App.TCForms.ProjectStructure
{
    /// <summary>
    /// An element of the project tree that carries commands of its own (variable, timer, macro,
    /// scheduled operation): the commands pane adds, edits and removes them through this.
    /// </summary>
    public interface Element
    {
        List<IxvaraCommand> Commands { get; }

        /// <summary>ProjectVariable, ProjectTimer, ProjectMacroFunction or ProjectScheduler.</summary>
        ObjectType ObjectType { get; }

        /// <summary>The triggers its commands may have.</summary>
        List<CommandTrigger> Triggers { get; }
    }
}
