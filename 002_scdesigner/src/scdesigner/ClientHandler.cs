/*
 * Handles one device connection and its file transfers. Process reads the bytes already pending
 * and appends them as text to sb. Once a complete "[MSG(" … "MSG]" frame is present,
 * ProcessDataReceived cuts the frames out and dispatches them by type, leaving the remaining bytes
 * as file data. While a file is current, those bytes go to the open output stream, and byte
 * counters drive progress on the manager form or the main window. When a file's size is reached,
 * its stream is closed and it is removed from Filelist; CheckFilelist then requests the next file
 * or calls EndTransfer. Any failure in the Send overloads calls Stop.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.IO;	// für Dateioperationen
using System.Windows.Forms;


namespace scdesigner
{
	/// <summary> 
	///  Behandelt die Verbindung, Datenempfang, und Datenübertragung vom Client zum Server 
	/// </summary> 
	public class ClientHandler
	{ 
		public Socket ClientSocket;
		bool ContinueProcess;
		private byte[] bytes = new byte[1024]; 
		/// <summary>
		/// Text received so far that has not yet formed a complete frame; it carries partial frames
		/// across Process calls.
		/// </summary>
		private string sb = "";
		private string data, data2;
		SCNetworkMessage msg;
		public SCTouchControl parent;
		int BytesRead;
		public SCFileInfo[] Filelist;
		SCFileInfo CurrentFile = null;

		/// <summary>
		/// Per-file byte counters; fBytesTotal is taken from the file's FileSize in
		/// BeginFileTransfer.
		/// </summary>
		double fBytesLoaded=0;
		double fBytesTotal=0;
		/// <summary>
		/// Whole-transfer counters, public and not reset by EndTransfer; Process only adds to
		/// pBytesLoaded.
		/// </summary>
		public double pBytesLoaded=0;
		public double pBytesTotal=0;
		Stream BinaryOut;
		/// <summary>
		/// Last reported percentages, clamped to at most 100.
		/// </summary>
		private int ProgressAll;
		private int ProgressFile;

		#region Standardkonstruktoren
		public ClientHandler(Socket ClientSocket, SCTouchControl parent) 
		{
			this.parent = parent;
			this.ClientSocket = ClientSocket;
			ContinueProcess = true; 
		}
		#endregion
		
		/// <summary>
		/// Stops the handler of every other entry in SCDesigner.TouchControls that has the same
		/// non-null Name and IP as Touch2Check. Among entries with that name and address, only
		/// Touch2Check's handler keeps running.
		/// </summary>
		public void CheckForInvalidTouchControls(SCTouchControl Touch2Check)
		{
			for(int c=0; c<SCDesigner.TouchControls.Length; c++)
			{
				if(!Touch2Check.Equals(SCDesigner.TouchControls[c]))
				{
					if(SCDesigner.TouchControls[c].Name != null && SCDesigner.TouchControls[c].Name.Equals(Touch2Check.Name) &&
						SCDesigner.TouchControls[c].IP != null && SCDesigner.TouchControls[c].IP.Equals(Touch2Check.IP))
					{
						SCDesigner.TouchControls[c].Handler.Stop();
					}
				}
			}
		}

		/// <summary>
		/// Behandelt eingehende Nachrichten
		/// </summary>
		public void Process()
		{
			if(ClientSocket.Connected)
			{
				try
				{ 
					// The buffer is sized to the bytes already pending, so one call reads only
					// what has arrived.
					bytes = new byte[ClientSocket.Available]; 
					BytesRead = ClientSocket.Receive(bytes, 0, bytes.Length, SocketFlags.None); 
					
					if(BytesRead > 0)
					{
						sb = sb + Encoding.Default.GetString(bytes, 0, BytesRead);

						// Frames are handled only when a start marker comes before an end marker;
						// otherwise the text keeps accumulating in sb.
						if(sb.IndexOf("[MSG(") > -1 && sb.IndexOf("MSG]") > -1 && sb.IndexOf("[MSG(") < sb.IndexOf("MSG]"))
						{
							ProcessDataReceived();
						}

						// Falls derzeit noch eine Datei übertragen wird, diese speichern!
						if(bytes.Length > 0 && CurrentFile != null)
						{
							// Size is rounded up to whole KB, e.g. 1500 bytes gives 1500/1024 =
							// 1.46, shown as 2 KB.
							StatusText = "\"" + CurrentFile.FileName + "\" " + ((int)Math.Ceiling((double)(fBytesTotal/1024))) + " KB";

							if(BinaryOut != null)
							{
								BinaryOut.Write(bytes, 0, BytesRead);
							}

							fBytesLoaded = fBytesLoaded + BytesRead;
							pBytesLoaded = pBytesLoaded + BytesRead;

							// Example: 300 of 1200 bytes gives 25. Counted bytes can pass the
							// total, hence the clamps to 100 below.
							int ProgressAll = (int)Math.Round(pBytesLoaded/pBytesTotal*100);
							int ProgressFile = (int)Math.Round(fBytesLoaded/fBytesTotal*100);

							if(ProgressAll <= 100)
							{
								this.ProgressAll = ProgressAll;
							}
							else
							{
								this.ProgressAll = 100;
							}

							if(ProgressFile <= 100)
							{
								this.ProgressFile = ProgressFile;
							}
							else
							{
								this.ProgressFile = 100;
							}

							// Progress goes to the manager form when it is visible, otherwise to
							// the main window; Invoke runs the update on that control's UI thread.
							if(TouchControlManager.Visible)
							{
								TouchControlManager.innerProgress = this.ProgressAll;
								TouchControlManager.Invoke(new EventHandler(TouchControlManager.SetProgress));
							}
							else
							{
								SCDesigner.App.Invoke(SCDesigner.App.UpdateProgressDelegate, new object[]{this.ProgressAll});
							}
							
							// When the file's expected size is reached and a stream was open, it
							// is closed, the file leaves Filelist and the next file is requested.
							// With no open stream, the current file is requested again.
							if(fBytesLoaded>=fBytesTotal)
							{
								bool flushed=false;
								if(BinaryOut!=null)
								{
									BinaryOut.Flush();
									BinaryOut.Close();
									BinaryOut = null;

									flushed = true;
									Filelist = (SCFileInfo[])SCDesigner.remove(Filelist, CurrentFile);
									CheckFilelist();
								}
							
								if(!flushed)
								{
									RequestCurrentFile();
								}
							}

							// sb also received the file bytes as text; clearing it keeps file
							// content out of later frame searches.
							sb = "";
						}
					}
				} 
				catch (SocketException)
				{
				}
			}
		}

		/// <summary>
		/// Goes through the filelist, and requests for more files, or ends the transfer
		/// </summary>
		public void CheckFilelist()
		{
			// Filelist must be set before this is called.
			if(Filelist.Length > 0)
			{
				RequestCurrentFile();
			}
			else
			{
				EndTransfer();
			}
		}
		
		/// <summary>
		/// Requests the current file to transmit
		/// </summary>
		public void RequestCurrentFile()
		{
			try
			{
				if(Filelist.Length > 0)
				{
					// The head of the list is always the current file; it is removed only after it
					// has been fully received.
					CurrentFile = Filelist[0];
					// The output file is opened before the request is sent, so a stream exists
					// when the first data arrives.
					BeginFileTransfer(CurrentFile);
					SCNetworkMessage msg = new SCNetworkMessage(new string[]{Filelist[0].FileName}, NetworkMessageFlag.FileTransferStart);
					Send(msg);
					msg = null;
				}	
			}
			catch(Exception e)
			{
				// Any failure here, including a rejected file name from ResolvePathInFolder, is
				// shown to the user and ends the connection.
				MessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				Stop();
			}
		}
		
		/// <summary>
		/// Prepares the output file for the next file to be transfered
		/// </summary>
		public void BeginFileTransfer(SCFileInfo file)
		{
			fBytesLoaded = 0;
			fBytesTotal = file.FileSize;

			try
			{
				// Errors creating the folder are ignored; File.Open below then raises them.
				Directory.CreateDirectory(Directory.GetParent(ResolvePathInFolder(parent.FileSaveToPath, file.FileName)).FullName);
			}
			catch(Exception)
			{
			}

			// FileMode.Create overwrites an existing file of the same name.
			BinaryOut = File.Open(ResolvePathInFolder(parent.FileSaveToPath, file.FileName), FileMode.Create);
		}

		/// <summary>
		/// Combines folder and file name and makes sure the result lies within the folder
		/// </summary>
		private static string ResolvePathInFolder(string folder, string fileName)
		{
			// The trailing separator stops a sibling folder whose name starts with the same text
			// from matching. Example: folder "C:\Save" with name "..\x.txt" resolves to
			// "C:\x.txt", which does not start with "C:\Save\" and is rejected. A name that
			// resolves to the folder itself fails the length test.
			string root = Path.GetFullPath(folder + "\\");
			string target = Path.GetFullPath(folder + "\\" + fileName);
			if(!target.StartsWith(root, StringComparison.OrdinalIgnoreCase) || target.Length == root.Length)
			{
				throw new IOException("Invalid file name: " + fileName);
			}
			return target;
		}

		/// <summary>
		/// Performs end tasks after project transfer
		/// </summary>
		public void EndTransfer()
		{
			// Resets the per-file state, closes any stream, tells the device the transfer ended,
			// resets the bar to 0 and clears the status.
			fBytesLoaded = 0;
			fBytesTotal = 0;

			ProgressAll = 0;
			ProgressFile = 0;

			if(BinaryOut != null)
			{
				BinaryOut.Close();
			}
			BinaryOut = null;
			CurrentFile = null;

			SCNetworkMessage msg = new SCNetworkMessage(new string[]{}, NetworkMessageFlag.TransferEnd);
			Send(msg);
			msg = null;

			if(TouchControlManager.Visible)
			{
				TouchControlManager.innerProgress = ProgressAll;
				TouchControlManager.Invoke(new EventHandler(TouchControlManager.SetProgress));
			}
			else
			{
				SCDesigner.App.Invoke(SCDesigner.App.UpdateProgressDelegate, new object[]{ProgressAll});
			}

			StatusText = "";

			if(Directory.Exists(parent.FileSaveToPath))
			{
				// Opens the save folder in the shell once all files have arrived. Where no program
				// shows folders the files stay saved all the same.
				try
				{
					System.Diagnostics.Process.Start(parent.FileSaveToPath);
				}
				catch(System.ComponentModel.Win32Exception)
				{
				}
			}
		}

		/// <summary>
		/// Sets the StatusText (StatusBar) of the ClientHandler-TouchControlManager
		/// </summary>
		public string StatusText
		{
			// Stores the text in the manager's innerStatus, then updates either the visible
			// manager form or the main window's status.
			set
			{
				TouchControlManager.innerStatus = value;
				if(TouchControlManager.Visible)
				{
					TouchControlManager.Invoke(new EventHandler(TouchControlManager.SetStatus));
				}
				else
				{
					SCDesigner.App.Invoke(SCDesigner.App.UpdateStatusDelegate, new object[]{TouchControlManager.innerStatus});
				}
			}
		}

		/// <summary>
		/// Testet ob eine Verbindung noch aufrecht ist
		/// </summary>
		public bool Test()
		{
			// Sends a zero-byte packet in non-blocking mode; a failed send means the connection is
			// gone, so Stop is called. The finally block restores the blocking mode inside its own
			// try, because Stop may already have closed the socket.
			bool blocking = ClientSocket.Blocking;
			try
			{
				byte[] tmp = new byte[1];
				ClientSocket.Blocking = false;
				ClientSocket.Send(tmp, 0, SocketFlags.None);
				return true;
			}
			catch(Exception)
			{
				Stop();
			}
			finally
			{
				try
				{
					ClientSocket.Blocking = blocking;
				}
				catch(Exception)
				{
				}
			}
			return false;
		}

		private void ProcessDataReceived()
		{
			if(parent != null)
			{
				// The received bytes with one character per byte: the frames are cut out of them
				// as well, so the bytes left (file data) stay as they came.
				Encoding latin1 = Encoding.GetEncoding("iso-8859-1");
				// ISO-8859-1 maps every byte to one char and back unchanged, so rest can later be
				// turned back into the exact bytes.
				string rest = latin1.GetString(bytes, 0, BytesRead);
				// Takes frames from sb one at a time. A start marker without an end marker breaks
				// out, leaving the partial frame in sb for a later Process call.
				while(sb.Length > 0 && sb.IndexOf("[MSG(") > -1)
				{
					data = sb;
					
					int start = data.IndexOf("[MSG(");
					int end = data.IndexOf("MSG]", start);

					if(end < 0)
					{
						break;
					}

					// end+4 includes the four-character end marker; e.g. start 0 and end 20 give a
					// 24-character frame.
					data2 = data.Substring(start, end+4-start);

					// Replace removes every occurrence of this frame's text, not only the first.
					data = data.Replace(data2, "");
					// The frame is re-encoded with the Default encoding and read as Latin-1, so it
					// matches how the same bytes appear in rest.
					rest = rest.Replace(latin1.GetString(Encoding.Default.GetBytes(data2)), "");

					sb = data;

					// NEUE NACHRICHT erstellen
					msg = new SCNetworkMessage(data2);

					switch(msg.Type)
					{
						case NetworkMessageFlag.Status:
							// Status needs at least nine fields. Fields ten to twelve are
							// optional; when missing, StartupProject becomes null and
							// UnlockKeyJukebox becomes "".
							if(msg.Body.Length >= 9)
							{
								parent.IP = msg.Body[0];
								parent.Name = msg.Body[1];
								parent.Port = int.Parse(msg.Body[2]);
								parent.Status = int.Parse(msg.Body[3]);
								parent.DisplayVersion = msg.Body[4];
								parent.UpdateProjectList(msg.Body[5]);
								parent.Project = msg.Body[6];
								parent.DeviceID = msg.Body[7];
								parent.UnlockKey = msg.Body[8];

								if(msg.Body.Length >= 10)
								{
									parent.Version = int.Parse(msg.Body[9]);
								}
								if(msg.Body.Length >= 11)
								{
									parent.StartupProject = msg.Body[10];
								}
								else
								{
									parent.StartupProject = null;
								}
								if(msg.Body.Length >= 12)
								{
									parent.UnlockKeyJukebox = msg.Body[11];
								}
								else
								{
									parent.UnlockKeyJukebox = "";
								}

								// Runs after Name and IP are updated, so other entries for the
								// same device are stopped.
								CheckForInvalidTouchControls(parent);
							}
							break;
						case NetworkMessageFlag.ProjectTransferStart:
							parent.ProjectTransfer();
							break;
						case NetworkMessageFlag.FileTransferStart:
							// The device asks for one file by name; parent.SendFile handles it.
							if(msg.Body.Length==1)
							{
								parent.SendFile(msg.Body[0]);
							}
							break;
						case NetworkMessageFlag.TransferEnd:
							parent.EndProjectTransfer();
							break;
						case NetworkMessageFlag.Quit:
							Stop();
							break;
						case NetworkMessageFlag.ErrorReport:
							// A single-field error report is shown as status text.
							if(msg.Body.Length == 1)
							{
								if(TouchControlManager.Visible)
								{
									TouchControlManager.innerStatus = msg.Body[0];
									TouchControlManager.Invoke(new EventHandler(TouchControlManager.SetStatus));
								}
								else
								{
									SCDesigner.App.Invoke(SCDesigner.App.UpdateStatusDelegate, new object[]{msg.Body[0]});
								}
							}
							break;
						case NetworkMessageFlag.DeviceFileList:
							if(msg.Body.Length>0)
							{
								parent.DeviceFiles = SCFileInfo.FromStringArray(msg.Body);
								if(TouchControlManager.Visible)
								{
									TouchControlManager.innerStatus = msg.Body[0];
									TouchControlManager.Invoke((EventHandler)(new EventHandler(TouchControlManager.UpdateDeviceFileList)));
								}
							}
							break;
						// These types are accepted and ignored.
						case NetworkMessageFlag.FileTransferEnd:
							break;
						case NetworkMessageFlag.ProjectFilelist:
							break;
						case NetworkMessageFlag.ControlProjectRun:
							break;
						case NetworkMessageFlag.ControlProjectEnd:
							break;
						case NetworkMessageFlag.RequestStatus:
							break;

						default:
							break;
					}
				}

				// The bytes left become the data that Process writes to the open file.
				bytes = latin1.GetBytes(rest);
				BytesRead = bytes.Length;
			}
		}

		/// <summary>
		/// Shorthand for the shared manager form, which every UI update here goes through.
		/// </summary>
		SCTouchControlManager TouchControlManager
		{
			get
			{
				return SCDesigner.TouchControlManager;
			}
		}


		#region clientseitige Befehle
		/// <summary>
		/// Schließt die Verbindung zum Client
		/// </summary>
		public void Stop()
		{
			// Clears ContinueProcess, which Alive reports, then closes the socket and any output
			// file. Errors while closing are ignored.
			try
			{
				ContinueProcess = false;

				if(ClientSocket!=null)
				{
					ClientSocket.Blocking = false;
					ClientSocket.Close();
				}

				if(BinaryOut!=null)
				{
					BinaryOut.Close();
					BinaryOut = null;
				}
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Reads as false when there is no socket; setting it without a socket does nothing.
		/// </summary>
		public bool Blocking 
		{
			get
			{
				if(ClientSocket==null)
				{
					return false;
				}
				else
				{
					return ClientSocket.Blocking;
				}
			}
			set
			{
				if(ClientSocket!=null)
				{
					ClientSocket.Blocking = value;
				}
			}
		}

		/// <summary>
		/// Byte-Array an den Client senden
		/// </summary>
		public void Send(byte[] byteData)
		{
			// A missing socket or any send error stops the connection; callers are not told the
			// data was not sent.
			try
			{
				if(ClientSocket!=null)
				{
					ClientSocket.Send(byteData, 0, byteData.Length, SocketFlags.None);
				}
				else
				{
					Stop();
				}
			}
			catch(Exception)
			{
				Stop();
			}

		}

		/// <summary>
		/// Byte-Array an den Client senden
		/// </summary>
		public void Send(byte[] byteData, int start, int length)
		{
			try
			{
				if(ClientSocket!=null)
				{
					ClientSocket.Send(byteData, start, length, SocketFlags.None);
				}
				else
				{
					Stop();
				}
			}
			catch(Exception)
			{
				Stop();
			}

		}
	
		public void Send(SCNetworkMessage msg)
		{
			Send(msg.GetBytes());
		}
		#endregion

		
		
		/// <summary>
		/// False once Stop has run.
		/// </summary>
		public bool Alive 
		{ 
			get 
			{ 
				return ContinueProcess; 
			} 
		} 
	} 
}
