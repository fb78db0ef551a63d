/*
 * Wraps native libraries for finding LAN modules and opening their editors. Start turns the base
 * IP into a subnet value with the last octet zeroed, starts native discovery and launches a
 * below-normal-priority background thread. Once a second that thread asks the library to process
 * discovery, reads box entries 0 to 254 into Modules, and publishes converted structs to
 * SCDesigner.TouchControlManager.Modules and a name string to BoxNames. Stop aborts that thread
 * and then closes discovery. ConnectModule and ConnectModuleIPConfig choose an editor library by
 * box type and open it with the handle of SCDesigner.TouchControlManager as parent.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace scdesigner
{
	public partial class SCLanApi
	{
		/// <summary>
		/// Dotted IPv4 text read by Start; only its first three octets reach the discovery library.
		/// </summary>
		public string IPAddressBase;
		/// <summary>
		/// Each editor library exports the same editor_create, editor_destroy, editor_close and
		/// editor_open names, so the private aliases pick which library a call goes to.
		/// </summary>
		[DllImport("KB_DMX_Editor.dll", EntryPoint = "editor_create", ExactSpelling = true, SetLastError = true)]
		private static extern int dmx_editor_create();
		[DllImport("KB_DMX_Editor.dll", EntryPoint = "editor_destroy", ExactSpelling = true, SetLastError = true)]
		private static extern int dmx_editor_destroy();
		[DllImport("KB_DMX_Editor.dll", EntryPoint = "editor_close", ExactSpelling = true, SetLastError = true)]
		private static extern void dmx_editor_close();
		[DllImport("KB_DMX_Editor.dll", EntryPoint = "editor_open", ExactSpelling = true, SetLastError = true)]
		private static extern int dmx_editor_open(int ParentHandle, uint TargetIP, uint Slot, uint ExtraParam);

		[DllImport("KB_IO_Editor.dll", EntryPoint = "editor_create", ExactSpelling = true, SetLastError = true)]
		private static extern int io_editor_create();
		[DllImport("KB_IO_Editor.dll", EntryPoint = "editor_destroy", ExactSpelling = true, SetLastError = true)]
		private static extern int io_editor_destroy();
		[DllImport("KB_IO_Editor.dll", EntryPoint = "editor_close", ExactSpelling = true, SetLastError = true)]
		private static extern void io_editor_close();
		/// <summary>
		/// Unlike the DMX open, this open takes a fifth Reserved argument marshaled as a struct;
		/// the callers below pass null.
		/// </summary>
		[DllImport("KB_IO_Editor.dll", EntryPoint = "editor_open", ExactSpelling = true, SetLastError = true)]
		private static extern int io_editor_open(int ParentHandle, uint TargetIP, uint Slot, uint ExtraParam, [MarshalAs(UnmanagedType.Struct)] Object Reserved);

		[DllImport("KB_Net_Editor.dll", EntryPoint = "editor_create", ExactSpelling = true, SetLastError = true)]
		private static extern int net_editor_create();
		[DllImport("KB_Net_Editor.dll", EntryPoint = "editor_destroy", ExactSpelling = true, SetLastError = true)]
		private static extern int net_editor_destroy();
		[DllImport("KB_Net_Editor.dll", EntryPoint = "editor_close", ExactSpelling = true, SetLastError = true)]
		private static extern void net_editor_close();
		[DllImport("KB_Net_Editor.dll", EntryPoint = "editor_open", ExactSpelling = true, SetLastError = true)]
		private static extern int net_editor_open(int ParentHandle, uint TargetIP, uint Slot, uint ExtraParam, [MarshalAs(UnmanagedType.Struct)] Object Reserved);

		[DllImport("KB_Firmware_Uploader.dll", EntryPoint = "editor_create", ExactSpelling = true, SetLastError = true)]
		private static extern int firmware_editor_create();
		[DllImport("KB_Firmware_Uploader.dll", EntryPoint = "editor_destroy", ExactSpelling = true, SetLastError = true)]
		private static extern int firmware_editor_destroy();
		[DllImport("KB_Firmware_Uploader.dll", EntryPoint = "editor_close", ExactSpelling = true, SetLastError = true)]
		private static extern void firmware_editor_close();
		[DllImport("KB_Firmware_Uploader.dll", EntryPoint = "editor_open", ExactSpelling = true, SetLastError = true)]
		private static extern int firmware_editor_open(int ParentHandle, uint TargetIP, uint Slot, uint ExtraParam, [MarshalAs(UnmanagedType.Struct)] Object Reserved);

		[DllImport("KB_Discovery.dll", ExactSpelling = true, SetLastError = true)]
		private static extern int StartDiscovery(uint BaseAddress);
		[DllImport("KB_Discovery.dll", ExactSpelling = true, SetLastError = true)]
		private static extern int CloseDiscovery();
		[DllImport("KB_Discovery.dll", ExactSpelling = true, SetLastError = true)]
		private static extern int ResetBoxTable();
		[DllImport("KB_Discovery.dll", ExactSpelling = true, SetLastError = true)]
		private static extern void ProcessDiscovery();
		/// <summary>
		/// Timer_Tick counts an entry as present only when this returns 1.
		/// </summary>
		[DllImport("KB_Discovery.dll", ExactSpelling = true, SetLastError = true)]
		private static unsafe extern int RetrieveBox(int UID, char* BoxIDStruct, int MaxSize);

		/// <summary>
		/// Set to an empty array at the start of each discovery pass and grown one entry at a time,
		/// so partway through a pass it holds only the boxes found so far.
		/// </summary>
		public TDISCOVERY_STRUCT[] Modules = new TDISCOVERY_STRUCT[0];
		/// <summary>
		/// Rebuilt after each pass and stays empty until the first pass finishes.
		/// </summary>
		public string BoxNames = "";
		System.Threading.Thread ProcessDiscoveryThread;

		public SCLanApi(string ipaddr_base)
		{
			IPAddressBase = ipaddr_base;
		}

		public void Start()
		{
			// Text that is not an IP address throws FormatException here, before discovery starts.
			IPAddress ip = IPAddress.Parse(IPAddressBase);
			byte[] Bytes = ip.GetAddressBytes();
			Bytes[3] = 0;
			uint BaseAddress = (uint)BitConverter.ToInt32(Bytes, 0);
			StartDiscovery(BaseAddress);
			// Discovery is started before the thread exists, because the thread's first call after
			// its one-second sleep is ProcessDiscovery.
			ProcessDiscoveryThread = new System.Threading.Thread(new System.Threading.ThreadStart(Timer_Tick));
			ProcessDiscoveryThread.Priority = System.Threading.ThreadPriority.BelowNormal;
			ProcessDiscoveryThread.Start();
		}

		unsafe void Timer_Tick()
		{
			// The loop has no exit of its own; it ends only when Stop aborts the thread.
			while (true)
			{
				System.Threading.Thread.Sleep(1000);
				ProcessDiscovery();
				TDISCOVERY_STRUCT bi;
				Modules = new TDISCOVERY_STRUCT[0];
				// Indices 0 through 254 are polled; index 255 and above are never read.
				for (int i = 0; i < 255; i++)
				{
					// bi is reused for every index and filled through a raw pointer, with the
					// struct size as limit. TDISCOVERY_STRUCT is a value type, so add receives a
					// copy and later calls do not change stored entries.
					int result = RetrieveBox(i, (char*)&bi, sizeof(TDISCOVERY_STRUCT));
					if (result == 1)
					{
						Modules = SCDesigner.add(Modules, bi);
					}
				}
				// The manager's list is replaced only after the full scan, so it changes once per
				// pass.
				SCDesigner.TouchControlManager.Modules = GenerateSCLanModuleStructs(Modules);
				BoxNames = GenerateSCLanModuleNames(SCDesigner.TouchControlManager.Modules);
			}
		}

		string GenerateSCLanModuleNames(SCLanModuleStruct[] Modules)
		{
			string result = "";
			for (int i = 0; i < Modules.Length; i++)
			{
				result += BoxType2Name(Modules[i].BoxType, Modules[i].IOSlotInfo[0].IOType);
				result += Modules[i].IPAddr[3] + "." + Modules[i].IPAddr[2] + "." + Modules[i].IPAddr[1] + "." + Modules[i].IPAddr[0];
			}
			return result;
		}

		/// <summary>
		/// Converts each discovery record with CopyData, keeping count and order.
		/// </summary>
		SCLanModuleStruct[] GenerateSCLanModuleStructs(TDISCOVERY_STRUCT[] Modules)
		{
			SCLanModuleStruct[] Body = new SCLanModuleStruct[Modules.Length];
			for (int i = 0; i < Body.Length; i++)
			{
				Body[i] = CopyData(Modules[i]);
			}
			return Body;
		}

		/// <summary>
		/// If Start never ran, the thread field is null and Abort throws; the catch absorbs that,
		/// so CloseDiscovery still runs.
		/// </summary>
		public void Stop()
		{
			try
			{
				ProcessDiscoveryThread.Abort();
				ProcessDiscoveryThread = null;
			}
			catch(Exception exc)
			{
			}
			CloseDiscovery();
		}

		/// <summary>
		/// Box type 0 opens the firmware uploader, 1 the DMX editor and 6 the IO editor, and any
		/// other type does nothing. Each branch calls create, then open, then close.
		/// </summary>
		public void ConnectModule(uint ipaddr_long, uint slot, uint box_type, uint io_type)
		{
			switch (box_type)
			{
				case 0:
					{
						firmware_editor_create();
						IntPtr Handle = SCDesigner.TouchControlManager.Handle;
						firmware_editor_open(Handle.ToInt32(), ipaddr_long, slot, io_type, null);
						firmware_editor_close();
					}
					break;
				case 1: //SCNET_DMX512_IN_OUT
					{
						dmx_editor_create();
						IntPtr Handle = SCDesigner.TouchControlManager.Handle;
						// The DMX editor gets 0 as its extra parameter, not io_type.
						dmx_editor_open(Handle.ToInt32(), ipaddr_long, slot, 0);
						dmx_editor_close();
					}
					break;
				case 6: //SCLan IO module
					{
						io_editor_create();
						io_editor_open(SCDesigner.TouchControlManager.Handle.ToInt32(), ipaddr_long, slot, io_type, null);
						io_editor_close();
					}
					break;
			}
		}

		/// <summary>
		/// Opens the network settings editor for one address, with slot and extra parameter fixed
		/// at 0.
		/// </summary>
		public void ConnectModuleIPConfig(uint ipaddr_long)
		{
			net_editor_create();
			net_editor_open(SCDesigner.TouchControlManager.Handle.ToInt32(), ipaddr_long, 0, 0, null);
			net_editor_close();
		}

		/// <summary>
		/// Type 1 ignores iotype; type 6 names only IO types 129 and 146. Every other pair returns
		/// "?".
		/// </summary>
		internal static string BoxType2Name(byte box_type, byte iotype)
		{
			switch (box_type)
			{
				case 1:
					{
						return "DMX512 in/out";
					}
				case 6:
					{
						switch (iotype)
						{
							case 129:
								{
									return "Remote 8 in";
								}
							case 146:
								{
									return "Relay 8 out";
								}
						}
					}
					break;
			}
			return "?";
		}
	}
}
