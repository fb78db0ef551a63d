namespace SCDesigner.App.AppCode
{
    /// <summary>
    /// State of a connected Ixvara device (IxvaraEntity.Status), as its status messages report it.
    /// </summary>
    public enum ConnectionStatus
    {
        Unknown,
        Initializing,
        Loading,
        Idle,
        Running,
        Disconnecting
    }
}
