using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace SCDesigner.Tests.Resources001
{
    /// <summary>
    /// The 001 designer reads its layouts, pictures and settings by name (ComponentResourceManager,
    /// Properties.Resources, Properties.Settings). These tests read the names from the source and
    /// look them up in the built SCDesigner assembly.
    /// </summary>
    public class DesignerResourceTests
    {
        static readonly Assembly Designer = Assembly.Load("SCDesigner");

        static string SourceDir()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "001_SCDesigner", "src")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, "001_SCDesigner", "src");
        }

        static IEnumerable<string> Sources() =>
            Directory.GetFiles(SourceDir(), "*.cs", SearchOption.AllDirectories);

        static Dictionary<string, object> Load(string baseName)
        {
            var set = new ResourceManager(baseName, Designer).GetResourceSet(CultureInfo.InvariantCulture, true, false);
            var result = new Dictionary<string, object>();
            foreach (DictionaryEntry entry in set)
                result[(string)entry.Key] = entry.Value;
            return result;
        }

        static readonly string[] NonVisual = { "Timer", "ToolTip", "ImageList", "Container", "Localizer", "CommandBarManager",
            "OpenFileDialog", "SaveFileDialog", "FolderBrowserDialog", "FontDialog", "ColorDialog" };

        [Fact]
        public void EveryLocalizedFormFindsItsLayoutAndEveryKeyItReads()
        {
            // class name -> the text of every InitializeComponent part that reads its resources
            var bodies = new Dictionary<string, StringBuilder>();
            var namespaces = new Dictionary<string, string>();
            foreach (string file in Sources())
            {
                string text = File.ReadAllText(file);
                foreach (Match m in Regex.Matches(text, @"ComponentResourceManager\(\s*typeof\(\s*([\w.]+)\s*\)\s*\)"))
                {
                    string cls = m.Groups[1].Value.Split('.').Last();
                    if (!bodies.ContainsKey(cls)) bodies[cls] = new StringBuilder();
                    int end = text.IndexOf("ResumeLayout", m.Index);
                    bodies[cls].Append(text, m.Index, (end < 0 ? text.Length : end) - m.Index);
                }
                foreach (Match c in Regex.Matches(text, @"class\s+(\w+)"))
                {
                    // the namespaces opened before the class, outermost first
                    var ns = Regex.Matches(text.Substring(0, c.Index), @"namespace\s+([\w.]+)").Cast<Match>().Select(n => n.Groups[1].Value);
                    if (!namespaces.ContainsKey(c.Groups[1].Value)) namespaces[c.Groups[1].Value] = string.Join(".", ns);
                }
            }
            Assert.True(bodies.Count >= 39, "forms found: " + bodies.Count);

            var missing = new List<string>();
            foreach (var pair in bodies)
            {
                string body = pair.Value.ToString();
                Dictionary<string, object> res;
                try { res = Load(namespaces[pair.Key] + "." + pair.Key); }
                catch (MissingManifestResourceException) { missing.Add(pair.Key + ": no resources"); continue; }

                foreach (Match m in Regex.Matches(body, @"resources\.Get(?:Object|String)\(\s*""([^""]+)"""))
                    if (!res.ContainsKey(m.Groups[1].Value)) missing.Add(pair.Key + ": " + m.Groups[1].Value);

                var types = Regex.Matches(body, @"(?:this\.)?(\w+)\s*=\s*new\s+([\w.]+)\s*\(").Cast<Match>()
                    .GroupBy(m => m.Groups[1].Value).ToDictionary(g => g.Key, g => g.First().Groups[2].Value.Split('.').Last());
                foreach (Match m in Regex.Matches(body, @"ApplyResources\(\s*[\w.]+\s*,\s*""([^""]+)"""))
                {
                    string name = m.Groups[1].Value;
                    if (types.TryGetValue(name, out string type) && (NonVisual.Contains(type) || type.StartsWith("ToolStripSeparator"))) continue;
                    if (!res.Keys.Any(k => k.StartsWith(name + ".")))
                        missing.Add(pair.Key + ": layout of " + name);
                }

                // an image list must hold at least as many pictures as the code names, or SetKeyName throws
                foreach (Match m in Regex.Matches(body, @"(\w+)\.ImageStream\s*="))
                {
                    string list = m.Groups[1].Value;
                    int count = Regex.Matches(body, @"\b" + list + @"\.Images\.SetKeyName\(").Count;
                    var images = new ImageList();
                    images.ImageStream = (ImageListStreamer)res[list + ".ImageStream"];
                    for (int i = 0; i < count; i++)
                        images.Images.SetKeyName(i, "k" + i);
                }
            }
            Assert.Empty(missing);
        }

        [Fact]
        public void PropertiesResourcesHoldEveryPictureAndTheSigningKey()
        {
            var used = new HashSet<string>();
            var usedNorlaNia = new HashSet<string>();
            foreach (string file in Sources())
            {
                if (file.Contains(Path.DirectorySeparatorChar + "Properties" + Path.DirectorySeparatorChar)) continue;
                foreach (Match m in Regex.Matches(File.ReadAllText(file), @"(NorlaNia\.)?Properties\.Resources\.(\w+)|(?<![\w.])Resources\.(\w+)"))
                {
                    if (m.Groups[1].Success) usedNorlaNia.Add(m.Groups[2].Value);
                    else used.Add(m.Groups[2].Success && m.Groups[2].Value != "" ? m.Groups[2].Value : m.Groups[3].Value);
                }
            }
            var res = Load("SCDesigner.Properties.Resources");
            var norlaNia = Load("NorlaNia.Properties.Resources");
            Assert.True(used.Count > 60);
            Assert.Empty(used.Where(n => n != "SignValidTest1" && !(res.TryGetValue(n, out object o) && o is Bitmap)));
            Assert.Empty(usedNorlaNia.Where(n => !(norlaNia.TryGetValue(n, out object o) && o is Bitmap)));

            // IPhone.cs reads a PEM certificate and then a password-protected key from the same bytes
            string pem = Encoding.ASCII.GetString((byte[])res["SignValidTest1"]);
            int cert = pem.IndexOf("-----BEGIN CERTIFICATE-----");
            int key = pem.IndexOf("-----BEGIN RSA PRIVATE KEY-----");
            Assert.True(cert >= 0 && key > cert);
            Assert.Contains("Proc-Type: 4,ENCRYPTED", pem.Substring(key));
        }

        [Fact]
        public void SettingsHoldEverySettingTheCodeReadsWithItsDefault()
        {
            var names = new HashSet<string>();
            foreach (string file in Sources())
                foreach (Match m in Regex.Matches(File.ReadAllText(file), @"Settings\.Default\.(\w+)"))
                    names.Add(m.Groups[1].Value);
            names.ExceptWith(new[] { "Save", "Reload" });

            var type = Designer.GetType("SCDesigner.Properties.Settings", true);
            var settings = (ApplicationSettingsBase)type.GetProperty("Default").GetValue(null);
            foreach (string name in names)
            {
                var property = type.GetProperty(name);
                Assert.True(property != null, name);
                Assert.NotNull(property.GetCustomAttribute<UserScopedSettingAttribute>());
                Assert.True(property.GetCustomAttribute<DefaultSettingValueAttribute>() != null, name + " has no default");
                // DesignerSettings.Load calls Equals on the stored strings and walks the lists
                Assert.True(property.GetValue(settings) != null, name + " reads null");
            }
            string Default(string name) => type.GetProperty(name).GetCustomAttribute<DefaultSettingValueAttribute>().Value;
            Assert.Equal("800, 600", Default("DefaultResolution"));
            Assert.Equal("LightSkyBlue", Default("DefaultGridColor"));
            Assert.Equal("4050", Default("NetworkServerPort"));
        }
    }
}
