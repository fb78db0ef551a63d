/*
 * Describes an iTach device that sends infrared codes. It adds one setting, the IR output number,
 * which is serialized under "IROutput" and defaults to 1 when that key is missing. It has no
 * built-in commands, so all its behaviour comes from custom commands, which Clone copies one by
 * one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Drawing;
using SharedLibrary.Code;

namespace SharedLibrary.Devices
{
	[Serializable]
    public class DeviceITachIR : DeviceITachBase, ISerializable
	{
		#region variables

        /// <summary>
        /// IxvaraNetworkDevice.Send puts this number into outgoing text. For example, output 3
        /// turns "sendir,2:1" into "sendir,1:3".
        /// </summary>
        private int irOutput = 1;
		#endregion
		#region constructors

        public DeviceITachIR() : this("", null, 0) { }

        public DeviceITachIR(string name, Image icon, int imageIndex) : base(name, icon, imageIndex) { }  

        protected DeviceITachIR(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
		{
            // If the key is missing, the value falls back to 1, so saved data without this setting
            // still loads.
            try
            {
                irOutput = info.GetInt32("IROutput");
            }
            catch
            {
                irOutput = 1;
            }
		}

		#endregion

        #region public properties

		public int IROutput
		{ 
			get 
			{
				return irOutput;
			}
			set 
			{
				irOutput = value;
			}
		}

		#endregion

        #region ISerializable Members

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
            base.GetObjectData(info, ctxt);
            info.AddValue("IROutput", irOutput);
		}

		#endregion              

		#region protected overrides

		protected override void SetDeviceType() { deviceType = DeviceProtocolType.iTachIR; }

		#endregion

		#region public overrides
		/// <summary>
		/// Copies the IP address, send port and IR output but no other network settings. Each
		/// non-null custom command is cloned, so editing the clone's commands leaves this device's
		/// commands unchanged. Null entries are dropped.
		/// </summary>
		public override IxvaraDevice Clone()
		{
            DeviceITachIR clone =
				new DeviceITachIR(name, icon, imageIndex);
			clone.description = description;
			clone.displayName = displayName;
            clone.isActive = isActive;
			clone.IPAddress = this.IPAddress;
			clone.SendPort = this.SendPort;
            clone.irOutput = this.irOutput;
			clone.CustomCommands = new List<IxvaraCommand>();

			if(CustomCommands != null)
			{
				foreach (IxvaraCommand c in CustomCommands) 
				{
					if (c != null)
					{
						clone.CustomCommands.Add((IxvaraCommand)c.Clone());
					}
				}
			}
			return clone;
		}
		#endregion

		/// <summary>
		/// An empty list means CreateCommand can only find this device's custom commands.
		/// </summary>
		protected override List<IxvaraCommand> CreateCommandsCollection()
		{
			// the iTach interface is used with custom commands
			List<IxvaraCommand> sendCommands = new List<IxvaraCommand>();
            return sendCommands;
		}
    }
}
