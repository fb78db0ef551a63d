using System;
using System.IO;

namespace scdesigner
{
	/// <summary>
	/// Reads values from an ini file: "[Section]" lines, then "Key=Value" lines.
	/// </summary>
	public class SCIniFile
	{
		public string Path;

		public SCIniFile(string path)
		{
			Path = path;
		}

		/// <summary>
		/// The value of the key in the section, "" when the file, the section or the key is missing.
		/// </summary>
		public string IniReadValue(string section, string key)
		{
			if (!File.Exists(Path)) return "";
			bool inSection = false;
			foreach (string raw in File.ReadAllLines(Path))
			{
				string line = raw.Trim();
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					inSection = line.Substring(1, line.Length - 2).Trim().Equals(section, StringComparison.OrdinalIgnoreCase);
				}
				else if (inSection)
				{
					int equals = line.IndexOf('=');
					if (equals > 0 && line.Substring(0, equals).Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
					{
						return line.Substring(equals + 1).Trim();
					}
				}
			}
			return "";
		}
	}
}
