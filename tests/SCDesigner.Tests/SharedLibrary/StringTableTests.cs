using SharedLibrary.Code;
using Xunit;

namespace SCDesigner.Tests.SharedLibrary
{
    public class StringTableTests
    {
        [Fact]
        public void ProgramTextsAreFoundUnderBothNames()
        {
            // Both names must find the same texts, and an unknown key gives null.
            Assert.Equal("Even", global::SharedLibrary.Components.RM.GetString("EVEN"));
            Assert.Equal("Error", Components.RM.GetString("ERROR"));
            Assert.Null(global::SharedLibrary.Components.RM.GetString("NO_SUCH_KEY"));
        }
    }
}
