/*
 * Represents one remote touch device reached through a ClientHandler: it holds the device's
 * reported name, project, address, status and version, and sends control messages through the
 * handler. Transfers follow a fixed sequence. BeginProjectTransfer or BeginUpdate records the
 * source folder in Path2LoadFrom and sends a start message. ProjectTransfer then sends
 * name/size/MD5 entries for the folder's files, SendFile streams a named file from that folder in
 * 512000-byte chunks, and EndProjectTransfer clears the folder and sends the end message. Progress
 * and status text go to the TouchControlManager window when it is visible, otherwise to the main
 * application through its delegates.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace scdesigner
{
	public class SCTouchControl
	{
		/// <summary>
		/// Status codes 101 to 106, turned into localized text by status2String; any other value
		/// gives an empty string there.
		/// </summary>
		public const int STATUS_INITIALIZING = 101;
		public const int STATUS_LOADING = 102;
		public const int STATUS_IDLE = 103;
		public const int STATUS_RUNNING = 104;
		public const int STATUS_UNKNOWN = 105;
		public const int STATUS_DISCONNECTING = 106;

		public ClientHandler Handler;
		public string Name;
		public string Project;
		public string IP;
		public int Port;
		public int Status;
		public string DisplayVersion;
		public int Version;
		public string DeviceID;
		public string UnlockKey;
		public string UnlockKeyJukebox;
		public string StartupProject;
		/// <summary>
		/// Starts empty so GetAllProjectNames and the list views work before the first project list
		/// arrives; UpdateProjectList replaces the whole array.
		/// </summary>
		public ListViewItem[] AvailableProjects = new ListViewItem[] { };
		public SCFileInfo[] DeviceFiles;
		/// <summary>
		/// Folder that ProjectTransfer and SendFile read from; set by BeginUpdate or
		/// BeginProjectTransfer and nulled by EndProjectTransfer, after which SendFile rejects
		/// every name.
		/// </summary>
		private string Path2LoadFrom;
		/// <summary>
		/// Set to true by UpdateProjectList when the project list changes; nothing in this class
		/// sets it back to false.
		/// </summary>
		public bool Invalidated = false;
		public string LicenseName = "Demo";
		/// <summary>
		/// One item reused by the ListViewItem conversion, so the reverse conversion can find this
		/// device by comparing against it.
		/// </summary>
		private ListViewItem ListViewItem = new ListViewItem("");
		private string[] Files;
		private string[] Filelist;
		private Stream tmp_stream;
		private long filesize;
		/// <summary>
		/// Normalized project list from the previous UpdateProjectList call, used only to detect a
		/// change.
		/// </summary>
		string LastProjectList = "";
		public string FileSaveToPath = "";
		SCNetworkMessage msg_begin;
		SCNetworkMessage msg_end;
		SCNetworkMessage msg_filelist;
		SCNetworkMessage msg_run;
		/// <summary>
		/// Stream of the file currently being sent; a field so SendFile's finally block can close
		/// it.
		/// </summary>
		Stream s;
		long avail;
		int written;
		byte[] data;
		int len;
		string[] projects;
		string ret;

		public SCTouchControl(ClientHandler handler)
		{
			this.Handler = handler;
			this.IP = "Pending";
		}

		/// <summary>
		/// Joins each item's Text with a trailing space, e.g. two projects A and B give "A B "; an
		/// empty list gives "".
		/// </summary>
		public string GetAllProjectNames()
		{
			ret = "";
			for (int i = 0; i < AvailableProjects.Length; i++)
			{
				ret += AvailableProjects[i].Text + " ";
			}
			return ret;
		}

		public void RunProject(string name)
		{
			// The local status switches to running before the message is sent, without waiting for
			// any reply.
			Status = SCTouchControl.STATUS_RUNNING;
			msg_run = new SCNetworkMessage(new string[] { name }, NetworkMessageFlag.ControlProjectRun);
			Handler.Send(msg_run);
		}

		public void EndProject()
		{
			msg_end = new SCNetworkMessage(new string[] { }, NetworkMessageFlag.ControlProjectEnd);
			Handler.Send(msg_end);
		}

		internal void DeleteProject(string project)
		{
			msg_end = new SCNetworkMessage(new string[] { project }, NetworkMessageFlag.DeleteProject);
			Handler.Send(msg_end);
		}
			
		/// <summary>
		/// Unlike the other senders here, this one checks Handler.Alive and silently drops the
		/// message when it is false.
		/// </summary>
		public void Send(SCNetworkMessage msg)
		{
			if (Handler.Alive)
			{
				Handler.Send(msg);
			}
		}

		public void UpdateProjectList(string src)
		{
			AvailableProjects = new ListViewItem[] { };
			// A string made of two identical halves is cut to one half, e.g. "a|1|a|1|" (length 8)
			// becomes "a|1|"; strings of length 2 or less are left alone.
			if (src.Length > 2 && src.Substring(0, src.Length / 2).Equals(src.Substring(src.Length / 2)))
			{ src = src.Substring(0, src.Length / 2); }
			// Entries alternate as name and second column: "a|1|" splits to ["a","1",""], the loop
			// runs only for i = 0 and adds one item (a, 1); a trailing unpaired element is
			// ignored.
			projects = src.Split(new char[] { '|' });
			for (int i = 0; i < projects.Length - 1; i += 2)
			{
				AvailableProjects = SCDesigner.add(AvailableProjects, new ListViewItem(new string[] { projects[i], projects[i + 1] }, 44));
			}
			// The comparison uses the normalized string, so a doubled copy of the same list does
			// not mark the list as changed.
			if (!src.Equals(LastProjectList))
			{
				Invalidated = true;
			}
			LastProjectList = src;
		}


	
		#region Communication
		private SCTouchControlManager TouchControlManager { get { return SCDesigner.TouchControlManager; } }

		public void BeginUpdate(string UpdateFile)
		{
			// Resets status text and progress to 0, showing them in the manager window if visible,
			// otherwise in the main application.
			TouchControlManager.innerStatus = SCDesigner.RM.GetString("WAIT_FOR_DEVICE");
			TouchControlManager.innerProgress = 0;
			if (TouchControlManager.Visible)
			{
				TouchControlManager.Invoke(new EventHandler(TouchControlManager.SetStatus));
				TouchControlManager.Invoke(new EventHandler(TouchControlManager.SetProgress));
			}
			else
			{
				SCDesigner.App.Invoke(SCDesigner.App.UpdateProgressDelegate, new object[] { TouchControlManager.innerProgress });
				SCDesigner.App.Invoke(SCDesigner.App.UpdateStatusDelegate, new object[] { TouchControlManager.innerStatus });
			}
		
			// The update file's folder becomes the source for later SendFile calls, so the device
			// can ask for files by name relative to it.
			Path2LoadFrom = Directory.GetParent(UpdateFile).FullName;
			Status = SCTouchControl.STATUS_LOADING;

			try
			{
				using (FileStream fs = System.IO.File.Open(UpdateFile, FileMode.Open))
				{
					string Filename = Path.GetFileName(UpdateFile);
					long FileSize = fs.Length;
					byte[] buffered_file = new byte[fs.Length];
					// The whole file is read into memory in a single Read call to compute its MD5.
					fs.Read(buffered_file, 0, (int)fs.Length);
					string FileMD5 = this.ByteArray2String(MD5.Create().ComputeHash(buffered_file));
					buffered_file = null;

					// The start message carries the file name, the size as decimal text and the
					// hash in ByteArray2String's form.
					msg_begin = new SCNetworkMessage(new string[] { Filename, "" + FileSize, FileMD5 }, NetworkMessageFlag.UpdateStart);
					Handler.Send(msg_begin);
				}
			}
			catch (Exception)
			{
				// Any exception from opening, reading or sending ends here; Status has already
				// been set to LOADING and is not reset.
				MessageBox.Show(SCDesigner.RM.GetString("UPDATE_ERROR"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public void BeginProjectTransfer(SCProject project, string path)
		{
			TouchControlManager.innerStatus = SCDesigner.RM.GetString("WAIT_FOR_DEVICE");
			TouchControlManager.innerProgress = 0;
			if (TouchControlManager.Visible)
			{
				TouchControlManager.Invoke(new EventHandler(TouchControlManager.SetStatus));
				TouchControlManager.Invoke(new EventHandler(TouchControlManager.SetProgress));
			}
			else
			{
				SCDesigner.App.Invoke(SCDesigner.App.UpdateStatusDelegate, new object[] { TouchControlManager.innerStatus });
				SCDesigner.App.Invoke(SCDesigner.App.UpdateProgressDelegate, new object[] { TouchControlManager.innerProgress });
			}
			// Passes false, false, false to the button-update delegate for the transfer;
			// EndProjectTransfer passes true, true, false.
			SCDesigner.App.Invoke(SCDesigner.App.UpdateNetworkServerControlButtonsDelegate, new object[] { false, false, false });

			Path2LoadFrom = path;
			Status = SCTouchControl.STATUS_LOADING;

			// Only the project's name is sent; the files come from the path argument, not from the
			// project object.
			msg_begin = new SCNetworkMessage(new string[] { project.Name }, NetworkMessageFlag.ProjectTransferStart);
			Handler.Send(msg_begin);
		}

		public void EndProjectTransfer()
		{
			// Nulling the folder makes every later SendFile call fail its folder check until a new
			// transfer begins.
			Path2LoadFrom = null;
			msg_begin = new SCNetworkMessage(new string[] { }, NetworkMessageFlag.TransferEnd);
			Handler.Send(msg_begin);
			SCTouchControlManager.LogItems = SCDesigner.add(SCTouchControlManager.LogItems, new ListViewItem(new string[] { DateTime.Now.ToLongTimeString(), "Übertragung abgeschlossen: " + IP }, 24));
			if (TouchControlManager.Visible)
			{
				TouchControlManager.innerProgress = 0;
				TouchControlManager.Invoke(new EventHandler(TouchControlManager.SetProgress));
			}
			else
			{
				SCDesigner.App.Invoke(SCDesigner.App.UpdateProgressDelegate, new object[] { 0 });
			}
			SCDesigner.App.Invoke(SCDesigner.App.UpdateNetworkServerControlButtonsDelegate, new object[] { true, true, false });
		}

		public void ProjectTransfer()
		{
			SCTouchControlManager.LogItems = SCDesigner.add(SCTouchControlManager.LogItems, new ListViewItem(new string[] { DateTime.Now.ToLongTimeString(), "Übertrage: " + IP + "->Dateiliste" }, 42));
			// Prefers .tar files; the .xml files are listed only when the folder holds no .tar
			// file.
			Files = Directory.GetFiles(Path2LoadFrom, "*.tar");
			if (Files.Length == 0)
			{ Files = Directory.GetFiles(Path2LoadFrom, "*.xml"); }

			// Three entries per file, in the order name, size, MD5; e.g. two files give six
			// entries.
			Filelist = new string[Files.Length * 3];
			filesize = 0;
			int k = 0;
			int i;
			byte[] buffered_file;
			for (i = 0; i < Files.Length; i++)
			{
				tmp_stream = System.IO.File.Open(Files[i], FileMode.Open);
				// Overwritten for each file, so after the loop it holds only the last file's size.
				filesize = tmp_stream.Length;
				// Only the file's own name goes in the list, so "C:\p\a.tar" becomes "a.tar".
				Filelist[k] = Path.GetFileName(Files[i]);
				Filelist[k + 1] = "" + filesize;
				buffered_file = new byte[tmp_stream.Length];
				tmp_stream.Read(buffered_file, 0, (int)tmp_stream.Length);
				Filelist[k + 2] = ByteArray2String(MD5.Create().ComputeHash(buffered_file)) + "";
				tmp_stream.Close();
				k += 3;
			}
			msg_filelist = new SCNetworkMessage(Filelist, NetworkMessageFlag.ProjectFilelist);
			Handler.Send(msg_filelist);
		}

		/// <summary>
		/// Resolves folder plus "\" and folder plus "\" plus name to full paths and accepts the
		/// name only if the result starts with the base path (ignoring case) and is longer. For
		/// example, with folder C:\p, "a.tar" gives C:\p\a.tar and passes, "..\b" gives C:\b and
		/// fails, and "." gives the base path itself and fails. Any exception, such as from an
		/// invalid path character, returns false.
		/// </summary>
		private static bool IsInsideFolder(string folder, string name)
		{
			try
			{
				string basePath = Path.GetFullPath(folder + @"\");
				// A trailing separator keeps C:\p from matching a sibling such as C:\pq\x.
				if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString())) { basePath += Path.DirectorySeparatorChar; }
				string fullPath = Path.GetFullPath(folder + @"\" + name);
				return fullPath.Length > basePath.Length && fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Appends each byte's decimal value with no separator, e.g. {1, 255} gives "1255".
		/// </summary>
		private string ByteArray2String(byte[] src)
		{
			string toReturn = "";
			for (int i = 0; i < src.Length; i++)
			{
				toReturn += src[i];
			}
			return toReturn;
		}

		public void SendFile(string name)
		{
			try
			{
				try
				{
					SCTouchControlManager.LogItems = SCDesigner.add(SCTouchControlManager.LogItems, new ListViewItem(new string[] { DateTime.Now.ToLongTimeString(), "Übertrage: " + IP + "->" + name }, 40));
					// A rejected or missing folder or name becomes an exception, so it is reported
					// by the same message box as read or send errors.
					if (string.IsNullOrEmpty(Path2LoadFrom) || !IsInsideFolder(Path2LoadFrom, name))
					{
						throw new UnauthorizedAccessException(name);
					}
					s = System.IO.File.Open(Path2LoadFrom + @"\" + name, FileMode.Open);
					avail = s.Length;
					written = 0;
					int progress;
					int progress_percent;
					len = 0;

					TouchControlManager.innerStatus = SCDesigner.RM.GetString("TRANSFERING") + " " + Math.Round(((double)s.Length) / 1024) + "KB";
					if (TouchControlManager.Visible)
					{
						TouchControlManager.Invoke(new EventHandler(TouchControlManager.SetStatus));
					}
					else
					{
						SCDesigner.App.Invoke(SCDesigner.App.UpdateStatusDelegate, new object[] { TouchControlManager.innerStatus });
					}

					data = new byte[512000];
					// The socket's send buffer is set to the chunk size so each Send call can hand
					// over a whole chunk.
					Handler.ClientSocket.SendBufferSize = data.Length;

					// Progress is rounded and capped at 100; e.g. a 1,024,000-byte file reports 50
					// after the first 512000-byte chunk and 100 after the second.
					while (written < avail)
					{
						len = s.Read(data, 0, data.Length);
						Handler.Send(data, 0, len);
						written += len;
						progress = (int)Math.Round(((1.0 * written) / avail) * 100.0);
						progress_percent = 0;
						if (progress <= 100) { progress_percent = progress; } else { progress_percent = 100; }
						if (TouchControlManager.Visible)
						{
							TouchControlManager.innerProgress = progress_percent;
							TouchControlManager.Invoke(new EventHandler(TouchControlManager.SetProgress));
						}
						else
						{
							SCDesigner.App.Invoke(SCDesigner.App.UpdateProgressDelegate, new object[] { progress_percent });
						}
					}

					// Clears the status text once the last chunk is sent.
					TouchControlManager.innerStatus = "";
					if (TouchControlManager.Visible)
					{
						TouchControlManager.Invoke(new EventHandler(TouchControlManager.SetStatus));
					}
					else
					{
						SCDesigner.App.Invoke(SCDesigner.App.UpdateStatusDelegate, new object[] { TouchControlManager.innerStatus });
					}

				}
				catch (Exception e)
				{
					MessageBox.Show(SCDesigner.RM.GetString("ERROR_SENDFILE") + "\r\n" + e.Message,
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
			}
			finally
			{
				// Closes the stream whether the send finished or the error was shown.
				if (s != null)
				{
					s.Close();
				}
			}
		}

		/// <summary>
		/// Rebuilds the subitems of the same reused item each time: Name, Project, IP, status text,
		/// DisplayVersion and Version, with null strings shown as "" (DisplayVersion excepted).
		/// </summary>
		public static explicit operator ListViewItem(SCTouchControl tc)
		{
			tc.ListViewItem.SubItems.Clear();
			tc.ListViewItem.Text = (tc.Name != null) ? tc.Name : "";
			tc.ListViewItem.SubItems.Add((tc.Project != null) ? tc.Project : "");
			tc.ListViewItem.SubItems.Add((tc.IP != null) ? tc.IP : "");
			tc.ListViewItem.SubItems.Add(status2String(tc.Status));
			tc.ListViewItem.SubItems.Add(tc.DisplayVersion);
			tc.ListViewItem.SubItems.Add("" + tc.Version);
			tc.ListViewItem.ImageIndex = 44;
			return tc.ListViewItem;
		}

		/// <summary>
		/// Linear search over SCDesigner.TouchControls, comparing each control's own reused item
		/// with Equals; returns null when no control matches.
		/// </summary>
		public static explicit operator SCTouchControl(ListViewItem list_item)
		{
			for (int i = 0; i < SCDesigner.TouchControls.Length; i++)
			{
				if (SCDesigner.TouchControls[i].ListViewItem.Equals(list_item))
				{
					return SCDesigner.TouchControls[i];
				}
			}
			return null;
		}

		#endregion Communication

		#region Status
		public static string status2String(int Status)
		{
			string toReturn = "";
			switch (Status)
			{
				case STATUS_INITIALIZING: toReturn = SCDesigner.RM.GetString("RETURN_STRING_STATUS_INITIALIZING"); break;
				case STATUS_LOADING: toReturn = SCDesigner.RM.GetString("RETURN_STRING_STATUS_LOADING"); break;
				case STATUS_IDLE: toReturn = SCDesigner.RM.GetString("RETURN_STRING_STATUS_IDLE"); break;
				case STATUS_RUNNING: toReturn = SCDesigner.RM.GetString("RETURN_STRING_STATUS_RUNNING"); break;
				case STATUS_UNKNOWN: toReturn = SCDesigner.RM.GetString("RETURN_STRING_STATUS_UNKNOWN"); break;
				case STATUS_DISCONNECTING: toReturn = SCDesigner.RM.GetString("RETURN_STRING_STATUS_DISCONNECTING"); break;
			}
			return toReturn;
		}
		#endregion Status

		/// <summary>
		/// Stages a single-file download into the downloads folder; a name resolving outside that
		/// folder returns right away, with the status text already changed.
		/// </summary>
		internal void DownloadFile(string name, string size, string md5)
		{
			Handler.StatusText = SCDesigner.RM.GetString("TRANSFER_START");
			FileSaveToPath = SCDesigner.PathDownloadedFiles;
			if (!IsInsideFolder(FileSaveToPath, name))
			{
				return;
			}

			// int.Parse throws on size text that is not an integer, before any file is touched.
			Handler.Filelist = new SCFileInfo[] { new SCFileInfo(name, int.Parse(size), md5) };
			Handler.pBytesTotal = int.Parse(size);
			Handler.pBytesLoaded = 0;

			// An existing file of that name is deleted first; a failed delete is ignored and the
			// request still goes out.
			if (File.Exists(FileSaveToPath + @"\" + name))
			{
				try { File.Delete(FileSaveToPath + @"\" + name); }
				catch (Exception) { ; }
			}
			Handler.RequestCurrentFile();
		}
	}
}
