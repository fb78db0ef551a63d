using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Text;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;

namespace SharedLibrary.Devices
{
    /// <summary>
    /// Images, texts and HTTP requests fetched from web addresses, through an optional proxy.
    /// </summary>
    [Serializable]
    public class DeviceWebResource : IxvaraWebDevice, ISerializable
    {
        public DeviceWebResource()
            : this("", null, 0) { }

        public DeviceWebResource(string name, Image icon, int imageIndex)
            : base(name, icon, imageIndex)
        {
        }

        protected DeviceWebResource(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Proxy, port and credentials are copied, so the clone uses the same proxy and login.
        /// Settings added later must be copied here too.
        /// </summary>
        public override IxvaraDevice Clone()
        {
            return new DeviceWebResource(name, icon, imageIndex)
            {
                description = description,
                displayName = displayName,
                isActive = isActive,
                Port = Port,
                Proxy = Proxy,
                Username = Username,
                Password = Password,
                AuthentificationRequired = AuthentificationRequired
            };
        }

        protected override void SetDeviceType()
        {
            deviceType = DeviceProtocolType.WebResource;
        }

        /// <summary>
        /// These templates use Encoding.Default, the system code page, not ASCII like the other
        /// devices. Text outside ASCII in a URL therefore depends on the machine.
        /// </summary>
        protected override List<IxvaraCommand> CreateCommandsCollection()
        {
            List<IxvaraCommand> commands = new List<IxvaraCommand>();
            // The yyy update interval (1-32767 s) is a parameter but does not appear in the
            // template text. GetImage is allowed only on Media and GetText only on Textfield, both
            // on OnChange.
            commands.Add(new IxvaraEvent(this, "GetImage", new List<byte>(Encoding.Default.GetBytes("GetImage xxx zzz")), 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter("xxx", "URL", "", ParameterType.String, -255, -255, 0), new IxvaraCommandParameter("yyy", "Update Interval (sec)", "", ParameterType.Decimal, 1, 32767, 0), new IxvaraCommandParameter("zzz", "Alternate Text", "", ParameterType.String, -255, -255, 0) }, CommandType.Get) { AllowedObjectTypes = new ObjectType[] { ObjectType.Media }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange } });
            commands.Add(new IxvaraEvent(this, "GetText", new List<byte>(Encoding.Default.GetBytes("GetText xxx zzz")), 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter("xxx", "URL", "", ParameterType.String, -255, -255, 0), new IxvaraCommandParameter("yyy", "Update Interval (sec)", "", ParameterType.Decimal, 1, 32767, 0), new IxvaraCommandParameter("zzz", "Alternate Text", "", ParameterType.String, -255, -255, 0) }, CommandType.Get) { AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange } });
            commands.Add(new IxvaraEvent(this, "SendHTTPRequest", new List<byte>(Encoding.Default.GetBytes("SendHTTPRequest xxx")), 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter("xxx", "URL", "", ParameterType.String, -255, -255, 0) }, CommandType.Send) { AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Label, ObjectType.Media }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnSpecialValue, CommandTrigger.OnTimer } });
            commands.Sort((c1, c2) => c1.DisplayName.CompareTo(c2.DisplayName));
            return commands;
        }

        public override object[] Properties2ObjectArray()
        {
            return new object[] { GetType().ToString() };
        }

        /// <summary>
        /// A null Proxy is not equal to "", so it counts as set and is listed with a null value.
        /// </summary>
        public override Dictionary<string, string> GetConfigurationInfo()
        {
            Dictionary<string, string> configurationInfo = new Dictionary<string, string>();
            // Proxy and port are listed only when a proxy is set.
            if (Proxy != "")
            {
                configurationInfo.Add("Proxy", Proxy);
                configurationInfo.Add("Port", Port.ToString());
            }
            if (AuthentificationRequired)
            {
                // Only the username is shown; the password is always masked.
                configurationInfo.Add("Authentification", Username + ", ***** (password)");
            }
            return configurationInfo;
        }

        public override string ToString()
        {
            return displayName + IsActiveString;
        }
    }
}
