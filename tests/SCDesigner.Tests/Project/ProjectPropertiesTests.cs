using System;
using System.Drawing;
using System.IO;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Code.Templates;
using SharedLibrary.Devices;
using Xunit;

namespace SCDesigner.Tests.Project
{
    public class ProjectPropertiesTests
    {
        static ProjectProperties MakeProject(out DevicePCControl device)
        {
            var project = new ProjectProperties { Name = "Hall", Resolution = new Size(1024, 768) };
            device = new DevicePCControl("PC", null, 0) { DisplayName = "Stage PC", IPAddress = "127.0.0.1" };
            project.Devices.Add(device);

            var page = new PageProperties("Start", project.Resolution, project.CreateUniquePageID());
            var button = new ControlPropertiesButton(100, 50, 10, 20) { Name = "Lights" };
            button.Id = project.CreateUniqueId();
            IxvaraCommand command = device.CreateCommand("PcTriggerExecute");
            command.Parameters[0].Value = 7;
            button.Commands.Add(command);
            page.Controls.Add(button);
            project.Pages.Add(page);

            project.SystemVariables.Add(new SystemVariable { Name = "Level", Value = "12" });
            var timer = new IxvaraTimer { Name = "Tick", Interval = 250 };
            timer.Commands.Add(device.CreateCommand("PcTriggerExecute"));
            project.Timers.Add(timer);
            project.MacroFunctions.Add(new MacroFunction { Name = "AllOff", RemoteIndex = 3 });
            project.OnLoadCommands.Add(device.CreateCommand("PcTriggerExecute"));
            project.AudioFiles.Add("gong.wav");
            project.Templates.Add(new ControlTemplateButton { Name = "Round" });
            return project;
        }

        [Fact]
        public void ProjectWithPagesDevicesAndCommandsSurvivesSaveAndLoad()
        {
            DevicePCControl device;
            ProjectProperties project = MakeProject(out device);
            string path = Path.GetTempFileName();
            try
            {
                Assert.True(project.Serialize(path));
                ProjectProperties loaded = ProjectProperties.Deserialize(path);

                Assert.Equal("Hall", loaded.Name);
                Assert.Equal(new Size(1024, 768), loaded.Resolution);
                ControlProperties button = loaded.Pages[0].Controls[0];
                Assert.Equal("Start", loaded.Pages[0].Name);
                Assert.Equal("Lights", button.Name);
                Assert.Same(button, loaded.FindControl(button.Id));
                Assert.Equal(new byte[] { 46, 0, 0, 0, 0 }, button.Commands[0].Values.ToArray());
                Assert.Equal(7, Convert.ToInt32(button.Commands[0].Parameters[0].Value));

                IxvaraDevice loadedDevice = loaded.FindDevice("Stage PC");
                Assert.IsType<DevicePCControl>(loadedDevice);
                Assert.Equal("127.0.0.1", ((DevicePCControl)loadedDevice).IPAddress);

                Assert.Equal("12", loaded.FindSystemVariable("Level").Value);
                Assert.Equal(250, loaded.Timers[0].Interval);
                Assert.Equal("PcTriggerExecute", loaded.Timers[0].Commands[0].Name);
                Assert.Equal(3, loaded.MacroFunctions[0].RemoteIndex);
                Assert.Single(loaded.OnLoadCommands);
                Assert.Equal("gong.wav", loaded.AudioFiles[0]);
                Assert.NotNull(loaded.GetObjectTemplateByName("Round", ObjectType.Button));
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void FileThatHoldsNoProjectDataIsRefused()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "not a project");
                Assert.ThrowsAny<Exception>(() => ProjectProperties.Deserialize(path));
                Assert.False(new ProjectProperties().Serialize(Path.Combine(path, "sub", "x.ixvara")));
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void LookupsAndNewIdsFollowTheProjectContents()
        {
            DevicePCControl device;
            ProjectProperties project = MakeProject(out device);

            // New ids stay clear of those in use.
            var page = new PageProperties("Second", project.Resolution, 40);
            var label = new ControlPropertiesLabel(10, 10, 0, 0) { Id = 17 };
            page.Controls.Add(label);
            project.Pages.Add(page);
            Assert.Equal(41, project.CreateUniquePageID());
            Assert.Equal(18, project.CreateUniqueId());

            // A variable is found by its bare name and as written in a parameter.
            Assert.NotNull(project.FindSystemVariable("%Level%"));
            Assert.Null(project.FindSystemVariable("Other"));

            // A device is found by its name and by the text the device lists show.
            Assert.Same(device, project.FindDevice(device.ToString()));
            Assert.Null(project.FindDevice("PC2"));

            // A template is found only for the element type it is made for.
            Assert.Null(project.GetObjectTemplateByName("Round", ObjectType.Label));
            Assert.Null(project.FindControl(99));
        }
    }
}
