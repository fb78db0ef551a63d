using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using SharedLibrary.Code.Templates;
using SharedLibrary.Devices;

namespace SharedLibrary.Code.Properties
{
    /// <summary>
    /// The data of a project: its pages, devices, project elements and options. The designer
    /// saves it inside its project file; Serialize writes it alone, as the player reads it.
    /// </summary>
    [Serializable]
    public class ProjectProperties : IDisposable
    {
        public List<PageProperties> Pages = new List<PageProperties>();
        public List<IxvaraDevice> Devices = new List<IxvaraDevice>();
        public List<MacroFunction> MacroFunctions = new List<MacroFunction>();
        public List<IxvaraTimer> Timers = new List<IxvaraTimer>();
        public List<SystemVariable> SystemVariables = new List<SystemVariable>();
        public List<IxvaraCommand> HardwareCommands = new List<IxvaraCommand>();
        public List<ScheduledOperations> ScheduledCommands = new List<ScheduledOperations>();
        public List<IxvaraCommand> OnLoadCommands = new List<IxvaraCommand>();
        public List<string> AudioFiles = new List<string>();
        public List<ControlTemplate> Templates = new List<ControlTemplate>();

        public string Name = "";
        public string FileName = "";
        public string IxvaraVersion = "";
        public ProjectDesign Design = new ProjectDesign();
        public Size Resolution = new Size(800, 600);
        public int StartPageIndex;
        public int ActivePageIndex;

        public NoImageOperation NoImageOperation = NoImageOperation.Text;
        public Image DefaultImage;
        public string DefaultImageText = "";
        public PleaseStandByOperation PleaseStandByOperation = PleaseStandByOperation.ShowText;
        public Image PleaseStandByImage;

        public bool IsDigitalSignageSlave;
        /// <summary>
        /// Name of the variable that takes a value only for the moment; it is offered with the
        /// project's variables.
        /// </summary>
        public string TemporarySystemVariable = "";
        public List<CommandTrigger> Triggers = new List<CommandTrigger>() { CommandTrigger.ProjectLoad };
        public List<CommandType> AllowedCommandTypes = new List<CommandType>() { CommandType.Send };
        /// <summary>
        /// Index in Devices of the show control device the jukebox uses; -1 for none.
        /// </summary>
        public int WingsPlatinumConnectionIndex = -1;
        public int[][] MIX16x4ZonChas;

        // Jukebox and calendar options.
        public CalendarStartEndAction CalendarStartEndAction = CalendarStartEndAction.None;
        public byte CalendarTriggerStop;
        public int CalendarTriggerStopDuration;
        public int WaitTimeBetweenTLs;
        public int JukeboxTimeout;
        public int JukeboxStartMarker = 253;
        public bool AllowPlaybackViewerListNavigation = true;
        public CalendarTemplate CalendarTemplate = new CalendarTemplate();
        public ListTemplate ListTemplate = new ListTemplate();
        /// <summary>
        /// Index in MacroFunctions of the macro run at the end of a playlist; -1 for none.
        /// </summary>
        public int PlaylistEndMacroFunctionIndex = -1;
        public bool ShowScheduledOperationsInCalendar = true;
        public bool MediaLogEnable;
        public string MediaLogFormat = "CSV";

        public ProjectProperties()
        {
        }

        /// <summary>
        /// The first template of the project with this name that is made for elements of this
        /// type, or null.
        /// </summary>
        public ControlTemplate GetObjectTemplateByName(string name, ObjectType type)
        {
            foreach (ControlTemplate template in Templates)
            {
                if (template.Name == name && template.GetType() == TemplateTypeOf(type))
                    return template;
            }
            return null;
        }

