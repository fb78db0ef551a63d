namespace SCDesigner.Helper {
    /// <summary>
    /// Kind of a Global Caché discovery beacon; GlobalCacheBeacon.Parse knows the AMX beacon.
    /// </summary>
    public enum GlobalCacheBeaconType {
        AMXB
    }

    /// <summary>
    /// GlobalCacheAdaptor.BeaconReceived: a beacon arrived from a device.
    /// </summary>
    public delegate void BeaconEventHandler(object sender, BeaconEventArgs e);
}
