namespace scdesigner
{
    public partial class SCDesigner
    {
        /// <summary>
        /// Indices into icons16 used by the pages the form hosts.
        /// </summary>
        public enum ESCDesignerIcons : int
        {
            properties = 12,
            calendar = 27,
            playbackStatusRefresh = 28,
            trash = 29,
        }

        /// <summary>
        /// Value types of object properties (SCObjectProperty.ValueType).
        /// </summary>
        public enum SCObjectPropertyDefinitions : int
        {
            INTEGER32 = SCObjectProperty.VALUE_TYPE_INT,
            TCHAR = SCObjectProperty.VALUE_TYPE_STRING,
        }
    }
}
