// Stands in for the BCGSoft library: the localizer. ApplyLocale takes the XML text of a language
// file and sets the words the stand-in shows itself (pane close button, customize dialog):
//   <Localization>
//     <String Id="Close">Schließen</String>
//     <String Id="Customize">Anpassen</String>
//     <String Id="Toolbars">Symbolleisten</String>
//   </Localization>
// Ids the file does not name keep their English text; an empty text clears every translation.
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;

namespace BCGSoft.Localization
{
	public class Localizer : Component
	{
		private static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

		public static void ApplyLocale(string xml)
		{
			strings.Clear();
			if (string.IsNullOrEmpty(xml))
				return;
			XmlDocument document = new XmlDocument();
			document.LoadXml(xml);
			foreach (XmlElement element in document.DocumentElement.SelectNodes("String"))
				strings[element.GetAttribute("Id")] = element.InnerText;
		}

		internal static string GetString(string id, string english)
		{
			string text;
			return strings.TryGetValue(id, out text) ? text : english;
		}
	}
}
