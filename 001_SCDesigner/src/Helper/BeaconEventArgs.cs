/*
 * Immutable event payload that pairs the sender address of a received beacon with its parsed
 * contents, for BeaconReceived subscribers on GlobalCacheAdaptor.
 */
using System;
using System.Net;
using System.Net.Sockets;
namespace SCDesigner.Helper {
    [Serializable]
    public class BeaconEventArgs {
        IPAddress _remoteIP;
        GlobalCacheBeacon _beaconData;
        public IPAddress RemoteIP => _remoteIP;
        public GlobalCacheBeacon BeaconData => _beaconData;
        public BeaconEventArgs(IPAddress remoteIP, GlobalCacheBeacon beaconData) {
            _remoteIP = remoteIP;
            _beaconData = beaconData;
        }

    }
}
