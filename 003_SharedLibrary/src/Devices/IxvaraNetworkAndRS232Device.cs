using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Drawing;
using System.IO.Ports;

namespace SharedLibrary.Devices
{
	/// <summary>
	/// Base for devices that are reached either over the network (the settings of
	/// IxvaraNetworkDevice) or over a serial port (PortName, BaudRate, DataBits, Parity,
	/// StopBits). Protocol tells which of the two is used.
	/// </summary>
	[Serializable]
	public abstract class IxvaraNetworkAndRS232Device : IxvaraNetworkDevice, ISerializable
	{
		#region variables

		/// <summary>
		/// The defaults are 9600 baud, 8 data bits, no parity, one stop bit on COM1. The
		/// deserialization constructor uses the same values as fallbacks.
		/// </summary>
		private int baudRate = 9600;

		private int dataBits = 8;

		private Parity parity = Parity.None;

		private StopBits stopBits = StopBits.One;

		private string portName = "COM1";

		#endregion

		#region constructors

		public IxvaraNetworkAndRS232Device() :
			this("", null, 0) { }

		public IxvaraNetworkAndRS232Device(string name, Image icon, int imageIndex) :
			base(name, icon, imageIndex)
		{
		}

		/// <summary>
		/// Each value is read in its own try, so a device saved without serial settings loads with
		/// the defaults. Keep these fallbacks equal to the field initializers.
		/// </summary>
		protected IxvaraNetworkAndRS232Device(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
			try
			{
				baudRate = info.GetInt32("BaudRate");
			}
			catch
			{
				baudRate = 9600;
			}
			try
			{
				dataBits = info.GetInt32("DataBits");
			}
			catch
			{
				dataBits = 8;
			}
			try
			{
				// Parity and StopBits are stored as enum values, so they are read back with
				// GetValue and a cast.
				parity = (Parity)info.GetValue("Parity", typeof(Parity));
			}
			catch
			{
				parity = Parity.None;
			}
			try
			{
				stopBits = (StopBits)info.GetValue("StopBits", typeof(StopBits));
			}
			catch
			{
				stopBits = StopBits.One;
			}
			try
			{
				portName = info.GetString("PortName");
			}
			catch
			{
				portName = "COM1";
			}
		}

		/// <summary>
		/// These keys must match those read in the constructor above; the base class writes its
		/// values first.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
			info.AddValue("BaudRate", baudRate);
			info.AddValue("DataBits", dataBits);
			info.AddValue("Parity", parity);
			info.AddValue("StopBits", stopBits);
			info.AddValue("PortName", portName);
		}

		#endregion

		#region public properties

		public int BaudRate
		{
			get { return baudRate; }
			set { baudRate = value; }
		}

		public int DataBits
		{
			get { return dataBits; }
			set { dataBits = value; }
		}

		public Parity Parity
		{
			get { return parity; }
			set { parity = value; }
		}

		public StopBits StopBits
		{
			get { return stopBits; }
			set { stopBits = value; }
		}

		public string PortName
		{
			get { return portName; }
			set { portName = value; }
		}

		#endregion
	}
}
