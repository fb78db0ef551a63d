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
    /// IR transmitter on the LAN; its commands are ASCII texts with the remote and command names.
    /// </summary>
    [Serializable]
    public class DeviceIRTrans : IxvaraNetworkDevice, ISerializable
    {
        public DeviceIRTrans()
            : this("", null, 0) { }

        public DeviceIRTrans(string name, Image icon, int imageIndex)
            : base(name, icon, imageIndex)
        {
        }

        protected DeviceIRTrans(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Copies the base fields and every network setting one by one; a setting added to the
        /// network base class is lost in the copy unless it is listed here too.
        /// </summary>
        public override IxvaraDevice Clone()
        {
            return new DeviceIRTrans(name, icon, imageIndex)
            {
                description = description,
                displayName = displayName,
                isActive = isActive,
                IPAddress = IPAddress,
                SendPort = SendPort,
                ReceivePort = ReceivePort,
                SendInterval = SendInterval,
                Protocol = Protocol,
                UseLocalEndPoint = UseLocalEndPoint
            };
        }

        protected override void SetDeviceType()
        {
            deviceType = DeviceProtocolType.SCLanIR;
        }

        /// <summary>
        /// The list is sorted by DisplayName before it is returned, so the order of the Add calls
        /// does not decide the order callers see.
        /// </summary>
        protected override List<IxvaraCommand> CreateCommandsCollection()
        {
            List<IxvaraCommand> commands = new List<IxvaraCommand>();
            // The template text holds the placeholders rrr, ccc and lll, and the parameters carry
            // the same three names. Renaming one side without the other leaves a placeholder that
            // no parameter matches. The LED parameter defaults to "B".
            commands.Add(new IxvaraEvent(this, "SendIRCommand", new List<byte>(Encoding.ASCII.GetBytes("snd rrr,ccc,lll")), 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter("rrr", "Remote", "", ParameterType.String, -255, -255, 0), new IxvaraCommandParameter("ccc", "Command", "", ParameterType.String, -255, -255, 0), new IxvaraCommandParameter("lll", "LED (I=internal, E=external, B=both)", "B", ParameterType.String, -255, -255, 0) }, CommandType.Send) { Description = "Schickt einen IR Befehl aus der Gerätedatenbank", AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Label, ObjectType.Media }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnSpecialValue, CommandTrigger.OnTimer } });
            // Same parameters as SendIRCommand; only the leading keyword differs, "sndr" instead
            // of "snd".
            commands.Add(new IxvaraEvent(this, "SendIRCommandRepeat", new List<byte>(Encoding.ASCII.GetBytes("sndr rrr,ccc,lll")), 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter("rrr", "Remote", "", ParameterType.String, -255, -255, 0), new IxvaraCommandParameter("ccc", "Command", "", ParameterType.String, -255, -255, 0), new IxvaraCommandParameter("lll", "LED (I=internal, E=external, B=both)", "B", ParameterType.String, -255, -255, 0) }, CommandType.Send) { Description = "Schickt einen IR (Wiederholungs-)Befehl aus der Gerätedatenbank", AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Label, ObjectType.Media }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnSpecialValue, CommandTrigger.OnTimer } });
            // A single placeholder, ccc, takes the whole CCF hex text, and the parameter name must
            // stay equal to it.
            commands.Add(new IxvaraEvent(this, "SendIRCCFCommand", new List<byte>(Encoding.ASCII.GetBytes("sndccf ccc")), 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter("ccc", "CCF HEX-String", "", ParameterType.String, -255, -255, 0) }, CommandType.Send) { Description = "Schickt einen CCF-Befehl", AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Label, ObjectType.Media }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnSpecialValue, CommandTrigger.OnTimer } });
            commands.Add(new IxvaraEvent(this, "SendIRCCFCommandRepeat", new List<byte>(Encoding.ASCII.GetBytes("sndccfr ccc")), 0, new List<IxvaraCommandParameter>() { new IxvaraCommandParameter("ccc", "CCF HEX-String", "", ParameterType.String, -255, -255, 0) }, CommandType.Send) { Description = "Schickt einen CCF-(Wiederholungs-)Befehl", AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Label, ObjectType.Media }, AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, CommandTrigger.OnDoubleClick, CommandTrigger.OnExit, CommandTrigger.OnHoldDown, CommandTrigger.OnLoad, CommandTrigger.OnSpecialValue, CommandTrigger.OnTimer } });
            commands.Sort((c1, c2) => c1.DisplayName.CompareTo(c2.DisplayName));
            return commands;
        }

        /// <summary>
        /// Returns only the full type name, because this class adds no properties of its own.
        /// </summary>
        public override object[] Properties2ObjectArray()
        {
            return new object[] { GetType().ToString() };
        }

        /// <summary>
        /// Only SendPort appears under "Port"; ReceivePort and UseLocalEndPoint are not listed. A
        /// send interval of 250 shows as "250 ms".
        /// </summary>
        public override Dictionary<string, string> GetConfigurationInfo()
        {
            return new Dictionary<string, string>() {
                { "Protocol", Protocol.ToString() },
                { "IP", IPAddress },
                { "Port", SendPort.ToString() },
                { "Send interval", SendInterval.ToString() + " ms" }
            };
        }
    }
}
