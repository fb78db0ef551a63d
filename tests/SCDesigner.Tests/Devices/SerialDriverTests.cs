/*
 * Tests that load a device driver text file with SerialDriver.LoadFromFile, turn its functions
 * into commands with GenerateEvents, and save and load it again. Each test writes the shared
 * driver text, or an edited copy of it, to a temporary .ptd file, runs the library on it, and
 * deletes every file it made in a finally block, so a failed assert leaves nothing behind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SharedLibrary.Code;
using SharedLibrary.Devices;
using Xunit;

namespace SCDesigner.Tests.Devices
{
    public class SerialDriverTests
    {
        /// <summary>
        /// The [Driver] section holds the settings; the three sections after it are the functions,
        /// which is why Functions.Count is 3. Each line ends in CRLF.
        /// </summary>
        const string Driver =
            "[Driver]\r\n" +
            "Name=Projector\r\n" +
            "Network=1\r\n" +
            "NetworkIP=127.0.0.1\r\n" +
            "NetworkPort=4001\r\n" +
            "NetworkUDP=1\r\n" +
            "\r\n" +
            "[Power:On]\r\n" +
            "Icon=7\r\n" +
            "Info=Switch on\r\n" +
            "Send=\"PWR ON\" 0x31 $0D h0A FFh 0xFF\r\n" +
            "ExecuteAck=\"OK\" 0x0D\r\n" +
            "\r\n" +
            "[Volume]\r\n" +
            "Par1=Number(0,100),Level\r\n" +
            "Par2=Input\r\n" +
            "Send=\"VOL\" #byte(Par1) \"IN\" (Par2) 0x0D\r\n" +
            "ReceiveAck=\"V=\" #decimal(Ret1) \",\" #word(Ret5) 0x0D\r\n" +
            "ReceiveTimeout=300\r\n" +
            "Ret1=Volume\r\n" +
            "Ret5=Mute\r\n" +
            "\r\n" +
            "[Sequence]\r\n" +
            "Send=\"A\" #pause(250) \"B\"\r\n";

        static string WriteDriver(string text)
        {
            // The file gets a random name and the caller must delete it.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ptd");
            // Code page 1252 writes no byte order mark, so the file starts directly with
            // "[Driver]".
            File.WriteAllText(path, text, Encoding.GetEncoding(1252));
            return path;
        }

        static IxvaraCommand Find(List<IxvaraCommand> commands, string name)
        {
            // Single throws when no command or more than one command has the name, so a missing or
            // duplicated command fails the test.
            return commands.Single(c => c.Name == name);
        }

        [Fact]
        public void DriverFileLoadsAndGeneratesCommandsWithBytesAndPlaceholders()
        {
            string path = WriteDriver(Driver);
            try
            {
                SerialDriver driver = SerialDriver.LoadFromFile(path);
                Assert.Equal("Projector", driver.Name);
                Assert.Equal("UDP", driver.NetworkProtocol);
                Assert.Equal(3, driver.Functions.Count);

                List<IxvaraCommand> commands = driver.GenerateEvents();

                // Quoted text keeps its blank; every hex form gives its byte, 0xFF included.
                IxvaraCommand on = Find(commands, "Power:On");
                // The quoted "PWR ON" gives 6 bytes, and 0x31, $0D, h0A, FFh and 0xFF give one
                // byte each, 11 bytes in all.
                Assert.Equal(new byte[] { (byte)'P', (byte)'W', (byte)'R', (byte)' ', (byte)'O', (byte)'N', 0x31, 0x0D, 0x0A, 0xFF, 0xFF }, on.Values.ToArray());
                Assert.Equal(7, on.DriverIcon);
                Assert.Equal(CommandType.Send, on.CommandType);
                // ExecuteAck's "OK" 0x0D becomes the bytes of "OK\r".
                Assert.Equal(Encoding.ASCII.GetBytes("OK\r"), on.ReturnCommandExecute.Values.ToArray());

                // Par and Ret placeholders are typed by the word in front of them; a reply with
                // values makes the command a Get.
                IxvaraCommand volume = Find(commands, "Volume");
                // The type word and its # are dropped from the sent bytes, leaving "(Par1)" as
                // text; the bracketed (Par2) stays as written.
                Assert.Equal(Encoding.ASCII.GetBytes("VOL(Par1)IN(Par2)\r"), volume.Values.ToArray());
                Assert.Equal(CommandType.Get, volume.CommandType);
                IxvaraCommandParameter level = volume.Parameters[0];
                Assert.Equal("(Par1)", level.Placeholder);
                Assert.Equal("Level", level.Label);
                Assert.Equal(ParameterType.Byte, level.ValueType);
                // Number(0,100) on the Par1 line sets this range; the text after the comma becomes
                // the label.
                Assert.Equal(0, level.MinValue);
                Assert.Equal(100, level.MaxValue);
                Assert.Equal("(Par2)", volume.Parameters[1].Placeholder);
                // Par2 has no type word in front of it in Send, so it comes out as String.
                Assert.Equal(ParameterType.String, volume.Parameters[1].ValueType);
                IxvaraCommand reply = volume.ReturnCommandReceive;
                Assert.Equal(Encoding.ASCII.GetBytes("V=(Ret1),(Ret5)\r"), reply.Values.ToArray());
                Assert.Equal(300, reply.ReturnCommandTimeout);
                Assert.Equal(new object[] { "(Ret1)", "(Ret5)" }, reply.Parameters.Select(p => p.Placeholder).ToArray());
                Assert.Equal(new[] { "Volume", "Mute" }, reply.Parameters.Select(p => p.Label).ToArray());
                Assert.Equal(new[] { ParameterType.Decimal, ParameterType.Word }, reply.Parameters.Select(p => p.ValueType).ToArray());

                // #pause splits the command into steps with a Wait step between them.
                IxvaraCommand sequence = Find(commands, "Sequence");
                Assert.Equal(3, sequence.MakroCommands.Count);
                Assert.Equal(Encoding.ASCII.GetBytes("A"), sequence.MakroCommands[0].Values.ToArray());
                Assert.Equal("Wait", sequence.MakroCommands[1].Name);
                // The pause length is not in the step's bytes but in its first parameter, checked
                // next.
                Assert.Equal(new byte[] { 190, 0 }, sequence.MakroCommands[1].Values.ToArray());
                Assert.Equal(250, sequence.MakroCommands[1].Parameters[0].Value);
                Assert.Equal(Encoding.ASCII.GetBytes("B"), sequence.MakroCommands[2].Values.ToArray());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void SavedDriverLoadsWithTheSameTextAndFunctions()
        {
            string path = WriteDriver(Driver);
            string saved = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ptd");
            try
            {
                SerialDriver driver = SerialDriver.LoadFromFile(path);
                // The comment holds non-ASCII letters, so reading it back checks that save and
                // load agree on the text encoding.
                driver.Comment = "Gerät für Säle";
                driver.Save(saved);

                SerialDriver again = SerialDriver.LoadFromFile(saved);
                Assert.Equal("Gerät für Säle", again.Comment);
                Assert.Equal("UDP", again.NetworkProtocol);
                Assert.Equal("4001", again.NetworkPort);
                // Functions are compared by group, name and Send text, in their loaded order.
                Assert.Equal(driver.Functions.Select(f => f.GroupName + ":" + f.Name + "=" + f.Send),
                             again.Functions.Select(f => f.GroupName + ":" + f.Name + "=" + f.Send));
                // A command without bytes compares as an empty list instead of failing on null.
                Assert.Equal(
                    driver.GenerateEvents().Select(c => string.Join(",", c.Values ?? new List<byte>())),
                    again.GenerateEvents().Select(c => string.Join(",", c.Values ?? new List<byte>())));

                // A file that can't be written is reported, not taken as saved.
                Assert.ThrowsAny<IOException>(() => driver.Save(Path.Combine(saved, "missing", "driver.ptd")));
            }
            finally
            {
                File.Delete(path);
                File.Delete(saved);
            }
        }

        [Fact]
        public void SavedNetworkDriverKeepsItsReconnectInterval()
        {
            // The edit switches the driver from UDP (NetworkUDP=0) and adds ReconnectInterval=600,
            // which must come back after a save as the string "600".
            string path = WriteDriver(Driver.Replace("NetworkUDP=1\r\n", "NetworkUDP=0\r\nReconnectInterval=600\r\n"));
            string saved = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ptd");
            try
            {
                SerialDriver.LoadFromFile(path).Save(saved);
                Assert.Equal("600", SerialDriver.LoadFromFile(saved).ReconnectInterval);
            }
            finally
            {
                File.Delete(path);
                File.Delete(saved);
            }
        }
    }
}
