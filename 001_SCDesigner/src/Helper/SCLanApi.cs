/*
 * Wraps native DLLs that discover hardware modules on the LAN and open vendor editor dialogs for
 * them. Start zeroes the last octet of IPAddressBase, starts native discovery on that network
 * address, and launches a below-normal-priority thread. Once a second that thread asks the DLL for
 * boxes 0 to 254 and publishes the results as Modules, Program.SCLanModules and BoxNames,
 * replacing each of them on every pass. Stop aborts the thread and closes discovery. ConnectModule
 * and ConnectModuleIPConfig run an editor DLL's create, open and close entry points, parented to
 * the DeviceConnectionManager window.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Collections.Generic;
using System.Net;

namespace SCDesigner.Helper {
    public partial class SCLanApi {
        /// <summary>
        /// Dotted IPv4 text; Start uses only its first three octets.
        /// </summary>
        public string IPAddressBase;
        /// <summary>
        /// Replaced by a new list on every poll, so a reference taken earlier keeps showing that
        /// older snapshot.
        /// </summary>
        public List<TDISCOVERY_STRUCT> Modules = new List<TDISCOVERY_STRUCT>();

        #region external method calls

        /// <summary>
        /// Each editor DLL exports the same four entry point names, so each import gets its own
        /// managed name. ParentHandle is a window handle converted to int.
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

        [DllImport("KB_Discovery.dll", EntryPoint = "StartDiscovery", ExactSpelling = true, SetLastError = true)]
        private static extern int StartDiscovery(uint BaseAddress);

        [DllImport("KB_Discovery.dll", EntryPoint = "CloseDiscovery", ExactSpelling = true, SetLastError = true)]
        private static extern int CloseDiscovery();

        [DllImport("KB_Discovery.dll", EntryPoint = "ResetBoxTable", ExactSpelling = true, SetLastError = true)]
        private static extern int ResetBoxTable();

        [DllImport("KB_Discovery.dll", EntryPoint = "ProcessDiscovery", ExactSpelling = true, SetLastError = true)]
        private static extern void ProcessDiscovery();

        /// <summary>
        /// Fills the caller's buffer of MaxSize bytes; the polling loop treats a return of 1 as a
        /// found box.
        /// </summary>
        [DllImport("KB_Discovery.dll", EntryPoint = "RetrieveBox", ExactSpelling = true, SetLastError = true)]
        private static extern unsafe int RetrieveBox(int UID, char* BoxIDStruct, int MaxSize);
        #endregion

        public SCLanApi(string ipaddr_base) {
            this.IPAddressBase = ipaddr_base;
        }

        /// <summary>
        /// True from Start until Stop clears the thread field; it says nothing about whether any
        /// module was found.
        /// </summary>
        public bool Connected {
            get {
                return this.ProcessDiscoveryThread != null;
            }
        }

        public void Start() {
            byte[] ip_addr_bytes = IPAddress.Parse(this.IPAddressBase).GetAddressBytes();
            ip_addr_bytes[3] = 0;

            //ip contacting all boxes is "network-only" ip
            uint ip = (uint)BitConverter.ToInt32(ip_addr_bytes, 0);

            StartDiscovery(ip);

            // The thread runs Timer_Tick's endless loop, which only Stop ends.
            this.ProcessDiscoveryThread = new Thread(new ThreadStart(Timer_Tick));
            this.ProcessDiscoveryThread.Priority = ThreadPriority.BelowNormal;

            this.ProcessDiscoveryThread.Start();
        }

        /// <summary>
        /// If Start never ran, the null field makes the call throw, the empty catch swallows it,
        /// and CloseDiscovery is still called. The field is cleared only when Abort returns without
        /// throwing.
        /// </summary>
        public void Stop() {
            try {
                this.ProcessDiscoveryThread.Abort();
                this.ProcessDiscoveryThread = null;
            }
            catch {
            }

            CloseDiscovery();
        }

        public void ConnectModule(uint ipaddr_long, uint slot, uint box_type, uint io_type) {
            // 0 opens the firmware uploader, 1 the DMX editor and 6 the I/O editor; any other box
            // type does nothing. io_type is passed as ExtraParam to the firmware and I/O editors,
            // and the DMX editor gets 0. Return values are not checked.
            switch (box_type) {
                case 0x0: //Firmware Upload
                    firmware_editor_create();
                    firmware_editor_open(Program.DeviceConnectionManager.Handle.ToInt32(), ipaddr_long, slot, io_type, null);
                    firmware_editor_close();
                    break;
                case 0x1:
                    dmx_editor_create();
                    dmx_editor_open(Program.DeviceConnectionManager.Handle.ToInt32(), ipaddr_long, slot, 0);
                    dmx_editor_close();
                    break;
                case 0x06:
                    io_editor_create();
                    io_editor_open(Program.DeviceConnectionManager.Handle.ToInt32(), ipaddr_long, slot, io_type, null);
                    io_editor_close();
                    break;
            }
        }

        public void ConnectModuleIPConfig(uint ipaddr_long) {
            net_editor_create();
            // The network editor is opened with slot 0 and no extra parameter.
            net_editor_open(Program.DeviceConnectionManager.Handle.ToInt32(), ipaddr_long, 0, 0, null);
            net_editor_close();

        }

        /// <summary>
        /// The names and addresses of all modules, joined with no separator between entries.
        /// </summary>
        public string BoxNames;
        Thread ProcessDiscoveryThread;
        /// <summary>
        /// bi is reused for every uid. TDISCOVERY_STRUCT is an unmanaged struct (sizeof and &amp;
        /// are applied to it), so Add stores a copy of its current contents.
        /// </summary>
        private unsafe void Timer_Tick() {
            while (true) {
                Thread.Sleep(1000);
                ProcessDiscovery();

                Modules = new List<TDISCOVERY_STRUCT>();
                TDISCOVERY_STRUCT bi = new TDISCOVERY_STRUCT();
                // This makes 255 lookups per second. Any return other than 1 is ignored, even if
                // the call left data in bi.
                for (int uid = 0; uid < 255; uid++) {
                    int disVal = RetrieveBox(uid, (char*)&bi, sizeof(TDISCOVERY_STRUCT));

                    if (disVal == 1) {
                        Modules.Add(bi);
                    }
                }

                // Both are rewritten from this thread on every pass.
                Program.SCLanModules = GenerateSCLanModuleStructs(this.Modules);
                this.BoxNames = GenerateSCLanModuleNames(Program.SCLanModules);
            }
        }

        private string GenerateSCLanModuleNames(List<SCLanModuleStruct> Modules) {
            string s = "";
            for(int i=0;i<Modules.Count;i++){
                // Only the first slot's I/O type picks the name.
                s += BoxType2Name(Modules[i].BoxType, Modules[i].IOSlotInfo[0].IOType);
                s += Modules[i].IPAddr[3] + "." + Modules[i].IPAddr[2] + "." + Modules[i].IPAddr[1] + "." + Modules[i].IPAddr[0];
            }
            return s;
        }

        /// <summary>
        /// Copies a module found by the discovery into the managed structure; the 16 slot bytes
        /// are 8 pairs of I/O type and vendor.
        /// </summary>
        private static unsafe SCLanModuleStruct CopyData(TDISCOVERY_STRUCT data) {
            // Each fixed buffer is copied into a new managed array of its size (6 for MAC, 4 for
            // the addresses, 2 for the ports), so the result does not refer to the struct's
            // memory.
            SCLanModuleStruct module = new SCLanModuleStruct();
            module.Detected = data.Detected;
            module.MACAddr = CopyBytes(data.MACAddr, 6);
            module.IPAddr = CopyBytes(data.IPAddr, 4);
            module.SubnetMask = CopyBytes(data.SubnetMask, 4);
            module.GatewayAddr = CopyBytes(data.GatewayAddr, 4);
            module.TCPUserPort = CopyBytes(data.TCPUserPort, 2);
            module.TCPMirrorPort = CopyBytes(data.TCPMirrorPort, 2);
            module.UDPUserPort = CopyBytes(data.UDPUserPort, 2);
            module.BoxType = data.BoxType;
            module.VendorID = data.VendorID;
            module.Reserved = data.Reserved;
            module.IOSlotInfo = new TIO_SLOT[8];
            for (int i = 0; i < 8; i++) {
                // Slot 3, for example, takes bytes 6 and 7.
                module.IOSlotInfo[i].IOType = data.IOSlotInfo[2 * i];
                module.IOSlotInfo[i].IOVendor = data.IOSlotInfo[2 * i + 1];
            }
            return module;
        }

        /// <summary>
        /// Copies exactly count bytes with no bounds check; count must not exceed the source
        /// buffer's size.
        /// </summary>
        private static unsafe byte[] CopyBytes(byte* source, int count) {
            byte[] result = new byte[count];
            for (int i = 0; i < count; i++)
                result[i] = source[i];
            return result;
        }

        /// <summary>
        /// Keeps the discovery order; the capacity is preset to the input count.
        /// </summary>
        private List<SCLanModuleStruct> GenerateSCLanModuleStructs(List<TDISCOVERY_STRUCT> Modules) {
            List<SCLanModuleStruct> list = new List<SCLanModuleStruct>(Modules.Count);
            foreach(TDISCOVERY_STRUCT obj in Modules) {
                list.Add(CopyData(obj));
            }
            return list;
        }

        /// <summary>
        /// Box type 1 is DMX whatever the I/O type. Box type 6 is named only for I/O types 0x81 and
        /// 0x92. Every other combination, including box type 0, gives "?".
        /// </summary>
        internal static string BoxType2Name(byte box_type, byte iotype) {
            switch (box_type) {
                case 0x1:
                    return "DMX512 in/out";
                case 0x06:    // IO
                    switch (iotype) {
                        case 0x81:
                            return "Remote 8 in";
                        case 0x92:
                            return "Relay 8 out";
                        default:
                            break;
                    }
                    break;
            }
            return "?";
        }

    }
}
