using System.Collections.Generic;
using SharedLibrary.Code;
using SharedLibrary.Helper;
using Xunit;

namespace SCDesigner.Tests.SharedLibrary
{
    public class CommandAndStringTests
    {
        [Fact]
        public void CommandCloneCopiesMacroStepsRepliesAndParameters()
        {
            var step = new IxvaraEvent(null, "Wait", new List<byte> { 190, 0 }, 0,
                new List<IxvaraCommandParameter> { new IxvaraCommandParameter(1, "WaitTime", 0, ParameterType.Decimal) }, CommandType.Send);
            var macro = new IxvaraEvent { Name = "Macro", MakroCommands = new List<IxvaraCommand> { step } };
            macro.ReturnCommandReceive = new IxvaraEvent { Name = "Ack", Values = new List<byte> { 6 } };

            var clone = (IxvaraCommand)macro.Clone();
            clone.MakroCommands[0].Parameters[0].Value = 500;
            clone.ReturnCommandReceive.Values[0] = 21;

            Assert.Equal(0, step.Parameters[0].Value);
            Assert.Equal(6, macro.ReturnCommandReceive.Values[0]);
            Assert.IsType<IxvaraEvent>(clone.MakroCommands[0]);
        }

        [Fact]
        public void HexTextBecomesBytesSkippingSeparatorsAndAnOddDigit()
        {
            int discarded;
            Assert.Equal(new byte[] { 0x0D, 0x0A, 0x1B }, HexEncoding.GetBytes("0d 0A-1b", out discarded));
            Assert.Equal(2, discarded);
            Assert.Equal(new byte[] { 0xAB }, HexEncoding.GetBytes("ABC", out discarded));
            Assert.Equal(1, discarded);
            Assert.Equal("0D0AFF", HexEncoding.ToString(new byte[] { 13, 10, 255 }));
        }

        [Fact]
        public void StringTableIsFoundUnderBothNames()
        {
            Assert.Equal("Even", global::SharedLibrary.Components.RM.GetString("EVEN"));
            Assert.Equal("Error", Components.RM.GetString("ERROR"));
            Assert.Null(global::SharedLibrary.Components.RM.GetString("NO_SUCH_KEY"));
        }
    }
}
