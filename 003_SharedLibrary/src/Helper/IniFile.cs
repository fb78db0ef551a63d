using System;
using System.IO;
using System.Text;

namespace SharedLibrary.Helper
{
    /// <summary>
    /// Reads values from INI files such as the update descriptions ("[Global]", "Version=2.1").
    /// </summary>
    public static class IniFile
    {
        /// <summary>
        /// Returns the trimmed value of key in section; section and key names ignore case. A
        /// missing file, section or key gives "". Lines starting with ';' are comments.
        /// </summary>
        public static string ReadValue(string file, string section, string key)
        {
            if (!File.Exists(file))
            {
                return "";
            }

            bool inSection = false;
            foreach (string rawLine in File.ReadAllLines(file, Encoding.Default))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith(";"))
                {
                    continue;
                }
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                int separator = line.IndexOf('=');
                if (inSection && separator > 0 && string.Equals(line.Substring(0, separator).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(separator + 1).Trim();
                }
            }
            return "";
        }
    }
}
