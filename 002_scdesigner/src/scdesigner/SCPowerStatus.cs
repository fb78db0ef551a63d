/*
 * Reads the machine's power state once, when an instance is constructed, by calling the Win32
 * GetSystemPowerStatus into a private struct. The properties only return fields of that stored
 * copy, so a caller who wants current values must create a new instance.
 */
using System;
using System.Runtime.InteropServices;
namespace scdesigner
{
	/// <summary>
	/// SCPowerStatus makes the Power Status of the current system available using GetSystemPowerStatus.
	/// Object creation automatically retrieves Power Status, properties simply expose values.
	/// </summary>

	public class SCPowerStatus
	{

		[DllImport("kernel32",CallingConvention = CallingConvention.Winapi)]
		private static extern bool GetSystemPowerStatus(out SystemPowerStatus sps);
  
		/// <summary>
		/// The field order and widths mirror the native structure that the call fills through the
		/// out parameter, so reordering or resizing fields would misread the data.
		/// </summary>
		internal struct SystemPowerStatus 
		{
			public _ACLineStatus ACLineStatus;
			public _BatteryFlag BatteryFlag;
			public byte BatteryLifePercent;
			public byte Reserved1;
			public uint BatteryLifeTime;
			public uint BatteryFullLifeTime;
		}

		public enum _ACLineStatus : byte 
		{
			Offline = 0,
			Online = 1,
			Unknown = 255
		}

		/// <summary>
		/// These values are bits that can combine, for example 9 means High plus Charging.
		/// </summary>
		public enum _BatteryFlag : byte
		{
			High = 1,
			Low = 2,
			Critical = 4,
			Charging = 8,
			NoSystemBattery = 128,
			Unknown = 255,
		}

		/// <summary>
		/// The constructor overwrites this value when it makes the call.
		/// </summary>
		private SystemPowerStatus _sps = new SystemPowerStatus();

		public SCPowerStatus()
		{ 
			GetSystemPowerStatus(out _sps);
		}

		public _ACLineStatus ACLineStatus
		{
		get
		{
			return _sps.ACLineStatus;
		}
		}
	
		public _BatteryFlag BatteryFlag
		{
		get
		{
			return _sps.BatteryFlag;
		}
	}

	public byte BatteryLifePercent
	{
		get
		{ 
			return _sps.BatteryLifePercent;
		}
	}
	
	public uint BatteryLifeTime
	{
		get
		{ 
			return _sps.BatteryLifeTime;
		}
	}

	public uint BatteryFullLifeTime
	{
		get
		{ 
			return _sps.BatteryFullLifeTime;
		}
	}	
}
}
