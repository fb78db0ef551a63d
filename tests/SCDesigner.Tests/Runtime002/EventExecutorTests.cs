using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SCDesigner.Tests.Designer002;
using Xunit;
using static SCDesigner.Tests.Designer002.ProgramReflection;

namespace SCDesigner.Tests.Runtime002
{
    /// <summary>
    /// Events of the designer's own device run through the program's event executor, and the
    /// texts of KNX 3-bit values through the program's translator.
    /// </summary>
    [Collection("Program002")]
    public class EventExecutorTests
    {
        [Fact]
        public void ButtonThatSetsAnotherObjectsValueFiresItsOnChangeEvents()
        {
            EventRunner runner = ProjectFileTests.RunInProgramDomain<EventRunner>();
            Assert.Equal("changed", runner.SetValueFromButton(ProjectFileTests.ProgramPath()));
        }

        [Fact]
        public void DateTimeEventShowsTheWeekdayShortLongAndAsNumber()
        {
            EventRunner runner = ProjectFileTests.RunInProgramDomain<EventRunner>();
            DayOfWeek day = DateTime.Now.DayOfWeek;
            Assert.Equal(CultureInfo.InvariantCulture.DateTimeFormat.GetAbbreviatedDayName(day) + " " + day + " " + (int)day,
                runner.DateTimeText(ProjectFileTests.ProgramPath(), "%a %A %w"));
        }

        [Theory]
        [InlineData("1.007", "Increase 3", "Increase 3 steps")]
        [InlineData("1.008", "Down 2", "Down 2 steps")]
        [InlineData("1.014", "Calculated Mode 3", "Calculated Mode 3")]
        public void ThreeBitValueTextIsShownAgainFromTheFrameItGives(string type, string text, string shown)
        {
            EventRunner runner = ProjectFileTests.RunInProgramDomain<EventRunner>();
            Assert.Equal(shown, runner.ThreeBitRoundTrip(ProjectFileTests.ProgramPath(), type, text));
        }
    }

    public class EventRunner : MarshalByRefObject
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        Assembly program;
        Type form;
        object app;

        object Enum(string type, string value)
        {
            return System.Enum.Parse(program.GetType("scdesigner." + type), value);
        }

        void Open(string programPath)
        {
            program = Assembly.LoadFrom(programPath);
            form = program.GetType("scdesigner.SCDesigner");
            app = Activator.CreateInstance(form, new object[] { new string[0] });
            form.GetField("App", All).SetValue(null, app);
            IntPtr handle = ((Form)app).Handle;
            Call(app, "ProjectNew", false);
        }

        void Close()
        {
            form.GetField("App", All).SetValue(null, null);
            ((IDisposable)app).Dispose();
        }

        /// <summary>An event of the own device (connection 0) with the given code and parameter values.</summary>
        object OwnEvent(string name, byte[] value, string trigger, string type, params object[] values)
        {
            Type parameterType = program.GetType("scdesigner.SCParameter");
            Array ps = Array.CreateInstance(parameterType, values.Length);
            for (int i = 0; i < values.Length; i++)
                ps.SetValue(Activator.CreateInstance(parameterType, i, "p" + i, values[i], Enum("ParameterType", values[i] is string ? "String" : "Decimal")), i);
            object e = Activator.CreateInstance(program.GetType("scdesigner.SCEvent"), name, "", value, 0, ps, Enum("EventType", type));
            Set(e, "Trigger", (int)Enum("EventTrigger", trigger));
            Array a = Array.CreateInstance(e.GetType(), 1);
            a.SetValue(e, 0);
            return a;
        }

        Control AddObject(object page, string tool, int x, int y)
        {
            ToolStripButton button = (ToolStripButton)Get(app, tool);
            button.Checked = true;
            Control[] before = new Control[((Control)page).Controls.Count];
            ((Control)page).Controls.CopyTo(before, 0);
            Call(app, "AddObjectFromToolBar", page, new System.Drawing.Point(x, y));
            button.Checked = false;
            foreach (Control c in ((Control)page).Controls)
                if (Array.IndexOf(before, c) < 0) return c;
            return null;
        }

        /// <summary>
        /// A click on the first button sets the Value of the second; the second's OnChange event
        /// writes "changed" into the text of the third.
        /// </summary>
        public string SetValueFromButton(string programPath)
        {
            Open(programPath);
            try
            {
                object page = ((Array)Get(Get(form, "Project"), "Pages")).GetValue(0);
                Control shown = AddObject(page, "tb_button_button", 20, 220);
                Control target = AddObject(page, "tb_button_button", 20, 120);
                Set(target, "events", OwnEvent("SetObjectProperty", new byte[] { 0x97, 0, 0, 0, 0, 0, 0 }, "OnChange", "Send", Get(shown, "Id"), 2, "changed"));
                Control button = AddObject(page, "tb_button_button", 20, 20);
                Set(button, "events", OwnEvent("SetObjectProperty", new byte[] { 0x97, 0, 0, 0, 0, 0, 0 }, "OnClick", "Send", Get(target, "Id"), 0, 7));
                Call(app, "ConnectionsStart");
                Call(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Func<object> text = () => Get(((Array)Get(shown, "Properties")).GetValue(2), "Value");
                DateTime end = DateTime.Now.AddSeconds(3);
                while (DateTime.Now < end && !"changed".Equals(text()))
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                Call(app, "ConnectionsStop");
                return "" + text();
            }
            finally
            {
                Close();
            }
        }

        /// <summary>The text a date-time event of a text field writes for the given template.</summary>
        public string DateTimeText(string programPath, string template)
        {
            Open(programPath);
            try
            {
                object page = ((Array)Get(Get(form, "Project"), "Pages")).GetValue(0);
                Control textfield = AddObject(page, "tb_button_textfield", 20, 20);
                object events = OwnEvent("GetDateTime", new byte[] { 0xc2, 0 }, "OnChange", "Get", template);
                Array triggers = Array.CreateInstance(program.GetType("scdesigner.EventTrigger"), 1);
                triggers.SetValue(Enum("EventTrigger", "OnChange"), 0);
                object executor = Activator.CreateInstance(program.GetType("scdesigner.SCEventExecutor"), events, textfield, triggers);
                Call(executor, "Start", false);
                return "" + Get(((Array)Get(textfield, "Properties")).GetValue(2), "Value");
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// The text of the frame that the 3-bit translator of the given type builds for a written
        /// value text.
        /// </summary>
        public string ThreeBitRoundTrip(string programPath, string type, string text)
        {
            program = Assembly.LoadFrom(programPath);
            object point = Activator.CreateInstance(program.GetType("ABB.i_bus.eibN146.PointPDUXlator_3BitControlled"), type);
            Call(point, "setServiceType", 2);
            Call(point, "setASDUfromString", text);
            Call(point, "getAPDUByteArray");
            return (string)Call(point, "getASDUasString");
        }
    }
}
