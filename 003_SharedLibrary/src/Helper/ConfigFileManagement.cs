using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Xml;

namespace SharedLibrary.Helper
{
    /// <summary>
    /// Keeps the user settings in a user.config under a folder of the program's choice (the common
    /// application data folder) beside the runtime's own per-user file. The file has the usual
    /// form: configuration/userSettings/&lt;settings class&gt;/setting[@name]/value.
    /// </summary>
    public static class ConfigFileManagement
    {
        private const string ConfigFileName = "user.config";

        public static string GetConfigFilePath(string directory)
        {
            return Path.Combine(directory, ConfigFileName);
        }

        /// <summary>
        /// Reads the settings in file into the program's settings classes and saves them, so that
        /// a following Reload gives these values. A missing file changes nothing (first start).
        /// A file that cannot be read as settings throws before any value is changed.
        /// </summary>
        public static void LoadBackupSettings(string file)
        {
            if (!File.Exists(file))
            {
                return;
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            XmlNode userSettings = doc.SelectSingleNode("/configuration/userSettings");
            if (userSettings == null)
            {
                throw new XmlException("No user settings in " + file);
            }

            // All values are read first, so that a broken value leaves the settings untouched.
            List<KeyValuePair<ApplicationSettingsBase, SettingsPropertyValue>> values = new List<KeyValuePair<ApplicationSettingsBase, SettingsPropertyValue>>();
            foreach (XmlNode section in userSettings.ChildNodes)
            {
                ApplicationSettingsBase settings = section is XmlElement ? FindSettings(section.Name) : null;
                if (settings == null)
                {
                    continue;
                }
                foreach (XmlElement setting in section.SelectNodes("setting"))
                {
                    SettingsProperty property = settings.Properties[setting.GetAttribute("name")];
                    XmlNode value = setting.SelectSingleNode("value");
                    if (property == null || value == null)
                    {
                        continue;
                    }
                    SettingsPropertyValue propertyValue = new SettingsPropertyValue(property);
                    propertyValue.SerializedValue = property.SerializeAs == SettingsSerializeAs.Xml ? value.InnerXml : value.InnerText;
                    object deserialized = propertyValue.PropertyValue;
                    values.Add(new KeyValuePair<ApplicationSettingsBase, SettingsPropertyValue>(settings, propertyValue));
                }
            }

            List<ApplicationSettingsBase> changed = new List<ApplicationSettingsBase>();
            foreach (KeyValuePair<ApplicationSettingsBase, SettingsPropertyValue> value in values)
            {
                value.Key[value.Value.Name] = value.Value.PropertyValue;
                if (!changed.Contains(value.Key))
                {
                    changed.Add(value.Key);
                }
            }
            foreach (ApplicationSettingsBase settings in changed)
            {
                settings.Save();
            }
        }

        /// <summary>
        /// Writes the user-scoped values of the program's loaded settings classes to file.
        /// </summary>
        public static void SaveBackupSettings(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement userSettings = doc.CreateElement("userSettings");
            doc.AppendChild(doc.CreateElement("configuration")).AppendChild(userSettings);

            foreach (ApplicationSettingsBase settings in AllSettings())
            {
                XmlElement section = doc.CreateElement(settings.GetType().FullName);
                foreach (SettingsPropertyValue value in settings.PropertyValues)
                {
                    if (!(value.Property.Attributes[typeof(UserScopedSettingAttribute)] is UserScopedSettingAttribute) || value.SerializedValue == null)
                    {
                        continue;
                    }
                    XmlElement setting = doc.CreateElement("setting");
                    setting.SetAttribute("name", value.Name);
                    setting.SetAttribute("serializeAs", value.Property.SerializeAs.ToString());
                    XmlElement valueElement = doc.CreateElement("value");
                    if (value.Property.SerializeAs == SettingsSerializeAs.Xml)
                    {
                        // The serialized text starts with its own XML declaration, which may not
                        // stand inside an element.
                        XmlDocument valueDoc = new XmlDocument();
                        valueDoc.LoadXml(value.SerializedValue.ToString());
                        valueElement.InnerXml = valueDoc.DocumentElement.OuterXml;
                    }
                    else
                    {
                        valueElement.InnerText = value.SerializedValue.ToString();
                    }
                    setting.AppendChild(valueElement);
                    section.AppendChild(setting);
                }
                userSettings.AppendChild(section);
            }

            string directory = Path.GetDirectoryName(file);
            if (directory.Length > 0)
            {
                Directory.CreateDirectory(directory);
            }
            doc.Save(file);
        }

        /// <summary>
        /// The Default instance of the settings class with this full name, or null.
        /// </summary>
        private static ApplicationSettingsBase FindSettings(string typeName)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(typeName, false);
                if (type != null)
                {
                    return DefaultInstance(type);
                }
            }
            return null;
        }

        /// <summary>
        /// The Default instances of the settings classes that hold loaded values.
        /// </summary>
        private static List<ApplicationSettingsBase> AllSettings()
        {
            List<ApplicationSettingsBase> all = new List<ApplicationSettingsBase>();
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.GlobalAssemblyCache || assembly.IsDynamic)
                {
                    continue;
                }
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type type in types)
                {
                    ApplicationSettingsBase settings = type == null ? null : DefaultInstance(type);
                    if (settings != null && settings.PropertyValues.Count > 0)
                    {
                        all.Add(settings);
                    }
                }
            }
            return all;
        }

        private static ApplicationSettingsBase DefaultInstance(Type type)
        {
            if (!typeof(ApplicationSettingsBase).IsAssignableFrom(type) || type.ContainsGenericParameters)
            {
                return null;
            }
            PropertyInfo defaultProperty = type.GetProperty("Default", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
            return defaultProperty == null ? null : defaultProperty.GetValue(null, null) as ApplicationSettingsBase;
        }
    }
}
