/*
 * Runs jobs of the program at ProjectFileTests.ProgramPath() through a JobsRunner made by
 * ProjectFileTests.RunInProgramDomain, and compares the lines each job returns with the expected
 * lines. Every JobsRunner job follows one order: Start loads the program assembly, makes its main
 * form and stores it in the static App field; the job then drives private members through Get, Set
 * and Call; Stop, in a finally, clears App and disposes the form. The form and app fields are the
 * only state the jobs share, so Start must run before anything else in a job. Tests that need
 * files make a uniquely named temporary file or folder and delete it in their own finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SCDesigner.Tests.Designer002;
using Xunit;
using static SCDesigner.Tests.Designer002.ProgramReflection;

namespace SCDesigner.Tests.Misc002
{
    /// <summary>
    /// Jobs of the 002 program that reach outside code: SC LAN module discovery (the KB_* tools),
    /// the tar transfer file, the images GDI+ writes on export, the remote index print and the
    /// XML save. They run in the program's own domain (see ProjectFileTests).
    /// </summary>
    [Collection("Program002")]
    public class ProgramJobsTests
    {
        [Fact]
        public void SCLanDiscoveryListsTheDeclaredModuleOfTheNetworkAndOpensItsEditor()
        {
            // The module list gets a unique name in the temp folder; its path goes to the runner,
            // which hands it to the program through KB_DISCOVERY_MODULES.
            string modules = Path.Combine(Path.GetTempPath(), "sclan_" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(modules, "127.0.0.5 00:1a:2b:3c:4d:5e 6 146\n127.0.1.9 00:1a:2b:3c:4d:5f 1\n");
            try
            {
                // The runner is made in the program's domain, so its methods run there and only
                // the returned string arrays come back here.
                JobsRunner runner = ProjectFileTests.RunInProgramDomain<JobsRunner>();
                Assert.Equal(new[] {
                    "connected: True",
                    "module: Relay 8 out | 127.0.0.5 | 00:1A:2B:3C:4D:5E",
                    "editor opened: no error",
                    "after stop: 0 modules",
                }, runner.SCLanDiscovery(ProjectFileTests.ProgramPath(), modules, "127.0.0.1"));
            }
            finally
            {
                // The file is deleted even when the assertion fails.
                File.Delete(modules);
            }
        }

        [Fact]
        public void CalendarAppointmentIsMadeEditedStoredAndDeleted()
        {
            JobsRunner runner = ProjectFileTests.RunInProgramDomain<JobsRunner>();
            // The expected lines trace one appointment: made 10:00-10:30 on Wednesday, stop hour
            // 12 then start hour 11 giving 11:00-12:30, start hour 13 pulling it to 13:00-13:00,
            // read back unchanged, then deleted.
            Assert.Equal(new[] {
                "after double click: 1 appointment, Wednesday 10:00-10:30 No Playlist selected, shown: True",
                "after end 12 and start 11: 11:00-12:30",
                "after start 13: 13:00-13:00",
                "read back: 1 appointment, 13:00-13:00",
                "after Delete: 0 appointments",
            }, runner.CalendarEdit(ProjectFileTests.ProgramPath()));
        }

        [Fact]
        public void DeviceIdIsMadeFromThisMachineWithoutWmi()
        {
            JobsRunner runner = ProjectFileTests.RunInProgramDomain<JobsRunner>();
            // Only the shape of the values is compared, since the serial and ID vary between
            // machines; "same again" checks that a second generation matches the first.
            Assert.Equal(new[] {
                "volume serial: 8 hex digits",
                "device id: 20 hex digits",
                "same again: True",
            }, runner.DeviceId(ProjectFileTests.ProgramPath()));
        }

        [Fact]
        public void ProjectIsPackedToTransferTarAndReadBack()
        {
            string dir = Path.Combine(Path.GetTempPath(), "transfer_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                JobsRunner runner = ProjectFileTests.RunInProgramDomain<JobsRunner>();
                // After packing, only transfer.tar is left in the folder, and its entries are the
                // project XML and one image.
                Assert.Equal(new[] {
                    "packed: True",
                    "left in folder: transfer.tar",
                    "entry: transfer.xml, a project",
                    "entry: I0.gif, an image",
                }, runner.PackTransfer(ProjectFileTests.ProgramPath(), dir));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ExportForDeviceWritesEachImageIntoTheFolderUnderTheNameTransferXmlGives()
        {
            string dir = Path.Combine(Path.GetTempPath(), "export_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                JobsRunner runner = ProjectFileTests.RunInProgramDomain<JobsRunner>();
                // Three images and transfer.xml are written, and the XML names exactly those
                // three.
                Assert.Equal(new[] {
                    "in folder: I0.gif I1.gif I2.gif transfer.xml",
                    "named in transfer.xml: I0.gif I1.gif I2.gif",
                }, runner.ExportForDevice(ProjectFileTests.ProgramPath(), dir));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void RemoteIndexPrintCarriesOnToASecondSheet()
        {
            JobsRunner runner = ProjectFileTests.RunInProgramDomain<JobsRunner>();
            // Thirty buttons overflow one sheet, so the print handler asks for a second, and that
            // sheet has dark pixels below its top.
            Assert.Equal(new[] {
                "buttons: 30",
                "sheets: 2",
                "second sheet: entries below the title",
            }, runner.PrintRemoteIndices(ProjectFileTests.ProgramPath()));
        }

        [Fact]
        public void XmlSaveWithOnlyThePlaybackViewerTakesItsColumnWidths()
        {
            string dir = Path.Combine(Path.GetTempPath(), "viewer_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                JobsRunner runner = ProjectFileTests.RunInProgramDomain<JobsRunner>();
                // The playback viewer's two widened columns must come back as the ninth and tenth
                // saved widths.
                Assert.Equal(new[] {
                    "saved: True",
                    "viewer widths: 150 70",
                }, runner.SaveShowing(ProjectFileTests.ProgramPath(), dir, "ShowPlaybackViewer"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void XmlSaveWithThePlaylistEditorTakesItsNewButtons()
        {
            string dir = Path.Combine(Path.GetTempPath(), "editor_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                JobsRunner runner = ProjectFileTests.RunInProgramDomain<JobsRunner>();
                // With the playlist editor, the first saved width is expected to be 129.
                Assert.Equal(new[] {
                    "saved: True",
                    "editor widths: 129",
                }, runner.SaveShowing(ProjectFileTests.ProgramPath(), dir, "ShowPlaylistEditor"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }

    /// <summary>
    /// Derives from MarshalByRefObject so the test domain calls it through a proxy while its code,
    /// and the program it loads, run in the program's domain. Each public job returns what it saw
    /// as short lines that the tests compare as a whole.
    /// </summary>
    public class JobsRunner : MarshalByRefObject
    {
        /// <summary>
        /// Binds any member, static or instance, public or not, such as the static App and DeviceID
        /// fields.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// The program's main form type, kept by Start for static lookups such as Project, App and
        /// DeviceID.
        /// </summary>
        Type form;
        /// <summary>
        /// The main form instance made by Start and disposed by Stop.
        /// </summary>
        Form app;

        void Start(string programPath)
        {
            // LoadFrom loads the program assembly from the given path into the current domain.
            Assembly program = Assembly.LoadFrom(programPath);
            form = program.GetType("scdesigner.SCDesigner");
            // The main form is made with an empty argument array, as if started with no command
            // line.
            app = (Form)Activator.CreateInstance(form, new object[] { new string[0] });
            // Setting the static App field lets the program's own code reach this instance.
            form.GetField("App", All).SetValue(null, app);
            // Reading Handle forces the form's window handle to be created without showing the
            // form.
            IntPtr handle = app.Handle;
        }

        void Stop()
        {
            // Stop relies on Start having set form and app; called without Start, form is null and
            // this line throws.
            form.GetField("App", All).SetValue(null, null);
            app.Dispose();
        }

        /// <summary>
        /// The network manager's SC LAN start on the network of the given address, as its button
        /// does; the module list the manager's timer shows; a double click on the module (its
        /// network editor); the stop button.
        /// </summary>
        public string[] SCLanDiscovery(string programPath, string modulesFile, string address)
        {
            List<string> seen = new List<string>();
            // The variable is set before Start, for the whole process, so the program can read the
            // module file the test wrote.
            Environment.SetEnvironmentVariable("KB_DISCOVERY_MODULES", modulesFile);
            Start(programPath);
            try
            {
                // The manager form is read from the program's main form type.
                Form manager = (Form)Get(form, "TouchControlManager");
                ((Control)Get(manager, "sclan_address_base")).Text = address;
                // The address goes into the address box first, then SCLanConnect runs as the start
                // button would run it.
                Call(manager, "SCLanConnect");
                seen.Add("connected: " + Get(manager, "SCLanConnected"));
                ListView devices = (ListView)Get(manager, "sclan_devices");
                DateTime end = DateTime.Now.AddSeconds(10);
                // timer_Tick is called directly every 200 ms until a module appears or 10 seconds
                // pass, so no running timer is needed.
                while (devices.Items.Count == 0 && DateTime.Now < end)
                {
                    Thread.Sleep(200);
                    Call(manager, "timer_Tick", null, EventArgs.Empty);
                }
                foreach (ListViewItem item in devices.Items)
                    seen.Add("module: " + item.SubItems[0].Text + " | " + item.SubItems[1].Text + " | " + item.SubItems[2].Text);
                // With no module found, the editor steps are skipped and the expected "editor
                // opened" line is missing.
                if (devices.Items.Count > 0)
                {
                    devices.Items[0].Selected = true;
                    try
                    {
                        // The double click needs the first item selected; the connect button's
                        // handler then runs against it.
                        Call(manager, "sclan_devices_DoubleClick", devices, EventArgs.Empty);
                        Call(manager, "button_sc_lan_connect_Click", null, EventArgs.Empty);
                        seen.Add("editor opened: no error");
                    }
                    catch (TargetInvocationException e)
                    {
                        // A failure in either handler arrives as TargetInvocationException; its
                        // inner exception's type and message become the line, so the assertion
                        // shows the cause.
                        seen.Add("editor opened: " + e.InnerException.GetType().Name + " " + e.InnerException.Message);
                    }
                }
                // The stop must leave the list empty, giving "after stop: 0 modules".
                Call(manager, "SCLanDisconnect");
                seen.Add("after stop: " + devices.Items.Count + " modules");
            }
            finally
            {
                Stop();
            }
            return seen.ToArray();
        }

        /// <summary>The day view finds an appointment under the mouse where it last drew it.</summary>
        internal static void Paint(Control control)
        {
            // The bitmap takes the control's size, so a control with zero width or height makes
            // the Bitmap constructor throw ArgumentException; bitmap and graphics are both
            // disposed after the one OnPaint.
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(control.Width, control.Height))
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
            {
                Call(control, "OnPaint", new PaintEventArgs(g, control.ClientRectangle));
            }
        }

        static string Span(Calendar.Appointment a)
        {
            // Gives start and end as hours and minutes, for example 11:00-12:30.
            return a.StartDate.ToString("HH:mm") + "-" + a.EndDate.ToString("HH:mm");
        }

        /// <summary>
        /// The calendar page of a project that shows it, used as the user does: a double click
        /// on an empty half hour of the week, the appointment clicked and its times set, the
        /// stored calendar read again, the Delete key.
        /// </summary>
        public string[] CalendarEdit(string programPath)
        {
            List<string> seen = new List<string>();
            Start(programPath);
            string stored = null;
            try
            {
                // ProjectNew, given false, makes the new project, which is then read through the
                // static Project member.
                Call(app, "ProjectNew", false);
                object project = Get(form, "Project");
                // A unique name keeps the stored calendar apart from any other run; the folder
                // built from it below is removed in finally.
                project.GetType().GetField("Name").SetValue(project, "calendar_" + Guid.NewGuid().ToString("N"));
                ((Control)((Array)Get(project, "Pages")).GetValue(0)).Size = new System.Drawing.Size(760, 560);
                // The first page gets a fixed 760 by 560 size, and ShowCalendar is set, before
                // UpdateSpecialPages builds the calendar page.
                project.GetType().GetField("ShowCalendar").SetValue(project, true);
                Call(project, "UpdateSpecialPages");
                object page = Get(project, "Calendar");
                // stored is assigned inside try, so the finally deletes a folder only once its
                // path is known; the path ends in the project's unique name.
                stored = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Example Vendor", "Ixvara Designer", "Runtime Storage", (string)Get(project, "Name"));
                Calendar.DayView day = (Calendar.DayView)Get(page, "calendar_day");
                List<Calendar.Appointment> appointments = (List<Calendar.Appointment>)Get(page, "Appointments");
                // the week starts on Monday; Wednesday 10:05 is in the third column
                int dayWidth = (int)Get(day, "DayWidth");
                DateTime wednesday = day.StartDate.Date.AddDays(2);
                // With DayWidth 100, x = 50 + 200 + 50 = 300, halfway across the third day's span;
                // y is the row TimeToY gives for 10:05, inside the 10:00-10:30 half hour.
                System.Drawing.Point at = new System.Drawing.Point(50 + 2 * dayWidth + dayWidth / 2, (int)Call(day, "TimeToY", wednesday, wednesday.AddHours(10).AddMinutes(5)));
                // Mouse down and up select the half hour at that point before the double click
                // makes the appointment there.
                Call(day, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
                Call(day, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
                Call(day, "OnDoubleClick", EventArgs.Empty);
                // The first appointment, or null when the double click made none.
                Calendar.Appointment made = appointments.Count > 0 ? appointments[0] : null;
                // Resolve returns what the day view shows, so "shown" tells whether the new
                // appointment is displayed.
                List<Calendar.Appointment> shown = (List<Calendar.Appointment>)Call(day, "Resolve");
                seen.Add("after double click: " + appointments.Count + " appointment" + (made == null ? "" : ", " + made.StartDate.DayOfWeek + " " + Span(made) + " " + made.Title + ", shown: " + shown.Contains(made)));
                // Without an appointment nothing further can be tested; the finally still runs
                // Stop.
                if (made == null) return seen.ToArray();

                // The day view is painted, then clicked at the same point so the click selects the
                // new appointment for the hour boxes below to edit.
                Paint(day);
                Call(day, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
                Call(day, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
                ((NumericUpDown)Get(page, "time_stop_h")).Value = 12;
                ((NumericUpDown)Get(page, "time_start_h")).Value = 11;
                // Stop hour 12 set before start hour 11: the expected 11:00-12:30 keeps the 30
                // minutes of the end.
                seen.Add("after end 12 and start 11: " + Span(made));
                ((NumericUpDown)Get(page, "time_start_h")).Value = 13;
                // Start hour 13 after an end of 12:30: the expected 13:00-13:00 has the end moved
                // with the start.
                seen.Add("after start 13: " + Span(made));

                // The calendar is saved, its list cleared in memory and loaded again, and
                // Appointments is fetched anew rather than through the cleared reference.
                Call(page, "SaveXML");
                appointments.Clear();
                Call(page, "LoadXML");
                appointments = (List<Calendar.Appointment>)Get(page, "Appointments");
                seen.Add("read back: " + appointments.Count + " appointment" + (appointments.Count == 1 ? ", " + Span(appointments[0]) : ""));

                shown = (List<Calendar.Appointment>)Call(day, "Resolve");
                // The reloaded 13:00 appointment that is not Locked; the click point moves 2
                // pixels below its top so it falls inside it.
                Calendar.Appointment again = shown.Find(a => a.StartDate.Hour == 13 && !a.Locked);
                at = new System.Drawing.Point(at.X, (int)Call(day, "TimeToY", wednesday, again.StartDate) + 2);
                Paint(day);
                Call(day, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
                Call(day, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
                // Delete with that appointment selected must leave no appointments.
                Call(day, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                seen.Add("after Delete: " + ((List<Calendar.Appointment>)Get(page, "Appointments")).Count + " appointments");
            }
            finally
            {
                Stop();
                // Removes the runtime storage the calendar saved, but only when a path was set and
                // the folder exists.
                if (stored != null && Directory.Exists(stored)) Directory.Delete(stored, true);
            }
            return seen.ToArray();
        }

        /// <summary>
        /// The device ID the start-up makes when an unlock key is set and no dongle is found.
        /// GenerateDeviceID reports a failure in a message box, so the machine's volume serial is
        /// asked first.
        /// </summary>
        public string[] DeviceId(string programPath)
        {
            List<string> seen = new List<string>();
            Start(programPath);
            try
            {
                // SCMachineInfo is made directly, so its serial can be checked before
                // GenerateDeviceID runs.
                object info = Activator.CreateInstance(form.Assembly.GetType("scdesigner.SCMachineInfo"));
                string serial;
                try
                {
                    // A failure here ends the job with the exception's type as its only line.
                    serial = (string)Call(info, "GetVolumeSerialMD5", "C");
                }
                catch (TargetInvocationException e)
                {
                    seen.Add("volume serial: " + e.InnerException.GetType().Name);
                    return seen.ToArray();
                }
                // HexEncoding.GetBytes turns the result into bytes, read as ASCII text; the line
                // says "8 hex digits" when that text is eight characters from 0-9 or A-F, and
                // shows the text itself otherwise.
                string digits = System.Text.Encoding.ASCII.GetString(global::SharedLibrary.Helper.HexEncoding.GetBytes(serial, out int discarded));
                seen.Add("volume serial: " + (System.Text.RegularExpressions.Regex.IsMatch(digits, "^[0-9A-F]{8}$") ? "8 hex digits" : digits));
                Call(app, "GenerateDeviceID", false);
                string id = (string)Get(form, "DeviceID");
                // A null ID is matched as empty, so it fails the pattern and the line ends with no
                // value.
                seen.Add("device id: " + (System.Text.RegularExpressions.Regex.IsMatch(id ?? "", "^[0-9A-F]{20}$") ? "20 hex digits" : id));
                // Clearing DeviceID and generating again checks that the ID comes out the same
                // each time on this machine.
                form.GetField("DeviceID", All).SetValue(null, null);
                Call(app, "GenerateDeviceID", false);
                seen.Add("same again: " + (id == (string)Get(form, "DeviceID")));
            }
            finally
            {
                Stop();
            }
            return seen.ToArray();
        }

        /// <summary>
        /// What Send to device does before the transfer: the new project's XML and its image written
        /// into the export folder, packed to transfer.tar; the archive then read as the panel reads it.
        /// </summary>
        public string[] PackTransfer(string programPath, string dir)
        {
            List<string> seen = new List<string>();
            Start(programPath);
            try
            {
                Call(app, "ProjectNew", false);
                // ProjectZIPXML's return value is printed as the "packed" line.
                seen.Add("packed: " + Call(app, "ProjectZIPXML", dir, "transfer", false));
                // Every file still in the folder is listed, so any other file left behind adds a
                // line and fails the assertion.
                foreach (string file in Directory.GetFiles(dir))
                    seen.Add("left in folder: " + Path.GetFileName(file));
                using (Stream tar = File.OpenRead(Path.Combine(dir, "transfer.tar")))
                using (ICSharpCode.SharpZipLib.Tar.TarInputStream input = new ICSharpCode.SharpZipLib.Tar.TarInputStream(tar, System.Text.Encoding.UTF8))
                {
                    // Each entry's data is read to its end as text and classed: text starting
                    // "GIF8", the GIF signature, is an image; text holding "<" and over 100
                    // characters is a project; anything else is reported by its length.
                    for (ICSharpCode.SharpZipLib.Tar.TarEntry entry = input.GetNextEntry(); entry != null; entry = input.GetNextEntry())
                    {
                        string text = new StreamReader(input).ReadToEnd();
                        seen.Add("entry: " + entry.Name + (text.StartsWith("GIF8") ? ", an image" : text.Contains("<") && text.Length > 100 ? ", a project" : ", " + text.Length + " characters"));
                    }
                }
            }
            finally
            {
                Stop();
            }
            return seen.ToArray();
        }

        /// <summary>
        /// Export files for device of a new project into the chosen folder, joined with
        /// transfer.xml as the menu joins them.
        /// </summary>
        public string[] ExportForDevice(string programPath, string dir)
        {
            List<string> seen = new List<string>();
            Start(programPath);
            try
            {
                Call(app, "ProjectNew", false);
                // a button, so that the project has images of more than one kind
                ((ToolStripButton)Get(app, "tb_button_button")).Checked = true;
                // With the button tool checked as a user would check it, one button is added to
                // the first page at 40,30 through AddObjectFromToolBar.
                Call(app, "AddObjectFromToolBar", ((Array)Get(Get(form, "Project"), "Pages")).GetValue(0), new System.Drawing.Point(40, 30));
                // dir + "\\transfer.xml" uses the Windows separator; the images land in the same
                // folder.
                Call(app, "projectSerializeXML", dir + "\\transfer.xml");
                // The names are sorted so the line does not depend on the order GetFiles returns
                // them in.
                List<string> files = new List<string>(Array.ConvertAll(Directory.GetFiles(dir), Path.GetFileName));
                files.Sort();
                seen.Add("in folder: " + string.Join(" ", files));
                SortedSet<string> named = new SortedSet<string>();
                // Every name of the form I<digits>.gif or .tif in the XML is collected; SortedSet
                // keeps each name once and in order.
                foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(Path.Combine(dir, "transfer.xml")), @"I\d+\.(gif|tif)"))
                    named.Add(m.Value);
                seen.Add("named in transfer.xml: " + string.Join(" ", named));
            }
            finally
            {
                Stop();
            }
            return seen.ToArray();
        }

        /// <summary>
        /// Print remote indices of a project whose buttons do not fit on one sheet: the print
        /// handler is called for A4 sheets, as the print controller does, while it asks for more.
        /// </summary>
        public string[] PrintRemoteIndices(string programPath)
        {
            List<string> seen = new List<string>();
            Start(programPath);
            try
            {
                Call(app, "ProjectNew", false);
                object page = ((Array)Get(Get(form, "Project"), "Pages")).GetValue(0);
                ((ToolStripButton)Get(app, "tb_button_button")).Checked = true;
                // Thirty buttons, each one pixel further down and right, are then numbered
                // RemoteIndex 1 to 30 in the page's control order.
                for (int i = 0; i < 30; i++)
                    Call(app, "AddObjectFromToolBar", page, new System.Drawing.Point(10 + i, 10 + i));
                for (int i = 0; i < ((Control)page).Controls.Count; i++)
                    Set(((Control)page).Controls[i], "RemoteIndex", i + 1);
                seen.Add("buttons: " + ((Control)page).Controls.Count);
                // 827 by 1169 hundredths of an inch, the unit of PrintPageEventArgs, is A4; the
                // margins leave 100 on each side, 627 wide and 969 high.
                System.Drawing.Rectangle sheet = new System.Drawing.Rectangle(0, 0, 827, 1169);
                System.Drawing.Rectangle margins = new System.Drawing.Rectangle(100, 100, 627, 969);
                List<System.Drawing.Bitmap> sheets = new List<System.Drawing.Bitmap>();
                System.Drawing.Printing.PrintPageEventArgs e;
                // As the print controller does, each call gets a fresh white sheet and calls
                // repeat while HasMorePages is set, but at most 10 sheets, so a handler that
                // always asks for more still ends.
                do
                {
                    System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(sheet.Width, sheet.Height);
                    sheets.Add(bitmap);
                    using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                    {
                        g.Clear(System.Drawing.Color.White);
                        e = new System.Drawing.Printing.PrintPageEventArgs(g, margins, sheet, null);
                        // The handler gets the PrintRI document as its sender.
                        Call(app, "PrintRI_PrintPage", Get(app, "PrintRI"), e);
                    }
                }
                while (e.HasMorePages && sheets.Count < 10);
                seen.Add("sheets: " + sheets.Count);
                if (sheets.Count > 1)
                {
                    bool drawn = false;
                    // From row 120 down, the first pixel whose red is below 128 counts as drawn
                    // and ends the scan.
                    for (int y = 120; y < sheet.Height && !drawn; y++)
                        for (int x = 0; x < sheet.Width && !drawn; x++)
                            drawn = sheets[1].GetPixel(x, y).R < 128;
                    seen.Add("second sheet: " + (drawn ? "entries below the title" : "nothing below the title"));
                }
                // All sheets are kept until counted and scanned, then disposed.
                foreach (System.Drawing.Bitmap bitmap in sheets) bitmap.Dispose();
            }
            finally
            {
                Stop();
            }
            return seen.ToArray();
        }

        /// <summary>
        /// XML save of a new project that shows the playback viewer (its columns widened) or the
        /// playlist editor, whose pages come with buttons not drawn yet; the column widths
        /// transfer.xml holds for that page.
        /// </summary>
        public string[] SaveShowing(string programPath, string dir, string show)
        {
            List<string> seen = new List<string>();
            Start(programPath);
            try
            {
                Call(app, "ProjectNew", false);
                object project = Get(form, "Project");
                // show names a boolean field of the project, ShowPlaybackViewer or
                // ShowPlaylistEditor, set true before UpdateSpecialPages builds that page.
                project.GetType().GetField(show).SetValue(project, true);
                Call(project, "UpdateSpecialPages");
                // PlaybackViewer is null when only the playlist editor is shown, and that null
                // picks the line written below.
                object viewer = Get(project, "PlaybackViewer");
                if (viewer != null)
                {
                    ((ColumnHeader)Get(viewer, "columnHeader4")).Width = 150;
                    ((ColumnHeader)Get(viewer, "columnHeader5")).Width = 70;
                }
                // The save's return value is printed as the "saved" line.
                seen.Add("saved: " + Call(app, "projectSerializeXML", dir + "\\transfer.xml"));
                System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
                xml.Load(Path.Combine(dir, "transfer.xml"));
                System.Xml.XmlNodeList widths = xml.SelectNodes("//Widths/int");
                // Ten //Widths/int nodes are expected, and any other count is printed as it is;
                // with ten, the viewer case prints the ninth and tenth (150 70 after the widening
                // above) and the editor case the first.
                seen.Add(widths.Count != 10 ? widths.Count + " widths" : viewer != null ? "viewer widths: " + widths[8].InnerText + " " + widths[9].InnerText : "editor widths: " + widths[0].InnerText);
            }
            catch (FileNotFoundException)
            {
                // A transfer.xml that xml.Load cannot find becomes the line "no file" instead of
                // an error.
                seen.Add("no file");
            }
            finally
            {
                Stop();
            }
            return seen.ToArray();
        }
    }
}
