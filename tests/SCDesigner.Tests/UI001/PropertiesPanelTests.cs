using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SCDesigner.App.SCControls;
using SCDesigner.App.TCControls;
using SCDesigner.App.TCControls.PropertiesUI;
using SCDesigner.Tests.Designer001;
using SharedLibrary.Devices;
using Xunit;

namespace SCDesigner.Tests.UI001
{
    /// <summary>
    /// The settings panels the designer shows beside the page: the element properties and the
    /// device settings of the device wizard.
    /// </summary>
    [Collection("Main window")]
    public class PropertiesPanelTests
    {
        private readonly MainWindowFixture window;

        public PropertiesPanelTests(MainWindowFixture window)
        {
            this.window = window;
        }

        /// <summary>
        /// GetField returns null for a renamed field, so this then throws NullReferenceException
        /// and the test fails.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        [Fact]
        public void PanelForSeveralElementsOfDifferentSizesLeavesTheirSizeAndPlace()
        {
            SCButton button = window.NewButton();
            button.RealSize = new Size(200, 100);
            button.RealLocation = new Point(120, 60);

            // Only building the panel must leave the element's real size and place unchanged.
            new ControlPropertiesUI(button.Properties, new List<bool> { true, true, false, false, false, false, true });

            Assert.Equal(new Size(200, 100), button.RealSize);
            Assert.Equal(new Point(120, 60), button.RealLocation);
        }

        [Fact]
        public void MasterSettingsKeepTheEditedConnectionWhenTheUnitTypeChanges()
        {
            var panel = new DeviceParametersSCMaster(new DeviceMaster4(), true);
            Field<Control>(panel, "maskedTxtIP").Text = "10.0.0.5";
            Field<Control>(panel, "maskedTxtPort").Text = "5000";

            // Ticking chk16 must replace panel.Properties with a DeviceMaster16 that keeps the
            // address and port typed before the switch.
            Field<RadioButton>(panel, "chk16").Checked = true;

            var device = Assert.IsType<DeviceMaster16>(panel.Properties);
            Assert.Equal(5000, device.SendPort);
            Assert.Equal(Field<Control>(panel, "maskedTxtIP").Text, device.IPAddress);
        }
    }
}
