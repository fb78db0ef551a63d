/*
 * Converts an in-memory designer project into a tree of nested object arrays held in an
 * SCProjectXML, serializes that with XmlSerializer, and copies the project's images and audio
 * files next to the XML file. WriteXML drives the whole save: CopyToSource fills ProjectXML from
 * Project and then writes the image and audio files. The per-kind converters (connections, timers,
 * pages, objects, events, parameters) each turn one type into a positional object array, so the
 * slot order is the file format. Images are pooled in ProjectImages by CheckInImage and referenced
 * by index, and they are only written to disk once every page and object has been converted. Any
 * file that can't be copied or saved is recorded in ErrorLog rather than stopping the save.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;
using ImageManipulation;
using System.Drawing.Imaging;

namespace scdesigner
{
	/// <summary>
	/// Single-use per save: CopyToSource rebuilds ProjectXML, ProjectImages and the progress
	/// counters at the start of each WriteXML call.
	/// </summary>
	public class SCProjectXMLWriter
	{
		public SCProject Project;
		/// <summary>
		/// Serializable mirror of Project, replaced on every WriteXML call by CopyToSource.
		/// </summary>
		public SCProjectXML ProjectXML;
		Stream  stream;
		XmlSerializer serializer;

		/// <summary>
		/// Pool of distinct images collected during conversion; an image's position here is the
		/// index stored in the XML and the order of the saved file names.
		/// </summary>
		Image[] ProjectImages;

		/// <summary>
		/// Progress counters for the page/object walk: objects_generated counts objects started so
		/// far, objects_to_generate is the project's total object count.
		/// </summary>
		int objects_generated;
		int objects_to_generate;

		/// <summary>
		/// Accumulates one two-line entry per image or audio file that could not be written; reset
		/// at the start of each WriteXML.
		/// </summary>
		public string ErrorLog;

		public SCProjectXMLWriter(SCProject Project)
		{
			this.Project = Project;
		}

		/// <summary>
		/// Returns true only if the whole conversion and serialization ran without throwing and the
		/// file exists afterwards. Image and audio copy failures are caught lower down, so they
		/// leave a true result and show up only in ErrorLog.
		/// </summary>
		public bool WriteXML(string FileName)
		{
			try
			{
				ErrorLog = "";
				// Conversion runs first so that the images and audio end up in the same directory
				// as the XML file that refers to them by name.
				CopyToSource(Directory.GetParent(FileName).FullName);
				serializer = new XmlSerializer(typeof(SCProjectXML));
				// FileMode.Create truncates an existing project file, so a failure during
				// Serialize can leave a partial file behind.
				stream = File.Open(FileName, FileMode.Create, FileAccess.Write);
				serializer.Serialize(stream, ProjectXML);
				return File.Exists(FileName);
			}
			catch (Exception e)
			{
				// Any exception from conversion, file access or serialization ends up here and is
				// reported only as false.
				return false;
			}
			finally
			{
				if (stream != null)
				{
					stream.Close();
				}
			}
		}
		private void CopyToSource(string directory)
		{
			ProjectXML =  new SCProjectXML();
			// The pool starts empty for each save; every CheckInImage call below appends to it or
			// reuses an entry.
			ProjectImages = new Image[0];
			ProjectXML.Active = Project.ActivePageIndex;
			ProjectXML.Name = Project.Name;
			// The live project is also stamped with the designer's current version values, not
			// just the XML copy.
			Project.DesignerVersionString               = SCDesigner.DesignerVersionString;
			Project.DesignerVersionNumber               = SCDesigner.DesignerVersionNumber;
			Project.EngineVersionNumber                 = SCDesigner.EngineVersionNumber;
			ProjectXML.DesignerVersionString			= SCDesigner.DesignerVersionString;
			ProjectXML.DesignerVersionNumber			= SCDesigner.EngineVersionNumber;
			ProjectXML.PageCount			= Project.PageCount;
			ProjectXML.ResolutionX			= Project.ResolutionX;
			ProjectXML.ResolutionY			= Project.ResolutionY;
			ProjectXML.Connections			= Connections2ObjectArray(Project.Connections);
			ProjectXML.Timers			    = Timers2ObjectArray(Project.Timers);
			ProjectXML.ScheduledOperations	= ScheduledOperations2ObjectArray(Project.ScheduledOperations);
			ProjectXML.SystemVariables		= SystemVariables2ObjectArray(Project.SystemVariables);
            // Ten fixed slots for list column widths: 0 to 7 from the playlist editor, 8 and 9
            // from the playback viewer. Slots whose window does not exist stay 0.
            ProjectXML.Widths = new int[10];
			if(Project.PlaylistEditor != null)
			{
                ProjectXML.Widths[0]			= Project.PlaylistEditor.columnHeader1.Width;
                ProjectXML.Widths[1]			= Project.PlaylistEditor.columnHeader2.Width;
                ProjectXML.Widths[2]			= Project.PlaylistEditor.columnHeader3.Width;
                ProjectXML.Widths[3]			= Project.PlaylistEditor.columnHeader4.Width;
                ProjectXML.Widths[4]			= Project.PlaylistEditor.columnHeader5.Width;
                ProjectXML.Widths[5]			= Project.PlaylistEditor.columnHeader6.Width;
                ProjectXML.Widths[6]			= Project.PlaylistEditor.columnHeader7.Width;
                ProjectXML.Widths[7]			= Project.PlaylistEditor.columnHeader8.Width;
            }
            if(Project.PlaybackViewer != null)
            {
                ProjectXML.Widths[8]			= Project.PlaybackViewer.columnHeader4.Width;
                ProjectXML.Widths[9]			= Project.PlaybackViewer.columnHeader5.Width;
            }
			ProjectXML.ShowCalendar			= Project.ShowCalendar;
			ProjectXML.ShowScheduledOperationsInCalendar = Project.ShowScheduledOperationsInCalendar;
			ProjectXML.ShowPlaylistEditor = Project.ShowPlaylistEditor;
			ProjectXML.WingsPlatinumConnectionIndex = Project.WingsPlatinumConnectionIndex;
			
			ProjectXML.ListBackground = Color2String(Project.ListBackground);
			ProjectXML.ListText = Color2String(Project.ListText);
			ProjectXML.ListTextInactive = Color2String(Project.ListTextInactive);
			ProjectXML.ListFontName = Project.ListFont.Name;
			ProjectXML.ListFontSize = Project.ListFont.Size;
			ProjectXML.ListFontStyle = (int)Project.ListFont.Style;
			
			ProjectXML.ShowPlaybackViewer = Project.ShowPlaybackViewer;
			ProjectXML.CalendarStartEndAction = (int) Project.CalendarStartEndAction;

			ProjectXML.CalendarTriggerStop = Project.CalendarTriggerStop;
			ProjectXML.WaitTimeBetweenTLs = Project.WaitTimeBetweenTLs;
			ProjectXML.AllowPlaybackViewerListNavigation = Project.AllowPlaybackViewerListNavigation;
			ProjectXML.CalendarTriggerStopDuration = Project.CalendarTriggerStopDuration;

			// A null renderer is written as null so the reader can tell it apart from an empty
			// array.
			if( Project.CalendarRenderer != null )
			{
				ProjectXML.CalendarRenderer = Project.CalendarRenderer.toObjectArray();
			}
			else
			{
				ProjectXML.CalendarRenderer = null;
			}
			
            // Counters are reset just before the page walk, because Objects2ObjectArray reads them
            // to report progress.
            objects_generated = 0;
            objects_to_generate = Project.ObjectCount;
			// Pages must be converted before SaveProjectImages, since page backgrounds and object
			// images are checked into ProjectImages during this call.
			ProjectXML.Pages			= Pages2ObjectArray(Project.Pages, directory);
			ProjectXML.StartPage		= Project.StartPage;
			ProjectXML.Events			= Events2ObjectArray(Project.events);
			ProjectXML.NoImageOperation = (int)Project.NoImageOperation;
			// A null default image is stored as -1; otherwise it is the pool index, which may
			// reuse an image already added by a page or object.
			ProjectXML.DefaultImageIndex	= CheckInImage(Project.DefaultImage);
			ProjectXML.MacroFunctions	= MacroFunctionsToObjectArray(Project.MacroFunctions);
            
			ProjectXML.MediaLogEnable	= Project.MediaLogEnable;
			ProjectXML.MediaLogFormat	= Project.MediaLogFormat;
			ProjectXML.JukeboxStartMarker = Project.JukeboxStartMarker;
			ProjectXML.PlaylistEndMacroFunction = Project.PlaylistEndMacroFunction;
			ProjectXML.JukeboxTimeout = Project.JukeboxTimeout; 
            
			// Runs last so that every index handed out by CheckInImage has a file written for it.
			SaveProjectImages(directory);
			SaveProjectAudio(directory);
		}
		/// <summary>
		/// Each macro function becomes a pair: slot 0 holds its enabled events, slot 1 its remote
		/// index.
		/// </summary>
		private object[] MacroFunctionsToObjectArray(SCMacroFunction[] func)
		{
			object[] b = new object[func.Length];
			for(int i = 0; i < b.Length; i++)
			{
				b[i] = new object[2];
				((object[])b[i])[0] = Events2ObjectArray(func[i].Events);
				((object[])b[i])[1] = func[i].RemoteIndex;
			}
			return b;
		}
		/// <summary>
		/// Each system variable becomes four slots: name, initial value, enabled events, interval.
		/// </summary>
		private object[] SystemVariables2ObjectArray(SCSystemVariable[] sCSystemVariables)
		{
			object[] result = new object[sCSystemVariables.Length];
			object[] resultarray = null;
			for(int i = 0; i < result.Length; i++)
			{
				resultarray = new object[4];
				resultarray[0] = sCSystemVariables[i].Name;
				resultarray[1] = sCSystemVariables[i].InitialValue;
				resultarray[2] = Events2ObjectArray(sCSystemVariables[i].Events);
				resultarray[3] = sCSystemVariables[i].Interval;
				result[i] = resultarray;
			}
			return result;
		}

		/// <summary>
		/// Each scheduled operation becomes ten slots: hours, minutes, seven day flags from Monday
		/// to Sunday, then its enabled events.
		/// </summary>
		private object[] ScheduledOperations2ObjectArray(SCScheduledOperation[] ScheduledOperations)
		{
			object[] result = new object[ScheduledOperations.Length];
			object[] resultarray = null;
			for(int i = 0; i < result.Length; i++)
			{
				resultarray = new object[10];
				resultarray[0] = ScheduledOperations[i].Hours; 
				resultarray[1] = ScheduledOperations[i].Minutes;
				resultarray[2] = ScheduledOperations[i].Monday;
				resultarray[3] = ScheduledOperations[i].Tuesday;
				resultarray[4] = ScheduledOperations[i].Wednesday;
				resultarray[5] = ScheduledOperations[i].Thursday;
				resultarray[6] = ScheduledOperations[i].Friday;
				resultarray[7] = ScheduledOperations[i].Saturday;
				resultarray[8] = ScheduledOperations[i].Sunday;
				resultarray[9] = Events2ObjectArray(ScheduledOperations[i].Events);
				result[i] = resultarray;
			}
			return result;

		}
		/// <summary>
		/// Each timer becomes a pair: interval, then its enabled events.
		/// </summary>
		private object[] Timers2ObjectArray(SCTimer[] Timers)
		{
			object[] result = new object[Timers.Length];
			object[] resultarray = null;
			for(int i = 0; i < result.Length; i++)
			{
				resultarray = new object[2];
				resultarray[0] = Timers[i].Interval;
				resultarray[1] = Events2ObjectArray(Timers[i].Events);
				result[i] = resultarray;
			}
			return result;
		}
		/// <summary>
		/// Entries line up with Project.Audio; a file that fails to copy leaves null in its slot.
		/// </summary>
		private void SaveProjectAudio(string directory)
		{
			ProjectXML.Audio = new object[Project.Audio.Length];
			for (int i = 0; i< (Project.Audio.Length); i++)
			{
				ProjectXML.Audio[i] = SaveAudio(directory, Project.Audio[i]);
			}
		}
		/// <summary>
		/// Copies the audio file into the target directory under the same file name and returns
		/// that bare name. Example: "C:\a\b.wav" has parent "C:\a" of length 4, so the copy goes to
		/// directory + "\b.wav" and "b.wav" is returned. Copy throws if the target already exists;
		/// that case is logged and null is returned.
		/// </summary>
		private object SaveAudio(string directory, string audiofilename)
		{
			try
			{
				File.Copy(audiofilename, directory + audiofilename.Substring(Directory.GetParent(audiofilename).FullName.Length));
				return audiofilename.Substring(Directory.GetParent(audiofilename).FullName.Length + 1);
			}
			catch (Exception e)
			{
				this.ErrorLog += SCDesigner.RM.GetString("ERROR_SAVE_FILE") +  ": " + audiofilename + "\r\n";
				this.ErrorLog += "   " + SCDesigner.RM.GetString("ERROR") + ": " + e.Message + "\r\n";
			}
			return null;
		}
		private void SaveProjectImages(string directory)
		{
			ProjectXML.ProjectImages = new Object[ProjectImages.Length];
			for (int i = 0; i< (ProjectImages.Length); i++)
			{
				ProjectXML.ProjectImages[i] = SaveImage(directory, ProjectImages[i]);
			}
		}
		/// <summary>
		/// Writes one pooled image to the first free file name I0, I1, and so on, and returns that
		/// bare name, or null when the image is null or saving fails. With CompressImages set the
		/// image is quantized and saved as GIF; otherwise it is saved as TIFF.
		/// </summary>
		private string SaveImage(string directory, Image img)
		{
			int filenumber = 0;
			try
			{
				if (img != null)
				{	
					if (Project.CompressImages)
					{
						img = RenderImage(img);
						// Counts up from 0 until the name is unused, so with I0.gif and I1.gif
						// present the image becomes I2.gif. Earlier images of this same save also
						// occupy names, which keeps pool order and file numbers in step.
						while(File.Exists(directory + "\\I" + filenumber +".gif"))
						{
							filenumber++;
						}
						img.Save(Path.Combine(directory, "I" + filenumber + ".gif"), System.Drawing.Imaging.ImageFormat.Gif);
						return "I" + filenumber + ".gif";
					}
					else 
					{
						while(File.Exists(directory + "\\I" + filenumber +".tif"))
						{
							filenumber++;
						}
						img.Save(Path.Combine(directory, "I" + filenumber + ".tif"), System.Drawing.Imaging.ImageFormat.Tiff);
						return "I" + filenumber + ".tif";
					}
				}
			}
			catch (Exception e)
			{
				// The logged name has no extension because the format branch is not known here.
				this.ErrorLog += SCDesigner.RM.GetString("ERROR_SAVE_FILE") + ": " + directory + "\\I" + filenumber + "\r\n";
				this.ErrorLog += "   " + SCDesigner.RM.GetString("ERROR") + ": " + e.Message + "\r\n";
			}
			return null;
		}
		/// <summary>
		/// Returns the pool index for img, adding it if no equal image is pooled yet; null gives
		/// -1. Two images count as equal when their sizes match and the MD5 hashes of their GIF
		/// encodings are identical, so the comparison runs on the GIF-encoded form and not on raw
		/// pixels.
		/// </summary>
		private int CheckInImage(Image img)
		{
			if (img != null)
			{
				for (int i = 0; i < ProjectImages.Length; i++)
				{
					// Dimensions are compared first so that the GIF encoding and hashing are only
					// done for candidates of the same size.
					if ((ProjectImages[i].Size.Width == img.Size.Width) &&
						(ProjectImages[i].Size.Height == img.Size.Height))
					{
						MemoryStream ms = new MemoryStream();
						ProjectImages[i].Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
						ms.Position=0;
						byte[] byteArrayMD5_1 = new System.Security.Cryptography.MD5CryptoServiceProvider().
							ComputeHash(ms);

						ms.Close();
					
					
						ms = new MemoryStream();
						img.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
						ms.Position=0;
						byte[] byteArrayMD5_2 = new System.Security.Cryptography.MD5CryptoServiceProvider().
							ComputeHash(ms);

						bool isequal = false;
						// Byte-by-byte hash comparison: the loop stops at the first differing
						// byte, so n reaches the hash length only when every byte matched.
						if ( byteArrayMD5_2.Length == byteArrayMD5_1.Length  )
						{
							//compare the hash
							int n = 0;
							for (; n < byteArrayMD5_2.Length; n++)
							{   
								if (byteArrayMD5_2[n] != byteArrayMD5_1[n])
									break;
							}
							if (n == byteArrayMD5_2.Length)
							{
								isequal = true;
							}

							if (isequal)
							{
								return i;
							}
						}
						ms.Close();
						ms.Dispose();
					}	
				}
				// No match found: the image is appended, and its index is the new last position.
				// Example: with 3 pooled images it gets index 3.
				ProjectImages = SCDesigner.add(ProjectImages, img);
				return ProjectImages.Length - 1;
			}
			else 
			{
				return -1;
			}
		}
		/// <summary>
		/// Runs the image through an OctreeQuantizer, with the arguments 255 and 8, before it is
		/// saved as GIF.
		/// </summary>
		public Image RenderImage(Image image)
		{
			OctreeQuantizer quantizer = new OctreeQuantizer(255, 8);
			
			return quantizer.Quantize(image);
		}
		/// <summary>
		/// Each connection becomes eleven slots. DeviceType and SocketType are stored as ints, and
		/// slot 10 stays null when the connection has no output objects.
		/// </summary>
		private object[] Connections2ObjectArray(SCDeviceConnectionController[] Connections)
		{
			object[] result = new object[Connections.Length];
			object[] resultarray = null;
			for (int i = 0; i< (result.Length); i++)
			{
				resultarray = new object[11];
				resultarray[0] = Connections[i].IP;
				resultarray[1] = Connections[i].Port;
				resultarray[2] = (int)Connections[i].DeviceType;
				resultarray[3] = (int)Connections[i].SocketType;
				resultarray[4] = Connections[i].ReconnectInterval;
				resultarray[5] = Connections[i].AdditionalInformation;
				resultarray[6] = Connections[i].ReconnectBeforeEachEvent;
				resultarray[7] = Connections[i].DisconnectAfterEachEvent;
				resultarray[8] = Connections[i].SendInterval;
				resultarray[9] = Connections[i].Name;
				if (Connections[i].OutputObjects != null)
				{
					resultarray[10] = OutputObjects2ObjectArray(Connections[i].OutputObjects);
				}
				result[i] = resultarray;
			}
			return result;
		}
		/// <summary>
		/// Keeps only the first three strings of each output row; a row with fewer than three
		/// entries throws.
		/// </summary>
		private object OutputObjects2ObjectArray(string[][] p)
		{
			if (p != null)
			{
				object[] result = new object[p.Length];
				for (int i = 0; i < result.Length; i++)
				{
					result[i] = new object[3] { p[i][0], p[i][1], p[i][2] };
				}
				return result;
			}
			else 
			{
				return null;
			}
		}

		private object[] Colors2ObjectArray(Color[] Colors)
		{
			object[] result = new object[Colors.Length];
			for (int i = 0; i< (result.Length); i++)
			{
				result[i] = Color2String(Colors[i]);
			}
			return result;
		}
		/// <summary>
		/// Each page becomes eight slots: "width;height", name, its objects, background pool index,
		/// password, remote index and runtime type name. The page appearance is generated before
		/// its objects are converted.
		/// </summary>
		private object[] Pages2ObjectArray(SCPage[] Pages, string directory)
		{
			object[] result = new object[Pages.Length];
			object[] resultarray = null;
			for (int i = 0; i< (result.Length); i++)
			{
				resultarray = new object[8];
				resultarray[0] = Pages[i].Size.Width + ";" + Pages[i].Size.Height;
				resultarray[1] = Pages[i].Name;
				SCDesigner.GraphicsGenerator.GeneratePageAppearance(Pages[i]);
				resultarray[3] = Objects2ObjectArray(Pages[i], directory);
				resultarray[4] = CheckInImage(Pages[i].Background);
				resultarray[5] = Pages[i].Password;
				resultarray[6] = Pages[i].RemoteIndex;
				resultarray[7] = Pages[i].GetType().ToString();

				result[i] = resultarray;
			}
			return result;
		}
		/// <summary>
		/// Converts every child control of a page, in Controls order, into a positional array.
		/// Slots 0 to 16 are fixed, then one slot per appearance image, then the remaining fields
		/// shifted by PreAICount. Every child is cast to SCObject, so any other control type
		/// throws. Progress is reported before each object is converted.
		/// </summary>
		private object[] Objects2ObjectArray(Control Parent, string directory)
		{
            
			object[] result = new object[Parent.Controls.Count];
			object[] resultarray = null;
			for (int i = 0; i< (result.Length); i++)
			{
                if (SCDesigner.TouchControlManager != null)
                {
                    // Progress is the share of objects started, rounded and capped at 100.
                    // Example: 3 of 8 done gives 37.5, which rounds to 38. With no objects
                    // counted, 100 is reported directly, which also avoids dividing by zero.
                    if (objects_to_generate > 0)
                    {
                        int progress = (int) Math.Round(((double)((1.0 * objects_generated / objects_to_generate)) * 100));
                        int temp = 0; 

                        if (progress <= 100)
                            temp = (progress);
                        else
                            temp = 100;

                        if (SCDesigner.TouchControlManager.Visible )
                        {
                            SCDesigner.TouchControlManager.innerProgress = temp ;
                            SCDesigner.TouchControlManager.SetProgress(null, null); 
                        }
                        else
                        {
                            SCDesigner.App.UpdateProgressMethod(temp);
                        }
                    }
                    else
                    {
                        if (SCDesigner.TouchControlManager.Visible)
                        {
                            SCDesigner.TouchControlManager.innerProgress = 100;
                            SCDesigner.TouchControlManager.SetProgress(null, null); 
                        }
                        else
                        {
                            SCDesigner.App.UpdateProgressMethod(100);
                        }
                    }
                }
                // Incremented after the report, so the first object reports 0%.
                objects_generated++;

				// Labels recompute their size first so that the Size written below matches the
				// auto-sized label.
				if ( ((SCObject)Parent.Controls[i]).Type == ObjectType.Label )
				{
					((SCLabel)Parent.Controls[i]).UpdateAutoSize();
				}

                SCDesigner.GraphicsGenerator.GenerateObjectAppearance(((SCObject)Parent.Controls[i]));
                // The 33 fixed slots plus one per appearance image; slots 31 and 32 (shifted) are
                // filled only for faders and images and otherwise stay null.
                resultarray = new object[33 + ((SCObject)Parent.Controls[i]).AppearanceImages.Length ] ;
				resultarray[0] = ((SCObject)Parent.Controls[i]).Size.Width + ";" + ((SCObject)Parent.Controls[i]).Size.Height;
				resultarray[1] = ((SCObject)Parent.Controls[i]).Location.X + ";" + ((SCObject)Parent.Controls[i]).Location.Y;
				resultarray[2] = ((SCObject)Parent.Controls[i]).Type;
				resultarray[3] = Color2String(((SCObject)Parent.Controls[i]).ForeColor);
				if (((SCObject)Parent.Controls[i]).Type == ObjectType.Textfield)
				{	
					// A transparent textfield background is written as magenta, so a transparent
					// textfield reads back as magenta.
					if (((SCObject)Parent.Controls[i]).BackColor.Equals(Color.Transparent))
					{
						resultarray[4] = Color2String(Color.Magenta);
					}
					else 
					{
						resultarray[4] = Color2String(((SCObject)Parent.Controls[i]).BackColor);
					}
				}
				else 
				{
					resultarray[4] = Color2String(((SCObject)Parent.Controls[i]).BackColor);
				}
				
				resultarray[5] = ((SCObject)Parent.Controls[i]).Name;
				resultarray[6] = ((SCObject)Parent.Controls[i]).Text;
				resultarray[7] = ((SCObject)Parent.Controls[i]).Font.Name;
				resultarray[8] = ((SCObject)Parent.Controls[i]).Font.Size;
				resultarray[9] = ((SCObject)Parent.Controls[i]).Font.Style;
				resultarray[10] = Events2ObjectArray(((SCObject)Parent.Controls[i]).events);
				resultarray[11] = ((SCObject)Parent.Controls[i]).MinValue;
				resultarray[12] = ((SCObject)Parent.Controls[i]).MaxValue;
				resultarray[13] = ((SCObject)Parent.Controls[i]).Id;
				resultarray[14] = Properties2ObjectArray(((SCObject)Parent.Controls[i]).Properties);
				// Background goes to the pool only for types other than Button, Indicator,
				// Textfield, Keyboard and Image, or for an Image whose own Image is set; every
				// other case writes -1.
				if (((SCObject)Parent.Controls[i]).Background != null && 
					((SCObject)Parent.Controls[i]).Type != ObjectType.Button &&
					((SCObject)Parent.Controls[i]).Type != ObjectType.Indicator  &&
					((SCObject)Parent.Controls[i]).Type != ObjectType.Textfield  &&
					((SCObject)Parent.Controls[i]).Type != ObjectType.Keyboard  && 
					((SCObject)Parent.Controls[i]).Type != ObjectType.Image) 
				{
					resultarray[15] = CheckInImage(((SCObject)Parent.Controls[i]).Background);
				}
				else if (((SCObject)Parent.Controls[i]).Background != null &&
					((SCObject)Parent.Controls[i]).Type == ObjectType.Image && ((SCImage)Parent.Controls[i]).Image != null)
				{
					resultarray[15] = CheckInImage(((SCObject)Parent.Controls[i]).Background);
				}
				else 
				{
					resultarray[15] = -1;
				}
				int PreAICount = 0;
				// For Image objects slot 16 is 0 and no appearance slots are filled, so the
				// trailing fields start at slot 17.
				if (((SCObject)Parent.Controls[i]).Type != ObjectType.Image )
				{

					resultarray[16] = ((SCObject)Parent.Controls[i]).AppearanceImages.Length;
					for (int m = 0; m < ((SCObject)Parent.Controls[i]).AppearanceImages.Length; m++)
					{
						if ( ((SCObject)Parent.Controls[i]).Type == ObjectType.Button ||
							((SCObject)Parent.Controls[i]).Type == ObjectType.Keyboard)
						{
							// For buttons and keyboards the second appearance image is never
							// pooled and is written as -1.
							if (m == 1)
							{
								resultarray[17 + m] = -1;
								PreAICount = m;
								continue;
							}
						}
						resultarray[17 + m] =  CheckInImage(((SCObject)Parent.Controls[i]).AppearanceImages[m]);
						PreAICount = m;
					}
					// After the loop PreAICount is the last index m; adding 1 turns it into the
					// number of appearance slots. Example: a button with 3 images fills slots 17,
					// 18 and 19 (18 being -1), and InitialValue lands in slot 20.
					if (((SCObject)Parent.Controls[i]).AppearanceImages.Length > 0)
					{
						PreAICount ++;
					}
				}
				else 
				{
					resultarray[16] = 0;
				}
				resultarray[17 + PreAICount] = ((SCObject)Parent.Controls[i]).InitialValue;
				resultarray[18 + PreAICount] = ((SCObject)Parent.Controls[i]).RepeatTimerInterval;
				resultarray[19 + PreAICount] = ((SCObject)Parent.Controls[i]).RemoteIndex;
				if (((SCObject)Parent.Controls[i]).Type == ObjectType.Textfield)
				{
					resultarray[20 + PreAICount] = Color2String(((SCTextfield)Parent.Controls[i]).LineColor);
				}
				else 
				{
					resultarray[20 + PreAICount] = null;
				}

				resultarray[21 + PreAICount] = ((SCObject)Parent.Controls[i]).Enabled;
				resultarray[22 + PreAICount] = (int)((SCObject)Parent.Controls[i]).ObjectEventLinkMode;
				resultarray[23 + PreAICount] = ((SCObject)Parent.Controls[i]).UpdateInterval;
				resultarray[24 + PreAICount] = ((SCObject)Parent.Controls[i]).AllowOverlayDrawing;
				resultarray[25 + PreAICount] = ((SCObject)Parent.Controls[i]).AllowInput;

				resultarray[26 + PreAICount] = ((SCObject)Parent.Controls[i]).ExecuteEventsIfNotVisible;			
				resultarray[27 + PreAICount] = ((SCObject)Parent.Controls[i]).ShowPleaseStandByMessage;

				resultarray[28 + PreAICount] = ((SCObject)Parent.Controls[i]).VisibilityConditionOperator;
				resultarray[29 + PreAICount] = ((SCObject)Parent.Controls[i]).VisibilityConditionValue1;
				resultarray[30 + PreAICount] = ((SCObject)Parent.Controls[i]).VisibilityConditionValue2;
				if ((((SCObject)Parent.Controls[i]).Type == ObjectType.FaderHorizontal ) ||
					(((SCObject)Parent.Controls[i]).Type == ObjectType.FaderVertical ))
				{
					resultarray[31 + PreAICount] = ((SCFaderBase)Parent.Controls[i]).FaderStep;
				}
				if (((SCObject)Parent.Controls[i]).Type == ObjectType.Image)
				{
					resultarray[32 + PreAICount] = ((SCImage)Parent.Controls[i]).MaintainAspectRatio;
				}

					result[i] = resultarray;
			}
			
			return result;
		}
		/// <summary>
		/// Counts only enabled events so that Events2ObjectArray can size its result exactly; null
		/// counts as 0.
		/// </summary>
		private int CountEnabledEvents(SCEvent[] Events)
		{
			int result = 0;
			if (Events != null)
			{
				for (int i = 0; i< (Events.Length); i++)
				{
					if (Events[i].Enabled)
					{
						result ++;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Drops disabled events and packs the enabled ones densely with a separate write index, so
		/// output positions no longer match input positions. Null input gives null. Macro events
		/// and the two return events are converted recursively by the same rules. The single return
		/// events are wrapped in one-element arrays, so a disabled return event becomes an empty
		/// array instead of null.
		/// </summary>
		private object[] Events2ObjectArray(SCEvent[] Events)
		{
			if (Events != null)
			{

				object[] result = new object[CountEnabledEvents(Events)];
				object[] resultarray = null;
				int start = 0;
				for (int i = 0; i< (Events.Length); i++)
				{
					if (Events[i].Enabled)
					{
						// Sixteen slots; slot 3 is not filled, and slot 7 stays null when the
						// event has no parameters.
						resultarray = new object[16];
						resultarray[0] = Events[i].Type;
						resultarray[1] = Events[i].ConnectionIndex;
						resultarray[2] = Events[i].Name;

						resultarray[4] = Events[i].MinValue;
						resultarray[5] = Events[i].MaxValue;
						resultarray[6] = Events[i].Value;
						if (Events[i].Parameter != null)
						{
							resultarray[7] = Parameter2ObjectArray(Events[i].Parameter);
						}
					
						resultarray[8] = Events[i].Trigger;
						resultarray[9] = Events[i].AskIfSure;
						resultarray[10]= Events[i].SpecialValueTrigger;
						resultarray[11]= Events2ObjectArray(Events[i].MakroEvents);
						if (Events[i].ReturnEventReceive != null)
						{
							resultarray[12]= Events2ObjectArray(new SCEvent[1]{Events[i].ReturnEventReceive});
						}
						else 
						{
							resultarray[12]= null;
						}
						resultarray[13]= Events[i].ReturnEventTimeout;
						resultarray[14]= Events[i].ReturnEventRet;
						if (Events[i].ReturnEventExecute != null) 
						{
							resultarray[15]= Events2ObjectArray(new SCEvent[1]{Events[i].ReturnEventExecute});
						}
						else 
						{
							resultarray[15]= null;
						}
						result[start] = resultarray;
						start ++;
					}
				}
				return result;
			}
			else 
			{
				return null;
			}
		}
		/// <summary>
		/// Each object property becomes four slots: name, value, settable flag, value type.
		/// </summary>
		private object[] Properties2ObjectArray(SCObjectProperty[] Properties)
		{

			object[] result = new object[Properties.Length];
			object[] resultarray = null;
			for (int i = 0; i< (result.Length); i++)
			{
				resultarray = new object[4];
				resultarray[0] = Properties[i].Name;
				resultarray[1] = Properties[i].Value;
				resultarray[2] = Properties[i].IsSetable;
				resultarray[3] = Properties[i].ValueType;
				result[i] = resultarray;
			}
			return result;
		}
		/// <summary>
		/// Each parameter is written into a seven-slot array; ValueType is stored as an int.
		/// </summary>
		private object[] Parameter2ObjectArray(SCParameter[] Parameter)
		{
			object[] result = new object[Parameter.Length];
			object[] resultarray = null;
			for (int i = 0; i< (result.Length); i++)
			{
				resultarray = new object[7];
				resultarray[0] = Parameter[i].Placeholder;
				resultarray[1] = Parameter[i].Label;
				resultarray[2] = Parameter[i].Value;
				resultarray[3] = (int)Parameter[i].ValueType;
				resultarray[4] = Parameter[i].MinValue;
				resultarray[5] = Parameter[i].MaxValue;
				result[i] = resultarray;
			}
			return result;
		}

        /// <summary>
        /// Writes alpha first, separated by semicolons, e.g. opaque red becomes "255;255;0;0".
        /// </summary>
        public static string Color2String(Color col)
		{
			return col.A + ";" + col.R + ";" + col.G + ";" + col.B;
		}

		/// <summary>
		/// Same "width;height" form that the page and object arrays use for sizes.
		/// </summary>
		public static string Size2String(Size siz)
		{
			return siz.Width + ";" +  siz.Height;
		}

		/// <summary>
		/// Same "x;y" form that the object arrays use for locations.
		/// </summary>
		public static string Point2String(Point pt)
		{
			return pt.X + ";" +  pt.Y;
		}
	}
}
