/*
 * Saves and loads two designer pages, a playlist editor and a calendar, as XML. Each model is
 * flattened into nested object arrays whose element positions serve as the schema. WriteXML
 * converts the page with CopyToSource, serializes it to FileName plus "_tmp" and copies that over
 * FileName. ReadXML deserializes and rebuilds the model with CopyFromSource, using positional
 * casts, so writer and reader must keep the same order and boxed types. The color, size and point
 * helpers convert to semicolon-separated text and back, with defaults for malformed input.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace scdesigner
{
	public class SCPagePlaylistEditorXML
	{
		/// <summary>
		/// Holds one object[] per playlist: Name, ProjectName, ConnectionIndex and an object[] of
		/// timelines, each holding Duration, Name and RemoteIndex.
		/// </summary>
		public object[] Playlists;
	}

	public class SCPagePlaylistEditorXMLReaderWriter
	{
		/// <summary>
		/// Carries the converted document and the page from the public call to the copy helpers
		/// that use them.
		/// </summary>
		private SCPagePlaylistEditorXML xml;
		private SCPagePlaylistEditor PlaylistEditor;

		public bool WriteXML(SCPagePlaylistEditor src, string FileName)
		{
			try
			{
				// GetParent returns null for a root path, which lands in the outer catch and
				// returns false.
				Directory.CreateDirectory(Directory.GetParent(FileName).FullName);
				this.PlaylistEditor = src;
				CopyToSource();
				try
				{
					// The old temporary file is removed first because OpenOrCreate does not
					// truncate, so a shorter document written over a longer leftover would keep
					// its trailing bytes.
					File.Delete(FileName + "_tmp");
				}
				catch (Exception exc)
				{
				}
				using (Stream stream = File.Open(FileName + "_tmp", FileMode.OpenOrCreate, FileAccess.Write))
				{
					System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(SCPagePlaylistEditorXML));
					serializer.Serialize(stream, xml);
				}
				try
				{
					// The target is deleted first because File.Copy without overwrite fails when
					// the target exists. The temporary file stays on disk afterwards.
					File.Delete(FileName);
				}
				catch (Exception exc)
				{
				}
				try
				{
					File.Copy(FileName + "_tmp", FileName);
				}
				catch (Exception exc)
				{
				}
				// The result only reports whether FileName exists at the end; a failed delete or
				// copy shows up only through this check.
				return File.Exists(FileName);
			}
			catch (Exception exc)
			{
				return false;
			}
		}

		public bool ReadXML(SCPagePlaylistEditor src, string FileName)
		{
			// A missing file returns false with no message; only read or conversion errors show a
			// message box.
			if (File.Exists(FileName))
			{
				try
				{
					this.PlaylistEditor = src;
					using (Stream stream = File.Open(FileName, FileMode.Open, FileAccess.Read))
					{
						System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(SCPagePlaylistEditorXML));
						xml = (SCPagePlaylistEditorXML)serializer.Deserialize(stream);
						CopyFromSource();
					}
					return true;
				}
				catch (Exception exc)
				{
					MessageBox.Show(SCDesigner.RM.GetString("ERROR_LOADING_PLAYLIST_DATA") + ".\r\n" + exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			return false;
		}

		void CopyFromSource()
		{
			// The whole array is built before assignment, so a conversion error leaves the current
			// playlists unchanged.
			PlaylistEditor.Playlists = ObjectArrayToPlaylists(xml.Playlists);
		}

		SCWingsPlatinumPlaylist[] ObjectArrayToPlaylists(object[] array)
		{
			SCWingsPlatinumPlaylist[] ret = new SCWingsPlatinumPlaylist[array.Length];
			for (int i = 0; i < array.Length; i++)
			{
				object[] element = (object[])array[i];
				SCWingsPlatinumPlaylist playlist = new SCWingsPlatinumPlaylist();
				playlist.Name = (string)element[0];
				playlist.ProjectName = (string)element[1];
				// Unboxing needs the exact stored type: ConnectionIndex must come back as int and
				// Duration as double. A mismatch throws InvalidCastException, which ReadXML
				// reports.
				playlist.ConnectionIndex = (int)element[2];
				playlist.Timelines = ObjectArrayToTimelines((object[])element[3], playlist);
				ret[i] = playlist;
			}
			return ret;
		}

		SCWingsPlatinumTimeline[] ObjectArrayToTimelines(object[] array, SCWingsPlatinumPlaylist parent_playlist)
		{
			SCWingsPlatinumTimeline[] ret = new SCWingsPlatinumTimeline[array.Length];
			for (int i = 0; i < array.Length; i++)
			{
				object[] element = (object[])array[i];
				SCWingsPlatinumTimeline timeline = new SCWingsPlatinumTimeline();
				timeline.Duration = (double)element[0];
				timeline.Name = (string)element[1];
				timeline.RemoteIndex = (int)element[2];
				// The back reference to the owning playlist is not stored in the file and is
				// restored here.
				timeline.ParentPlaylist = parent_playlist;
				ret[i] = timeline;
			}
			return ret;
		}

		void CopyToSource()
		{
			xml = new SCPagePlaylistEditorXML();
			xml.Playlists = PlaylistsToObjectArray(PlaylistEditor.Playlists);
		}

		object[] PlaylistsToObjectArray(SCWingsPlatinumPlaylist[] list)
		{
			object[] ret = new object[list.Length];
			for (int i = 0; i < ret.Length; i++)
			{
				ret[i] = PlaylistToObjectArray(list[i]);
			}
			return ret;
		}

		object[] PlaylistToObjectArray(SCWingsPlatinumPlaylist playlist)
		{
			return new object[] {
				playlist.Name,
				playlist.ProjectName,
				playlist.ConnectionIndex,
				TimelinesToObjectArray(playlist.Timelines) };
		}

		object TimelinesToObjectArray(SCWingsPlatinumTimeline[] timeline)
		{
			object[] ret = new object[timeline.Length];
			for (int i = 0; i < ret.Length; i++)
			{
				ret[i] = TimelineToObjectArray(timeline[i]);
			}
			return ret;
		}

		object TimelineToObjectArray(SCWingsPlatinumTimeline timeline)
		{
			return new object[] {
				timeline.Duration,
				timeline.Name,
				timeline.RemoteIndex};
		}

		string Color2String(Color col)
		{
			// Writes alpha, red, green, blue, e.g. "255;10;20;30".
			return col.A + ";" + col.R + ";" + col.G + ";" + col.B;
		}

		string Size2String(Size siz)
		{
			return siz.Width + ";" + siz.Height;
		}

		string Point2String(Point pt)
		{
			return pt.X + ";" + pt.Y;
		}

		Size String2Size(string s)
		{
			try
			{
				string[] vals = s.Split(';');
				// Missing parts or non-numeric parts give an empty size.
				return new Size(int.Parse(vals[0]), int.Parse(vals[1]));
			}
			catch (Exception exc)
			{
				return new Size(0, 0);
			}
		}

		Point String2Location(string s)
		{
			try
			{
				string[] vals = s.Split(';');
				return new Point(int.Parse(vals[0]), int.Parse(vals[1]));
			}
			catch (Exception exc)
			{
				return new Point(0, 0);
			}
		}

		Color String2Color(string s)
		{
			try
			{
				string[] vals = s.Split(';');
				// Reads only indexes 1 to 3, so the stored alpha is skipped and FromArgb returns
				// an opaque color: "128;10;20;30" loads as 255,10,20,30. Malformed text gives
				// Black.
				return Color.FromArgb(int.Parse(vals[1]), int.Parse(vals[2]), int.Parse(vals[3]));
			}
			catch (Exception exc)
			{
				return Color.Black;
			}
		}
	}

	/// <summary>
	/// Uses the same temporary-file and positional scheme as the playlist class, with two
	/// appointment lists.
	/// </summary>
	public class SCPageCalendarXMLReaderWriter
	{
		private SCPageCalendarXML xml;
		private SCPageCalendar Calendar;

		public bool WriteXML(SCPageCalendar src, string FileName)
		{
			try
			{
				Directory.CreateDirectory(Directory.GetParent(FileName).FullName);
				this.Calendar = src;
				CopyToSource();
				try
				{
					File.Delete(FileName + "_tmp");
				}
				catch (Exception exc)
				{
				}
				using (Stream stream = File.Open(FileName + "_tmp", FileMode.OpenOrCreate, FileAccess.Write))
				{
					System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(SCPageCalendarXML));
					serializer.Serialize(stream, xml);
				}
				try
				{
					File.Delete(FileName);
				}
				catch (Exception exc)
				{
				}
				try
				{
					File.Copy(FileName + "_tmp", FileName);
				}
				catch (Exception exc)
				{
				}
				return File.Exists(FileName);
			}
			catch (Exception exc)
			{
				return false;
			}
		}

		public bool ReadXML(SCPageCalendar src, string FileName)
		{
			if (File.Exists(FileName))
			{
				try
				{
					this.Calendar = src;
					using (Stream stream = File.Open(FileName, FileMode.Open, FileAccess.Read))
					{
						System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(SCPageCalendarXML));
						xml = (SCPageCalendarXML)serializer.Deserialize(stream);
						CopyFromSource();
					}
					return true;
				}
				catch (Exception exc)
				{
					MessageBox.Show(SCDesigner.RM.GetString("ERROR_LOADING_CALENDAR_DATA") + ".\r\n" + exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			return false;
		}

		void CopyFromSource()
		{
			// Appointments is replaced before AppointmentsSeries, so a failure in the second list
			// leaves the first already loaded.
			Calendar.Appointments = ObjectArrayToAppointmentList(xml.Appointments);
			Calendar.AppointmentsSeries = ObjectArrayToAppointmentList(xml.Appointments_Series);
		}

		List<Calendar.Appointment> ObjectArrayToAppointmentList(object[] array)
		{
			List<Calendar.Appointment> ret = new List<Calendar.Appointment>();
			for (int i = 0; i < array.Length; i++)
			{
				object[] element = (object[])array[i];
				Calendar.Appointment appointment = new Calendar.Appointment();
				appointment.Title = (string)element[0];
				appointment.Locked = (bool)element[1];
				// Colors are stored as text, so a malformed entry loads as Black instead of
				// failing.
				appointment.Color = String2Color((string)element[2]);
				appointment.BorderColor = String2Color((string)element[3]);
				appointment.TextColor = String2Color((string)element[4]);
				appointment.StartDate = (DateTime)element[5];
				appointment.EndDate = (DateTime)element[6];
				appointment.Monday = (bool)element[7];
				appointment.Tuesday = (bool)element[8];
				appointment.Wednesday = (bool)element[9];
				appointment.Thursday = (bool)element[10];
				appointment.Friday = (bool)element[11];
				appointment.Saturday = (bool)element[12];
				appointment.Sunday = (bool)element[13];
				appointment.Series = (bool)element[14];
				appointment.ExcludedDays = (string)element[15];
				// Entries 16 and 17 are optional on read. An array of 16 elements throws
				// IndexOutOfRangeException here, leaving ExpirationDateUsed false and
				// ExpirationDate as the new Appointment set it.
				try
				{
					appointment.ExpirationDate = (DateTime)element[16];
					appointment.ExpirationDateUsed = (bool)element[17];
				}
				catch (Exception exc)
				{
					appointment.ExpirationDateUsed = false;
				}
				ret.Add(appointment);
			}
			return ret;
		}

		void CopyToSource()
		{
			xml = new SCPageCalendarXML();
			xml.Appointments = AppointmentListToObjectArray(Calendar.Appointments);
			xml.Appointments_Series = AppointmentListToObjectArray(Calendar.AppointmentsSeries);
		}

		object[] AppointmentListToObjectArray(List<Calendar.Appointment> list)
		{
			object[] ret = new object[list.Count];
			for (int i = 0; i < ret.Length; i++)
			{
				ret[i] = AppointmentToObjectArray(list[i]);
			}
			return ret;
		}
		
		/// <summary>
		/// The index comments mark the positions ObjectArrayToAppointmentList reads, so both
		/// methods must change together.
		/// </summary>
		object[] AppointmentToObjectArray(Calendar.Appointment appointment)
		{
			return new object[] {
				appointment.Title, //0
				appointment.Locked, //1
				Color2String(appointment.Color), //2
				Color2String(appointment.BorderColor), //3
				Color2String(appointment.TextColor), //4
				appointment.StartDate, //5
				appointment.EndDate, //6
				appointment.Monday, //7
				appointment.Tuesday, //8
				appointment.Wednesday, //9
				appointment.Thursday, //10
				appointment.Friday, //11
				appointment.Saturday, //12
				appointment.Sunday, //13
				appointment.Series, //14
				appointment.ExcludedDays, //15
				appointment.ExpirationDate, //16
				appointment.ExpirationDateUsed //17
                                 };
		}

		string Color2String(Color col)
		{
			return col.A + ";" + col.R + ";" + col.G + ";" + col.B;
		}

		string Size2String(Size siz)
		{
			return siz.Width + ";" + siz.Height;
		}

		string Point2String(Point pt)
		{
			return pt.X + ";" + pt.Y;
		}

		Size String2Size(string s)
		{
			try
			{
				string[] vals = s.Split(';');
				return new Size(int.Parse(vals[0]), int.Parse(vals[1]));
			}
			catch (Exception exc)
			{
				return new Size(0, 0);
			}
		}

		Point String2Location(string s)
		{
			try
			{
				string[] vals = s.Split(';');
				return new Point(int.Parse(vals[0]), int.Parse(vals[1]));
			}
			catch (Exception exc)
			{
				return new Point(0, 0);
			}
		}

		Color String2Color(string s)
		{
			try
			{
				string[] vals = s.Split(';');
				return Color.FromArgb(int.Parse(vals[1]), int.Parse(vals[2]), int.Parse(vals[3]));
			}
			catch (Exception exc)
			{
				return Color.Black;
			}
		}
	}
}
