/*
 * Abstract base for every device. It holds name, display name, description, icon, active flag and
 * device type, plus two command lists: one the subclass generates through CreateCommandsCollection
 * and one of user-defined custom commands. Construction calls the subclass's SetDeviceType.
 * Deserialization instead reads each field inside its own try/catch with a default, so streams
 * that lack a key still load. Devices are equal when device type and display name match, and they
 * sort by display name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SharedLibrary.Code;
using System.Drawing;

namespace SharedLibrary.Devices
{
	/// <summary>
	/// Every concrete device type must be listed here so XmlSerializer can read and write it
	/// through a base-class reference. A new subclass that is left off this list fails to serialize
	/// as a IxvaraDevice.
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(DeviceITachIR))]
	[XmlInclude(typeof(DeviceUserDevice))]
	[XmlInclude(typeof(DeviceMasterBase))]
	[XmlInclude(typeof(DeviceWingsPlatinum))]
	[XmlInclude(typeof(DeviceEMail))]
	[XmlInclude(typeof(DeviceHDPlayerLite))]
	[XmlInclude(typeof(DeviceIRTrans))]
	[XmlInclude(typeof(DeviceITachBase))]
	[XmlInclude(typeof(DeviceITachRelay))]
	[XmlInclude(typeof(DeviceKeyboard))]
	[XmlInclude(typeof(DeviceLANDMX512InOut))]
	[XmlInclude(typeof(DeviceLANRelay8Out))]
	[XmlInclude(typeof(DeviceLANSwitch8In))]
	[XmlInclude(typeof(DeviceLogic))]
	[XmlInclude(typeof(DeviceMaster16))]
	[XmlInclude(typeof(DeviceMaster4))]
	[XmlInclude(typeof(DeviceABBIPGateway))]
	[XmlInclude(typeof(DeviceMasterLite))]
	[XmlInclude(typeof(DeviceMIX16x4))]
	[XmlInclude(typeof(DeviceNetModule))]
	[XmlInclude(typeof(DeviceOutlookCalendar))]
	[XmlInclude(typeof(DeviceOwnApplication))]
	[XmlInclude(typeof(DeviceOwnDevice))]
	[XmlInclude(typeof(DevicePCControl))]
	[XmlInclude(typeof(DeviceRSSFeed))]
	[XmlInclude(typeof(DeviceSiemensN146))]
	[XmlInclude(typeof(DeviceSiemensN148))]
	[XmlInclude(typeof(DeviceTouchControlRemote))]
	[XmlInclude(typeof(DeviceUPnP))]
    [XmlInclude(typeof(DeviceWebResource))]
    public abstract class IxvaraDevice : ISerializable, IComparable, IEquatable<IxvaraDevice>
	{
		#region variables

        /// <summary>
        /// Stays null until Commands or RefreshCommandsCollection builds it, unless the
        /// serialization constructor fills it from stored data.
        /// </summary>
        protected List<IxvaraCommand> commands;
        protected List<IxvaraCommand> customCommands;
		protected string name = "";

		protected string displayName = "";

		protected string description = "device description goes here";

        protected bool isActive = true;

		protected Image icon;

		protected int imageIndex;

		protected DeviceProtocolType deviceType;

		#endregion

		#region constructors

		public IxvaraDevice() : 
				this("", null, 0){ }

		public IxvaraDevice(string name, Image icon, int imageIndex) : 
			base() 
		{
			// Name and display name start out equal. Name has no setter, so only construction or
			// deserialization changes it.
			this.name = this.displayName = name;
			this.icon = icon;
			this.imageIndex = imageIndex;
			// This virtual call runs before the derived constructor body, so an override should
			// only assign deviceType and not rely on derived state.
			SetDeviceType();
		}

		/// <summary>
		/// SetDeviceType is not called here, so deviceType comes from the stream, or Raw if that
		/// key is missing.
		/// </summary>
		protected IxvaraDevice(SerializationInfo info, StreamingContext ctxt)
		{
			try
			{
				commands = (List<IxvaraCommand>)info.GetValue(
					"Commands", typeof(List<IxvaraCommand>));
			}
			catch
			{
				// Falls back to an empty list rather than null, so the Commands getter will not
				// rebuild it; only RefreshCommandsCollection regenerates it.
				commands = new List<IxvaraCommand>();
			}

			try
			{
				description = info.GetString("Description");
			}
			catch
			{
				description = "";
			}
			try
			{
				DisplayName = info.GetString("DisplayName");
			}
			catch
			{
				DisplayName = "";
			}
			try
			{
				icon = (Image)info.GetValue(
					"Icon", typeof(Image));
			}
			catch
			{
				icon = null;
			}
			try
			{
				name = info.GetString("Name");
			}
			catch
			{
				name = "";
			}
			try
			{
				deviceType = (DeviceProtocolType)info.GetValue(
					"DeviceType", typeof(DeviceProtocolType));
			}
			catch
			{
				deviceType = DeviceProtocolType.Raw;
			}
			try
			{
				imageIndex = info.GetInt32("ImageIndex");
			}
			catch
			{
				imageIndex = 0;
			}
			try
			{
				CustomCommands = (List<IxvaraCommand>)info.GetValue(
					"CustomCommands", typeof(List<IxvaraCommand>));
			}
			catch
			{
				CustomCommands = new List<IxvaraCommand>();
			}
            try
            {
                isActive = info.GetBoolean("IsActive");
            }
            catch 
            {
                isActive = true;
            }
		}

        /// <summary>
        /// Writes through the public getters. A null command list is therefore generated before it
        /// is stored, and custom commands are written as at least an empty list.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			info.AddValue("Commands", Commands);
			info.AddValue("Description", Description);
			info.AddValue("DisplayName", DisplayName);
			info.AddValue("Icon", Icon);
			info.AddValue("Name", Name);
			info.AddValue("DeviceType", DeviceType);
			info.AddValue("ImageIndex", ImageIndex);
			info.AddValue("CustomCommands", CustomCommands);
            info.AddValue("IsActive", IsActive);
		}

		#endregion

		#region public properties

		public string Name
		{
			get
			{
                return this.name;
			}

		}

        public string DisplayName
        {
            get 
            {
                return this.displayName;
            }
            set 
            {
                this.displayName = value;
            }
        }

		public Image Icon
		{
			get
			{
				return this.icon;
			}
			set 
			{
				this.icon = value;
			}

		}

		public int ImageIndex
		{
			get
			{
				return this.imageIndex;
			}
			set 
			{
				this.imageIndex = value;
			}

		}

        public bool IsActive
        {
            get 
            {
                return this.isActive;
            }
            set 
            {
                isActive = value;
            }
        }

        /// <summary>
        /// ToString overrides append this suffix, for example " - inactive" after an inactive
        /// device's text.
        /// </summary>
        public string IsActiveString
        {
            get 
            {
                if (!isActive)
                {
                    return " - inactive";
                }
                return "";
            }
        }

		public string Description
		{
			get 
			{
				return this.description;
			}
		}

		public DeviceProtocolType DeviceType
		{
			get 
			{
				return deviceType;
			}

		}

        /// <summary>
        /// Recreates the list of commands that are supported by the device.
        /// </summary>
        public void RefreshCommandsCollection() 
        {
            // Replaces the current list, including one restored from saved data, with a freshly
            // generated one.
            commands = CreateCommandsCollection();
        }

        /// <summary>
        /// List of commands that are supported by the device.
        /// </summary>
        public virtual List<IxvaraCommand> Commands
        {
            get
            {
                if (commands == null)
                {
                    commands = CreateCommandsCollection();
                }
                return commands;
            }

        }

		public List<IxvaraCommand> CustomCommands
		{
			get 
			{
				if (customCommands == null)
				{ 
					customCommands = new List<IxvaraCommand>(); 
				}
				return customCommands;
			}
			set { customCommands = value; }
		}

        /// <summary>
        /// Searches built-in commands first, then custom commands, matching either display name or
        /// name. The first match wins, so a built-in command hides a custom one with the same name.
        /// A clone is returned so the caller can change parameters without touching the template.
        /// Returns null when nothing matches.
        /// </summary>
        public IxvaraCommand CreateCommand(string commandName)
        {
            if(Commands != null)
            {
                foreach (IxvaraCommand c in Commands) 
                {
                    if (c.DisplayName == commandName || c.Name == commandName) 
                    {
                        return (IxvaraCommand)c.Clone() ;
                    }
                }
            }
			if(CustomCommands != null)
			{
				foreach (IxvaraCommand c in CustomCommands) 
				{
					if (c.DisplayName == commandName || c.Name == commandName) 
                    {
                        return (IxvaraCommand)c.Clone() ;
                    }
				}
			}
			return null;
        }

		/// <summary>
		/// List.Sort is not stable, so commands with the same CommandType may change their relative
		/// order.
		/// </summary>
		public void OrderByType()
		{
			if (Commands != null && Commands.Count > 0)
			{
				// use delegate to sort the commands
				this.Commands.Sort(
					delegate(IxvaraCommand c1, IxvaraCommand c2)
					{ 
						return c1.CommandType.CompareTo(c2.CommandType);
					}
				);
			}
		}

		public void OrderByDisplayName()
		{
            if (Commands != null && Commands.Count > 0)
            {
                // use delegate to sort the commands
                this.Commands.Sort(
                    delegate(IxvaraCommand c1, IxvaraCommand c2)
                    {
                        return c1.DisplayName.CompareTo(c2.DisplayName);
                    }
                );
            }
		}

		public void OrderByDisplayNameDescending()
		{
            if (Commands != null && Commands.Count > 0)
            {
                // use delegate to sort the commands
                this.Commands.Sort(
                    delegate(IxvaraCommand c1, IxvaraCommand c2)
                    {
                        // Swapping the arguments gives a descending order.
                        return c2.DisplayName.CompareTo(c1.DisplayName);
                    }
                );
            }
		}
		#endregion

		#region abstract methods

		/// <summary>
		/// Abstract method to clone the device
		/// </summary>
		/// <returns></returns>
		public abstract IxvaraDevice Clone();

		/// <summary>
		/// Creates a collection of all commands that are supported by the device. 
		/// </summary>
		/// <returns></returns>
		protected abstract List<IxvaraCommand> CreateCommandsCollection();

		/// <summary>
		/// Sets the device type for this instance of the interface driver.
		/// </summary>
		protected abstract void SetDeviceType();

		/// <summary>
		/// Returns all specific properties of a device in a key-value pair.
		/// This is used to display dynamic properties in the properties grid.
		/// </summary>
		/// <returns>Dictionary-key-value-pair.</returns>
        public abstract Dictionary<string, string> GetConfigurationInfo();

        /// <summary>
        /// Provides an easy way to transform properties of a device to a object-array;
        /// Mainly used for seraching purposes
        /// </summary>
        /// <returns>Object-Array</returns>
        public abstract Object[] Properties2ObjectArray();

        /// <summary>
        /// Overrides ToString()
        /// </summary>
        /// <returns></returns>
        public abstract override string ToString();

		#endregion

        #region IComparable Members

        /// <summary>
        /// Overrides Equals-method to determine the equality of two IxvaraDevice objects
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Only device type and display name count, so all other settings are ignored unless a
            // subclass overrides this, as DeviceEMail does.
            if (obj is IxvaraDevice)
            {
                IxvaraDevice toCompare = (IxvaraDevice)obj;
                if (toCompare.DeviceType.Equals(DeviceType) &&
                    toCompare.DisplayName.Equals(DisplayName))
                {
                    return true;
                }
            }
            return false;
        }

        public int CompareTo(object obj)
        {
            if (obj is IxvaraDevice)
            {
                IxvaraDevice toCompare = (IxvaraDevice)obj;
                // Orders by display name. Any non-device object gets -1, so this device sorts
                // before it.
                return (this.DisplayName.CompareTo(toCompare.DisplayName));
            }
            return -1;
        }

        #endregion

        #region IEquatable<IxvaraDevice> Members

        /// <summary>
        /// Applies the type-and-display-name rule directly. Because overrides of Equals(object) do
        /// not change this overload, typed comparisons of e-mail devices still use this rule.
        /// </summary>
        public bool Equals(IxvaraDevice other)
        {
            if (other.DeviceType.Equals(DeviceType) && other.DisplayName.Equals(DisplayName))
            {
                return true;
            }
            return false;
        }

        #endregion
    }
}
