using System;
using System.Collections.Generic;
using System.Text;

using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using SharedLibrary.Helper;
using System.Runtime.Serialization;

using SharedLibrary.Code;
using SharedLibrary.Code.Properties;

namespace SharedLibrary.Devices
{
    /// <summary>
    /// Device class for an ABB i-bus<sup>®</sup> KNX Gateway
    /// </summary>
    [Serializable]
    public class DeviceABBIPGateway: IxvaraNetworkDevice, ISerializable
    {
        /// <summary>
        /// Default contructor for serialization purposes only.
        /// </summary>
        /// <remarks>This class should not be used for any other purpose.</remarks>
        public DeviceABBIPGateway() : this("", null, 0) { }

        /// <summary>
        /// The fixed (default) multicast IP address. Use <see cref="FixedIPAddress"/>. 
        /// </summary>
        private String fixedMulticastIPAddress = "239.192.39.238";

        /// <summary>
        /// The fixed (default) port. Use <see cref="FixedPort"/>.
        /// </summary>
        private Int32 fixedPort = 51000;

        /// <summary>
        /// The variable project id which acts as an increment at the fixed port. Use <see cref="ProjectID"/> instead.
        /// </summary>
        private Int32 projectID = 1;
        
        /// <summary>Constructs a new DeviceABBIPGateway instance.</summary>
        /// <param name="name">Display name of the instance</param>
        /// <param name="icon">Icon used in the device browser</param>
        /// <param name="imageIndex">Index of the used icon</param>
        public DeviceABBIPGateway(String name, Image icon, Int32 imageIndex) :
            base(name, icon, imageIndex)
        {
            // The send port is the fixed base port plus the project ID. With the defaults that
            // gives 51000 + 1 = 51001, sent over UDP to the fixed multicast address.
            this.SendPort = this.fixedPort + this.projectID;
            this.IPAddress = this.fixedMulticastIPAddress;
            this.Protocol = DeviceSocketType.UDP;
        }

        /// <summary>
        /// Stores the last used group addresses in a tree view object. This is for runtimemodule only.
        /// </summary>
        private TreeNode groupAddresses;

        /// <summary>
        /// Stores the last used group addresses in a serializable version. See <see cref="MyTreeNode"/> for more details. This is for datamodule only.
        /// </summary>
        private MyTreeNode groupAddressesForXML = null;

