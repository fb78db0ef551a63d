/*
 * Provides a designer page for editing playlists of timelines, using three list views: every
 * playlist, the timelines of the selected playlist, and the timelines offered by the device
 * protocol object ParentWP. Each list view sits inside a design bed. The Playlists array and each
 * playlist's Timelines array hold the data. Every edit changes those arrays, rebuilds the affected
 * view through UpdatePlaylists or UpdatePlaylistView, and writes the whole page to XML through
 * SaveXML. ActivePlaylist is read from the single selection in the playlists view, so the
 * selection handlers are re-run after edits to keep the buttons' Enabled states right. Controls
 * are set up either by InitializeComponent or by the deserialization constructor, and each path
 * finishes by wiring handlers in InitializeObjectFunctions.
 */
using System;
using System.Xml.Serialization;
using System.Net.Sockets;
using Microsoft.Win32;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Resources;
using System.Management;
using System.Data;
using System.Drawing.Drawing2D;

namespace scdesigner
{
    /// <summary>
    /// Page that can be stored by binary serialization; the SerializationInfo constructor restores
    /// it by matching stored objects to fields by name prefix.
    /// </summary>
    [Serializable()]
    public class SCPagePlaylistEditor : SCPage
    {
        /// <summary>
        /// Entries of the active playlist, multi-select; row i shows ActivePlaylist.Timelines[i],
        /// which the move and delete handlers depend on.
        /// </summary>
        public ListView playlist;
        /// <summary>
        /// All playlists, single selection; row i shows Playlists[i], so a selected index here
        /// indexes Playlists directly.
        /// </summary>
        public ListView playlists;
        /// <summary>
        /// Timelines offered by ParentWP; row i stands for ParentWP.Timelines[i], which the add
        /// handler depends on.
        /// </summary>
        public ListView timelines;
        /// <summary>
        /// Beds host the list views as their Child so the views can be placed on the design page.
        /// </summary>
        private SCDesignBed playlist_bed;
        private SCDesignBed timelines_bed;
        private SCDesignBed playlists_bed;
        private SCLabel label_timelines;
        private SCLabel label_playlist;
        /// <summary>
        /// Widths of all eight headers are read back by the deserialization constructor;
        /// InitializeBeddedComponents adds headers 1 and 3 to timelines, 4 and 5 to playlist, 7 and
        /// 8 to playlists.
        /// </summary>
        public ColumnHeader columnHeader1;
        public ColumnHeader columnHeader3;
        public ColumnHeader columnHeader2;
        public ColumnHeader columnHeader4;
        public ColumnHeader columnHeader5;
        public ColumnHeader columnHeader6;
        public ColumnHeader columnHeader7;
        public ColumnHeader columnHeader8;
        /// <summary>
        /// Shows the active playlist's DurationString, or 00:00:00 when no playlist is selected.
        /// </summary>
        private SCTextfield total_duration;
        private SCButton button_add_to_playlist;
        private SCButton button_delete_from_playlist;
        private SCButton button_down;
        private SCButton button_up;
        private SCLabel label_playlists;
        private SCButton button_new_playlist;
        private SCButton button_delete_playlist;
        private SCButton button_duplicate_playlist;
        /// <summary>
        /// Results of SCDesigner.add and SCDesigner.remove are assigned back to this field, so
        /// other code must not keep an old reference to the array.
        /// </summary>
        public SCWingsPlatinumPlaylist[] Playlists = new SCWingsPlatinumPlaylist[] { };
        /// <summary>
        /// Reads and writes Playlists through ReadXML and WriteXML at the path built in SaveXML and
        /// LoadXML.
        /// </summary>
        private SCPagePlaylistEditorXMLReaderWriter readerwriter = new SCPagePlaylistEditorXMLReaderWriter();



		// Constructor
		public SCPagePlaylistEditor(string name, Size size)
		{
			// Only the list views, beds and headers exist after Initialize; the buttons and labels
			// come from InitializeComponent, which also wires the handlers.
			Size = size;
			Name = name;
			Initialize();
        }

