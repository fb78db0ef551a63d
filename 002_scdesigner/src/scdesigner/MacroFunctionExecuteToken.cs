/*
 * Wraps the MacroFunctionExecute event definition as a token. OnExport renders its parameter
 * values through the shared value processor and decodes the bytes with Encoding.Default.
 * OnExportTemplate writes Identifier and Parameters elements under the root. OnImportTemplate
 * rebuilds the single Function parameter from the module node using the definition's type and
 * bounds.
 */
using System;
using System.Text;
using System.Xml;

namespace scdesigner
{
    class MacroFunctionExecuteToken : Token
    {
        public MacroFunctionExecuteToken()
            : base(SCDesigner.MacroFunctionExecute)
        {

        }

        public override string OnExport()
        {
            byte[] Ret = SCDesigner.App.ValueProcessor.ProcessValue(eventdef.Value, GetParameterValues(), 0);
            return new string(Encoding.Default.GetChars(Ret));
        }

        public override void OnExportTemplate(XmlDocument document, XmlNode root)
        {
            XmlNode subnode = document.CreateNode(XmlNodeType.Element, "Identifier", "");
            subnode.InnerText = eventdef.Name;
            root.AppendChild(subnode);

            subnode = document.CreateNode(XmlNodeType.Element, "Parameters", "");
            subnode.InnerText = eventdef.ExportParameterValues(GetParameterValues());
            root.AppendChild(subnode);
        }

        public override void OnImportTemplate(XmlNode module)
        {
            SCParameter[] parameter = new SCParameter[1];
            // Index 0 must match the single Function entry of SCDesigner.MacroFunctionExecute, a
            // Byte bounded 0 to 255.
            parameter[0] = new SCParameter(module, SCDesigner.MacroFunctionExecute.Parameter[0].ValueType,
                                           SCDesigner.MacroFunctionExecute.Parameter[0].MinValue,
                                           SCDesigner.MacroFunctionExecute.Parameter[0].MaxValue);
            SetParameterValues(parameter);
        }
    }
}
