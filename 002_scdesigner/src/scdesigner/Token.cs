using System.Xml;

namespace scdesigner
{
    /// <summary>
    /// Base of the token of one catalogue entry (an SCEvent of SCDesigner, e.g. AssignSystemVariable):
    /// eventdef is the entry, and the token keeps its own copy of the entry's parameters, whose
    /// values a token exports as command bytes or into a template node and imports from one.
    /// </summary>
    abstract class Token
    {
        protected SCEvent eventdef;
        private SCParameter[] parameters;

        protected Token(SCEvent eventdef)
        {
            this.eventdef = eventdef;
            // A copy as SCEvent.copyTemplate makes it, so the token's values leave the entry as it is.
            this.parameters = SCEvent.copyTemplate(eventdef).Parameter;
        }

        /// <summary>
        /// The token's parameters: placeholder, label, type and range of the entry's, with the
        /// token's values.
        /// </summary>
        public SCParameter[] GetParameterValues()
        {
            return parameters;
        }

        /// <summary>
        /// Takes the value of each given parameter into the token's parameter of the same index.
        /// </summary>
        public void SetParameterValues(SCParameter[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                parameters[i].Value = values[i].Value;
            }
        }

        public abstract string OnExport();

        public abstract void OnExportTemplate(XmlDocument document, XmlNode root);

        public abstract void OnImportTemplate(XmlNode module);
    }
}
