/*
 * Models a network device reached over UDP multicast. Its default multicast address and port are
 * mirrored by the MulticastAddress and Port setters into the inherited IPAddress and SendPort.
 * Group addresses are held three ways: a Windows Forms TreeNode for the property grid, a
 * MyTreeNode copy for XML serialization, and a flat list of strings. When binary data has no
 * stored string list, the serialization constructor rebuilds it from the tree.
 * CreateCommandsCollection defines write, read and link commands on a chosen group address, and
 * Clone, Equals, GetConfigurationInfo and ToString work from the address, port and physical
 * address.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Windows.Forms;

using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Helper;

#endregion

namespace SharedLibrary.Devices
{
    /// <summary>
    /// Two instances are equal when both the multicast address and the port match; group and
    /// physical addresses are ignored.
    /// </summary>
    [Serializable]
    public class DeviceSiemensN146 : IxvaraNetworkDevice
    {
        #region variables

        /// <summary>
        /// These defaults reappear as the fallbacks in the serialization constructor, so changing
        /// one means changing both places.
        /// </summary>
        private string multicastAddress = "224.0.23.12";
        private int port = 3671;

        /// <summary>
        /// GetObjectData writes this tree explicitly; because the GroupAddresses property is marked
        /// XmlIgnore, XML output stores groupAddressesForXML instead.
        /// </summary>
        [NonSerialized]
        private TreeNode groupAddresses;
        /// <summary>
        /// Serializable copy of the tree. The GroupAddresses getter rebuilds the TreeNode from it
        /// when needed, and the setter refreshes it.
        /// </summary>
        private MyTreeNode groupAddressesForXML;
        /// <summary>
        /// Entries take the form "main/middle/sub:name" for three-level addresses or
        /// "main/sub:name" for two-level ones.
        /// </summary>
        private List<string> groupAddressesAsStrings = new List<string>();
        private string physicalAddress = "";

        #endregion //variables

        #region constructor

        public DeviceSiemensN146() : this("", null, 0) { }

        /// <summary>
        /// Points the inherited IPAddress and SendPort at the default multicast address and port,
        /// and selects UDP.
        /// </summary>
        public DeviceSiemensN146(string name, Image icon, int imageIndex) : base(name, icon, imageIndex)
        {
            this.IPAddress = this.MulticastAddress;
            this.SendPort = this.Port;
            this.Protocol = DeviceSocketType.UDP;
        }

        /// <summary>
        /// Each key is read in its own try block so that a missing entry falls back to a default
        /// instead of aborting deserialization.
        /// </summary>
        protected DeviceSiemensN146(SerializationInfo info, StreamingContext ctxt)
            :
            base(info, ctxt)
        {
            try
            {
                GroupAddresses = (TreeNode)info.GetValue("GroupAddresses", typeof(TreeNode));
            }
            catch
            {
                GroupAddresses = null;
            }

            try
            {
                groupAddressesAsStrings = (List<string>)info.GetValue("GroupAddressesAsStrings", typeof(List<string>));
            }
            catch (Exception)
            {
                // The string list is rebuilt from the tree. Each node's text is split at its first
                // space into an address part and a name. A tree of "1 Lights", then "2 Floor",
                // then "3 Kitchen" gives "1/2/3:Kitchen". A second-level leaf "5 Hall" under "1
                // Lights" gives "1/5:Hall".
                groupAddressesAsStrings = new List<string>();

                if (this.GroupAddresses != null)
                {
                    foreach (TreeNode firstLevel in GroupAddresses.Nodes)
                    {
                        string first = firstLevel.Text;

                        foreach (TreeNode secondLevel in firstLevel.Nodes)
                        {
                            string second = secondLevel.Text;

                            // Second-level nodes that have children produce three-part addresses,
                            // and leaf nodes produce two-part ones.
                            if (secondLevel.Nodes != null && secondLevel.Nodes.Count > 0)
                            {
                                foreach (TreeNode thirdLevel in secondLevel.Nodes)
                                {
                                    string third = thirdLevel.Text;
                                    string thirdAddress = third.Split(' ')[0];
                                    // If the text has no space, IndexOf returns -1, Remove(0, 0)
                                    // leaves the text whole, and the name equals the address: "3"
                                    // becomes "1/2/3:3".
                                    string thirdName = third.Remove(0, third.IndexOf(' ') + 1);

                                    string addressString = first.Split(' ')[0] + "/" + second.Split(' ')[0] + "/" + thirdAddress + ":" + thirdName;
                                    groupAddressesAsStrings.Add(addressString);
                                }
                            }
                            else
                            {
                                string secondAddress = second.Split(' ')[0];
                                string secondName = second.Remove(0, second.IndexOf(' ') + 1);

                                string addressString = first.Split(' ')[0] + "/" + secondAddress + ":" + secondName;
                                groupAddressesAsStrings.Add(addressString);
                            }
                        }
                    }
                }
            }

            try
            {
                MulticastAddress = info.GetString("MulticastAddress");
            }
            catch
            {
                MulticastAddress = "224.0.23.12";
            }

            try
            {
                PhysicalAddress = info.GetString("PhysicalAddress");
            }
            catch
            {
                PhysicalAddress = "";
            }

            try
            {
                Port = info.GetInt32("Port");
            }
            catch
            {
                Port = 3671;
            }

            // Runs after the base constructor, so any IPAddress and Protocol it restored are
            // replaced by the multicast address and UDP.
            this.IPAddress = this.MulticastAddress;
            this.Protocol = DeviceSocketType.UDP;
        }
        #endregion //constructor

        #region methods

        /// <summary>
        /// The key names must match those read by the serialization constructor.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);

            info.AddValue("GroupAddresses", GroupAddresses);
            info.AddValue("GroupAddressesAsStrings", groupAddressesAsStrings);
            info.AddValue("MulticastAddress", MulticastAddress);
            info.AddValue("PhysicalAddress", PhysicalAddress);
            info.AddValue("Port", Port);
        }

        protected override List<IxvaraCommand> CreateCommandsCollection()
        {
            List<IxvaraCommand> commandsNew = new List<IxvaraCommand>();
            IxvaraCommand command;
            
            // ValueType is a pipe-separated list of choices for a string-list control, and
            // BusValue defaults to "0". This write command accepts the widest range of objects and
            // triggers.
            command = new IxvaraEvent(this, "GroupAddressWrite", new List<byte>() { 0x00, 0x00, 0x00, 0x00, 0x00 }, 0,
                        new List<IxvaraCommandParameter>() {
                            new IxvaraCommandParameter(2, "GroupAddress", "", ParameterType.String, ControlType.ChooseAddress),
                            new IxvaraCommandParameter(3, "ValueType", "1 Bit|3 Bit|1 Byte|2 Byte|String", ParameterType.String, ControlType.StringList),
                            new IxvaraCommandParameter(4, "BusValue", "0", ParameterType.String)
                        },
                      CommandType.Send);
            command.AllowedObjectTypes = new ObjectType[] { 
                ObjectType.Textfield, ObjectType.SystemVariable, ObjectType.Indicator, 
                ObjectType.Statusbar, ObjectType.Button, ObjectType.Fader, 
                ObjectType.Media, ObjectType.Label};
            command.AllowedTriggerTypes = new CommandTrigger[] { 
                CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, 
                CommandTrigger.OnDoubleClick, CommandTrigger.OnHoldDown, CommandTrigger.OnIndicatorOff, CommandTrigger.OnIndicatorOn, 
                CommandTrigger.OnLoad, CommandTrigger.OnSpecialValue, CommandTrigger.OnTimer, CommandTrigger.OnChange};
            commandsNew.Add(command);

            // The result is bounded to 0 to 255. The command fires on change or on a timer, and
            // RequestUpdate is a boolean flag off by default.
            command = new IxvaraEvent(this, "GroupAddressRead", new List<byte>() { 0x01, 0x00, 0x00, 0x00, 0x00 }, 0,
                        new List<IxvaraCommandParameter>() {
                            new IxvaraCommandParameter(2, "GroupAddress", "", ParameterType.String, ControlType.ChooseAddress),
                            new IxvaraCommandParameter(3, "RequestUpdate", false, ParameterType.Byte, ControlType.Boolean)
                        },
                      CommandType.Get);
            command.MinValue = 0; command.MaxValue = 255;
            command.AllowedObjectTypes = new ObjectType[] { 
                ObjectType.Textfield, ObjectType.SystemVariable, ObjectType.Indicator, 
                ObjectType.Statusbar, ObjectType.Fader};
            command.AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange, CommandTrigger.OnTimer};
            commandsNew.Add(command);
            
            // The link command is limited to buttons and faders, and BusValueWrite is on by
            // default.
            command = new IxvaraEvent(this, "GroupAddressLink", new List<byte>() { 0x02, 0x00, 0x00, 0x00, 0x00 }, 0,
                        new List<IxvaraCommandParameter>() {
                            new IxvaraCommandParameter(1, "GroupAddress", "", ParameterType.String, ControlType.ChooseAddress),
                            new IxvaraCommandParameter(2, "ValueType", "1 Bit|3 Bit|1 Byte|2 Byte|String", ParameterType.String, ControlType.StringList),
                            new IxvaraCommandParameter(3, "BusValueWrite", true, ParameterType.Byte, ControlType.Boolean)
                        },
                      CommandType.Link);
            command.AllowedObjectTypes = new ObjectType[] { ObjectType.Button, ObjectType.Fader };
            command.AllowedTriggerTypes = new CommandTrigger[] { 
                CommandTrigger.OnButtonDown, CommandTrigger.OnButtonUp, CommandTrigger.OnClick, 
                CommandTrigger.OnDoubleClick, CommandTrigger.OnHoldDown, CommandTrigger.OnIndicatorOff, CommandTrigger.OnIndicatorOn, 
                CommandTrigger.OnLoad, CommandTrigger.OnSpecialValue, CommandTrigger.OnTimer, CommandTrigger.OnChange};
            commandsNew.Add(command);
            
            // The sort compares DisplayName with culture-sensitive CompareTo, so the returned
            // order is independent of the build order above.
            Comparison<IxvaraCommand> comparer = delegate(IxvaraCommand c1, IxvaraCommand c2)
                {
                    return c1.DisplayName.CompareTo(c2.DisplayName);
                };
            commandsNew.Sort(comparer);
            
            return commandsNew;
        }

        protected override void SetDeviceType()
        {
            this.deviceType = DeviceProtocolType.EIB;
        }

        /// <summary>
        /// Port and MulticastAddress are assigned through their setters, so the clone's SendPort
        /// and IPAddress follow them. TreeNode.Clone copies the whole subtree, and assigning it
        /// through GroupAddresses also rebuilds the clone's XML copy.
        /// </summary>
        public override IxvaraDevice Clone()
        {
            DeviceSiemensN146 d = new DeviceSiemensN146(name,icon,imageIndex);
            d.description = description;
            d.displayName = displayName;
            d.isActive = isActive;

            d.Port = this.Port;
            d.PhysicalAddress = this.PhysicalAddress;
            if (this.GroupAddresses != null)
            {
                d.GroupAddresses = (TreeNode)this.GroupAddresses.Clone();
            }
            if (this.GroupAddressesAsStrings != null)
            {
                // The list is copied element by element, so changes to the clone's list do not
                // affect the original.
                d.GroupAddressesAsStrings = new List<string>();

                foreach (string addr in GroupAddressesAsStrings)
                {
                    d.GroupAddressesAsStrings.Add(addr);
                }
            }
            d.MulticastAddress = this.MulticastAddress;

            return d;
        }

        public override bool Equals(object other)
        {
            if (other is DeviceSiemensN146)
            {
                DeviceSiemensN146 d = (DeviceSiemensN146)other;
                if (this.MulticastAddress == d.MulticastAddress && this.Port == d.Port)
                    return true;
            }
            return false;
        }

        #endregion //methods

        #region properties

        [XmlAttribute("MulticastAddress")]
        [DisplayName("Multicast address")]
        [Category("Common")]
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        public string MulticastAddress
        {
            get { return multicastAddress; }
            // Every assignment also moves IPAddress, keeping the socket target equal to the
            // multicast address.
            set { multicastAddress = value; this.IPAddress = value; }
        }

        [XmlAttribute("Port")]
        [DisplayName("Port")]
        [Category("Common")]
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        public int Port
        {
            get { return port; }
            // Every assignment also sets SendPort, so the two ports stay equal.
            set { port = value; this.SendPort = value; }
        }

        [XmlIgnore]
        [DisplayName("Group addresses")]
        [DescriptionAttribute("A list of all group addresses of this KNXnet/IP interface.")]
        [Category("KNX")]
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        public TreeNode GroupAddresses
        {
            // After XML loading, only groupAddressesForXML is filled, so the first read converts
            // it to a TreeNode and caches the result.
            get
            {
                if (this.groupAddresses == null)
                {
                    if (this.groupAddressesForXML != null)
                        groupAddresses = this.groupAddressesForXML.AsTreeNode();
                }
                return groupAddresses;
            }
            set
            {
                // A non-null tree is converted straight away, so XML output always reflects the
                // last tree assigned.
                groupAddresses = value;
                if (value != null)
                {
                    this.groupAddressesForXML = MyTreeNode.FromTreeNode(this.groupAddresses);
                }
            }
        }

        [XmlElement("GroupAddresses")]
        [Browsable(false)]
        public MyTreeNode GroupAddressesForXML
        {
            get { return this.groupAddressesForXML; }
            set { this.groupAddressesForXML = value; }
        }

        [XmlArray("GroupAddressesAsStrings")]
        [XmlArrayItem("Address")]
        [Browsable(false)]
        public List<string> GroupAddressesAsStrings
        {
            get { return groupAddressesAsStrings; }
            set { groupAddressesAsStrings = value; }
        }

        [XmlAttribute("PhysicalAddress")]
        [DisplayName("Physical address")]
        [Description("The physical address of this remote device (e.g. 1.0.0 or 1.1.40).")]
        [Category("KNX")]
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        public string PhysicalAddress
        {
            get { return physicalAddress; }
            set { physicalAddress = value; }
        }

        #endregion //properties

        #region synchronization methods

        /// <summary>
        /// Returns one element, the runtime type name; no device settings are included.
        /// </summary>
        public override object[] Properties2ObjectArray()
        {
            object[] values = { this.GetType().ToString() };

            return values;
        }

        /// <summary>
        /// The physical address is listed only when it is non-empty; the multicast address and port
        /// are always listed.
        /// </summary>
        public override Dictionary<string, string> GetConfigurationInfo()
        {
            Dictionary<string, string> privateConfigurationInfo = new Dictionary<string, string>();

            privateConfigurationInfo.Add("Multicast address", this.multicastAddress);
            privateConfigurationInfo.Add("Port", this.port.ToString());

            if (this.physicalAddress != "")
                privateConfigurationInfo.Add("Physical address", this.physicalAddress);

            return privateConfigurationInfo;
        }

        #endregion //synchronization methods

        #region ToString()

        /// <summary>
        /// Produces the display name, the multicast address and the port joined by colons, followed
        /// by IsActiveString.
        /// </summary>
        public override string ToString()
        {
            return displayName + ": " + this.multicastAddress + ":" + this.port.ToString() + this.IsActiveString;
        }

        #endregion
    }
}
