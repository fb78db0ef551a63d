namespace SharedLibrary.Components
{
    /// <summary>
    /// The program's texts, looked up by key in the string table RM.resx beside this file.
    /// </summary>
    public static class RM
    {
        /// <summary>
        /// The text for key in the current UI culture, or null when the table has no such key.
        /// </summary>
        public static string GetString(string key)
        {
            return SharedLibrary.Code.Components.RM.GetString(key);
        }
    }
}
