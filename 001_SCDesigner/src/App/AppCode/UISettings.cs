namespace SCDesigner.App.AppCode
{
    /// <summary>
    /// Settings of the device lists shared by the device connection manager and the device
    /// managers.
    /// </summary>
    public static class UISettings
    {
        /// <summary>Indices in the small image list of the device and log lists.</summary>
        public enum Images
        {
            Project = 0,
            LogShow = 1,
            SendFiles = 2,
            Status = 3
        }
    }
}
