/*
 * Implements a page that lists the timelines of the currently playing playlist and offers a combo
 * box and Play button to start a project playlist or device timeline by name. Initialize creates
 * the list view and combo box. For a new page, InitializeComponent wraps them in two SCDesignBed
 * containers beside the button. The serialization constructor instead restores those containers
 * from the stream and puts the live controls back inside them. UpdatePlaybackView and
 * UpdatePlaylistsAndTimelines refresh the two lists when called from outside, and they catch
 * failures.
 */
using System;
using SharedLibrary.Controls;
using System.Drawing;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace scdesigner
{
	[Serializable()]
	public class SCPagePlaybackViewer : SCPage
	{
		public ListView playlist;
		private ImageCombo available_playlists_and_timelines;
		private SCDesignBed playlist_bed;
		private SCDesignBed available_playlists_bed;
		private SCButton button_play;
		public ColumnHeader columnHeader4;
		public ColumnHeader columnHeader5;

		/// <summary>
		/// Creates only the embedded list view and combo box; the beds and Play button exist only
		/// once InitializeComponent is called.
		/// </summary>
		public SCPagePlaybackViewer(string name, System.Drawing.Size size)  
		{
			this.Size = size;
			this.Name = name;
			Initialize();
		}

		/// <summary>
		/// Initialize runs first because the restored beds receive the list view and combo box it
		/// creates as their children.
		/// </summary>
		public SCPagePlaybackViewer(SerializationInfo info, StreamingContext ctxt)  
		{
			Initialize();

			Size = (System.Drawing.Size)info.GetValue("Size", typeof(System.Drawing.Size));
			Name = (string)info.GetValue("Name", typeof(string));

			this.BackColor = (Color)info.GetValue("BackColor", typeof(Color));
			this.BackColor2 = (Color)info.GetValue("BackColor2", typeof(Color));
			this.BackgroundType = (int)info.GetValue("BackgroundType", typeof(int));
			this.BackgroundImage = (Image)info.GetValue("BackgroundImage", typeof(Image));
			this.BitmapMode = (int)info.GetValue("BitmapMode", typeof(int));
			this.BackgroundGradient = (int)info.GetValue("BackgroundGradient", typeof(int));
			
			this.Password = (string)info.GetValue("Password", typeof(string));
			this.RemoteIndex = (int)info.GetValue("RemoteIndex", typeof(int));

			tabPage.ImageIndex = 53;
			
			// If the stream lacks these widths, GetValue throws, and the defaults 129 and 60 from
			// InitializeBeddedComponents stay in effect.
			try{
				columnHeader4.Width = (int)info.GetValue("columnHeader4", typeof(int));
				columnHeader5.Width = (int)info.GetValue("columnHeader5", typeof(int));
			}catch (Exception){}


			// Clearing drops whatever initialization added, so the page holds exactly the
			// serialized objects, read by key Object0 up to ObjectCount minus one.
			this.Controls.Clear();
			for (int i = 0; i < (int)info.GetValue("ObjectCount", typeof(int)); i++)
			{
				// Saved names carry the suffix InitializeComponent appended, so matching is by
				// prefix. The restored bed's child is replaced by the live list view, which is the
				// control the handlers attach to.
				if (((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("playlist_bed"))
				{
					playlist_bed = (SCDesignBed)(SCObject)info.GetValue("Object" + i, typeof(SCObject));
					playlist_bed.Child = playlist;
					this.Controls.Add(playlist_bed);						
				}
				else if (((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("available_playlists_bed"))
				{
					available_playlists_bed = (SCDesignBed)(SCObject)info.GetValue("Object" + i, typeof(SCObject));
					available_playlists_bed.Child = available_playlists_and_timelines;
					this.Controls.Add(available_playlists_bed);
				}
				else if (((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("button_play"))
				{
					button_play = (SCButton)(SCObject)info.GetValue("Object" + i, typeof(SCObject));
					this.Controls.Add(button_play);
				}
				else
				{
					this.Controls.Add((SCObject)info.GetValue("Object" + i, typeof(SCObject)));
				}					
			}
			// Requires the stream to have contained a button_play object, because this
			// dereferences the button.
			InitializeObjectFunctions();
		}

		/// <summary>
		/// Declared without override, so it hides SCPage.Initialize; it creates the embedded
		/// controls before calling the base version explicitly.
		/// </summary>
		protected void Initialize()
		{
			InitializeBeddedComponents();
			base.Initialize();
			tabPage.ImageIndex = 53;
		}

		/// <summary>
		/// The button stays disabled until a combo entry is selected. Each call adds another
		/// subscription for all three handlers, so it runs once per page.
		/// </summary>
		private void InitializeObjectFunctions()
		{
			button_play.Enabled = false;

			available_playlists_and_timelines.SelectedIndexChanged += new System.EventHandler(this.available_playlists_and_timelines_SelectedIndexChanged);
			button_play.Click += new System.EventHandler(this.button_play_Click); 
			playlist.DoubleClick += new System.EventHandler(this.playlist_DoubleClick);
		}

		/// <summary>
		/// Jumps playback to the double-clicked timeline. It acts only when list navigation is
		/// allowed, connections are enabled and a playlist is playing. With several rows selected,
		/// only the first selected index is used.
		/// </summary>
		private void playlist_DoubleClick(object sender, System.EventArgs e)
		{
			if (ParentProject != null && ParentProject.AllowPlaybackViewerListNavigation && SCDesigner.App.ConnectionsEnabled && ParentProject.ParentWP != null && ParentProject.ParentWP.CurrentPlayingPlaylist != null && playlist.SelectedIndices.Count > 0)
			{
				ParentProject.ParentWP.CurrentPlayingPlaylist.CurrentPlayingIndex = playlist.SelectedIndices[0];
				ParentProject.ParentWP.UpdatePlaybackViewer();							
				SCEvent Event;
					
				// With the Trigger action, a copy of the TriggerExecute template carries the stop
				// trigger in byte 2 and is sent before Play. The optional wait blocks the UI
				// thread for CalendarTriggerStopDuration milliseconds.
				switch (ParentProject.CalendarStartEndAction)
				{
					case CalendarStartEndAction.Trigger : 
						Event = SCEvent.copyTemplate(SCWings.TriggerExecute);
						Event.Value[2] = ParentProject.CalendarTriggerStop;
						ParentProject.ParentWP.Connection.Send(Event.Value, true);
						if (ParentProject != null && ParentProject.CalendarTriggerStopDuration > 0)
						{
							Thread.Sleep(ParentProject.CalendarTriggerStopDuration);
						}
						break;
					default : break;
				}
				ParentProject.ParentWP.CurrentPlayingPlaylist.Play(false);
			}
		}
			
		/// <summary>
		/// Looks up the combo text as a playlist first and falls back to a timeline, so a playlist
		/// wins when both share a name. Nothing happens if neither lookup matches.
		/// </summary>
		private void button_play_Click(object sender, System.EventArgs e)
		{
			if (SCDesigner.App.ConnectionsEnabled && ParentProject.PlaylistEditor != null && available_playlists_and_timelines.SelectedIndex > -1)
			{
				SCWingsPlatinumPlaylist Playlist = ParentProject.PlaylistEditor.FindPlaylist(available_playlists_and_timelines.Text);

				if (Playlist != null)
				{
					Playlist.ParentAppointment = null;
					Playlist.Play(true);
				}
				else{
					SCWingsPlatinumTimeline Timeline = ParentProject.PlaylistEditor.FindTimeline(available_playlists_and_timelines.Text);
					if (Timeline != null)
					{
						Timeline.Play(false);
					}
				}

			}
		}

		private void available_playlists_and_timelines_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			button_play.Enabled = available_playlists_and_timelines.SelectedIndex > -1;
		}
		
		/// <summary>
		/// Each row shows a timeline's name and its Duration minus OffsetStart passed to ParseTime;
		/// for example, 90 and 30 give ParseTime(60). The playing row is bold, and the others are
		/// gray.
		/// </summary>
		public void UpdatePlaybackView()
		{			
			try
			{
				if (ParentProject.ParentWP.CurrentPlayingPlaylist != null)
				{
					playlist.Items.Clear();
					
					int current_playing = 0;
					for (int i = 0; i < ParentProject.ParentWP.CurrentPlayingPlaylist.Timelines.Length; i++)
					{
						ListViewItem Item = new ListViewItem(new string [] {ParentProject.ParentWP.CurrentPlayingPlaylist.Timelines[i].Name, SCWingsPlatinumTimeline.ParseTime((ParentProject.ParentWP.CurrentPlayingPlaylist.Timelines[i].Duration - ParentProject.ParentWP.CurrentPlayingPlaylist.Timelines[i].OffsetStart))},91);
						
						if (i == ParentProject.ParentWP.CurrentPlayingPlaylist.CurrentPlayingIndex)
						{
							Item.Font = new Font(playlist.Font, FontStyle.Bold);
							current_playing = i;
						}
						else
						{
							Item.ForeColor = System.Drawing.Color.Gray;
						}
						playlist.Items.Add(Item);
					}
					// current_playing stays 0 when no row matches CurrentPlayingIndex, so the
					// first row gets selected. With no timelines, Items[0] throws, and the catch
					// leaves the list empty.
					playlist.Items[current_playing].Selected = true;
					playlist.Items[current_playing].EnsureVisible();
				}
				else
				{
					playlist.Items.Clear();
				}
			}
			catch (Exception){playlist.Items.Clear();}
		}

		/// <summary>
		/// Fills the combo with all playlists, then the timelines of the connection at
		/// WingsPlatinumConnectionIndex. It reads SCDesigner.Project, not ParentProject.
		/// </summary>
		public void UpdatePlaylistsAndTimelines()
		{
			available_playlists_and_timelines.Items.Clear();
			
			for (int i = 0; i < SCDesigner.Project.Playlists.Length; i++)
			{
				SCDesigner.Project.Playlists[i].UpdateListViewItem();
				available_playlists_and_timelines.Items.Add(new ImageComboItem(SCDesigner.Project.Playlists[i].Name, SCDesigner.Project.Playlists[i].ListViewItem.ImageIndex));
			}

			// A bad connection index or a protocol that is not SCDeviceProtocolWingsPlatinum
			// throws, and the combo keeps the playlists and any timelines added so far.
			try
			{
				for (int i = 0; i < ((SCDeviceProtocolWingsPlatinum)SCDesigner.Project.Connections[SCDesigner.Project.WingsPlatinumConnectionIndex].Connection.DeviceProtocol).Timelines.Length; i++)
				{
					((SCDeviceProtocolWingsPlatinum)SCDesigner.Project.Connections[SCDesigner.Project.WingsPlatinumConnectionIndex].Connection.DeviceProtocol).Timelines[i].UpdateListViewItem();
					available_playlists_and_timelines.Items.Add(new ImageComboItem(((SCDeviceProtocolWingsPlatinum)SCDesigner.Project.Connections[SCDesigner.Project.WingsPlatinumConnectionIndex].Connection.DeviceProtocol).Timelines[i].Name, ((SCDeviceProtocolWingsPlatinum)SCDesigner.Project.Connections[SCDesigner.Project.WingsPlatinumConnectionIndex].Connection.DeviceProtocol).Timelines[i].ListViewItem.ImageIndex));
				}
			}
			catch (Exception){}
		}

		/// <summary>
		/// The playlist_bed created here is replaced by InitializeComponent or by deserialization,
		/// so only the list view and combo box survive from this method.
		/// </summary>
		private void InitializeBeddedComponents()
		{            
			playlist = new ListView();
			playlist_bed = new SCDesignBed();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.available_playlists_and_timelines = new ImageCombo();
            
            this.available_playlists_and_timelines.ImageList = SCDesigner.App.icons16;
            this.available_playlists_and_timelines.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.available_playlists_and_timelines.Enabled = true;
            this.available_playlists_and_timelines.Name = "available_playlists";
            
            this.columnHeader4.Text = "Name";
            this.columnHeader4.Width = 129;
            this.columnHeader5.Text = "Dauer";
            this.columnHeader5.Width = 60;

			playlist.HideSelection = false;
			playlist.FullRowSelect = true;
			playlist.MultiSelect = true;
			
			playlist.Name = "playlist";
			playlist.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			playlist.Columns.AddRange(new ColumnHeader[] {this.columnHeader4, this.columnHeader5});
			playlist.UseCompatibleStateImageBehavior = false;
			playlist.View = System.Windows.Forms.View.Details;

			playlist.SmallImageList = SCDesigner.App.icons16;
		}


		/// <summary>
		/// Builds the Play button and both beds for a new page and requires ParentProject to be
		/// set. It applies the button template when a design exists. Names get the FindUniqueIndex
		/// suffix that the serialization constructor's prefix matching relies on. Manipulation is
		/// disabled and handlers are wired. The layout is fixed: combo bed at (10,40) 250x30, list
		/// bed at (10,80) 250x100, button at (300,40) 60x50.
		/// </summary>
		public void InitializeComponent()
		{
			this.button_play = new SCButton(100, 50, 0, 0);
			playlist_bed = new SCDesignBed();
			available_playlists_bed = new SCDesignBed();
			
			if (ParentProject.Design != null)
			{
				this.button_play.Template = ParentProject.Design.TemplateButton;
			}
			
			this.button_play.Text = "Play";
			
			playlist_bed.Child = playlist;
            playlist_bed.BackColor = System.Drawing.Color.LightGray;

			available_playlists_bed.Child = available_playlists_and_timelines;
			available_playlists_bed.BackColor = System.Drawing.Color.LightGray;
						

			this.Controls.AddRange(new Control [] { this.button_play, playlist_bed, available_playlists_bed});
			
			this.button_play.Name = "button_play" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "button_play");
		
			playlist_bed.Name = "playlist_bed" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "playlist_bed");
			available_playlists_bed.Name = "available_playlists_bed" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "available_playlists_bed");

			this.available_playlists_bed.AllowManipulation = false;
			this.playlist_bed.AllowManipulation = false;
			this.button_play.AllowManipulation = false;
			
			InitializeObjectFunctions();

			// Set Size and Position
			this.button_play.Size = new System.Drawing.Size(60, 50);
			this.button_play.Location = new System.Drawing.Point(300, 40);
			
			this.playlist_bed.Location = new System.Drawing.Point(10, 80);
			this.playlist_bed.Size = new System.Drawing.Size(250, 100);
			
			this.available_playlists_bed.Location = new System.Drawing.Point(10, 40);
			this.available_playlists_bed.Size = new System.Drawing.Size(250, 30);
		}
	}
}
