/*
 * Each test gets a ConnectionRunner from ProjectFileTests.RunInProgramDomain, passes it the
 * program path from ProjectFileTests.ProgramPath, and compares the string it returns with an
 * expected text.
 */
using System;
using System.Globalization;
using SCDesigner.Tests.Designer002;
using Xunit;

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
            ConnectionRunner runner = ProjectFileTests.RunInProgramDomain<ConnectionRunner>();
            Assert.Equal("changed", runner.SetValueFromButton(ProjectFileTests.ProgramPath()));
        }

        [Fact]
        public void DateTimeEventShowsTheWeekdayShortLongAndAsNumber()
        {
            ConnectionRunner runner = ProjectFileTests.RunInProgramDomain<ConnectionRunner>();
            // The expected text uses invariant-culture day names, with %a as the short name, %A as
            // the full name and %w as the number, Sunday being 0; a Monday gives "Mon Monday 1".
            DayOfWeek day = DateTime.Now.DayOfWeek;
            Assert.Equal(CultureInfo.InvariantCulture.DateTimeFormat.GetAbbreviatedDayName(day) + " " + day + " " + (int)day,
                runner.DateTimeText(ProjectFileTests.ProgramPath(), "%a %A %w"));
        }

        /// <summary>
        /// For types 1.007 and 1.008 the shown text ends in " steps"; for 1.014 it comes back
        /// unchanged.
        /// </summary>
        [Theory]
        [InlineData("1.007", "Increase 3", "Increase 3 steps")]
        [InlineData("1.008", "Down 2", "Down 2 steps")]
        [InlineData("1.014", "Calculated Mode 3", "Calculated Mode 3")]
        public void ThreeBitValueTextIsShownAgainFromTheFrameItGives(string type, string text, string shown)
        {
            ConnectionRunner runner = ProjectFileTests.RunInProgramDomain<ConnectionRunner>();
            Assert.Equal(shown, runner.ThreeBitRoundTrip(ProjectFileTests.ProgramPath(), type, text));
        }
    }
}
