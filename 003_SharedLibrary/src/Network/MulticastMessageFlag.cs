namespace SharedLibrary.Network
{
    /// <summary>
    /// Sender kind in the third field of a multicast alive message; a designer announces
    /// itself as a server.
    /// </summary>
    public enum MulticastMessageFlag : int
    {
        FLAG_ALIVE_SERVER = 0
    }
}