        /// <summary>
        /// Deserialization constructor: rebuilds the page from values stored by name, then rewires
        /// the handlers.
        /// </summary>
        public SCPagePlaylistEditor(SerializationInfo info, StreamingContext ctxt)
        {
            // Initialize runs first so the list views, beds and column headers exist before their
            // widths and children are set from the stored data.
            Initialize();
            Size = (Size)info.GetValue("Size", typeof(Size));
            Name = (string)info.GetValue("Name", typeof(string));
            BackColor = (Color)info.GetValue("BackColor", typeof(Color));
            BackColor2 = (Color)info.GetValue("BackColor2", typeof(Color));
            BackgroundType = (int)info.GetValue("BackgroundType", typeof(int));
            BackgroundImage = (Image)info.GetValue("BackgroundImage", typeof(Image));
            BitmapMode = (int)info.GetValue("BitmapMode", typeof(int));
            BackgroundGradient = (int)info.GetValue("BackgroundGradient", typeof(int));
            Password = (string)info.GetValue("Password", typeof(string));
            RemoteIndex = (int)info.GetValue("RemoteIndex", typeof(int));
            tabPage.ImageIndex = 53;
            // SerializationInfo.GetValue throws when a key is missing, so widths read before that
            // point keep their stored values and the rest keep the defaults from
            // InitializeBeddedComponents.
            try
            {
                columnHeader1.Width = (int)info.GetValue("columnHeader1", typeof(int));
                columnHeader2.Width = (int)info.GetValue("columnHeader2", typeof(int));
                columnHeader3.Width = (int)info.GetValue("columnHeader3", typeof(int));
                columnHeader4.Width = (int)info.GetValue("columnHeader4", typeof(int));
                columnHeader5.Width = (int)info.GetValue("columnHeader5", typeof(int));
                columnHeader6.Width = (int)info.GetValue("columnHeader6", typeof(int));
                columnHeader7.Width = (int)info.GetValue("columnHeader7", typeof(int));
                columnHeader8.Width = (int)info.GetValue("columnHeader8", typeof(int));
            }
            catch (System.Exception) { }


            // Starts from an empty control collection so only the stored objects end up on the
            // page.
            Controls.Clear();
            // Each stored ObjectN is matched by name prefix; page-specific controls go into their
            // fields and anything else, including the labels, is added as a plain object.
            for (int i = 0; i < (int)info.GetValue("ObjectCount", typeof(int)); ++i)
            {
                if (((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("playlist_bed"))
                {
                    // The stored bed is given the list view made by Initialize as its child, so
                    // the playlist field and the bed's content are one control.
                    playlist_bed = (SCDesignBed)(SCObject)info.GetValue("Object" + i, typeof(SCObject));
                    playlist_bed.Child = playlist;
                    Controls.Add(playlist_bed);
                }
                else if (((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("playlists_bed"))
                {
                    playlists_bed = (SCDesignBed)(SCObject)info.GetValue("Object" + i, typeof(SCObject));
                    playlists_bed.Child = playlists;
                    Controls.Add(playlists_bed);
                }
                else if (((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("timelines_bed"))
                {
                    timelines_bed = (SCDesignBed)(SCObject)info.GetValue("Object" + i, typeof(SCObject));
                    timelines_bed.Child = timelines;
                    Controls.Add(timelines_bed);
                }
                else if (((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("label_total_duration"))
                {
                    // InitializeComponent names the duration textfield with the
                    // label_total_duration prefix, which is why it is matched here.
                    total_duration = (SCTextfield)info.GetValue("Object" + i, typeof(SCObject));
                    Controls.Add(total_duration);
                }
                else if (((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("button_add_to_playlist"))
                {
                    button_add_to_playlist = (SCButton)info.GetValue("Object" + i, typeof(SCObject));
                    Controls.Add(button_add_to_playlist);
                }
                else if (((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("button_delete_from_playlist"))
                {
                    button_delete_from_playlist = (SCButton)info.GetValue("Object" + i, typeof(SCObject));
                    Controls.Add(button_delete_from_playlist);
                }
                else if (((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("button_down"))
                {
                    button_down = (SCButton)info.GetValue("Object" + i, typeof(SCObject));
                    Controls.Add(button_down);
                }
                else if (((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("button_up"))
                {
                    button_up = (SCButton)info.GetValue("Object" + i, typeof(SCObject));
                    Controls.Add(button_up);
                }
                else if (((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("button_new_playlist"))
                {
                    button_new_playlist = (SCButton)info.GetValue("Object" + i, typeof(SCObject));
                    Controls.Add(button_new_playlist);
                }
                else if (((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("button_delete_playlist"))
                {
                    button_delete_playlist = (SCButton)info.GetValue("Object" + i, typeof(SCObject));
                    Controls.Add(button_delete_playlist);
                }
                else if (((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("button_duplicate_playlist"))
                {
                    button_duplicate_playlist = (SCButton)info.GetValue("Object" + i, typeof(SCObject));
                    Controls.Add(button_duplicate_playlist);
                }
                else
                    Controls.Add((SCObject)info.GetValue("Object" + i, typeof(SCObject)));


            }

            // When the stored data holds no duplicate button, one is created with the same size
            // and place that InitializeComponent uses.
            if (button_duplicate_playlist == null)
            {
                button_duplicate_playlist = new SCButton(100, 50, 0, 0);
                button_duplicate_playlist.Text = "Duplizieren";
                button_duplicate_playlist.Name = "button_duplicate_playlist0";
                button_duplicate_playlist.AllowManipulation = false;
                button_duplicate_playlist.Size = new Size(60, 50);
                button_duplicate_playlist.Location = new Point(10, 160);
                Controls.Add(button_duplicate_playlist);
                button_duplicate_playlist.Paint += new PaintEventHandler(button_duplicate_playlist_Paint);
                
            }

            // InitializeObjectFunctions dereferences every button and list field, so each must
            // have been restored above or created by the fallback.
            InitializeObjectFunctions();
            

        }

        /// <summary>
        /// If the button's name is empty when it paints, this handler detaches itself and gives the
        /// button a project-wide unique name.
        /// </summary>
        void button_duplicate_playlist_Paint(object sender, PaintEventArgs e)
        {
            if (button_duplicate_playlist.Name.Length == 0)
           {
                button_duplicate_playlist.Paint -= new PaintEventHandler(button_duplicate_playlist_Paint);
                button_duplicate_playlist.Name = "button_duplicate_playlist" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "button_duplicate_playlist");
            }

        }

        /// <summary>
        /// Disables the buttons that need a selection, and the selection handlers enable them
        /// again. Only the new-playlist button starts enabled. Each call adds the handlers again,
        /// so it should run once per instance.
        /// </summary>
        protected void InitializeObjectFunctions()
        {
            button_add_to_playlist.Enabled = false;
            button_add_to_playlist.Click += new EventHandler(button_add_to_playlist_Click);
            button_down.Enabled = false;
            button_down.Click += new EventHandler(button_down_Click);	
            button_up.Enabled = false;
            button_up.Click += new EventHandler(button_up_Click);
            button_delete_from_playlist.Enabled = false;
            button_delete_from_playlist.Click += new EventHandler(button_delete_from_playlist_Click);
            button_delete_playlist.Enabled = false;
            button_delete_playlist.Click += new EventHandler(button_delete_playlist_Click);
            button_duplicate_playlist.Enabled = false;
            button_duplicate_playlist.Click += new EventHandler(button_duplicate_playlist_Click);
            button_new_playlist.Click += new EventHandler(button_new_playlist_Click);
            timelines.SelectedIndexChanged += new EventHandler(timelines_SelectedIndexChanged);
            playlist.SelectedIndexChanged += new EventHandler(playlist_SelectedIndexChanged);
            playlists.SelectedIndexChanged += new EventHandler(playlists_SelectedIndexChanged);
            // Allows in-place renaming of playlists; the result is applied in
            // playlists_AfterLabelEdit.
            playlists.LabelEdit = true;
            playlists.AfterLabelEdit += new LabelEditEventHandler(playlists_AfterLabelEdit);

        }

        /// <summary>
        /// Appends a copy of the active playlist that has the same project name and connection
        /// index, with a unique index appended to the source name.
        /// </summary>
        void button_duplicate_playlist_Click(object sender, EventArgs e)
        {
            if (SCDesigner.App.ConnectionsEnabled && ActivePlaylist != null)
            {
                string newname = ActivePlaylist.Name + SCDesigner.App.FindUniqueIndex(GetAllPlaylistNames(), ActivePlaylist.Name);
                Playlists = SCDesigner.add(Playlists, 
                    new SCWingsPlatinumPlaylist(ActivePlaylist.ProjectName, ActivePlaylist.ConnectionIndex, newname));
                // The copy gets its own copy of the source playlist's timeline array.
                Playlists[Playlists.Length - 1].Timelines = (SCWingsPlatinumTimeline[])ActivePlaylist.Timelines.Clone();
                UpdatePlaylists();
                SaveXML();
             }

        }

        /// <summary>
        /// e.Label is null when the edit ends with no change. An empty label is cancelled so the
        /// old name stays. e.Item indexes Playlists because rows match array positions.
        /// </summary>
        void playlists_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (e.Label != null)
            {
                if (e.Label.Length > 0)
                {
                    Playlists[e.Item].Name = e.Label;
                    Playlists[e.Item].UpdateListViewItem();
                    SaveXML();
                } 
                else
                    e.CancelEdit = true;
            }
		}

		/// <summary>
		/// Enables duplicate and delete only while a playlist is selected, shows that playlist's
		/// entries, and re-checks the add button because it depends on ActivePlaylist.
		/// </summary>
		private void playlists_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            button_duplicate_playlist.Enabled = playlists.SelectedIndices.Count > 0;
            button_delete_playlist.Enabled = playlists.SelectedIndices.Count > 0;
            UpdatePlaylistView();
            timelines_SelectedIndexChanged(null, null);
		}

        /// <summary>
        /// Rebuilds the playlist view from ActivePlaylist's timelines. When connections are
        /// disabled the view is left as it is.
        /// </summary>
        private void UpdatePlaylistView()
        {
            if (SCDesigner.App.ConnectionsEnabled)
            {
                if (playlists.SelectedIndices.Count > 0)
                {
                    playlist.Items.Clear();
                    SCWingsPlatinumTimeline[] tls = ActivePlaylist.Timelines;
                    ActivePlaylist.UpdateListViewItem();
                    // While the device is connected, entry names, offsets and durations are first
                    // refreshed from the device's timelines, so the rows and the total below show
                    // current values.
                    if (ParentWP != null && ParentWP.Connection.Connected)
                    {
                        UpdateTimelineNamesAndDurations(tls);
                    }
                        
                    for (int i = 0; i < tls.Length; i++)
                    {
                        tls[i].UpdateListViewItem();
                        playlist.Items.Add(tls[i].ListViewItem);
                    }
                    // Read after the refresh, so the total matches the durations just copied.
                    total_duration.Text = ActivePlaylist.DurationString;
                }
                else
                {
                    playlist.Items.Clear();
                    total_duration.Text = "00:00:00"; 
                }
            }
        }

        /// <summary>
        /// Adds a playlist named Playlist plus a unique index, using the current project's name and
        /// connection index.
        /// </summary>
        private void button_new_playlist_Click(object sender, EventArgs e)
        {
            if (SCDesigner.App.ConnectionsEnabled)
            {
                Playlists = SCDesigner.add(Playlists, new SCWingsPlatinumPlaylist(SCDesigner.Project.Name, SCDesigner.Project.WingsPlatinumConnectionIndex, ("Playlist" + SCDesigner.App.FindUniqueIndex(GetAllPlaylistNames(), "Playlist"))));
                UpdatePlaylists();
                // The new playlist is last in Playlists and so last in the view. Selecting it
                // raises SelectedIndexChanged, which fills the playlist view and updates the
                // buttons.
                playlists.Items[playlists.Items.Count - 1].Selected = true;
                playlists.Items[playlists.Items.Count - 1].EnsureVisible();
                SaveXML();
            }
        }

        /// <summary>
        /// Joins all playlist names, each after a space; for playlists A and B it returns " A B".
        /// This string is what FindUniqueIndex receives.
        /// </summary>
        private string GetAllPlaylistNames()
        {
            string s = "";
            for (int i = 0; i < Playlists.Length; i++)
            {
                s = s+" "+Playlists[i].Name;
            }
            return s;

        }

        /// <summary>
        /// Treats SelectedIndices[0] as the topmost selected row and the last entry as the bottom
        /// one. With 4 rows and rows 1 and 3 selected, up is enabled (1 &gt; 0) and down is not (3
        /// is not &lt; 3).
        /// </summary>
        private void playlist_SelectedIndexChanged(object sender, EventArgs e)
        {
            button_up.Enabled = playlist.SelectedIndices.Count > 0 && playlist.SelectedIndices[0] > 0;
            button_down.Enabled = playlist.SelectedIndices.Count > 0  && 
                playlist.SelectedIndices[playlist.SelectedIndices.Count-1] < playlist.Items.Count - 1;
            button_delete_from_playlist.Enabled = playlist.SelectedIndices.Count > 0;
        }

        /// <summary>
        /// After a yes answer, removes the active playlist and saves; the move and delete buttons
        /// are then recomputed for the playlist view.
        /// </summary>
        private void button_delete_playlist_Click(object sender, EventArgs e)
        {
 
            if (SCDesigner.App.ConnectionsEnabled && MessageBox.Show(SCDesigner.RM.GetString("QUESTION_SURE"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Playlists = SCDesigner.remove(Playlists, ActivePlaylist);
                UpdatePlaylists();
                SaveXML();
                playlist_SelectedIndexChanged(null, null);
            }
        }

		/// <summary>
		/// Each removal moves later entries down by one, so the i-th selected index is reduced by
		/// i. For [A,B,C,D] with rows 1 and 3 selected, B is removed first, giving [A,C,D]; then
		/// 3-1=2 removes D, leaving [A,C].
		/// </summary>
		private void button_delete_from_playlist_Click(object sender, EventArgs e)
		{
            if (SCDesigner.App.ConnectionsEnabled)
            {
                for (int i = 0; i < playlist.SelectedIndices.Count; i++)
                {
                    ActivePlaylist.Timelines = SCDesigner.remove(ActivePlaylist.Timelines, ActivePlaylist.Timelines[playlist.SelectedIndices[i] - i]);
                }
                UpdatePlaylistView();
                SaveXML();
            }
            // The handlers run even when connections are disabled, so the button states always
            // match the current selections.
            timelines_SelectedIndexChanged(null,null);
            playlist_SelectedIndexChanged(null, null);
            playlists_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// creates a shifted version of the specified timeline list by swapping the items on the specified indices.
        /// 
        /// </summary>
        /// <param name="new_list">the timeline list to be shifted</param>
        /// <param name="shift_offset">the amount with which to shifted the timeline list. Applies to all specified indices. Can be negative.</param>
        /// <param name="items_to_shift">an array of indices in the timeline list which are to be shifted.</param>
        /// <returns>the shifted list</returns>
        private SCWingsPlatinumTimeline[] CreateShiftedTimelineList(SCWingsPlatinumTimeline[] new_list, int shift_offset, int[] items_to_shift)
        {
                // Swaps happen in new_list itself and the same array is returned, so the caller's
                // array changes too. Each index plus shift_offset must stay inside the array,
                // which the enabling of the up and down buttons ensures.
                if (new_list == null)
                return null;

            // Moving up walks the indices from low to high, and moving down from high to low, so
            // adjacent selected rows move as a block. Up on rows 2 and 3 of [A,B,C,D] gives
            // [A,C,B,D], then [A,C,D,B].
            if (shift_offset < 0)
            {
                for (int i = 0; i < items_to_shift.Length; ++i)
                {
                    SCWingsPlatinumTimeline t = new_list[items_to_shift[i]];
                    new_list[items_to_shift[i]] = new_list[items_to_shift[i] + shift_offset];
                    new_list[items_to_shift[i] + shift_offset] = t;
                }
            }
            else
            for (int i = items_to_shift.Length - 1; i >= 0; --i)
            {
                SCWingsPlatinumTimeline t = new_list[items_to_shift[i]];
                new_list[items_to_shift[i]] = new_list[items_to_shift[i] + shift_offset];
                new_list[items_to_shift[i] + shift_offset] = t;
        }
            return new_list;

        }
        
        private void button_up_Click(object sender, EventArgs e)
		{
            if (SCDesigner.App.ConnectionsEnabled)
            {
                // Indices are copied before UpdatePlaylistView rebuilds the rows, because the
                // rebuild loses the view's selection state.
                int[] indices = new int[playlist.SelectedIndices.Count];
                playlist.SelectedIndices.CopyTo(indices, 0);
                ActivePlaylist.Timelines = CreateShiftedTimelineList(ActivePlaylist.Timelines, -1, indices);
                UpdatePlaylistView();
                for (int i = 0; i < indices.Length; i++)
                {
                    // Reselects each moved row at its new position, one above where it was.
                    playlist.Items[indices[i] - 1].Selected = true;
                    playlist.Items[indices[i] - 1].EnsureVisible();
                }
                playlist.Focus();
                // Called explicitly so the up and down buttons reflect the new positions, for
                // example up being disabled once a row reaches 0.
                playlist_SelectedIndexChanged(null, null);
                SaveXML();
            }
            
		}

		private void button_down_Click(object sender, EventArgs e)
		{
            if (SCDesigner.App.ConnectionsEnabled)
            {
                int[] indices = new int[playlist.SelectedIndices.Count];
                playlist.SelectedIndices.CopyTo(indices, 0);
                ActivePlaylist.Timelines = CreateShiftedTimelineList(ActivePlaylist.Timelines, 1, indices);
                UpdatePlaylistView();
                for (int i = 0; i < indices.Length; i++)
                {
                    // Reselects each moved row at its new position, one below where it was.
                    playlist.Items[indices[i] + 1].Selected = true;
                    playlist.Items[indices[i] + 1].EnsureVisible();
                }
                playlist.Focus();
                playlist_SelectedIndexChanged(null, null);

                SaveXML();
            }
		}

		/// <summary>
		/// Appends clones of the selected device timelines, so edits in a playlist do not touch
		/// ParentWP's list. The timelines view is not rebuilt here, so its selection stays valid
		/// for the whole loop.
		/// </summary>
		private void button_add_to_playlist_Click(object sender, EventArgs e)
		{
            if (SCDesigner.App.ConnectionsEnabled)
            {
                for (int i = 0; i < timelines.SelectedItems.Count; ++i)
                {
                    // Row i of the timelines view is ParentWP.Timelines[i], as filled by
                    // UpdateTimelines.
                    SCWingsPlatinumTimeline t = ParentWP.Timelines[timelines.SelectedIndices[i]].Clone();
                    t.ParentPlaylist = ActivePlaylist;
                    ActivePlaylist.Timelines = SCDesigner.add(ActivePlaylist.Timelines, t);
                    UpdatePlaylistView();
                    playlist.Items[playlist.Items.Count - 1].EnsureVisible();
                }

                SaveXML();
            }
            timelines_SelectedIndexChanged(null, null);
            playlist_SelectedIndexChanged(null, null);
            playlists_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Null when no playlist is selected. Otherwise it is the Playlists entry at the selected
        /// row, which holds only while UpdatePlaylists keeps rows and array in the same order.
        /// </summary>
        private SCWingsPlatinumPlaylist ActivePlaylist
        {
            get
            {
                if (playlists.SelectedIndices.Count > 0)
                    return Playlists[playlists.SelectedIndices[0]];
                else
                    return null;
            }
        }

        /// <summary>
        /// Adding needs both a selected device timeline and a target playlist.
        /// </summary>
        private void timelines_SelectedIndexChanged(object sender, EventArgs e)
		{
            button_add_to_playlist.Enabled = (timelines.SelectedIndices.Count > 0) && (ActivePlaylist != null);

        }

        /// <summary>
        /// Creates the list views, beds and headers before base.Initialize runs, then sets the
        /// tab's image index.
        /// </summary>
        protected void Initialize()
        {
            InitializeBeddedComponents();
			base.Initialize();
            tabPage.ImageIndex = 53;
        }

        /// <summary>
        /// Refresh order matters: the playlist view reads ActivePlaylist, which needs the rebuilt
        /// playlists view, and the button states come last.
        /// </summary>
        internal void UpdateAllLists()
        {
            UpdateTimelines();
            UpdatePlaylists();
            UpdatePlaylistView();
            timelines_SelectedIndexChanged(null, null);
            playlist_SelectedIndexChanged(null, null);
            playlists_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Refreshes each playlist's ListViewItem and re-adds it in array order, keeping row i
        /// equal to Playlists[i].
        /// </summary>
        internal void UpdatePlaylists()
        {
            playlists.Items.Clear();
            for (int i = 0; i < Playlists.Length; i++)
            {
                Playlists[i].UpdateListViewItem();
                playlists.Items.Add(Playlists[i].ListViewItem);
            }
        }

        /// <summary>
        /// Any exception while reading ParentWP.Timelines, such as ParentWP being null, leaves the
        /// view empty.
        /// </summary>
        internal void UpdateTimelines()
        {
            if (timelines != null)
            {
                timelines.Items.Clear();
                try
                {
                    SCWingsPlatinumTimeline[] tls = ParentWP.Timelines;
                    
                    UpdateTimelineNamesAndDurations(tls);
                    for (int i = 0; i < tls.Length; i++)
                    {
                        tls[i].UpdateListViewItem();
                        timelines.Items.Add(tls[i].ListViewItem);
                    }
                }
                catch (System.Exception) { timelines.Items.Clear(); }  
            }
        }

        /// <summary>
        /// For each entry, copies name, start offset and duration from the ParentWP timeline with
        /// the same RemoteIndex. Entries with no match keep their values, and if several match the
        /// last one wins. When tls is ParentWP.Timelines itself, each entry matches itself.
        /// </summary>
        private void UpdateTimelineNamesAndDurations(SCWingsPlatinumTimeline[] tls)
        {
            for (int i = 0; i < tls.Length; i++)
                {
                    for (int j = 0; j < ParentWP.Timelines.Length; j++)
                        if (tls[i].RemoteIndex == ParentWP.Timelines[j].RemoteIndex)
                        {
                            tls[i].Name = ParentWP.Timelines[j].Name;
                            tls[i].OffsetStart = ParentWP.Timelines[j].OffsetStart;
                            tls[i].Duration = ParentWP.Timelines[j].Duration;
                        }
            }
        }

        /// <summary>
        /// Yields null when ParentProject.ParentWP throws, for example while the page has no parent
        /// project.
        /// </summary>
        private SCDeviceProtocolWingsPlatinum ParentWP
        {
            get
            {
                try
                {
                    return ParentProject.ParentWP;
                }
                catch (System.Exception) { }
                return null;
            }
        }

        /// <summary>
        /// Writes the whole page to Playlists.xml in a folder named after the project, under a
        /// fixed subfolder of the user's application-data folder; LoadXML must use the same path.
        /// </summary>
        public void SaveXML()
        {
            readerwriter.WriteXML(this, Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Northwind Media\\Ixvara Designer\\Runtime Storage\\" + ParentProject.Name + "\\Playlists.xml");

        }

        public void LoadXML()
        {
            
            // The lists are refreshed after reading so the views match the loaded Playlists.
            readerwriter.ReadXML(this, Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Northwind Media\\Ixvara Designer\\Runtime Storage\\" + ParentProject.Name + "\\Playlists.xml");
            UpdateAllLists();
       }

        /// <summary>
        /// Creates the three list views and their headers. Headers 2 and 6 get text and width but
        /// are added to no view here. Widths set here are defaults that the deserialization
        /// constructor may overwrite.
        /// </summary>
        private void InitializeBeddedComponents()
        {
            timelines = new ListView();
            playlist = new ListView();
            playlists = new ListView();

            playlist_bed = new SCDesignBed();
            playlists_bed = new SCDesignBed();
            timelines_bed = new SCDesignBed();

            columnHeader7 = new ColumnHeader();
            columnHeader8 = new ColumnHeader();

            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            columnHeader3 = new ColumnHeader();

            columnHeader4 = new ColumnHeader();
            columnHeader5 = new ColumnHeader();
            columnHeader6 = new ColumnHeader();

            timelines.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader3 });
            timelines.TabIndex = 1;
            timelines.UseCompatibleStateImageBehavior = false;
            timelines.View = System.Windows.Forms.View.Details;
            timelines.SmallImageList = SCDesigner.App.icons16;
            
            columnHeader1.Text = "Name";
            columnHeader1.Width = 129;
            columnHeader2.Text = "RI";
            columnHeader2.Width = 32;
            columnHeader3.Text = "Dauer";
            columnHeader3.Width = 60;

            playlist.Columns.AddRange(new ColumnHeader[] { columnHeader4, columnHeader5 });
            playlist.TabIndex = 5;
            playlist.UseCompatibleStateImageBehavior = false;
            playlist.View = System.Windows.Forms.View.Details;
            playlist.SmallImageList = SCDesigner.App.icons16;
            
            columnHeader4.Text = "Name";
            columnHeader4.Width = 129;
            columnHeader5.Text = "Dauer";
            columnHeader5.Width = 60;
            columnHeader6.Text = "RI";
            columnHeader6.Width = 32;

            columnHeader7.Text = "Name";
            columnHeader7.Width = 155;
            columnHeader8.Text = "Dauer";
            columnHeader8.Width = 60;

            playlists.Columns.AddRange(new ColumnHeader[] { columnHeader7, columnHeader8});
            playlists.UseCompatibleStateImageBehavior = false;
            playlists.View = System.Windows.Forms.View.Details;
            playlists.SmallImageList = SCDesigner.App.icons16;

            // HideSelection false keeps each view's selection visible while another view has
            // focus. A single selection in playlists is what ActivePlaylist assumes.
            playlists.HideSelection = false;
            playlist.HideSelection = false;
            timelines.HideSelection = false;
            playlists.FullRowSelect = true;
            playlist.FullRowSelect = true;
            timelines.FullRowSelect = true;
            playlists.MultiSelect = false;
            playlist.MultiSelect = true;
            timelines.MultiSelect = true;
            


            playlist.Name = "playlist";
            playlists.Name = "playlists_all";
            timelines.Name = "timelines";

            playlists.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            playlist.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            timelines.HeaderStyle = ColumnHeaderStyle.Nonclickable;
 

        }

        /// <summary>
        /// Needs ParentProject to be set. Creates the buttons and labels, applies the design's
        /// button template when a design exists, and loads the texts from resource keys. Each
        /// control is given a project-wide unique name built on the prefixes that the
        /// deserialization constructor matches. It then wires handlers through
        /// InitializeObjectFunctions and places every control at a fixed position.
        /// </summary>
        public void InitializeComponent()
        {
            label_timelines = new SCLabel(100, 50, 0, 0, "");
            label_playlist = new SCLabel(100, 50, 0, 0, "");
            total_duration = new SCTextfield(100, 50, 0, 0, "");
            button_add_to_playlist = new SCButton(100, 50, 0, 0);
            button_delete_from_playlist = new SCButton(100, 50, 0, 0);
            button_duplicate_playlist = new SCButton(100, 50, 0, 0);
            button_down = new SCButton(100, 50, 0, 0);
            button_up = new SCButton(100, 50, 0, 0);
            label_playlists = new SCLabel(100, 50, 0, 0, "");
            button_new_playlist = new SCButton(100, 50, 0, 0);
            button_delete_playlist = new SCButton(100, 50, 0, 0);
            // make Templates according to layout
            if (ParentProject.Design != null)
            {
                button_add_to_playlist.Template = ParentProject.Design.TemplateButton;
                button_add_to_playlist.InitializeTemplate();
                button_delete_from_playlist.Template = ParentProject.Design.TemplateButton;
                button_delete_from_playlist.InitializeTemplate();
                button_duplicate_playlist.Template = ParentProject.Design.TemplateButton;
                button_duplicate_playlist.InitializeTemplate();
                button_down.Template = ParentProject.Design.TemplateButton;
                button_down.InitializeTemplate();
                button_up.Template = ParentProject.Design.TemplateButton;
                button_up.InitializeTemplate();
                button_new_playlist.Template = ParentProject.Design.TemplateButton;
                button_new_playlist.InitializeTemplate();
                button_delete_playlist.Template = ParentProject.Design.TemplateButton;
                button_delete_playlist.InitializeTemplate();
            }

            // Initialize Labels and their text 
            label_timelines.Text = SCDesigner.RM.GetString("PL1");
            label_playlist.Text = SCDesigner.RM.GetString("PL2");
            total_duration.Text = SCDesigner.RM.GetString("PL3");
            button_add_to_playlist.Text = "<";
            button_delete_from_playlist.Text = SCDesigner.RM.GetString("PL4");
            button_down.Text = SCDesigner.RM.GetString("PL5");
            button_up.Text = SCDesigner.RM.GetString("PL6");
            label_playlists.Text = SCDesigner.RM.GetString("PL7");
            button_new_playlist.Text = SCDesigner.RM.GetString("PL8");
            button_delete_playlist.Text = SCDesigner.RM.GetString("PL9");
            button_duplicate_playlist.Text = SCDesigner.RM.GetString("PL10");


            // Initialize Beds
            playlist_bed.Child = playlist;
            playlist_bed.BackColor = Color.LightGray;
            playlists_bed.Child = playlists;
            playlists_bed.BackColor = Color.LightGray;
            timelines_bed.Child = timelines;
            timelines_bed.BackColor = Color.LightGray;
            
            // Add Objects to Page
            Controls.AddRange(new Control[] { timelines_bed, label_timelines, label_playlist, playlists_bed, total_duration, button_add_to_playlist, button_delete_from_playlist, button_down, button_up, label_playlists, button_new_playlist, button_delete_playlist, playlist_bed, button_duplicate_playlist });
           
            // Initialize Object names
            timelines_bed.Name = "timelines_bed" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "timelines_bed");
            label_timelines.Name = "label_timelines" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "label_timelines");
            label_playlist.Name = "label_playlist" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "label_playlist");
            playlists_bed.Name = "playlists_bed" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "playlists_bed");
            total_duration.Name = "label_total_duration" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "label_total_duration");
            button_add_to_playlist.Name = "button_add_to_playlist" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "button_add_to_playlist");
            button_delete_from_playlist.Name = "button_delete_from_playlist" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "button_delete_from_playlist");
            button_down.Name = "button_down" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "button_down");
            button_up.Name = "button_up" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "button_up");
            label_playlists.Name = "label_playlists" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "label_playlists");
            button_new_playlist.Name = "button_new_playlist" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "button_new_playlist");
            button_delete_playlist.Name = "button_delete_playlist" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "button_delete_playlist");
            playlist_bed.Name = "playlist_bed" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "playlist_bed");
            button_duplicate_playlist.Name = "button_duplicate_playlist" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "button_duplicate_playlist");
            // Prevent the designer from manipulating objects on the design page
            timelines_bed.AllowManipulation = false;
            playlists_bed.AllowManipulation = false;
            total_duration.AllowManipulation = false;
            button_add_to_playlist.AllowManipulation = false;
            button_delete_from_playlist.AllowManipulation = false;
            button_down.AllowManipulation = false;
            button_up.AllowManipulation = false;
            button_new_playlist.AllowManipulation = false;
            button_delete_playlist.AllowManipulation = false;
            playlist_bed.AllowManipulation = false;
            button_duplicate_playlist.AllowManipulation = false;

            total_duration.Text = "00:00:00";
            total_duration.InitialValue = "00:00:00";

            // Initialize additional functionality
            InitializeObjectFunctions();

            // Set position and size
            label_playlists.Location = new Point(80, 10);
            label_playlist.Location = new Point(80, 230);
            label_timelines.Location = new Point(390, 230);
            button_add_to_playlist.Size = new Size(60, 50);
            button_add_to_playlist.Location = new Point(320, 260);
            button_delete_from_playlist.Size = new Size(60, 50);
            button_delete_from_playlist.Location = new Point(10, 380);
            button_delete_playlist.Size = new Size(60, 50);
            button_delete_playlist.Location = new Point(10, 100);
            button_duplicate_playlist.Size = new Size(60, 50);
            button_duplicate_playlist.Location = new Point(10, 160);
            button_down.Size = new Size(60, 50);
            button_down.Location = new Point(10, 320);
            button_up.Size = new Size(60, 50);
            button_up.Location = new Point(10, 260);
            button_new_playlist.Size = new Size(60, 50);
            button_new_playlist.Location = new Point(10, 40);
            playlists_bed.Location = new Point(80, 40);
            playlists_bed.Size = new Size(230, 170);
            playlist_bed.Location = new Point(80, 260);
            playlist_bed.Size = new Size(230, 170);
            timelines_bed.Location = new Point(390, 260);
            timelines_bed.Size = new Size(230, 170);
            total_duration.Location = new Point(80, 440);
            total_duration.Size = new Size(230, 30);
        }

        /// <summary>
        /// Case-insensitive match on name through ToLower; returns the first matching playlist, or
        /// null when none matches.
        /// </summary>
        internal SCWingsPlatinumPlaylist FindPlaylist(string p)
        {
            for (int i = 0; i < Playlists.Length; i++)
            {
                if (Playlists[i].Name.ToLower().Equals(p.ToLower()))
                    return Playlists[i];
            }
            return null;
        }

        /// <summary>
        /// Searches the device's timelines, not playlist entries; returns the first
        /// case-insensitive name match, or null when there is none or no ParentWP.
        /// </summary>
        internal SCWingsPlatinumTimeline FindTimeline(string p)
        {
            if (ParentWP != null)
            {
                for (int i = 0; i < ParentWP.Timelines.Length; i++)
                {
                    if (ParentWP.Timelines[i].Name.ToLower().Equals(p.ToLower()))
                        return ParentWP.Timelines[i];
                }
            }
            return null;
        }
	}
}