        /// <summary>System.Serializable implementation</summary>
        protected DeviceABBIPGateway(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            // The outer catch rethrows with "throw ex", which resets the stack trace to this
            // constructor. Each inner try gives a default for its own missing field, so only
            // failures outside those blocks reach the outer catch.
            try
            {
                try
                {
                    // Assigning through the property also builds the XML copy whenever the tree is
                    // not null.
                    this.GroupAddresses = (TreeNode)info.GetValue("GroupAddresses", typeof(TreeNode));
                }
                catch
                {
                    this.GroupAddresses = null;
                }

                try
                {
                    // Older streams have no string list. In that case the list is rebuilt from the
                    // tree, whose levels are main group, then subgroup, then address nodes.
                    this.GroupAddressesAsStrings = (List<string>)info.GetValue("GroupAddressesAsStrings", typeof(List<string>));
                }
                catch
                {
                    this.GroupAddressesAsStrings = new List<string>();

                    if (this.GroupAddresses != null)
                    {
                        foreach (TreeNode over in this.GroupAddresses.Nodes)
                        {
                            String overNodeName = over.Text;
                            foreach (TreeNode sub in over.Nodes)
                            {
                                String subNodeName = sub.Text;
                                // In a three-level entry, each leaf's text is "address name". For
                                // example, main "1 Light", sub "2 Hall" and leaf "3 Lamp" become
                                // "1/2/3:Lamp".
                                if (sub.Nodes != null && sub.Nodes.Count > 0)
                                {
                                    foreach (TreeNode actualTN in sub.Nodes)
                                    {
                                        String text = actualTN.Text;

                                        String groupAdress = text.Split(new Char[] { ' ' })[0];
                                        // If the text contains no space, IndexOf returns -1 and
                                        // Remove(0, 0) keeps the whole text as the name. In that
                                        // case the address and the name are the same string.
                                        String realDeviceName = text.Remove(0, text.IndexOf(' ') + 1);
                                        String groupAddAsString = overNodeName.Split(new Char[] { ' ' })[0] + "/" + subNodeName.Split(new Char[] { ' ' })[0] + "/" + groupAdress + ":" + realDeviceName;

                                        this.GroupAddressesAsStrings.Add(groupAddAsString);
                                    }
                                }
                                else
                                {
                                    // A subgroup with no children is treated as a two-level
                                    // address. For example, main "1 Light" and sub "5 Lamp" become
                                    // "1/5:Lamp".
                                    String groupAdress = subNodeName.Split(new Char[] { ' ' })[0];
                                    String realDeviceName = subNodeName.Remove(0, subNodeName.IndexOf(' ') + 1);
                                    String groupAddAsString = overNodeName.Split(new Char[] { ' ' })[0] + "/" + groupAdress + ":" + realDeviceName;

                                    this.GroupAddressesAsStrings.Add(groupAddAsString);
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

                try
                {
                    this.ProjectID = info.GetInt32("ProjectID");
                }
                catch
                {
                    // If no project ID is stored, it falls back to 0, not to the field default of
                    // 1. Older data therefore uses the bare fixed port, 51000.
                    this.ProjectID = 0;
                }

                // The address, port and protocol are set again after base restoration. Any values
                // the base class restored for these are overwritten with the fixed multicast
                // address and the port derived from the project ID.
                this.IPAddress = this.FixedIPAddress;
                this.SendPort = this.FixedPort + this.ProjectID;
                this.Protocol = DeviceSocketType.UDP;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>System.Serializable implementation</summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);

            info.AddValue("GroupAddresses", this.GroupAddresses);
            info.AddValue("GroupAddressesAsStrings", this.GroupAddressesAsStrings);
            info.AddValue("PhysicalAddress", this.PhysicalAddress);
            info.AddValue("ProjectID", this.ProjectID);
        }

        /// <summary>
        /// Crates a list of commands for this device type.
        /// </summary>
        /// <returns>List of commands for this device type</returns>
        protected override List<IxvaraCommand> CreateCommandsCollection()
        {
            // The five-byte lists are the command codes, and only their first byte differs between
            // commands: 0 is write, 1 is read and 2 is link.
            List<IxvaraCommand> result = new List<IxvaraCommand>();

            #region GroupAddressWrite

            IxvaraCommand command = null;
            // GroupAddressWrite
            command = new IxvaraEvent(this, "GroupAddressWrite", new List<Byte> { 0x0, 0x0, 0x0, 0x0, 0x0 }, 0,
                new List<IxvaraCommandParameter> {
                        new IxvaraCommandParameter(2, "GroupAddress", "", ParameterType.String, ControlType.ChooseAddress),
                        new IxvaraCommandParameter(3, "ValueType", "1 Bit|3 Bit|1 Byte|2 Byte|String", ParameterType.String, ControlType.StringList),
                        new IxvaraCommandParameter(4, "BusValue", "0", ParameterType.String)
                  },
                CommandType.Send);

            command.AllowedObjectTypes = new ObjectType[]{ ObjectType.Textfield, ObjectType.SystemVariable, ObjectType.Indicator, ObjectType.Statusbar,
                                                            ObjectType.Button,
                                                            ObjectType.Fader,
                                                            ObjectType.Media,
                                                            ObjectType.Label };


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

            result.Add(command);
            #endregion

            #region GroupAdressRead
            // GroupAddressRead = Read
            command = new IxvaraEvent(this, "GroupAddressRead", new List<Byte> { 0x1, 0x0, 0x0, 0x0, 0x0 }, 0,
                new List<IxvaraCommandParameter> {
                        new IxvaraCommandParameter(2, "GroupAddress", "", ParameterType.String, ControlType.ChooseAddress),
                        new IxvaraCommandParameter(3, "RequestUpdate", false, ParameterType.Byte, ControlType.Boolean)
                  },
                CommandType.Get);

            // Read results are limited to the range 0 to 255.
            command.MinValue = 0;
            command.MaxValue = 255;


            command.AllowedObjectTypes = new ObjectType[]{ ObjectType.Textfield, ObjectType.SystemVariable, ObjectType.Indicator, ObjectType.Statusbar, ObjectType.Fader };
                                                   

            command.AllowedTriggerTypes = new CommandTrigger[] { CommandTrigger.OnChange, CommandTrigger.OnTimer };

            result.Add(command);
            #endregion

            #region GroupAddressLink
            // GroupAddressLink = Listener
            command = new IxvaraEvent(this, "GroupAddressLink", new List<Byte> { 0x2, 0x0, 0x0, 0x0, 0x0 }, 0,
                new List<IxvaraCommandParameter> {
                        new IxvaraCommandParameter(2, "GroupAddress", "", ParameterType.String, ControlType.ChooseAddress),
                        new IxvaraCommandParameter(3, "ValueType", "1 Bit|3 Bit|1 Byte|2 Byte|String", ParameterType.String, ControlType.StringList),
                        new IxvaraCommandParameter(4, "BusValueWrite", true, ParameterType.Byte, ControlType.Boolean)
                  },
                CommandType.Link);

            command.AllowedObjectTypes = new ObjectType[] { ObjectType.Button,ObjectType.Fader};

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
            result.Add(command);
            #endregion

            // The commands are sorted by display name, so the order of the list does not follow
            // the order in which they were added.
            result.Sort(delegate(IxvaraCommand c1, IxvaraCommand c2) { return c1.DisplayName.CompareTo(c2.DisplayName); });

            return result;
        }

        /// <summary>
        /// Sets the value of the device type for the Get/Set commands independend from the real class name
        /// </summary>
        protected override void SetDeviceType()
        {
            this.deviceType = DeviceProtocolType.ABBIPGateway;
        }

        /// <summary>Clones the properties of this device instance</summary>
        /// <returns>A new DeviceABBIPGateway instance with cloned properties of this instance.</returns>
        public override IxvaraDevice Clone()
        {
            // Creating the clone through the constructor resets the address, port and protocol to
            // their defaults. Setting ProjectID afterwards then fixes the port.
            DeviceABBIPGateway newDevice = new DeviceABBIPGateway(name, icon, imageIndex);

            newDevice.description = description;
            newDevice.displayName = displayName;
            newDevice.isActive = isActive;

            if (this.GroupAddresses != null)
                newDevice.GroupAddresses = (TreeNode)this.GroupAddresses.Clone();

            if (this.GroupAddressesAsStrings != null)
            {
                // The new list gets its own copy of the strings, so editing one device's list does
                // not change the other's.
                newDevice.GroupAddressesAsStrings = new List<string>();
                foreach (String curString in this.GroupAddressesAsStrings)
                    newDevice.GroupAddressesAsStrings.Add(curString);
            }
            
            newDevice.ProjectID = this.ProjectID;
            newDevice.PhysicalAddress = this.PhysicalAddress;

            return newDevice;
        }

        /// <summary>
        /// Check if this object is equals to other object
        /// </summary>
        /// <param name="other">The object to compare</param>
        /// <returns>Return true if this object is equals to other object, otherwise false</returns>
        public override bool Equals(object other)
        {
            // Two gateways are equal when their multicast address, base port and project ID are
            // equal. Name, physical address and group addresses are not compared. GetHashCode is
            // not overridden here to match this.
            if (other is DeviceABBIPGateway)
                if (this.FixedIPAddress == ((DeviceABBIPGateway)other).FixedIPAddress &&
                    this.FixedPort == ((DeviceABBIPGateway)other).FixedPort &&
                    this.ProjectID == ((DeviceABBIPGateway)other).ProjectID)
                    return true;
            
            return false;
        }

        /// <summary>
        /// Returns the instance values as an object array.
        /// </summary>
        /// <returns>Returns the instance values as an object array.</returns>
        public override object[] Properties2ObjectArray()
        {
            return new object[] { this.GetType().ToString() };
        }

        /// <summary>
        /// Returns a string with all relevant configuration infos.
        /// </summary>
        /// <returns>String with all configuration infos.</returns>
        public override string ToString()
        {
            // This shows the effective send port, for example "Name: 51001", followed by the
            // active state text.
            return DisplayName + ": " + (this.fixedPort + this.projectID).ToString() + this.IsActiveString;
        }

        /// <summary>
        /// A string containing the IP address of the device.
        /// </summary>
        /// <remarks> This IP address is fixed and cannot be changed.</remarks>
        public String FixedIPAddress
        {
            get { return this.fixedMulticastIPAddress; }
        }

        /// <summary>
        /// An int containing the port address of the device.
        /// </summary>
        /// <remarks> This port address is fixed and cannot be changed.</remarks>
        public Int32 FixedPort
        {
            get { return this.fixedPort; }
        }

        /// <summary>
        /// An int containing the variable project id which acts as an increment at the fixed port.
        /// </summary>
        public Int32 ProjectID
        {
            get { return this.projectID; }
            // Every project ID change recomputes SendPort, so the two can never disagree. No range
            // check is applied to the value.
            set
            {
                this.projectID = value;
                this.SendPort = this.fixedPort + projectID;
            }
        }

        /// <summary>
        /// Stores the last used group addresses in a tree view object. This is for runtimemodule only.
        /// </summary>
        [XmlIgnore]
        public TreeNode GroupAddresses
        {
            // The tree is built lazily from the XML copy the first time it is read. After that the
            // cached tree is returned, even if the XML copy changes later.
            get
            {
                if (groupAddresses == null && groupAddressesForXML != null)
                    groupAddresses = groupAddressesForXML.AsTreeNode();

                return groupAddresses;
            }
            set
            {
                groupAddresses = value;

                // Setting null clears the tree but keeps the old XML copy. The next read then
                // rebuilds the tree from that copy, so this property never reads back as null
                // while an XML copy exists.
                if (value != null)
                    groupAddressesForXML = MyTreeNode.FromTreeNode(groupAddresses);
            }
        }

        /// <summary>
        /// Stores the last used group addresses in a serializable version. See <see cref="MyTreeNode"/> for more details. This is for datamodule only.
        /// </summary>
        public MyTreeNode GroupAddressesForXML
        {
            get { return groupAddressesForXML; }
            set { groupAddressesForXML = value; }
        }

        /// <summary>
        /// Stores the user-defined address names.
        /// </summary>
        /// <remarks>The strings have the format: "mainGroup/subGroup/address:userDefinedName".</remarks>
        public List<String> GroupAddressesAsStrings
        {
            get { return this.groupAddressesAsStrings; }
            set { this.groupAddressesAsStrings = value; }
        }
        
        /// <summary>
        /// Stores the physical address.
        /// </summary>
        /// <remarks>Format: "&lt;area&gt;.&lt;line&gt;.&lt;deviceID&gt;" (without &lt;&gt;).</remarks>
        public String PhysicalAddress
        {
            get { return this.physicalAddress; }
            set { this.physicalAddress = value; }
        }

        /// <summary>
        /// Retrieves locally stored configuration info about this device instance.
        /// </summary>
        /// <returns>The local configuration info.</returns>
        /// <remarks>This is be useful when you don't want to or can't retrieve info dynamically.</remarks>
        public override Dictionary<string, string> GetConfigurationInfo()
        {
            Dictionary<String, String> result = new Dictionary<String,String>();

            result.Add("Multicast ip address (fixed)", this.fixedMulticastIPAddress);
            result.Add("Project ID", this.projectID.ToString());
            // The physical address appears only when it is not empty. A null value would pass this
            // check and be added.
            if (this.physicalAddress != "") result.Add("Physical address", this.physicalAddress);

            return result;
        }

        private List<string> groupAddressesAsStrings = new List<string>();
        private string physicalAddress = "";
    }
}
