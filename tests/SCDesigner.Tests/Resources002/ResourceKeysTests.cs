using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace SCDesigner.Tests.Resources002
{
    // The older designer reads its resources by key names written in its code; these tests read
    // the same names out of the code and look each one up the way the program does.
    public class ResourceKeysTests
    {
        static readonly Lookups Program = Lookups.InOwnDomain();

        [Fact]
        public void EveryLanguageStringTheCodeAsksForIsThere()
        {
            Assert.Empty(Program.MissingLanguageStrings());
        }

        [Theory]
        [InlineData("scdesigner/SCDesigner.Designer.cs", "scdesigner.SCDesigner")]
        [InlineData("scdesigner/SCTouchControlManager.cs", "scdesigner.SCTouchControlManager")]
        [InlineData("scdesigner/IPhone/IPhoneEditForm.Designer.cs", "scdesigner.IPhone.IPhoneEditForm")]
        public void FormResourcesHoldEveryKeyTheDesignerCodeReads(string file, string form)
        {
            Assert.Empty(Program.MissingFormResources(file, form));
        }

        [Fact]
        public void EveryPictureOfPropertiesResourcesIsThere()
        {
            Assert.Empty(Program.MissingPictures());
        }
    }

    // The assembly names scdesigner and SCDesigner differ only in case, so the older program is
    // loaded from its file into an application domain of its own.
    public class Lookups : MarshalByRefObject
    {
        string src;
        Assembly program;

        public static Lookups InOwnDomain()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            string config = dir.Parent.Name;
            while (!Directory.Exists(Path.Combine(dir.FullName, "002_scdesigner")))
                dir = dir.Parent;
            string root = Path.Combine(dir.FullName, "002_scdesigner");
            var domain = AppDomain.CreateDomain("scdesigner", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            var lookups = (Lookups)domain.CreateInstanceAndUnwrap(typeof(Lookups).Assembly.FullName, typeof(Lookups).FullName);
            lookups.Load(Path.Combine(root, "src"), Path.Combine(root, "bin", config, "net48", "scdesigner.exe"));
            return lookups;
        }

        public override object InitializeLifetimeService() { return null; }

        void Load(string source, string file)
        {
            src = source;
            program = Assembly.LoadFrom(file);
        }

        IEnumerable<string> Matches(string file, string pattern)
        {
            return Regex.Matches(File.ReadAllText(Path.Combine(src, file)), pattern).Cast<Match>().Select(m => m.Groups[1].Value).Distinct();
        }

        public string[] MissingLanguageStrings()
        {
            var keys = Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories)
                .SelectMany(f => Matches(f, "RM\\.GetString\\(\"([^\"]+)\"\\s*\\)")).Distinct().ToList();
            // SCEventExecutor asks for "Month" and "MonthShort" with the month number appended.
            for (int m = 1; m <= 12; m++) { keys.Add("Month" + m); keys.Add("MonthShort" + m); }
            // ... and the weekday names, plain and with "Short" or "Number" appended.
            foreach (DayOfWeek d in Enum.GetValues(typeof(DayOfWeek))) { keys.Add("" + d); keys.Add(d + "Short"); keys.Add(d + "Number"); }
            var rm = new ResourceManager(program.GetType("scdesigner.SCDesignerLanguage", true));
            // The program sets the culture from the registry, German when nothing is stored.
            // Resource names are unique regardless of case, so "END" also stands for "End".
            return new[] { new CultureInfo("de"), CultureInfo.InvariantCulture }
                .SelectMany(c => keys.GroupBy(k => k.ToUpperInvariant()).Where(g => g.All(k => string.IsNullOrEmpty(rm.GetString(k, c)))).Select(g => g.Key + " " + c.Name))
                .ToArray();
        }

        public string[] MissingFormResources(string file, string form)
        {
            // ComponentResourceManager(typeof(form)) looks up the resources under the form's full name.
            var set = new ResourceManager(form, program).GetResourceSet(CultureInfo.InvariantCulture, true, true);
            var names = set.Cast<DictionaryEntry>().Select(e => (string)e.Key).ToList();
            var missing = Matches(file, "ApplyResources\\(this\\.?[\\w.]*, \"([^\"]+)\"\\)")
                .Where(n => n != "helpProvider" && !names.Any(k => k.StartsWith(n + ".")))
                .Concat(Matches(file, "resources\\.Get(?:Object|String)\\(\"([^\"]+)\"\\)").Where(k => set.GetObject(k) == null))
                .ToList();

            // Image lists hold at least as many pictures as the code names.
            foreach (string list in Matches(file, "this\\.(\\w+)\\.ImageStream = "))
            {
                int highest = Matches(file, "this\\." + list + "\\.Images\\.SetKeyName\\((\\d+),").Select(int.Parse).Max();
                var images = new ImageList();
                images.ImageStream = (ImageListStreamer)set.GetObject(list + ".ImageStream");
                if (images.Images.Count <= highest) missing.Add(list + " has " + images.Images.Count + " pictures");
            }
            // A deserialized list view group must be addable to a list view.
            foreach (var group in names.Where(k => k.Contains(".Groups")))
                new ListView().Groups.Add((ListViewGroup)set.GetObject(group));
            return missing.ToArray();
        }

        public string[] MissingPictures()
        {
            var rm = new ResourceManager("scdesigner.Properties.Resources", program);
            var used = new[] { "scdesigner/SCDesigner.Designer.cs", "scdesigner/IPhone/IPhoneEditForm.Designer.cs" }
                .SelectMany(f => Matches(f, "Properties\\.Resources\\.(\\w+)")).Distinct().ToList();
            return used.Where(n => !(rm.GetObject(n) is System.Drawing.Bitmap)).Concat(used.Count == 23 ? new string[0] : new[] { used.Count + " pictures" }).ToArray();
        }
    }
}
