/*
 * Wraps the AssignSystemVariable event definition as a token that can be exported as a string and
 * written to or read from an XML template. OnExport turns the parameter values into bytes through
 * SCDesigner.App.ValueProcessor. OnExportTemplate writes an Identifier element, then a Parameters
 * element, under the given root. OnImportTemplate rebuilds both parameters using the definition's
 * type and bounds.
 */
using System;
using System.Text;
using System.Xml;

namespace scdesigner
{
    class AssignSystemVariableToken : Token
    {
        public AssignSystemVariableToken()
            : base(SCDesigner.AssignSystemVariable)
        {

        }

        public override string OnExport()
        {
            // Encoding.Default follows the code page of the running machine, so the same bytes can
            // decode to different characters on another system.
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
            SCParameter[] parameter = new SCParameter[2];
            // Only the Value parameter is read from the module node. The SystemVariable parameter
            // is rebuilt from the constant 1 with the definition's first type and bounds.
            parameter[0] = new SCParameter(1, SCDesigner.AssignSystemVariable.Parameter[0].ValueType, 
                                           SCDesigner.AssignSystemVariable.Parameter[0].MinValue, 
                                           SCDesigner.AssignSystemVariable.Parameter[0].MaxValue);
            parameter[1] = new SCParameter(module, SCDesigner.AssignSystemVariable.Parameter[1].ValueType, 
                                           SCDesigner.AssignSystemVariable.Parameter[1].MinValue,
                                           SCDesigner.AssignSystemVariable.Parameter[1].MaxValue);
            SetParameterValues(parameter);
        }
    }
}
