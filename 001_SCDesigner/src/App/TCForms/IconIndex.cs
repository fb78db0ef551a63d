namespace SCDesigner.App.TCForms
{
    /// <summary>
    /// Image indices of the entries in the update manager's lists.
    /// </summary>
    public static class IconIndex
    {
        public enum CMS
        {
            Category_Closed = 0,
            CMD_Start = 1
        }
    }
}