        /// <summary>
        /// The template class of an element type (also under the control class kinds the template import
        /// names, SCObject for buttons and SCItem for faders); null for types without templates.
        /// </summary>
        private static Type TemplateTypeOf(ObjectType type)
        {
            switch (type)
            {
                case ObjectType.Button: case ObjectType.SCObject: return typeof(ControlTemplateButton);
                case ObjectType.Chart: case ObjectType.SCChart: return typeof(ControlTemplateChart);
                case ObjectType.Fader: case ObjectType.SCItem: return typeof(ControlTemplateFader);
                case ObjectType.Indicator: case ObjectType.SCIndicator: return typeof(ControlTemplateIndicator);
                case ObjectType.Keyboard: case ObjectType.SCKeyboard: return typeof(ControlTemplateKeyboard);
                case ObjectType.Label: case ObjectType.SCLabel: return typeof(ControlTemplateLabel);
                case ObjectType.Media: case ObjectType.SCMedia: return typeof(ControlTemplateMedia);
                case ObjectType.Statusbar: case ObjectType.SCStatusBar: return typeof(ControlTemplateStatusbar);
                case ObjectType.Textfield: case ObjectType.SCTextField: return typeof(ControlTemplateTextfield);
                default: return null;
            }
        }

        /// <summary>
        /// The device with this name, or null. The name is the device's DisplayName or the
        /// text it shows in lists (ToString).
        /// </summary>
        public IxvaraDevice FindDevice(string name)
        {
            foreach (IxvaraDevice device in Devices)
            {
                if (device.DisplayName == name || device.ToString() == name)
                    return device;
            }
            return null;
        }

        /// <summary>
        /// The variable with this name, given bare or as it is written in parameters
        /// ("%name%"), or null.
        /// </summary>
        public SystemVariable FindSystemVariable(string name)
        {
            string bareName = name.Trim('%');
            foreach (SystemVariable variable in SystemVariables)
            {
                if (variable.Name == bareName)
                    return variable;
            }
            return null;
        }

        /// <summary>
        /// The element with this Id on any page, or null.
        /// </summary>
        public ControlProperties FindControl(int id)
        {
            foreach (PageProperties page in Pages)
            {
                foreach (ControlProperties control in page.Controls)
                {
                    if (control.Id == id)
                        return control;
                }
            }
            return null;
        }

        /// <summary>
        /// A page ID that no page of the project has: one above the highest.
        /// </summary>
        public ushort CreateUniquePageID()
        {
            ushort id = 0;
            foreach (PageProperties page in Pages)
            {
                if (page.UniqueID > id)
                    id = page.UniqueID;
            }
            return (ushort)(id + 1);
        }

        /// <summary>
        /// An element Id that no element of the project has: one above the highest.
        /// </summary>
        public int CreateUniqueId()
        {
            int id = 0;
            foreach (PageProperties page in Pages)
            {
                foreach (ControlProperties control in page.Controls)
                {
                    if (control.Id > id)
                        id = control.Id;
                }
            }
            return id + 1;
        }

        /// <summary>
        /// Writes the project data to path (BinaryFormatter); false when it could not be written.
        /// </summary>
        public bool Serialize(string path)
        {
            try
            {
                using (Stream stream = File.Open(path, FileMode.Create))
                {
                    new BinaryFormatter().Serialize(stream, this);
                }
                return File.Exists(path);
            }
            catch (Exception e)
            {
                Components.WriteToEventLog("ProjectProperties.Serialize: " + e.Message, true);
                return false;
            }
        }

        /// <summary>
        /// Reads project data written by Serialize. A file holding anything else throws
        /// InvalidCastException; an unreadable file throws its error.
        /// </summary>
        public static ProjectProperties Deserialize(string path)
        {
            using (Stream stream = File.Open(path, FileMode.Open, FileAccess.Read))
            {
                return (ProjectProperties)new BinaryFormatter { Binder = new Helper.ProjectSerializationBinder() }.Deserialize(stream);
            }
        }

        /// <summary>
        /// Releases the pictures of the pages and their elements.
        /// </summary>
        public void Dispose()
        {
            foreach (PageProperties page in Pages)
            {
                if (page != null)
                    page.Dispose();
            }
        }
    }
}
