/*
 * Defines two serializable device types that the rest of the program treats as configurable
 * devices. The first is a UDP device that keeps its group addresses twice: once as a tree and once
 * as a flat string list. When it is deserialized it rebuilds the flat list from the tree if the
 * list is missing. The second can be reached over TCP, UDP or a serial port and carries a master
 * flag and a list of output objects. Both types build their command definitions sorted by display
 * name, copy themselves field by field in Clone, and compare for equality by connection fields
 * only. Both also produce a key/value summary for display.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Helper;

namespace SharedLibrary.Devices
{
    /// <summary>
    /// Device whose group addresses are edited as a WinForms tree; the tree is mirrored into
    /// MyTreeNode for XML and into a flat string list.
    /// </summary>
    [Serializable]
    public class DeviceSiemensN148 : IxvaraNetworkDevice, ISerializable
    {
        /// <summary>
        /// Cached tree. The GroupAddresses getter lazily rebuilds it from groupAddressesForXML when
        /// it is null, so read it through the property.
        /// </summary>
        private TreeNode groupAddresses = null;
		/// <summary>
		/// Structure for serialization with "untrusted members"
		/// </summary>
        private MyTreeNode groupAddressesForXML = null;
		/// <summary>
		/// Flat form of the tree, one entry per address, shaped as "top/middle/address:info" or
		/// "top/address:info".
		/// </summary>
		private List<string> groupAddressesAsStrings = new List<string>();
        private string physicalAddress = "";

        /// <summary>
        /// Delegates with an empty name, no icon and image index 0, so Protocol is still forced to
        /// UDP.
        /// </summary>
        public DeviceSiemensN148()
            : this("", null, 0)
        {

        }

        public DeviceSiemensN148(string name, Image icon, int imageIndex)
            : base(name, icon, imageIndex)
        {
           
            // This device always talks UDP; the deserialization constructor re-applies this after
            // the base has run.
            this.Protocol = DeviceSocketType.UDP;
        }        

        /// <summary>
        /// Each value is read in its own try block, so a stream that lacks a key still loads and
        /// that field falls back to a default instead of failing the whole object.
        /// </summary>
        protected DeviceSiemensN148(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
			try
			{
				// Assigning through the property also regenerates groupAddressesForXML whenever
				// the tree is non-null.
				this.GroupAddresses = (TreeNode)info.GetValue("GroupAddresses", typeof(TreeNode));
			}
			catch
			{
				this.GroupAddresses = null;
			}
			try
			{
				// If the stored list is absent, the catch block rebuilds it from the tree that was
				// just loaded; with no tree the list stays empty.
				this.GroupAddressesAsStrings = (List<string>)info.GetValue("GroupAddressesAsStrings", typeof(List<string>));
			}
			catch (Exception)
			{
				this.GroupAddressesAsStrings = new List<string>();
				if (this.GroupAddresses != null)
				{
					// Walks top-level nodes, then their children. A child with its own children
					// yields three-part addresses; a childless child yields a two-part address.
					foreach (TreeNode node in this.GroupAddresses.Nodes)
					{
						string topLevelText = node.Text;

						foreach (TreeNode subNode in node.Nodes)
						{
							string subNodeText = subNode.Text;

							if (subNode.Nodes != null && subNode.Nodes.Count > 0)
							{
								foreach (TreeNode subSubNode in subNode.Nodes)
								{
									string subSubNodeText = subSubNode.Text;
									// The address part is the text before the first space.
									// Example: top "1 Lights", sub "2 Kitchen", leaf "3 Ceiling
									// on" gives "1/2/3:Ceiling on".
									string groupAddress = subSubNodeText.Split(' ')[0];
									// Drops everything up to and including the first space. If the
									// text has no space, IndexOf returns -1, Remove(0, 0) keeps
									// the whole text, and a leaf "5" becomes "…/5:5".
									string information = subSubNodeText.Remove(0, subSubNodeText.IndexOf(' ') + 1);
									string convertedString = topLevelText.Split(' ')[0] + "/" + subNodeText.Split(' ')[0] + "/" + groupAddress + ":" + information;
									this.GroupAddressesAsStrings.Add(convertedString);
								}
							}
							else
							{
								// Two-level case: top "1 Lights" and sub "4 Hall" give "1/4:Hall".
								string groupAddress = subNodeText.Split(' ')[0];
								string information = subNodeText.Remove(0, subNodeText.IndexOf(' ') + 1);
								string convertedString = topLevelText.Split(' ')[0] + "/" + groupAddress + ":" + information;
								this.GroupAddressesAsStrings.Add(convertedString);
							}
						}
					}
				}
			}
            try
            {
                this.PhysicalAddress = info.GetString("PhysicalAddress");
            }
            catch
            {
                this.PhysicalAddress = "";
            }

            // Applied after the base constructor, so any protocol stored by the base is
            // overridden.
            this.Protocol = DeviceSocketType.UDP;
        }

        /// <summary>
        /// Writes the same three keys that the deserialization constructor reads; both the tree and
        /// the flat list are stored.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);

			info.AddValue("GroupAddresses", this.GroupAddresses);
			info.AddValue("GroupAddressesAsStrings", this.GroupAddressesAsStrings);
            info.AddValue("PhysicalAddress", this.PhysicalAddress);
        }

        /// <summary>
        /// Builds the three group-address commands. Their five-byte lists differ only in the first
        /// byte (0, 1, 2), and their parameters carry position numbers and editor control types.
        /// </summary>
        protected override List<IxvaraCommand> CreateCommandsCollection()
        {
            List<IxvaraCommand> commands = new List<IxvaraCommand>();
            IxvaraCommand command;

            // ValueType offers its choices as a pipe-separated list shown in a StringList control,
            // and BusValue defaults to the string "0".
            command = new IxvaraEvent(this, "GroupAddressWrite", new List<byte>() { 0, 0, 0, 0, 0 }, 0,
                new List<IxvaraCommandParameter>() {
					new IxvaraCommandParameter(2, "GroupAddress", "", ParameterType.String, ControlType.ChooseAddress),
                    new IxvaraCommandParameter(3, "ValueType", "1 Bit|3 Bit|1 Byte|2 Byte|String", ParameterType.String, ControlType.StringList),
                    new IxvaraCommandParameter(4, "BusValue", "0", ParameterType.String)
                                                     },
                                      CommandType.Send);

            command.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable, ObjectType.Indicator, ObjectType.Statusbar, ObjectType.Button, ObjectType.Fader, ObjectType.Media, ObjectType.Label };
            command.AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown,
                                                            CommandTrigger.OnButtonUp,
                                                            CommandTrigger.OnClick,
                                                            CommandTrigger.OnDoubleClick,
                                                            CommandTrigger.OnHoldDown,
                                                            CommandTrigger.OnIndicatorOff,
                                                            CommandTrigger.OnIndicatorOn,
                                                            CommandTrigger.OnLoad,
                                                            CommandTrigger.OnSpecialValue,
                                                            CommandTrigger.OnTimer,
                                                            CommandTrigger.OnChange};
            commands.Add(command);

            command = new IxvaraEvent(this, "GroupAddressRead", new List<byte>() { 1, 0, 0, 0, 0 }, 0,
                new List<IxvaraCommandParameter>() { 
					new IxvaraCommandParameter(2, "GroupAddress", "", ParameterType.String, ControlType.ChooseAddress),
                    new IxvaraCommandParameter(3, "RequestUpdate", false, ParameterType.Byte, ControlType.Boolean)
                                                     },
                                      CommandType.Get);

            // Only the read command gets a value range, 0 to 255.
            command.MinValue = 0;
            command.MaxValue = 255;
            command.AllowedObjectTypes = new ObjectType[] { ObjectType.Textfield, ObjectType.SystemVariable, ObjectType.Indicator, ObjectType.Statusbar, ObjectType.Fader };
            // Reads fire only on value change or on a timer.
            command.AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange, CommandTrigger.OnTimer };
            commands.Add(command);

            command = new IxvaraEvent(this, "GroupAddressLink", new List<byte>() { 2, 0, 0, 0, 0 }, 0,
                new List<IxvaraCommandParameter>() { 
					new IxvaraCommandParameter(1, "GroupAddress", "", ParameterType.String, ControlType.ChooseAddress),
					new IxvaraCommandParameter(2, "ValueType", "1 Bit|3 Bit|1 Byte|2 Byte|String", ParameterType.String, ControlType.StringList),
                    new IxvaraCommandParameter(3, "BusValueWrite", true, ParameterType.Byte, ControlType.Boolean)
                                                     },
                CommandType.Link);
            // Links can only be attached to buttons and faders.
            command.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Fader };
            command.AllowedTriggerTypes = new CommandTrigger[] {   CommandTrigger.OnButtonDown,
                                                            CommandTrigger.OnButtonUp,
                                                            CommandTrigger.OnClick,
                                                            CommandTrigger.OnDoubleClick,
                                                            CommandTrigger.OnHoldDown,
                                                            CommandTrigger.OnIndicatorOff,
                                                            CommandTrigger.OnIndicatorOn,
                                                            CommandTrigger.OnLoad,
                                                            CommandTrigger.OnSpecialValue,
                                                            CommandTrigger.OnTimer,
                                                            CommandTrigger.OnChange};
            commands.Add(command);

            // The returned order is by DisplayName using the culture-sensitive string CompareTo,
            // not the order in which the commands were created.
            commands.Sort((IxvaraCommand c1, IxvaraCommand c2) => { return c1.DisplayName.CompareTo(c2.DisplayName); });

            return commands;
        }

        protected override void SetDeviceType()
        {
            this.deviceType = DeviceProtocolType.EIBN148;
        }

        public override IxvaraDevice Clone()
        {
            // Starts from a fresh instance, which again forces UDP, then copies the remaining
            // settings.
            DeviceSiemensN148 clone = new DeviceSiemensN148(name, icon, imageIndex);
            clone.description = this.description;
            clone.displayName = this.displayName;
            clone.isActive = this.isActive;
            clone.SendPort = this.SendPort;
            clone.PhysicalAddress = this.PhysicalAddress;

            if (this.GroupAddresses != null)
                clone.GroupAddresses = (TreeNode)this.GroupAddresses.Clone();

            if (this.GroupAddressesAsStrings != null)
            {
                // Copies element by element so the clone's list can change without affecting the
                // original; a null list stays null on the clone's side as the empty default.
                clone.GroupAddressesAsStrings = new List<string>();

                foreach (string tmp in this.GroupAddressesAsStrings)
                    clone.GroupAddressesAsStrings.Add(tmp);
            }

			clone.IPAddress = this.IPAddress;
            return clone;
        }

        /// <summary>
        /// Two instances are equal when IPAddress and SendPort match; name, addresses and active
        /// state are ignored.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other is DeviceSiemensN148)
            {
                DeviceSiemensN148 otherTouchPanel = (DeviceSiemensN148)other;

				if (this.IPAddress == otherTouchPanel.IPAddress && this.SendPort == otherTouchPanel.SendPort)
                    return true;

            }

            return false;
        }

        #region GroupAddresses
        /// <summary>
        /// The XML serializer skips the tree and persists GroupAddressesForXML instead; after an
        /// XML load, the first get converts it back into a tree.
        /// </summary>
        [XmlIgnoreAttribute]
        public TreeNode GroupAddresses
        {
            get 
            {
                if (groupAddresses == null && this.groupAddressesForXML != null)
                {
                    groupAddresses = groupAddressesForXML.AsTreeNode();
                }

                return groupAddresses; 
            }
            set
            {
                this.groupAddresses = value;
				// Assigning null clears only the cached tree. groupAddressesForXML keeps its last
				// value, so the next get rebuilds the earlier tree from it.
				if (value != null) 
				{
					this.groupAddressesForXML = MyTreeNode.FromTreeNode(groupAddresses);
				}
            }
        }

        /// <summary>
        /// Setting this does not clear an already cached tree; the getter converts it only while
        /// groupAddresses is null.
        /// </summary>
        public MyTreeNode GroupAddressesForXML
        {
            get { return groupAddressesForXML; }
            set { groupAddressesForXML = value; }
        }

        public List<string> GroupAddressesAsStrings
        {
            get { return this.groupAddressesAsStrings; }
            set { this.groupAddressesAsStrings = value; }
        }

        #endregion
        
        #region PhysicalAddress

        public string PhysicalAddress
        {
            get { return this.physicalAddress; }
            set { this.physicalAddress = value; }
        }

        #endregion
        
        public override object[] Properties2ObjectArray()
        {
            // Returns just the full type name, as a one-element array.
            return new object[] {this.GetType().ToString()};
        }

        /// <summary>
        /// Summary for display; "Physical address" is added only when the value is not an empty
        /// string.
        /// </summary>
        public override Dictionary<string, string> GetConfigurationInfo()
        {
            Dictionary<string, string> configurationInfo = new Dictionary<string, string>();

            configurationInfo.Add("IP address", this.IPAddress);
            configurationInfo.Add("Port", this.SendPort.ToString());

            if (this.physicalAddress != "")
                configurationInfo.Add("Physical address", this.physicalAddress);

            return configurationInfo;
        }

        public override string ToString()
        {       
            // Formats as display name, ": ", IP address, ":", send port, followed by
            // IsActiveString.
            return this.displayName + ": " + this.IPAddress + ":" + this.SendPort.ToString() + IsActiveString;
        }
    }

    /// <summary>
    /// Device that can use either network settings or serial-port settings; Protocol decides which
    /// are shown in the summary.
    /// </summary>
    [Serializable]
    public class DeviceTouchControlRemote : IxvaraNetworkAndRS232Device, ISerializable 
    {  
        /// <summary>
        /// Defaults to true, which is also the fallback when the stream has no IsMaster entry.
        /// </summary>
        private bool isMaster = true;
        /// <summary>
        /// Each inner list is read by GetConfigurationInfo as index [0], object type [1] and name
        /// [2], so it needs at least three items.
        /// </summary>
        private List<List<string>> outputObjects = new List<List<string>>();

		public DeviceTouchControlRemote() : this("", null, 0) { }

		public DeviceTouchControlRemote(string name, Image image, int imageIndex)
            : base(name, image, imageIndex)
        {	
        }

		/// <summary>
		/// As with the other device, each field has its own try block and falls back to its default
		/// when its key is missing.
		/// </summary>
		protected DeviceTouchControlRemote(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            try
            {
                this.IsMaster = info.GetBoolean("IsMaster");
            }
            catch
            {
                this.IsMaster = true;
            }
            try
            {
                this.OutputObjects = (List<List<string>>)info.GetValue("OutputObjects", typeof(List<List<string>>));
            }
            catch
            {
                this.OutputObjects = new List<List<string>>();
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);

            info.AddValue("IsMaster", this.IsMaster);
            info.AddValue("OutputObjects", this.OutputObjects);
        }

        public override IxvaraDevice Clone()
        {
            DeviceTouchControlRemote clone = new DeviceTouchControlRemote(name, icon, imageIndex);
            clone.description = this.description;
            clone.displayName = this.displayName;
            clone.isActive = this.isActive;
            clone.BaudRate = this.BaudRate;
            clone.DataBits = this.DataBits;
            clone.IPAddress = this.IPAddress;
            clone.IsMaster = this.IsMaster;
            clone.Parity = this.Parity;
            clone.PortName = this.PortName;
            clone.Protocol = this.Protocol;
            clone.ReceivePort = this.ReceivePort;
            clone.SendInterval = this.SendInterval;
            clone.SendPort = this.SendPort;
            clone.StopBits = this.StopBits;
            clone.IsMaster = this.IsMaster;
            // Copies both list levels so edits to the clone's lists do not affect the original;
            // null at either level is carried over as null.
            clone.OutputObjects = this.OutputObjects == null ? null : this.OutputObjects.ConvertAll(o => o == null ? null : new List<string>(o));
            return clone;
        }

        /// <summary>
        /// Equality compares Protocol, IPAddress, PortName and ReceivePort together, so the network
        /// and the serial fields must both match whatever the protocol is.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other is DeviceTouchControlRemote)
            {
                DeviceTouchControlRemote otherDevice = (DeviceTouchControlRemote)other;

                if (this.Protocol == otherDevice.Protocol &&
                    this.IPAddress == otherDevice.IPAddress &&
                    this.PortName == otherDevice.PortName &&
                    this.ReceivePort == otherDevice.ReceivePort)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Two send commands, each taking one Byte parameter limited to 0–255 through a MinMax
        /// control, and distinguished by the first byte of their five-byte lists.
        /// </summary>
        protected override List<IxvaraCommand> CreateCommandsCollection()
        {
            List<IxvaraCommand> commands = new List<IxvaraCommand>();
            IxvaraCommand command;
            command = new IxvaraEvent(this, "MacroFunctionExecute", new List<byte>() { 46, 0, 0, 0, 0 }, 0,
                new List<IxvaraCommandParameter>() { 
					new IxvaraCommandParameter(2, "FunctionRI", 0, ParameterType.Byte, 0, 255, ControlType.MinMax) 
                                                     },
                                      CommandType.Send);

            command.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield };
            command.AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown,
                                                            CommandTrigger.OnButtonUp,
                                                            CommandTrigger.OnClick,
                                                            CommandTrigger.OnDoubleClick,
                                                            CommandTrigger.OnExit,
                                                            CommandTrigger.OnHoldDown,  
                                                            CommandTrigger.OnLoad,
                                                            CommandTrigger.OnTimer};
            commands.Add(command);

            command = new IxvaraEvent(this, "ButtonExecute", new List<byte>() { 81, 0, 0, 0, 0 }, 0,
                new List<IxvaraCommandParameter>() { 
					new IxvaraCommandParameter(2, "ButtonRI", 0, ParameterType.Byte, 0, 255, ControlType.MinMax) 
                                                     },
                                      CommandType.Send);

            command.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Media, ObjectType.Label, ObjectType.Textfield };
            command.AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnButtonDown,
                                                            CommandTrigger.OnButtonUp,
                                                            CommandTrigger.OnClick,
                                                            CommandTrigger.OnDoubleClick,
                                                            CommandTrigger.OnExit,
                                                            CommandTrigger.OnHoldDown,  
                                                            CommandTrigger.OnLoad,
                                                            CommandTrigger.OnTimer};
            commands.Add(command);

            // Sorted by DisplayName, as with the other device.
            commands.Sort((IxvaraCommand c1, IxvaraCommand c2) => { return c1.DisplayName.CompareTo(c2.DisplayName); });
            return commands;
        }

        protected override void SetDeviceType()
        {
            this.deviceType = DeviceProtocolType.SCTouchControlRemote;
        }

        public bool IsMaster
        {
            get { return this.isMaster; }
            set { this.isMaster = value; }
        }

        public List<List<string>> OutputObjects
        {
            get { return this.outputObjects; }
            set { this.outputObjects = value; }
        }

        public override object[] Properties2ObjectArray()
        {
            return new object[] {this.GetType().ToString()};
        }

        public override Dictionary<string, string> GetConfigurationInfo()
        {
            Dictionary<string, string> configurationInfo = new Dictionary<string, string>();

            configurationInfo.Add("Is master", this.isMaster.ToString());

            // TCP and UDP show network settings; any other protocol value is treated as serial.
            if (this.Protocol == DeviceSocketType.TCP || this.Protocol == DeviceSocketType.UDP)
            {
                configurationInfo.Add("Protocol", this.Protocol.ToString());

                // The IP is left out only for a TCP master. A TCP non-master or any UDP device
                // shows it.
                if (this.Protocol != DeviceSocketType.TCP || !this.isMaster)
                    configurationInfo.Add("IP", this.IPAddress);
                
                configurationInfo.Add("Port", this.SendPort.ToString());
                configurationInfo.Add("Send interval", (this.SendInterval.ToString() + " ms"));
            }
            else
            {
                configurationInfo.Add("Port number", this.PortName);
                configurationInfo.Add("Baud rate", this.BaudRate.ToString());
                configurationInfo.Add("Data bits", this.DataBits.ToString());
                configurationInfo.Add("Parity", this.Parity.ToString());
                configurationInfo.Add("Stop bits", this.StopBits.ToString());
            }

            // Header entry with an empty value; the output entries follow it.
            configurationInfo.Add("Output fields", "");

            // Dictionary keys must be unique. Each entry appends one more space than the last: the
            // first key is "\tRemote index", the second has one trailing space, and so on. Without
            // this, Add would throw on the second entry.
            int outputIndex = 0;
            // A null outputObjects list makes this foreach throw, and an inner list with fewer
            // than three items makes the indexing throw.
            foreach (List<string> outPut in this.outputObjects)
                configurationInfo.Add("\tRemote index" + new string(' ', outputIndex++), outPut[0] + ", Object type: " + outPut[1] + ", Name: " + outPut[2]);

            return configurationInfo;
        }
    }
}
