/*
 * Represents one connected device on the designer side. It holds the device's reported identity
 * and state, sends commands through its ClientHandler, and shows itself as a row in a ListView. A
 * project upload runs in steps. BeginProjectTransfer stores the source folder in Path2LoadFrom and
 * asks the device to start. ProjectTransfer sends a name/size/MD5 list of that folder's files.
 * SendFile streams each requested file and then deletes it. EndProjectTransfer clears the folder
 * and resets the dialogs. BeginUpdate fills Path2LoadFrom the same way for a single file, so the
 * order matters: later steps read the folder that an earlier step set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;

using SCDesigner.Network;
using SharedLibrary.Network;
using SharedLibrary.Components;
using SharedLibrary.Code.Properties;

using SCDesigner.App.TCForms;

using SharedLibrary.Code;
using SharedLibrary.Helper;

namespace SCDesigner.App.AppCode
{
    public class IxvaraEntity
    {
        #region vars

        /// <summary>
        /// Created once and reused by the ListViewItem conversion, so the row keeps its identity.
        /// The reverse conversion finds this entity by comparing against exactly this instance.
        /// </summary>
        private ListViewItem ListViewItem = new ListViewItem("");

        public ClientHandler Handler;
        public String Name;
        public String Project;
        public String IP;
        public Int32 Port;
        public ConnectionStatus Status;
        public String DisplayVersion;
        public String Version;
        public String DeviceID;
        public String UnlockKey;
        public String UnlockKeyJukebox;
        public String StartupProject;
        public List<IxvaraFileInfo> DeviceFiles;
        public MulticastDeviceType Type = MulticastDeviceType.SCCard;
        public String LicenseName = "Demo";

        public bool IsAyControlDevice = false;

        /// <summary>
        /// Folder whose files are being uploaded. It is set by BeginUpdate or BeginProjectTransfer,
        /// read by ProjectTransfer and SendFile, and reset to null by EndProjectTransfer.
        /// </summary>
        private String Path2LoadFrom;

        public List<ListViewItem> AvailableProjects = new List<ListViewItem>();

        /// <summary>
        /// Set to true by UpdateProjectList when the project list text changes. Nothing in this
        /// class sets it back to false.
        /// </summary>
        public Boolean Invalidated = false;
        private String LastProjectList = "";

        public String FileSaveToPath = "";

        private String[] projects;
        /// <summary>
        /// Scratch field that GetAllProjectNames rebuilds on each call.
        /// </summary>
        private String ret;

        #endregion

        /// <summary>
        /// IP holds "Pending" until the real address is assigned.
        /// </summary>
        public IxvaraEntity(ClientHandler handler)
        {
            this.Handler = handler;
            this.IP = "Pending";
        }

        /// <summary>
        /// Joins the project names and leaves a trailing space, e.g. projects A and B give "A B ".
        /// An empty list gives "".
        /// </summary>
        public String GetAllProjectNames()
        {
            ret = "";
            for (int i = 0; i < AvailableProjects.Count; i++)
            {
                ret += AvailableProjects[i].Text + " ";
            }
            return ret;
        }

        public void RunProject(String name)
        {
            // Status becomes Running as soon as the command is queued, without waiting for any
            // reply from the device.
            Status = ConnectionStatus.Running;
            msg_run = new NetworkMessage(new List<String>() { name }, NetworkMessageFlag.CARD_COMMAND_RUNPROJECT);
            Handler.Send(msg_run);
        }

        public void EndProject()
        {
            msg_end = new NetworkMessage(new List<String>(), NetworkMessageFlag.CARD_COMMAND_ENDPROJECT);
            Handler.Send(msg_end);
        }

        public void DeleteProject(String project)
        {
            // Reuses the msg_end field. Only the message flag differs from EndProject.
            msg_end = new NetworkMessage(new List<String>() { project }, NetworkMessageFlag.CARD_COMMAND_DELETE_PROJECT);
            Handler.Send(msg_end);
        }

        public void Send(NetworkMessage msg)
        {
            // Unlike RunProject, EndProject and DeleteProject, this method checks Handler.Alive
            // before sending.
            if (Handler.Alive)
            {
                Handler.Send(msg);
            }
        }

        public void UpdateProjectList(String src)
        {
            // The old list is discarded, so a source with no pairs leaves AvailableProjects empty.
            AvailableProjects = new List<ListViewItem>();

            //some elabor. string checks
            if (src.Length > 2 && src.Substring(0, src.Length / 2).Equals(src.Substring(src.Length / 2)))
            {
                // If the text consists of the same half twice, only one copy is kept. Example:
                // "a|1|a|1|" becomes "a|1|".
                src = src.Substring(0, src.Length / 2);
            }
            
            projects = src.Split(new char[] { '|' });
            // Entries are read as name/value pairs. Stopping at Length - 1 keeps i + 1 in range,
            // so an unpaired trailing element is dropped. Example: "a|1|" splits into a, 1 and an
            // empty string, which gives one row (a, 1).
            for (int i = 0; i < projects.Length - 1; i += 2)
            {
                AvailableProjects.Add(new ListViewItem(new String[] { projects[i], projects[i+1] }, (int)UISettings.Images.Project));
            }

            // The comparison uses the de-duplicated text, so a doubled copy of the previous list
            // does not count as a change.
            if (!src.Equals(LastProjectList))
            {
                Invalidated = true;
            }
            LastProjectList = src;
        }

        #region media and project transfer

        public void BeginUpdate(String updateFile)
        {
            // Only the parent folder is kept. SendFile later rebuilds the full path from this
            // folder and the name the device asks for.
            this.Path2LoadFrom = Directory.GetParent(updateFile).FullName;
            this.Status = ConnectionStatus.Loading;

            try
            {
                String name = "";
                Int64 size = 0;
                String MD5 = "";

                // The whole file is read into memory so its MD5 can be computed before the
                // announcement is sent.
                using (FileStream fs = File.Open(updateFile, FileMode.Open))
                {
                    name = Path.GetFileName(updateFile);
                    size = fs.Length;
                    Byte[] tmp = new Byte[fs.Length];
                    fs.Read(tmp, 0, (int)fs.Length);
                    MD5 = ByteArray2String(System.Security.Cryptography.MD5.Create().ComputeHash(tmp));
                    tmp = null;
                }
                // The announcement carries three strings in this order: file name, size in bytes,
                // and MD5 as produced by ByteArray2String.
                msg_begin = new NetworkMessage(new List<String>() { name, size.ToString(), MD5 }, NetworkMessageFlag.CARD_COMMAND_UPDATE);
                this.Handler.Send(msg_begin);
            }
            catch (Exception ex)
            {
                // On failure nothing is sent and Status stays Loading.
                System.Windows.Forms.MessageBox.Show(RM.GetString("UPDATE_ERROR"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private List<String> Files;
        private List<String> Filelist;
        private Stream tmp_stream;
        private long filesize;
        private NetworkMessage msg_begin, msg_end, msg_filelist, msg_run;

        public void BeginProjectTransfer(ProjectProperties projectProps, String path)
        {
            // The server control buttons stay disabled until EndProjectTransfer or a failed
            // SendFile turns them back on.
            Program.MainApplication.UpdateNetworkServerControlButtons(false, false, false);

            // Progress is reported to DeviceDialog when it exists, otherwise to IPhoneDialog. The
            // later steps follow the same rule.
            if (Program.DeviceDialog != null)
            {
                Program.DeviceDialog.SetStatus(RM.GetString("WAIT_FOR_DEVICE"));
            }
            else if (Program.IPhoneDialog != null)
            {
                Program.IPhoneDialog.SetStatus(RM.GetString("WAIT_FOR_DEVICE"));
            }

            this.Path2LoadFrom = path;
            this.Status = ConnectionStatus.Loading;
           
            // Only the project name goes to the device. The path is kept locally for the later
            // steps.
            msg_begin = new NetworkMessage(new List<String>() { projectProps.Name }, NetworkMessageFlag.CARD_COMMAND_DOWNLOAD_PROJECT);
            Handler.Send(msg_begin);
        }

        public void EndProjectTransfer()
        {
            // Cleared first, so a later ProjectTransfer finds no folder and a later SendFile fails
            // inside its own catch.
            Path2LoadFrom = null;
            msg_begin = new NetworkMessage(new List<String>(), NetworkMessageFlag.CARD_COMMAND_END_DOWNLOAD);
            Handler.Send(msg_begin);
            DeviceConnectionManager.LogItems.Add(new ListViewItem(new String[] { DateTime.Now.ToLongTimeString(), "Übertragung abgeschlossen: " + this.IP }, (int)UISettings.Images.LogShow));

            if (Program.DeviceDialog != null)
            {
                Program.DeviceDialog.SetStatus("Finished");
                Program.DeviceDialog.SetProgress(100);
            }
            else if (Program.IPhoneDialog != null)
            {
                Program.IPhoneDialog.SetStatus("Finished");
                Program.IPhoneDialog.SetProgress(100);
                Program.IPhoneDialog.SetButtonEnabled(true);                
            }

            Program.MainApplication.UpdateNetworkServerControlButtons(true, true, false);
        }

        public void ProjectTransfer()
        {
            // The log entry text is German, like the other log entries in this class.
            DeviceConnectionManager.LogItems.Add(new ListViewItem(new String[] { DateTime.Now.ToLongTimeString(), "Übertrage: " + this.IP + "->Dateiliste" }, (int)UISettings.Images.Status));

            if (Program.DeviceDialog != null)
            {
                Program.DeviceDialog.SetStatus("Project Transfer Started");
                Program.DeviceDialog.SetProgress(20);
            }
            else if (Program.IPhoneDialog != null)
            {
                Program.IPhoneDialog.SetStatus("Project Transfer Started");
                Program.IPhoneDialog.SetProgress(20);
            }

            // With no folder set, or a folder that no longer exists, no file list is sent.
            if (Directory.Exists(Path2LoadFrom))
            {
                // .tar files take precedence. Only when none exist are .plist files used, plus
                // .sig files unless IsAyControlDevice is set.
                this.Files = new List<String>(Directory.GetFiles(Path2LoadFrom, "*.tar"));
                if (this.Files.Count == 0)
                {
                    this.Files = new List<String>(Directory.GetFiles(Path2LoadFrom, "*.plist"));
                    if (!IsAyControlDevice)
                    {
                        this.Files.AddRange(Directory.GetFiles(Path2LoadFrom, "*.sig"));
                    }
                }

                this.Filelist = new List<String>();

                this.filesize = 0;
                int c = 0;
                for (int i = 0; i < this.Files.Count; i++)
                {
                    this.tmp_stream = File.Open(Files[i], FileMode.Open);
                    this.filesize = this.tmp_stream.Length;

                    // Files[i] is replaced by its bare name, which is the same name the list sends
                    // and that SendFile later receives.
                    this.Files[i] = Path.GetFileName(this.Files[i]);

                    // Filelist is a flat list of triples: name, size, MD5. Two files, for example,
                    // give six entries.
                    this.Filelist.Add(this.Files[i]);
                    this.Filelist.Add(this.filesize.ToString());
                    Byte[] tmp = new Byte[this.tmp_stream.Length];
                    this.tmp_stream.Read(tmp, 0, (int)this.tmp_stream.Length);
                    this.Filelist.Add(ByteArray2String(System.Security.Cryptography.MD5.Create().ComputeHash(tmp)));
                    this.tmp_stream.Close();
                    c += 3;
                }

                this.msg_filelist = new NetworkMessage(this.Filelist, NetworkMessageFlag.CARD_COMMAND_PROJECT_INFO);
                Handler.Send(this.msg_filelist);
            }
        }

        private static bool IsInsideFolder(String baseDir, String path)
        {
            // The trailing separator keeps a sibling folder from matching. With base C:\a, the
            // path C:\ab\x does not start with C:\a\, so it fails the check.
            String root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath resolves ".." segments first, so a name like ..\x resolves outside the
            // base folder and is rejected. The comparison ignores case.
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Writes each byte as a decimal number with no separator or padding. Example: bytes {1,
        /// 23} give "123". The receiver must compare MD5 values in this same form.
        /// </summary>
        private String ByteArray2String(Byte[] src)
        {
            String tmp = "";
            for (int i = 0; i < src.Length; i++)
            {
                tmp += src[i].ToString();                
            }
            return tmp;
        }

        private Stream s;
        private long avail;
        private int written;
        private Byte[] data;
        private int len;
        /// <summary>
        /// Uploads the one file named by the device from Path2LoadFrom in 512000-byte chunks. It
        /// removes the file afterwards, and the folder too once it is empty.
        /// </summary>
        public void SendFile(String name)
        {
            try
            {
                DeviceConnectionManager.LogItems.Add(new ListViewItem(new String[] { DateTime.Now.ToLongTimeString(), "Übertrage: " + this.IP + "->" + name }, (int)UISettings.Images.SendFiles));

                if (Program.DeviceDialog != null)
                {
                    Program.DeviceDialog.SetStatus(RM.GetString("SENDING_PROJECT"));
                    Program.DeviceDialog.SetProgress(30);
                }
                else if (Program.IPhoneDialog != null)
                {
                    Program.IPhoneDialog.SetStatus(RM.GetString("SENDING_PROJECT"));
                    Program.IPhoneDialog.SetProgress(30);                    
                }

                // Names that resolve outside Path2LoadFrom are skipped silently: nothing is sent
                // and no error is reported.
                if (!IsInsideFolder(this.Path2LoadFrom, this.Path2LoadFrom + "\\" + name))
                {
                    return;
                }

                this.s = File.Open(this.Path2LoadFrom + "\\" + name, FileMode.Open);
                this.avail = s.Length;
                this.written = 0;
                this.len = 0;
                this.data = new Byte[512000];
                // The socket send buffer is matched to the chunk size.
                this.Handler.ClientSocket.SendBufferSize = this.data.Length;

                while (this.written < this.avail)
                {
                    len = s.Read(this.data, 0, this.data.Length);
                    this.Handler.Send(data, 0, len);
                    this.written += len;

                    // Progress is computed from the bytes sent so far. Example: 256000 of 512000
                    // bytes gives Math.Round(50.0) = 50. Values above 100 are capped at 100.
                    int percentage = (int)Math.Round(((1.0 * this.written / (this.avail * 1.0)) * 100));
                    int percentage2Set = 0;
                    if (percentage <= 100)
                    {
                        percentage2Set = percentage;
                    }
                    else
                    {
                        percentage2Set = 100;
                    }
                    
                    if (Program.DeviceDialog != null)
                    {
                        Program.DeviceDialog.SetProgress(percentage2Set);
                    }
                    else if (Program.IPhoneDialog != null)
                    {
                        Program.IPhoneDialog.SetProgress(percentage2Set);
                    }
                }
                s.Close();
                try
                {
                    // The local copy is removed after sending. A failed delete is ignored.
                    File.Delete(Path2LoadFrom + "\\" + name);
                }
                catch { }
                // The folder is removed only once its last file is gone, i.e. after the final
                // SendFile of a transfer.
                if (Directory.GetFiles(Path2LoadFrom).Length == 0)
                {
                    try
                    {
                        Directory.Delete(Path2LoadFrom);
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a null Path2LoadFrom, is logged with its message. The
                // dialog shows the message and the control buttons are enabled again.
                DeviceConnectionManager.LogItems.Add(new ListViewItem(new String[] { DateTime.Now.ToLongTimeString(), "Übertragung fehlgeschlagen: " + this.IP + "->" + name + ": " + ex.Message }, (int)UISettings.Images.LogShow));

                if (Program.DeviceDialog != null)
                {
                    Program.DeviceDialog.SetStatus(ex.Message);
                }
                else if (Program.IPhoneDialog != null)
                {
                    Program.IPhoneDialog.SetStatus(ex.Message);
                    Program.IPhoneDialog.SetButtonEnabled(true);
                }

                Program.MainApplication.UpdateNetworkServerControlButtons(true, true, false);
            }
            finally
            {
                if (s != null)
                {
                    s.Close();
                }
            }
        }
        #endregion

        /// <summary>
        /// convert tc to listview
        /// </summary>
        /// <param name="tc"></param>
        /// <returns></returns>
        public static explicit operator ListViewItem(IxvaraEntity tc)
        {
            // Refreshes and returns the shared item instead of creating a new one, so converting
            // again updates the existing row. Columns in order: name, type, project, IP, status,
            // display version, version.
            tc.ListViewItem.SubItems.Clear();
            tc.ListViewItem.Text = tc.Name ?? "";
            tc.ListViewItem.SubItems.Add(tc.Type.ToString());
            tc.ListViewItem.SubItems.Add(tc.Project ?? "");
            tc.ListViewItem.SubItems.Add(tc.IP ?? "");
            tc.ListViewItem.SubItems.Add(status2String(tc.Status));
            tc.ListViewItem.SubItems.Add(tc.DisplayVersion);
            tc.ListViewItem.SubItems.Add(tc.Version);

            tc.ListViewItem.ImageIndex = (int)UISettings.Images.Project;

            return tc.ListViewItem;
        }

        /// <summary>
        /// convert list item to tc
        /// </summary>
        /// <param name="list_item"></param>
        /// <returns></returns>
        public static explicit operator IxvaraEntity(ListViewItem list_item)
        {
            // Linear search through Program.IxvaraEntities. Returns null when the item belongs
            // to no registered entity.
            for (int i = 0; i < Program.IxvaraEntities.Count; i++)
            {
                // Matches on the shared item that the forward conversion returns.
                if (Program.IxvaraEntities[i].ListViewItem.Equals(list_item))
                {
                    return Program.IxvaraEntities[i];
                }
            }
            return null;
        }       

        /// <summary>
        /// Maps a status to its resource text. Any status not listed gives an empty string.
        /// </summary>
        public static String status2String(ConnectionStatus status)
        {
            String tmp = "";
            switch (status)
            {
                case ConnectionStatus.Initializing: tmp = RM.GetString("RETURN_STRING_STATUS_INITIALIZING"); break;
                case ConnectionStatus.Loading: tmp = RM.GetString("RETURN_STRING_STATUS_LOADING"); break;
                case ConnectionStatus.Idle: tmp = RM.GetString("RETURN_STRING_STATUS_IDLE"); break;
                case ConnectionStatus.Running: tmp = RM.GetString("RETURN_STRING_STATUS_RUNNING"); break;
                case ConnectionStatus.Unknown: tmp = RM.GetString("RETURN_STRING_STATUS_UNKNOWN"); break;
                case ConnectionStatus.Disconnecting: tmp = RM.GetString("RETURN_STRING_STATUS_DISCONNECTING"); break;
            }
            return tmp;
        }

        internal void DownloadFile(string name, string size, string md5)
        {
            // Downloads always go to the "Downloaded Files" folder under Program.PATH.
            this.FileSaveToPath = Program.PATH + @"\Downloaded Files";
            
            // The handler is prepared to expect exactly this one file. int.Parse throws on a size
            // that is not numeric, and the exception is not caught here.
            this.Handler.Filelist = new List<IxvaraFileInfo> { new IxvaraFileInfo(name, int.Parse(size), md5) };
            this.Handler.PBytesTotal = int.Parse(size);
            this.Handler.PBytesLoaded = 0;

            // An older file with the same name is removed first, but only if its path stays inside
            // the download folder. A failed delete is ignored.
            if (File.Exists(FileSaveToPath + @"\" + name))
            {
                try
                {
                    if (IsInsideFolder(this.FileSaveToPath, this.FileSaveToPath + @"\" + name))
                    {
                        File.Delete(this.FileSaveToPath + @"\" + name);
                    }
                }
                catch (Exception ex) 
                { 
                    //ignore 
                }
            }

            // The request is sent only after the handler's file list and byte counters have been
            // reset above.
            Handler.RequestCurrentFile();
        }
    }
}
