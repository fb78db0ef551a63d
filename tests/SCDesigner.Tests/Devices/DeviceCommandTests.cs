using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Devices;
using Xunit;

namespace SCDesigner.Tests.Devices
{
    /// <summary>
    /// Covers the commands a device builds from its catalogue, a user device whose driver and
    /// settings survive binary serialization, a touch panel clone, and a device's text when it is
    /// held as object.
    /// </summary>
    public class DeviceCommandTests
    {
        [Fact]
        public void DeviceCommandCarriesTheBytesOfItsCatalogue()
        {
            IxvaraDevice relay = new DeviceLANRelay8Out("SC LAN Relay 8 out", null, 9);

            IxvaraCommand set = relay.CreateCommand("SetChannelValue");
            Assert.Equal(new byte[] { 165, 0, 0, 0 }, set.Values.ToArray());
            // The relay's placeholders are the numbers 2 and 3. The net module's below are marker
            // strings that also appear in its ASCII bytes.
            Assert.Equal(new object[] { 2, 3 }, set.Parameters.Select(p => p.Placeholder).ToArray());
            Assert.Equal(1, set.Parameters[0].MinValue);
            Assert.Equal(8, set.Parameters[0].MaxValue);
            Assert.Equal(-1, set.Parameters[0].ModifyValue);
            Assert.Equal(new[] { ObjectType.Button, ObjectType.Media, ObjectType.Label }, set.AllowedObjectTypes);

            // The command is a copy: setting it leaves the catalogue as it was.
            set.Values[0] = 0;
            // The parameter change is checked as well, so the parameters must be copied too, not
            // only the byte list.
            set.Parameters[0].Value = 5;
            IxvaraCommand again = relay.CreateCommand("SetChannelValue");
            Assert.Equal(165, again.Values[0]);
            // A fresh command starts with parameter value 0.
            Assert.Equal(0, again.Parameters[0].Value);

            IxvaraCommand fade = new DeviceNetModule("SC Net-Modul", null, 7).CreateCommand("OutputChannelFade");
            // This command is ASCII text with each placeholder written inline where its value
            // goes.
            Assert.Equal(Encoding.ASCII.GetBytes("aN0.ccc<xxx.ttt#"), fade.Values.ToArray());
            Assert.Equal(new object[] { "ccc", "xxx", "ttt" }, fade.Parameters.Select(p => p.Placeholder).ToArray());
        }

        [Fact]
        public void BaseDevicesHoldTheCommandsTheDesignerAsksThemFor()
        {
            IxvaraDevice ownDevice = new DeviceOwnDevice("Device", null, 0);
            IxvaraDevice ownApplication = new DeviceOwnApplication("Application", null, 1);

            Assert.Equal(new byte[] { 0x99, 0 }, ownDevice.CreateCommand("ProgramClose").Values.ToArray());
            Assert.Equal(new byte[] { 0xaa, 0, 0 }, ownDevice.CreateCommand("GetBatteryState").Values.ToArray());
            Assert.NotNull(ownDevice.CreateCommand("Wait"));
            Assert.Equal(new byte[] { 0x98, 0, 0 }, ownApplication.CreateCommand("PageJump").Values.ToArray());
            foreach (string name in new[] { "GetSystemVariable", "TimerEnable", "MacroFunctionExecute", "PlayAudio" })
            {
                // Each of these application commands carries at least one parameter.
                Assert.NotEmpty(ownApplication.CreateCommand(name).Parameters);
            }
            // Each command belongs to one of the two devices only.
            Assert.Null(ownApplication.CreateCommand("ProgramClose"));
            Assert.Null(ownDevice.CreateCommand("PageJump"));
            // Both report the same DeviceType, so only the command names tell the two apart.
            Assert.Equal(ownDevice.DeviceType, ownApplication.DeviceType);
        }

        [Fact]
        public void UserDeviceOffersTheFunctionsOfItsDriverAndKeepsItsSettingsWhenSaved()
        {
            // A random name in the temp folder keeps runs from colliding; the finally block
            // deletes the file.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ptd");
            // A single function "Mute" that sends the text MUTE and then byte 0x0D.
            File.WriteAllText(path, "[Driver]\r\nName=Amp\r\n\r\n[Mute]\r\nSend=\"MUTE\" 0x0D\r\n");
            try
            {
                DeviceUserDevice device = new DeviceUserDevice("User", null, 12);
                device.DriverFilename = path;
                device.DriverName = "Amp";
                device.Protocol = DeviceSocketType.SerialOverUDP;
                device.BaudRate = 19200;
                device.Parity = System.IO.Ports.Parity.Even;
                device.ReconnectBeforeUsage = true;
                device.IPAddress = "127.0.0.1";

                // Worked example: "MUTE" 0x0D gives the bytes M, U, T, E, 13.
                Assert.Equal(Encoding.ASCII.GetBytes("MUTE\r"), device.CreateCommand("Mute").Values.ToArray());
                // ASCIIOut is offered besides the driver's own functions.
                Assert.NotNull(device.CreateCommand("ASCIIOut"));

                // This is an in-memory BinaryFormatter round trip; every setting made above must
                // come back.
                BinaryFormatter formatter = new BinaryFormatter();
                MemoryStream stream = new MemoryStream();
                formatter.Serialize(stream, device);
                stream.Position = 0;
                DeviceUserDevice loaded = (DeviceUserDevice)formatter.Deserialize(stream);

                Assert.Equal(path, loaded.DriverFilename);
                Assert.Equal("Amp", loaded.DriverName);
                Assert.Equal(DeviceSocketType.SerialOverUDP, loaded.Protocol);
                Assert.Equal(19200, loaded.BaudRate);
                Assert.Equal(System.IO.Ports.Parity.Even, loaded.Parity);
                Assert.True(loaded.ReconnectBeforeUsage);
                Assert.Equal("127.0.0.1", loaded.IPAddress);
                // Raw is expected here even though this test never set the type.
                Assert.Equal(DeviceProtocolType.Raw, loaded.DeviceType);
                // The driver file still exists at this point, so the commands can be rebuilt from
                // it.
                loaded.RefreshCommandsCollection();
                Assert.NotNull(loaded.CreateCommand("Mute"));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ClonedTouchPanelLeavesTheOriginalsOutputObjects()
        {
            DeviceTouchControlRemote panel = new DeviceTouchControlRemote("SC Touch Control", null, 3);
            panel.OutputObjects.Add(new List<string> { "Page 1" });

            // The wizard edits a clone; cancelling it must leave the stored device as it was.
            DeviceTouchControlRemote clone = (DeviceTouchControlRemote)panel.Clone();
            // Changing the inner list checks for a deep copy: a shallow clone would share the
            // "Page 1" list with the original.
            clone.OutputObjects[0].Add("Page 2");
            clone.OutputObjects.Add(new List<string>());
            // Single also proves the outer list was not shared.
            Assert.Equal(new[] { "Page 1" }, panel.OutputObjects.Single());
        }

        [Fact]
        public void DeviceListedAsObjectShowsItsText()
        {
            IxvaraDevice panel = new DeviceTouchControlRemote("SC Touch Control", null, 3) { DisplayName = "Panel" };
            // Through an object reference, ToString and string.Format must still reach the
            // device's own text.
            object listed = panel;
            Assert.StartsWith("Panel: ", listed.ToString());
            Assert.Equal(panel.ToString(), string.Format("{0}", listed));
        }
    }
}
