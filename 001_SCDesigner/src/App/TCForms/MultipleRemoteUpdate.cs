/*
 * Lists the network devices of one multicast type, refreshing every 10 seconds by a timer, and
 * pushes an installer file from the update folder to connected devices. The constructor fills the
 * list once and calls CheckUpdateFile. That method reads a version and installer name from an ini
 * file in Program.PathUpdates, and enables the list only when the installer exists. The update
 * button invites the selected devices to the network server, waits, and then starts an update on
 * every entity in Program.IxvaraEntities, each with its own numbered copy of the installer. The
 * search button copies a chosen file into the update folder and deletes the ini, so the fixed
 * installer name is used afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using BCGSoft.ControlBars;
using BCGSoft.Controls.Shared;
using SCDesigner.Properties;
using SharedLibrary.Components;
using SharedLibrary.Helper;
using SharedLibrary.Network;

namespace SCDesigner.App.TCForms
{
    public class MultipleRemoteUpdate : BaseWindow
    {
        private WebClient webClient = new WebClient();
        private Timer multicastCheckTimer = new Timer();
        private List<AppCode.IxvaraEntity> ixvaraEntities = new List<AppCode.IxvaraEntity>();
        /// <summary>
        /// Version text read from the ini file; it stays empty when there is no ini, so the label
        /// then shows an empty version.
        /// </summary>
        private string updateVersion = "";
        /// <summary>
        /// Installer file name inside the update folder; CheckUpdateFile replaces it with the name
        /// from the ini when the ini exists.
        /// </summary>
        private string updateFilename = "IxvaraPC2Update.msi";
        /// <summary>
        /// Only CheckUpdateFile sets this, and only to true.
        /// </summary>
        private bool updateFileAvailable = false;
        private IContainer components;
        private ListView listViewMulticastDevices;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader11;
        private ColumnHeader columnHeader12;
        private Label label7;
        private Label label1;
        private Label labelUpdateVersion;
        private Button btnUpdate;
        private Button btnSearchUpdate;
        private OpenFileDialog openFileDialog1;

        public MultipleRemoteUpdate()
        {
            this.InitializeComponent();
            // The interval is in milliseconds, so the device list is rebuilt every 10 seconds.
            this.multicastCheckTimer.Interval = 10000;
            this.multicastCheckTimer.Tick += new EventHandler(this.multicastCheckTimer_Tick);
            this.multicastCheckTimer.Enabled = true;
            // Calling the handler directly fills the list at once instead of after the first
            // 10-second wait.
            this.multicastCheckTimer_Tick(null,null);
            this.CheckUpdateFile();
            Program.HelpProvider.SetHelpKeyword(this, "100018");
            Program.HelpProvider.SetHelpNavigator(this, HelpNavigator.TopicId);

        }

        private void CheckUpdateFile()
        {
            if (File.Exists(Program.PathUpdates + "\\iseopc2.ini"))
            {
                updateVersion = IniFile.ReadValue(Program.PathUpdates + "\\iseopc2.ini", "Global", "Version").Trim();
                // The language picks which ini key names the installer. Only the part after the
                // last slash is kept, so "a/b/Setup.msi" becomes "Setup.msi". A value with no
                // slash stays whole, because LastIndexOf returns -1 and Substring then starts at
                // 0.
                if (Program.Settings.Language == "de")
                {
                    this.updateFilename = IniFile.ReadValue(Program.PathUpdates + "\\iseopc2.ini", "Global", "LocationDE");
                }
                else
                {
                    this.updateFilename = IniFile.ReadValue(Program.PathUpdates + "\\iseopc2.ini", "Global", "LocationEN");
                }
                // removing the web-part of the string, keeping only the file name
                this.updateFilename = updateFilename.Substring(updateFilename.LastIndexOf("/") + 1);


            }
            // This check uses updateFilename whether it came from the ini or kept its earlier
            // value.
            if (File.Exists(Program.PathUpdates + "\\" + this.updateFilename))
            {
                this.updateFileAvailable = true;
            }
            if (this.updateFileAvailable)
            {
                this.labelUpdateVersion.Text = this.updateVersion;
                this.listViewMulticastDevices.Enabled = true;
            }
            else
            {
                this.labelUpdateVersion.Text = "No update available";
                this.listViewMulticastDevices.Enabled = false;
            }
        }

        /// <summary>
        /// Clearing and refilling the items also drops any selection on every tick. Only
        /// cIxvaraConverterPlusRC devices are added, with their name, type and IP filling the three
        /// columns.
        /// </summary>
        private void multicastCheckTimer_Tick(object sender, EventArgs e)
        {
            this.listViewMulticastDevices.Items.Clear();
            foreach (MulticastDevice multicastDevice in Program.MulticastDevices)
            {
                if (multicastDevice.DeviceType == MulticastDeviceType.cIxvaraConverterPlusRC)
                {
                    this.listViewMulticastDevices.Items.Add(new ListViewItem(new string[3]
                    {
            multicastDevice.Text,
            multicastDevice.DeviceType.ToString(),
            multicastDevice.IP
                    }));
                }
            }
        }

        /// <summary>
        /// Reacts only to the command bar's customize button; all other commands are ignored.
        /// </summary>
        private void OnExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            if (e.CommandID != this.commandBarManagerDefault.CustomizeButtonID)
                return;
            this.commandBarManagerDefault.ShowCustomizeDialog();
        }

        private void OnUpdateCmdUIHandler(object sender, UpdateCmdUIEventArgs e)
        {
        }

        private void OnLoadForm(object sender, EventArgs e)
        {
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the timer so no further ticks rebuild the list once closing has begun.
            this.multicastCheckTimer.Enabled = false;
        }

        private void listViewMulticastDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Restores the caption that btnUpdate_Click replaces with a percentage while updating.
            this.btnUpdate.Text = "Update";
            this.btnUpdate.Enabled = this.listViewMulticastDevices.SelectedItems.Count > 0;
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            this.ixvaraEntities = new List<AppCode.IxvaraEntity>();
            int percent = 0;
            int processedCount = 0;
            List<string> stringList = new List<string>();
            // When Program.Multicast is null, nothing is invited or updated, and the summary
            // reports no devices.
            if (Program.Multicast != null)
            {
                if (Program.NetworkServer.Connected)
                {
                    foreach (ListViewItem selectedItem in this.listViewMulticastDevices.SelectedItems)
                    {
                        try
                        {
                            // An exception while inviting one device is swallowed, so the
                            // remaining selected devices are still invited.
                            Program.InviteMulticastDevice(true, selectedItem.Text, Program.Settings.NetworkServerPort, Program.ServerIP);
                        }
                        catch
                        {
                        }
                    }
                    // Gives the invited devices time to connect and appear in
                    // Program.IxvaraEntities before the list is read. This blocks the UI thread
                    // for 4 seconds.
                    System.Threading.Thread.Sleep(4000);
                    int count = Program.IxvaraEntities.Count;
                    // The loop runs over a copy, so changes to Program.IxvaraEntities while
                    // updates start cannot break the enumeration.
                    List<AppCode.IxvaraEntity> ixvaraEntityList = new List<AppCode.IxvaraEntity>();
                    foreach (AppCode.IxvaraEntity ixvaraEntity in Program.IxvaraEntities)
                        ixvaraEntityList.Add(ixvaraEntity);
                    // Resetting the counter makes each run number its installer copies from 1.
                    Program.TempUpdateVariable = 0;
                    foreach (AppCode.IxvaraEntity ixvaraEntity in ixvaraEntityList)
                    {
                        try
                        {
                            ++Program.TempUpdateVariable;
                            // Each device gets its own numbered copy of the installer, such as
                            // IxvaraPC2Update.msi.temp1 and .temp2. An older copy with the same
                            // number is overwritten.
                            File.Copy(Program.PathUpdates + "\\" + this.updateFilename, Program.PathUpdates + "\\" + this.updateFilename + ".temp" + Program.TempUpdateVariable, true);
                            ixvaraEntity.BeginUpdate(Program.PathUpdates + "\\" + this.updateFilename + ".temp" + Program.TempUpdateVariable);
                            // A device is named in the summary only when both the copy and
                            // BeginUpdate succeed. A failure skips this line but still advances
                            // the progress.
                            stringList.Add(ixvaraEntity.Name + " (" + ixvaraEntity.IP + ")");
                        }
                        catch
                        {
                        }
                        ++processedCount;
                        // Integer division: with 3 entities, the button shows 33%, 66% and then
                        // 100%.
                        percent = processedCount * 100 / count;
                        this.btnUpdate.Text = percent.ToString() + "%";
                    }
                }
                else
                {
                    MessageBox.Show(RM.GetString("ERROR_REMOTE_UPDATE_SERVER"));
                }
            }
            Cursor.Current = Cursors.Default;
            string text = "";
            if (stringList.Count == 0)
                text = RM.GetString("REMOTE_UPDATE_NONE");
            else
            {
                // The summary lists one "Name (IP)" line per device whose update was started.
                text = RM.GetString("REMOTE_UPDATE_DEVICES");
                foreach (string str in stringList)
                    text = text + "\r\n" + str;
            }
            MessageBox.Show(text);
            // Rebuilds the device list right away instead of waiting for the next tick.
            this.multicastCheckTimer_Tick(null, null);
        }

        private void btnSearchUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // Suggests the fixed installer name as the default file in the dialog.
                this.openFileDialog1.FileName = "IxvaraPC2Update.msi";
                if (this.openFileDialog1.ShowDialog() != DialogResult.OK)
                    return;
                var fname = this.openFileDialog1.FileName;
                // The chosen file is copied over any existing installer of the same name in the
                // update folder.
                if (File.Exists(fname))
                    File.Copy(fname, Program.PathUpdates + "\\IxvaraPC2Update.msi", true);
                // Without the ini file, CheckUpdateFile reads no version or file name from it and
                // uses the fixed installer name set here.
                if (File.Exists(Program.PathUpdates + "\\iseopc2.ini"))
                    File.Delete(Program.PathUpdates + "\\iseopc2.ini");
                // Resetting both fields stops values from a former ini from surviving into the
                // next check.
                this.updateFilename = "IxvaraPC2Update.msi";
                this.updateVersion = "";
                this.CheckUpdateFile();
            }
            catch
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most texts, sizes and positions come from the form's resources through ApplyResources.
        /// The handlers wired here connect the list, both buttons, load, closing and the command
        /// bar to the methods above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultipleRemoteUpdate));
            this.listViewMulticastDevices = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelUpdateVersion = new System.Windows.Forms.Label();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnSearchUpdate = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).BeginInit();
            this.SuspendLayout();
            // 
            // commandBarManagerDefault
            // 
            this.commandBarManagerDefault.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.OnExecuteCommand);
            this.commandBarManagerDefault.UpdateCmdUI += new BCGSoft.ControlBars.UpdateCmdUIHandler(this.OnUpdateCmdUIHandler);
            // 
            // listViewMulticastDevices
            // 
            this.listViewMulticastDevices.AccessibleDescription = null;
            this.listViewMulticastDevices.AccessibleName = null;
            resources.ApplyResources(this.listViewMulticastDevices, "listViewMulticastDevices");
            this.listViewMulticastDevices.BackgroundImage = null;
            this.listViewMulticastDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader11,
            this.columnHeader12});
            this.listViewMulticastDevices.Font = null;
            this.listViewMulticastDevices.FullRowSelect = true;
            this.listViewMulticastDevices.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewMulticastDevices.HideSelection = false;
            this.listViewMulticastDevices.Name = "listViewMulticastDevices";
            this.listViewMulticastDevices.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewMulticastDevices.UseCompatibleStateImageBehavior = false;
            this.listViewMulticastDevices.View = System.Windows.Forms.View.Details;
            this.listViewMulticastDevices.SelectedIndexChanged += new System.EventHandler(this.listViewMulticastDevices_SelectedIndexChanged);
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader11
            // 
            resources.ApplyResources(this.columnHeader11, "columnHeader11");
            // 
            // columnHeader12
            // 
            resources.ApplyResources(this.columnHeader12, "columnHeader12");
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Font = null;
            this.label7.Name = "label7";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // labelUpdateVersion
            // 
            this.labelUpdateVersion.AccessibleDescription = null;
            this.labelUpdateVersion.AccessibleName = null;
            resources.ApplyResources(this.labelUpdateVersion, "labelUpdateVersion");
            this.labelUpdateVersion.Font = null;
            this.labelUpdateVersion.Name = "labelUpdateVersion";
            // 
            // btnUpdate
            // 
            this.btnUpdate.AccessibleDescription = null;
            this.btnUpdate.AccessibleName = null;
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(115)))), ((int)(((byte)(119)))));
            this.btnUpdate.BackgroundImage = null;
            this.btnUpdate.Font = null;
            this.btnUpdate.Image = global::SCDesigner.Properties.Resources.refresh1;
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.UseVisualStyleBackColor = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnSearchUpdate
            // 
            this.btnSearchUpdate.AccessibleDescription = null;
            this.btnSearchUpdate.AccessibleName = null;
            resources.ApplyResources(this.btnSearchUpdate, "btnSearchUpdate");
            this.btnSearchUpdate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(115)))), ((int)(((byte)(119)))));
            this.btnSearchUpdate.BackgroundImage = null;
            this.btnSearchUpdate.Font = null;
            this.btnSearchUpdate.Image = global::SCDesigner.Properties.Resources.binocular_refresh;
            this.btnSearchUpdate.Name = "btnSearchUpdate";
            this.btnSearchUpdate.UseVisualStyleBackColor = false;
            this.btnSearchUpdate.Click += new System.EventHandler(this.btnSearchUpdate_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // MultipleRemoteUpdate
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.btnSearchUpdate);
            this.Controls.Add(this.labelUpdateVersion);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listViewMulticastDevices);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.Name = "MultipleRemoteUpdate";
            this.Load += new System.EventHandler(this.OnLoadForm);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
