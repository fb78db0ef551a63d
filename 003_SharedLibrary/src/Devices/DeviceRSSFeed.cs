/*
 * Describes an RSS feed as a web device: it keeps the feed's web address and an RDF-format flag
 * alongside the inherited connection settings. Both values are saved and restored through
 * GetObjectData and the serialization constructor under the keys "WebAddress" and "RDFFormat", and
 * Clone copies them with the proxy, port and credential settings. CreateCommandsCollection builds
 * four Get commands that UI objects can bind to, sorted by display name. GetConfigurationInfo and
 * ToString render the settings as labelled text, with the password masked.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using SharedLibrary.Code;
using SharedLibrary.Code.Properties;

#endregion

namespace SharedLibrary.Devices
{
    /// <summary>
    /// Equality rests on the web address alone, so two feeds with the same address compare equal
    /// even when their proxy, credentials or RDF flag differ.
    /// </summary>
    [Serializable]
    public class DeviceRSSFeed : IxvaraWebDevice
    {
        #region variables

        private bool rdfFormat = false;
        /// <summary>
        /// Defaults to empty; this is also the value used when deserialized data has no
        /// "WebAddress" entry.
        /// </summary>
        private string webAddress = "";

        #endregion //variables

        #region constructors

        /// <summary>
        /// Forwards an empty name, no icon and image index 0, giving XmlSerializer the
        /// parameterless constructor it needs.
        /// </summary>
        public DeviceRSSFeed() : this("", null, 0) { }

        public DeviceRSSFeed(string name, Image icon, int imageIndex)
            : base(name, icon, imageIndex)
        {
        }

        /// <summary>
        /// Each value is read in its own try block, so data that lacks one key falls back to that
        /// key's default instead of failing the whole object.
        /// </summary>
        protected DeviceRSSFeed(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            try
            {
                WebAddress = info.GetString("WebAddress");
            }
            catch
            {
                WebAddress = "";
            }
            try
            {
                RDFFormat = info.GetBoolean("RDFFormat");
            }
            catch
            {
                RDFFormat = false;
            }
        }

        #endregion //constructors

        #region methods

        /// <summary>
        /// The base data is written first, then the two keys that the serialization constructor
        /// reads back; a key renamed here but not there is lost on load.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);

            info.AddValue("WebAddress", WebAddress);
            info.AddValue("RDFFormat", RDFFormat);
        }

        /// <summary>
        /// Builds a fresh instance and copies fields and settings one by one, so any property added
        /// to this class must also be copied here or clones will lose it.
        /// </summary>
        public override IxvaraDevice Clone()
        {
            DeviceRSSFeed d = new DeviceRSSFeed(name, icon, imageIndex);
            d.description = description;
            d.displayName = displayName;
            d.isActive = isActive;

            d.AuthentificationRequired = this.AuthentificationRequired;
            d.Password = this.Password;
            d.Port = this.Port;
            d.Proxy = this.Proxy;
            d.Username = this.Username;
            d.WebAddress = this.WebAddress;
            d.RDFFormat = this.RDFFormat;

            return d;
        }

        public override bool Equals(object other)
        {
            if (other is DeviceRSSFeed)
            {
                DeviceRSSFeed d = (DeviceRSSFeed)other;
                if (this.WebAddress == d.WebAddress)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// All four commands are Get commands fired only on OnChange; the three text commands bind
        /// to text fields and system variables, and the image command binds to media objects.
        /// </summary>
        protected override List<IxvaraCommand> CreateCommandsCollection()
        {           
            List<IxvaraCommand> commandsNew = new List<IxvaraCommand>();
            IxvaraCommand command;
            
            // MaxCount defaults to 1000 within a 0 to 1000 range, headlines are joined with " - "
            // by default, and LineBreak is a boolean flag off by default.
            command = new IxvaraEvent(this, "GetAllHeadlines", new List<byte>() { 0x03, 0x00 }, 0,
                        new List<IxvaraCommandParameter>() {
                            new IxvaraCommandParameter(1, "MaxCount", 1000, ParameterType.Decimal, 0, 1000, ControlType.MinMax),
                            new IxvaraCommandParameter(1, "Separator", " - ", ParameterType.String),
                            new IxvaraCommandParameter(2, "LineBreak", false, ParameterType.Byte, ControlType.Boolean)
                        },
                      CommandType.Get);
            command.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable };
            command.AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange };
            commandsNew.Add(command);

            // Offset defaults to 0 within a 0 to 1000 range; the two commands after this one use
            // the same parameter.
            command = new IxvaraEvent(this, "GetNextItemHeadline", new List<byte>() { 0x00, 0x00 }, 0,
                        new List<IxvaraCommandParameter>() {
                            new IxvaraCommandParameter(1, "Offset", 0, ParameterType.Decimal, 0, 1000, ControlType.MinMax)
                        },
                      CommandType.Get);
            command.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable };
            command.AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange };
            commandsNew.Add(command);

            command = new IxvaraEvent(this, "GetNextItemImage", new List<byte>() { 0x02, 0x00 }, 0,
                        new List<IxvaraCommandParameter>() {
                            new IxvaraCommandParameter(1, "Offset", 0, ParameterType.Decimal, 0, 1000, ControlType.MinMax)
                        },
                      CommandType.Get);
            command.AllowedObjectTypes = new ObjectType[] { ObjectType.Media };
            command.AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange };
            commandsNew.Add(command);

            command = new IxvaraEvent(this, "GetNextItemText", new List<byte>() { 0x01, 0x00 }, 0,
                        new List<IxvaraCommandParameter>() {
                            new IxvaraCommandParameter(1, "Offset", 0, ParameterType.Decimal, 0, 1000, ControlType.MinMax)
                        },
                      CommandType.Get);
            command.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable };
            command.AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange };
            commandsNew.Add(command);

            // Sorts with string.CompareTo on DisplayName, which is culture-sensitive, so the list
            // order does not follow the order in which the commands are built above.
            Comparison<IxvaraCommand> comparer = delegate(IxvaraCommand c1, IxvaraCommand c2)
            {
                return c1.DisplayName.CompareTo(c2.DisplayName);
            };
            commandsNew.Sort(comparer);

            return commandsNew;
        }

        protected override void SetDeviceType()
        {
            this.deviceType = DeviceProtocolType.RSSFeed;
        }

        #endregion //methods

        #region properties

        [XmlAttribute("WebAddress")]
        [DisplayName("Web address")]
        [Category("Common")]
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        public string WebAddress
        {
            get { return webAddress; }
            set { webAddress = value; }
        }

        public bool RDFFormat
        {
            get { return rdfFormat; }
            set { rdfFormat = value; }
        }

        #endregion //properties

        #region synchronization methods

        /// <summary>
        /// Returns one element, the runtime type name; no feed settings are included.
        /// </summary>
        public override object[] Properties2ObjectArray()
        {
            object[] values = { this.GetType().ToString() };

            return values;
        }

        /// <summary>
        /// Proxy and Port are listed only when a proxy is set, and the password itself is never
        /// written out: for the username "admin" the entry reads "admin, ***** (password)".
        /// </summary>
        public override Dictionary<string, string> GetConfigurationInfo()
        {
            Dictionary<string, string> privateConfigurationInfo = new Dictionary<string, string>();

            privateConfigurationInfo.Add("Web address", this.webAddress);

            if (this.Proxy != "")
            {
                privateConfigurationInfo.Add("Proxy", this.Proxy);
                privateConfigurationInfo.Add("Port", this.Port.ToString());
            }
            privateConfigurationInfo.Add("Use RDF format", this.rdfFormat.ToString());

            if (this.AuthentificationRequired)
            {
                privateConfigurationInfo.Add("Authentification", this.Username + ", ***** (password)");
            }

            return privateConfigurationInfo;
        }

        #endregion //synchronization methods

        #region ToString()

        /// <summary>
        /// For a display name "News", web address W and the RDF flag set, this yields "News: W
        /// (RDF)" followed by IsActiveString.
        /// </summary>
        public override string ToString()
        {
            string print = displayName + ": " + this.webAddress;
            if (this.rdfFormat)
                print += " (RDF)";
            return print + this.IsActiveString;
        }

        #endregion
    }
}
