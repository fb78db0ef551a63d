namespace SharedLibrary.Network
{
    /// <summary>
    /// Kind of a device found by multicast or registered at the network server. The numbers of
    /// the OS* players are the type codes they send in their registration.
    /// </summary>
    public enum MulticastDeviceType : int
    {
        Server = 0,
        SCCard = 1,
        Unknown = 2,
        OSStandard = 3,
        OSIxvaraWeb = 4,
        OSIxvara = 5,
        OSJukebox = 8,
        OSMediaTool = 9,
        OSStandardSV5 = 10,
        OSINFinity = 11,
        AV600 = 20,
        NVG300 = 21,
        OneWireLAN = 22,
        AC3000_60 = 23,
        WC3000_60 = 24,
        MC3000_60 = 25,
        cIxvaraConverterPlusRC = 26
    }
}
