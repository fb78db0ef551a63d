/*
 * Describes a device that sends e-mail. It holds five connection settings as strings (host, port,
 * username, password, sender) and saves and restores them through GetObjectData and the
 * serialization constructor, on top of the fields the base class handles. Its command set is one
 * "SendEMail" command. The base Commands getter builds that command the first time the list is
 * read. Equality, ToString and the configuration dictionary are all based on these settings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;

using SharedLibrary.Code;
using SharedLibrary.Devices;
using SharedLibrary.Code.Properties;

namespace SharedLibrary.Devices
{
    [Serializable]
    public class DeviceEMail : IxvaraDevice, ISerializable
    {
        #region constructors

        /// <summary>
        /// Passes an empty name, a null icon and index 0 to the other constructor. The base
        /// constructor then calls SetDeviceType, so even a default-built instance reports
        /// DeviceProtocolType.EMail.
        /// </summary>
        public DeviceEMail()
            : this("", null, 0)
        {
        }

        /// <summary>
        /// Create new DeviceEMail.
        /// </summary>
        /// <param name="name">Name of the device.</param>
        /// <param name="icon">Icon that will be displayed in the tool strip.</param>
        /// <param name="imageIndex">Index of the icon in the image list of the tool strip.</param>
        public DeviceEMail(string name, Image icon, int imageIndex) :
            base(name, icon, imageIndex)
        {
        }

        /// <summary>
        /// The base class restores the shared fields first. Unlike the base class, these five reads
        /// have no fallback, so a stream missing any of these keys makes deserialization throw.
        /// </summary>
        protected DeviceEMail(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            Host = info.GetString("Host");
            Port = info.GetString("Port");
            Username = info.GetString("Username");
            Password = info.GetString("Password");
            From = info.GetString("From");
        }

        /// <summary>
        /// The key names must match the ones the serialization constructor reads, or a saved device
        /// cannot be loaded.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("Host", Host);
            info.AddValue("Port", Port);
            info.AddValue("Username", Username);
            info.AddValue("Password", Password);
            info.AddValue("From", From);
        }
#endregion

        #region public methods

        /// <summary>
        /// Copies the display fields and the five settings only. The clone's commands field stays
        /// null, so its Commands list is rebuilt on first access. Custom commands are not copied.
        /// </summary>
        public override IxvaraDevice Clone()
        {

            return new DeviceEMail(name, icon, imageIndex)
            {
                description = description,
                displayName = displayName,
                isActive = isActive,
                Host = this.Host,
                Port = this.Port,
                Username = this.Username,
                Password = this.Password,
                From = this.From
            };
        }

        /// <summary>
        /// Two e-mail devices are equal when host, port, username and sender match. Password, name
        /// and display name are ignored, so differently named devices with the same settings
        /// compare equal.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other is DeviceEMail)
            {
                DeviceEMail toCompare = (DeviceEMail)other;
                if (toCompare.Host == this.Host && toCompare.Port == this.Port && toCompare.Username == this.Username && toCompare.From == this.From)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region public properties
        /// <summary>
        /// Every setting starts as an empty string, so ToString and GetConfigurationInfo see text
        /// rather than null unless a setter assigns null.
        /// </summary>
        private string host = "";
        public string Host
        {
            get { return host; }
            set { host = value; }
        }

        private string port = "";
        public string Port
        {
            get { return port; }
            set { port = value; }
        }

        private string username = "";
        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        private string password = "";
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        private string from = "";
        public string From
        {
            get { return from; }
            set { from = value; }
        }
        #endregion

        #region protected methods

        /// <summary>
        /// This will create all commands supported by the device.
        /// </summary>
        /// <returns></returns>
        protected override List<IxvaraCommand> CreateCommandsCollection()
        {
            #region prepare command lists

            List<IxvaraCommand> sendCommands = new List<IxvaraCommand>();

            #endregion 

            #region create and register commands

            IxvaraCommand cmd;

            // Builds the single send event with a two-byte code list. Its four string parameters
            // accept text or a system variable, and the attachment parameter also accepts a URL.
            cmd = new IxvaraEvent(
                this,
                "SendEMail",
                new List<byte>(new byte[] { 0x01, 0x00 }),
                0,
                new List<IxvaraCommandParameter>(new IxvaraCommandParameter[]
                {
                    new IxvaraCommandParameter(1, "To", "", ParameterType.String, ControlType.ChooseSystemVariableOrText),
                    new IxvaraCommandParameter(1, "Subject", "", ParameterType.String, ControlType.ChooseSystemVariableOrText),
                    new IxvaraCommandParameter(2, "Body", "", ParameterType.String, ControlType.ChooseSystemVariableOrText),
                    new IxvaraCommandParameter(3, "Attachment", "", ParameterType.String,  ControlType.ChooseSystemVariableTextOrUrl)
                }),
                CommandType.Send);

            // Limits which kinds of UI object may carry this command and which triggers may fire
            // it.
            cmd.AllowedObjectTypes = new ObjectType[]{
                            ObjectType.Button,
                            ObjectType.Media,
                            ObjectType.Label,
                            ObjectType.Textfield};
            cmd.AllowedTriggerTypes = new CommandTrigger[]
                {
                    CommandTrigger.OnButtonDown,
                    CommandTrigger.OnButtonUp,
                    CommandTrigger.OnClick,
                    CommandTrigger.OnDoubleClick,
                    CommandTrigger.OnExit,
                    CommandTrigger.OnHoldDown,
                    CommandTrigger.OnLoad,
                    CommandTrigger.OnTimer,
                    CommandTrigger.OnChange
                };
				
            sendCommands.Add(cmd);

            #endregion

            return sendCommands;
        }

        #endregion
      
        #region public overrides

        /// <summary>
        /// Runs from the base constructor, before this class's constructor body.
        /// </summary>
        protected override void SetDeviceType()
        {
            deviceType = DeviceProtocolType.EMail;
        }

        /// <summary>
        /// Returns only the runtime type name, so a search over this array matches on device type
        /// alone.
        /// </summary>
        public override object[] Properties2ObjectArray()
        {
            return new object[] { this.GetType().ToString() };
        }

        /// <summary>
        /// The password is shown as five asterisks, so the properties grid never displays the
        /// stored value.
        /// </summary>
        public override Dictionary<string, string> GetConfigurationInfo()
        {
            Dictionary<string, string> configInfo = new Dictionary<string, string>();
            configInfo.Add("Host", Host);
            configInfo.Add("Port", Port);
            configInfo.Add("Username", Username);
            configInfo.Add("Password", "*****");
            configInfo.Add("From", From);          
            return configInfo;
        }

        public override string ToString()
        {
            // For example, display name "Mailer", host "mailhost", port "25" and an inactive
            // device give "Mailer: mailhost:25 - inactive".
            return displayName + ": " + Host + ":" + Port + IsActiveString;
        }

        #endregion
    }

}
