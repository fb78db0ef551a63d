/*
 * Builds and runs a playlist editor page with three lists: all playlists, the timelines of the
 * selected playlist, and the timelines reported by the parent device protocol. Timelines are
 * cloned from the device list into the selected playlist, and can be reordered, removed or
 * duplicated along with their playlist. Every list refresh rebuilds the ListView items from the
 * backing arrays in array order, so ListView indices and array indices match, and the selection
 * handlers rely on that. Button enabled states are recomputed by calling the selection handlers
 * directly with null arguments after each change. Controls are rebuilt either by
 * InitializeComponent or from serialized data, where they are matched by name prefix.
 */
namespace scdesigner {
    using System;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Data;
    using System.Data.Odbc;

    /// <summary>
    /// Serialized through the SerializationInfo constructor below, which restores page properties,
    /// column widths and the child control array.
    /// </summary>
    [Serializable()]
    public class SCPageDSContentManager: SCPage {
        private SCPagePlaylistEditorXMLReaderWriter readerwriter = new SCPagePlaylistEditorXMLReaderWriter();
        /// <summary>
        /// Shows the timelines of the currently selected playlist; its item order follows
        /// ActivePlaylist.Timelines.
        /// </summary>
        public ListView playlist;
        /// <summary>
        /// Shows every entry of Playlists, single selection only, with item index equal to array
        /// index.
        /// </summary>
        public ListView playlists;
        /// <summary>
        /// Shows the device timelines from ParentWP.Timelines in the same order, which
        /// button_add_to_playlist_Click relies on when it maps selected indices back to that array.
        /// </summary>
        public ListView timelines;
        /// <summary>
        /// Each bed hosts one of the list views as its Child and is what actually sits in Controls.
        /// </summary>
        private SCDesignBed playlist_bed;
        private SCDesignBed timelines_bed;
        private SCDesignBed playlists_bed;        
        private SCLabel label_timelines;        
        private SCLabel label_playlist;
        /// <summary>
        /// Column widths are written to and read back from serialized data under keys named after
        /// these fields.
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
        /// Starts empty; every add or remove goes through SCDesigner.add or SCDesigner.remove and
        /// produces a new array, which is then reassigned here.
        /// </summary>
        public SCWingsPlatinumPlaylist[] Playlists = new SCWingsPlatinumPlaylist[0];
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
        /// Creates only the list views and beds through Initialize; the buttons, labels and layout
        /// come from InitializeComponent.
        /// </summary>
        public SCPageDSContentManager(String name, Size size) {
            this.Size = size;
            this.Name = name;
            Initialize();
        }

        /// <summary>
        /// Initialize runs first so the list views, beds and column headers exist before widths are
        /// restored and before deserialized beds are given their Child.
        /// </summary>
        public SCPageDSContentManager(System.Runtime.Serialization.SerializationInfo info, StreamingContext ctxt) {
            this.Initialize();
            
            this.Size = (System.Drawing.Size)info.GetValue("Size", typeof(System.Drawing.Size));
            this.Name = (String)info.GetValue("Name", typeof(String));
            this.BackColor = (System.Drawing.Color)info.GetValue("BackColor", typeof(System.Drawing.Color));
            this.BackColor2 = (System.Drawing.Color)info.GetValue("BackColor2", typeof(System.Drawing.Color));
            this.BackgroundType = (int)info.GetValue("BackgroundType", typeof(int));
            this.BackgroundImage = (System.Drawing.Image)info.GetValue("BackgroundImage", typeof(System.Drawing.Image));
            this.BitmapMode = (int)info.GetValue("BitmapMode", typeof(int));
            this.BackgroundGradient = (int)info.GetValue("BackgroundGradient", typeof(int));
            Password = (String)info.GetValue("Password", typeof(String));
            RemoteIndex = (int)info.GetValue("RemoteIndex", typeof(int));

            tabPage.ImageIndex = 53;
            // Reading stops at the first missing key, so the header for that key and every later
            // one keep the default widths from InitializeBeddedComponents.
            try {
                columnHeader1.Width = (int)info.GetValue("columnHeader1", typeof(int));
                columnHeader2.Width = (int)info.GetValue("columnHeader2", typeof(int));
                columnHeader3.Width = (int)info.GetValue("columnHeader3", typeof(int));
                columnHeader4.Width = (int)info.GetValue("columnHeader4", typeof(int));
                columnHeader5.Width = (int)info.GetValue("columnHeader5", typeof(int));
                columnHeader6.Width = (int)info.GetValue("columnHeader6", typeof(int));
                columnHeader7.Width = (int)info.GetValue("columnHeader7", typeof(int));
                columnHeader8.Width = (int)info.GetValue("columnHeader8", typeof(int));
            } catch(Exception) { }

            // Replaces the children set up by Initialize with the deserialized control array.
            this.Controls.Clear();
            // control-array einschreiben
            // rewrite control array
            for (int i = 0; i < (int)info.GetValue("ObjectCount", typeof(int)); i++) {
                // Saved names carry a unique numeric suffix such as "playlist_bed0", so matching
                // is by prefix; no prefix in this chain is the start of another one, so the order
                // of the tests does not change which branch is taken.
                if (((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("playlist_bed")) {
                    playlist_bed = (SCDesignBed)(SCObject)info.GetValue("Object" + i, typeof(SCObject));
                    // The deserialized bed is attached to the freshly created list view, so list
                    // contents are never read from serialized data and must be refilled with
                    // UpdateAllLists.
                    this.playlist_bed.Child = playlist;
                    this.Controls.Add(playlist_bed);
                } else if (((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("playlists_bed")) {
                    playlists_bed = (SCDesignBed)(SCObject)info.GetValue("Object" + i, typeof(SCObject));
                    this.playlists_bed.Child = playlists;
                    this.Controls.Add(playlists_bed);
                } else if (((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("timelines_bed")) {
                    timelines_bed = (SCDesignBed)(SCObject)info.GetValue("Object" + i, typeof(SCObject));
                    this.timelines_bed.Child = timelines;
                    this.Controls.Add(timelines_bed);
                } else if (((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("label_total_duration")) {
                    total_duration = (SCTextfield)info.GetValue("Object" + i, typeof(SCObject));                    
                    this.Controls.Add(total_duration);
                } else if (((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("button_add_to_playlist")) {
                    button_add_to_playlist = (SCButton)info.GetValue("Object" + i, typeof(SCObject));                    
                    this.Controls.Add(button_add_to_playlist);
                } else if (((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("button_delete_from_playlist")) {
                    button_delete_from_playlist = (SCButton)info.GetValue("Object" + i, typeof(SCObject));                    
                    this.Controls.Add(button_delete_from_playlist);
                } else if (((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("button_down")) {
                    button_down = (SCButton)info.GetValue("Object" + i, typeof(SCObject));                    
                    this.Controls.Add(button_down);
                } else if (((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("button_up")) {
                    button_up = (SCButton)info.GetValue("Object" + i, typeof(SCObject));                    
                    this.Controls.Add(button_up);
                } else if (((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("button_new_playlist")) {
                    button_new_playlist = (SCButton)info.GetValue("Object" + i, typeof(SCObject));                    
                    this.Controls.Add(button_new_playlist);
                } else if (((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("button_delete_playlist")) {
                    button_delete_playlist = (SCButton)info.GetValue("Object" + i, typeof(SCObject));                    
                    this.Controls.Add(button_delete_playlist);
                } else if (((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("button_duplicate_playlist")) {
                    button_duplicate_playlist = (SCButton)info.GetValue("Object" + i, typeof(SCObject));                    
                    this.Controls.Add(button_duplicate_playlist);
                } else {
                    // Anything unmatched, including the three labels, is added as a plain SCObject
                    // and its field stays null.
                    this.Controls.Add((SCObject)info.GetValue("Object" + i, typeof(SCObject)));
                }
            }            
        
            // Serialized data without a duplicate button gets one here, because
            // InitializeObjectFunctions dereferences every button field.
            if (button_duplicate_playlist == null) {
                button_duplicate_playlist = new SCButton(100, 50, 0, 0);                
                this.button_duplicate_playlist.Text = "Duplizieren";
                this.button_duplicate_playlist.Name = "button_duplicate_playlist0";
                this.button_duplicate_playlist.AllowManipulation = false;
                this.button_duplicate_playlist.Size = new System.Drawing.Size(60, 50);
                this.button_duplicate_playlist.Location = new System.Drawing.Point(10, 160);
                this.Controls.Add(button_duplicate_playlist);    
                button_duplicate_playlist.Paint += new System.Windows.Forms.PaintEventHandler(this.button_duplicate_playlist_Paint);
            }
            // Needs all the button fields set by the loop above, apart from the duplicate button,
            // which the preceding block supplies; a missing one throws here.
            InitializeObjectFunctions();		
        }
        /// <summary>
        /// Runs on each paint until the button has a non-empty name; it then detaches itself and
        /// assigns a name made unique against all object names in the project.
        /// </summary>
        private void button_duplicate_playlist_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
            if(button_duplicate_playlist.Name.Length == 0) {
                button_duplicate_playlist.Paint -= new System.Windows.Forms.PaintEventHandler(this.button_duplicate_playlist_Paint);
                button_duplicate_playlist.Name = "button_duplicate_playlist" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "button_duplicate_playlist");
            }
        }
        /// <summary>
        /// Every action button except the new-playlist button starts disabled and is enabled later
        /// by the selection handlers. It must run after the buttons and list views exist, and the
        /// list views get their handlers here too.
        /// </summary>
        protected void InitializeObjectFunctions() {
            this.button_add_to_playlist.Enabled = false;
            this.button_add_to_playlist.Click += new System.EventHandler(this.button_add_to_playlist_Click);
            this.button_down.Enabled = false;   
            this.button_down.Click += new System.EventHandler(this.button_down_Click);
            this.button_up.Enabled = false;            
            this.button_up.Click += new System.EventHandler(this.button_up_Click);
            this.button_delete_from_playlist.Enabled = false;      
            this.button_delete_from_playlist.Click += new System.EventHandler(this.button_delete_from_playlist_Click);
            this.button_delete_playlist.Enabled = false;      
            this.button_delete_playlist.Click += new System.EventHandler(this.button_delete_playlist_Click);
            this.button_duplicate_playlist.Enabled = false;            
            this.button_duplicate_playlist.Click += new System.EventHandler(this.button_duplicate_playlist_Click);
            this.button_new_playlist.Click += new System.EventHandler(this.button_new_playlist_Click);            
            this.timelines.SelectedIndexChanged += new System.EventHandler(this.timelines_SelectedIndexChanged);
            this.playlist.SelectedIndexChanged += new System.EventHandler(this.playlist_SelectedIndexChanged);
            this.playlists.SelectedIndexChanged += new System.EventHandler(this.playlists_SelectedIndexChanged);            
            this.playlists.LabelEdit = true;
            this.playlists.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.playlists_AfterLabelEdit);
        }

        #region neue von mir integrierte Funktionen
        /// <summary>
        /// The copy is named after the source plus a suffix from FindUniqueIndex over the
        /// space-joined playlist names. Each timeline is cloned and re-parented to the copy, so
        /// editing one playlist never touches the other's timeline objects.
        /// </summary>
        private void button_duplicate_playlist_Click(object sender, System.EventArgs e) {
            if (SCDesigner.App.ConnectionsEnabled && (ActivePlaylist!=null)) {
                string newname = ActivePlaylist.Name + SCDesigner.App.FindUniqueIndex(GetAllPlaylistNames(), ActivePlaylist.Name);
                SCWingsPlatinumPlaylist copy = new SCWingsPlatinumPlaylist(ActivePlaylist.ProjectName, ActivePlaylist.ConnectionIndex, newname);
                for (int i = 0; i < ActivePlaylist.Timelines.Length; i++) {
                    SCWingsPlatinumTimeline newTimeline = ActivePlaylist.Timelines[i].Clone();
                    newTimeline.ParentPlaylist = copy;
                    copy.Timelines = SCDesigner.add(copy.Timelines, newTimeline);
                }
                Playlists = SCDesigner.add(Playlists, copy);
                UpdatePlaylists();
            }
        }
        
        /// <summary>
        /// A null Label means the edit produced no new text and nothing changes; an empty label
        /// cancels the edit so the old name stays. e.Item indexes Playlists directly because
        /// UpdatePlaylists keeps both in the same order.
        /// </summary>
        private void playlists_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e) {
            if (e.Label!=null) {
                if (e.Label.Length > 0) {
                    Playlists[e.Item].Name = e.Label;
                    ((SCWingsPlatinumPlaylist)Playlists[e.Item]).UpdateListViewItem();
                    SaveXML();
                } 
                else {
                    e.CancelEdit = true;
                }
            }
        }
        /// <summary>
        /// After the playlist view is rebuilt, the add button is rechecked because its state
        /// depends on ActivePlaylist as well as on the device list selection.
        /// </summary>
        private void playlists_SelectedIndexChanged(object sender, System.EventArgs e) {            
            button_duplicate_playlist.Enabled = (playlists.SelectedIndices.Count > 0);
            button_delete_playlist.Enabled = (playlists.SelectedIndices.Count > 0);
            UpdatePlaylistView();                        
            timelines_SelectedIndexChanged(null, null);
        }
        /// <summary>
        /// Does nothing when connections are disabled. When the device connection is live, names,
        /// offsets and durations of the playlist's timelines are first refreshed from the device
        /// list so the shown values and total duration match it.
        /// </summary>
        private void UpdatePlaylistView() {
            if (SCDesigner.App.ConnectionsEnabled) {
                if (playlists.SelectedIndices.Count > 0) {
                    playlist.Items.Clear();
                    SCWingsPlatinumTimeline[] timelines = ActivePlaylist.Timelines;
                    ActivePlaylist.UpdateListViewItem();
                    if (ParentWP != null && ParentWP.Connection.Connected) {
                        UpdateTimelineNamesAndDurations(timelines);
                    }
                    for (int i = 0; i < timelines.Length; i++) {
                        timelines[i].UpdateListViewItem();
                        playlist.Items.Add(timelines[i].ListViewItem);
                    }
                    total_duration.Text = ActivePlaylist.DurationString;
                } else {
                    playlist.Items.Clear();
                    // With no playlist selected the view is emptied and the total shows zero time.
                    total_duration.Text = "00:00:00";
                }
            }
        }
        /// <summary>
        /// UpdatePlaylists appends in array order, so the last ListView item is the new playlist;
        /// selecting it raises SelectedIndexChanged, which rebuilds the playlist view for it.
        /// </summary>
        private void button_new_playlist_Click(object sender, System.EventArgs e) {
            if (SCDesigner.App.ConnectionsEnabled) {
                Playlists = SCDesigner.add(Playlists, new SCWingsPlatinumPlaylist(SCDesigner.Project.Name, SCDesigner.Project.WingsPlatinumConnectionIndex, "Playlist" + SCDesigner.App.FindUniqueIndex(GetAllPlaylistNames(), "Playlist")));                
                UpdatePlaylists();
                playlists.Items[playlists.Items.Count - 1].Selected = true;
                playlists.Items[playlists.Items.Count - 1].EnsureVisible();
                SaveXML();
            }
        }
        /// <summary>
        /// Each name is prefixed by a space: names "A" and "B" give " A B", and an empty Playlists
        /// gives an empty string. The result is only passed to FindUniqueIndex.
        /// </summary>
        private string GetAllPlaylistNames() {
            string result = "";
            for (int i=0; i<Playlists.Length; i++) {
                result += " " + Playlists[i].Name;
            }
            return result;
        }
        /// <summary>
        /// The first and last selected indices are taken as the lowest and highest selected rows.
        /// With 5 items and rows 0 and 2 selected, up is disabled because row 0 has nowhere to go,
        /// while down is enabled since 2 &lt; 4.
        /// </summary>
        private void playlist_SelectedIndexChanged(object sender, System.EventArgs e) {            
            button_up.Enabled = (playlist.SelectedIndices.Count > 0) && (playlist.SelectedIndices[0] > 0);
            button_down.Enabled = (playlist.SelectedIndices.Count > 0) && (playlist.SelectedIndices[playlist.SelectedIndices.Count - 1] < playlist.Items.Count - 1);            
            button_delete_from_playlist.Enabled = (playlist.SelectedIndices.Count > 0);
        }
        /// <summary>
        /// After the removal and rebuild no playlist is selected, so the item-level buttons are
        /// rechecked to switch them off.
        /// </summary>
        private void button_delete_playlist_Click(object sender, System.EventArgs e) {
            if (SCDesigner.App.ConnectionsEnabled) {
                if (MessageBox.Show(SCDesigner.RM.GetString("QUESTION_SURE"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    Playlists = SCDesigner.remove(Playlists, ActivePlaylist);                                    
                    UpdatePlaylists();
                    SaveXML();                
                    playlist_SelectedIndexChanged(null, null);
                }
            }
        }
        private void button_delete_from_playlist_Click(object sender, System.EventArgs e) {
            if (SCDesigner.App.ConnectionsEnabled) {
                // Each removal shifts later timelines left by one, so the i-th selected index is
                // reduced by i. With rows 1 and 3 selected, row 1 is removed first and the old row
                // 3 is then found at 3 - 1 = 2.
                for (int i = 0; i < playlist.SelectedIndices.Count; i++) {
                    ActivePlaylist.Timelines = SCDesigner.remove(ActivePlaylist.Timelines, ActivePlaylist.Timelines[playlist.SelectedIndices[i] - i]);
                }
                UpdatePlaylistView();                
                SaveXML();
            }
            // Runs even when connections are disabled, so button states always follow the current
            // selections.
            timelines_SelectedIndexChanged(null, null);
            playlist_SelectedIndexChanged(null, null);
            playlists_SelectedIndexChanged(null, null);
        }
        /// <summary>
        /// Swaps each listed index with its neighbour at index + shift_offset, in place, and
        /// returns the same array; a null array gives null. Indices must be ascending and each
        /// neighbour must exist, which the enabled state of the up and down buttons guarantees.
        /// </summary>
        private SCWingsPlatinumTimeline[] CreateShiftedTimelineList(SCWingsPlatinumTimeline[] new_list, int shift_offset, int[] items_to_shift) {
            if (new_list != null) {
                if (shift_offset < 0) {
                    // Moving up, ascending order moves a block together: with [A,B,C,D] and rows 1
                    // and 2, swapping 1 with 0 gives [B,A,C,D], then 2 with 1 gives [B,C,A,D].
                    for (int i = 0; i < items_to_shift.Length; i++) {
                        SCWingsPlatinumTimeline swap = new_list[items_to_shift[i]];
                        new_list[items_to_shift[i]] = new_list[items_to_shift[i] + shift_offset];
                        new_list[items_to_shift[i] + shift_offset] = swap;
                    }
                }
                else {
                    // Moving down, descending order does the same: with [A,B,C,D] and rows 1 and
                    // 2, swapping 2 with 3 gives [A,B,D,C], then 1 with 2 gives [A,D,B,C].
                    for (int i = items_to_shift.Length - 1; i >= 0; i--) {
                        SCWingsPlatinumTimeline swap = new_list[items_to_shift[i]];
                        new_list[items_to_shift[i]] = new_list[items_to_shift[i] + shift_offset];
                        new_list[items_to_shift[i] + shift_offset] = swap;
                    }
                }
                return new_list;
            }
            return null;
        }


        private void button_up_Click(object sender, System.EventArgs e) {
            if (SCDesigner.App.ConnectionsEnabled) {
                // The selected indices are copied before UpdatePlaylistView clears the items,
                // because clearing loses the selection; the copy is then used to reselect each
                // moved row at its new index.
                int[] items_to_shift = new int[playlist.SelectedIndices.Count];
                playlist.SelectedIndices.CopyTo(items_to_shift, 0);
                ActivePlaylist.Timelines = CreateShiftedTimelineList(ActivePlaylist.Timelines, -1, items_to_shift);
                UpdatePlaylistView();
                for (int i = 0; i < items_to_shift.Length; i++) {
                    playlist.Items[items_to_shift[i] - 1].Selected = true;
                    playlist.Items[items_to_shift[i] - 1].EnsureVisible();
                }
                playlist.Focus();
                this.playlist_SelectedIndexChanged(null, null);
                SaveXML();
            }
        }
        /// <summary>
        /// Mirror of button_up_Click, reselecting each moved row one place lower.
        /// </summary>
        private void button_down_Click(object sender, System.EventArgs e) {
            if (SCDesigner.App.ConnectionsEnabled) {
                int[] items_to_shift = new int[playlist.SelectedIndices.Count];
                playlist.SelectedIndices.CopyTo(items_to_shift, 0);
                ActivePlaylist.Timelines = CreateShiftedTimelineList(ActivePlaylist.Timelines, +1, items_to_shift);
                UpdatePlaylistView();
                for (int i = 0; i < items_to_shift.Length; i++) {
                    playlist.Items[items_to_shift[i] + 1].Selected = true;
                    playlist.Items[items_to_shift[i] + 1].EnsureVisible();
                }
                playlist.Focus();
                this.playlist_SelectedIndexChanged(null, null);
                SaveXML();
            }
        }

        /// <summary>
        /// Each selected device timeline is cloned, so later device refreshes and playlist edits
        /// work on separate objects, and the clone is appended to the active playlist. The view is
        /// rebuilt per item so the newest row can be scrolled into view.
        /// </summary>
        private void button_add_to_playlist_Click(object sender, System.EventArgs e) {
            if (SCDesigner.App.ConnectionsEnabled) {
                for (int i = 0; i < timelines.SelectedItems.Count; i++) {
                    SCWingsPlatinumTimeline newTimeline = ((SCWingsPlatinumTimeline)ParentWP.Timelines[timelines.SelectedIndices[i]]).Clone();
                    newTimeline.ParentPlaylist = ActivePlaylist;
                    ActivePlaylist.Timelines = SCDesigner.add(ActivePlaylist.Timelines, newTimeline);
                    UpdatePlaylistView();
                    playlist.Items[playlist.Items.Count - 1].EnsureVisible();
                }
                SaveXML();
            }
            timelines_SelectedIndexChanged(null, null);
            playlist_SelectedIndexChanged(null, null);
            playlists_SelectedIndexChanged(null, null);
        }
        
        // + Rückgabewert der gerade ausgewählten Playlist (active playlist)
        private SCWingsPlatinumPlaylist ActivePlaylist {
            // The playlists list allows one selection, so its first selected index is the active
            // playlist; with none selected this is null, and callers that dereference it rely on
            // the buttons being disabled then.
            get {
                if (playlists.SelectedIndices.Count > 0) {
                    return (SCWingsPlatinumPlaylist)Playlists[playlists.SelectedIndices[0]];
                } else {
                    return null;
                }
            }
        }        
        /// <summary>
        /// Adding needs both a device timeline selection and a target playlist.
        /// </summary>
        private void timelines_SelectedIndexChanged(object sender, System.EventArgs e) {
            button_add_to_playlist.Enabled = (timelines.SelectedIndices.Count > 0) && (ActivePlaylist != null);
        }        
        /// <summary>
        /// The list views and beds are created before base.Initialize, and the tab icon is set
        /// after it.
        /// </summary>
        protected void Initialize() {            
            InitializeBeddedComponents();
            base.Initialize();
            tabPage.ImageIndex = 53;
        }

        #endregion
   

        #region Playlist editor functions

        /// <summary>
        /// Lists are refilled before the selection handlers run, so the button states are computed
        /// from the new contents.
        /// </summary>
        internal void UpdateAllLists() {
            UpdateTimelines();
            UpdatePlaylists();
            UpdatePlaylistView();
            timelines_SelectedIndexChanged(null, null);
            playlist_SelectedIndexChanged(null, null);
            playlists_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Rebuilding in array order keeps ListView index equal to Playlists index.
        /// </summary>
        internal void UpdatePlaylists() {
            playlists.Items.Clear();
            for (int i = 0; i < Playlists.Length; i++) {
                this.Playlists[i].UpdateListViewItem();
                playlists.Items.Add(Playlists[i].ListViewItem);
            }
        }

        /// <summary>
        /// The local array shadows the timelines field, so this.timelines is the ListView. Any
        /// exception while reading the device list, including a null ParentWP, leaves the list
        /// empty.
        /// </summary>
        internal void UpdateTimelines() {
            if (timelines != null) {
                timelines.Items.Clear();
                try {
                    SCWingsPlatinumTimeline[] timelines = ParentWP.Timelines;
                    UpdateTimelineNamesAndDurations(timelines);
                    for (int i = 0; i < timelines.Length; i++) {
                        timelines[i].UpdateListViewItem();
                        this.timelines.Items.Add(timelines[i].ListViewItem);
                    }
                } catch (Exception) {
                    this.timelines.Items.Clear();
                }
            }
        }

        /// <summary>
        /// Matches by RemoteIndex and copies name, start offset and duration from the device
        /// timeline; if several device entries share a RemoteIndex, the last one wins, and
        /// unmatched entries keep their values.
        /// </summary>
        private void UpdateTimelineNamesAndDurations(SCWingsPlatinumTimeline[] tls) {
            for (int i = 0; i < tls.Length; i++) {
                for (int j = 0; j < ParentWP.Timelines.Length; j++) {
                    if (tls[i].RemoteIndex == ParentWP.Timelines[j].RemoteIndex) {
                        tls[i].Name = ParentWP.Timelines[j].Name;
                        tls[i].OffsetStart = ParentWP.Timelines[j].OffsetStart;
                        tls[i].Duration = ParentWP.Timelines[j].Duration;
                    }
                }
            }
        }

        /// <summary>
        /// Any exception while reaching the device protocol, such as a missing parent project,
        /// yields null.
        /// </summary>
        private SCDeviceProtocolWingsPlatinum ParentWP {
            get {
                try {
                    return ParentProject.ParentWP;
                } catch (Exception) {
                    return null;
                }
            }
        }

        public void SaveXML() {
        }

        public void LoadXML() {
            UpdateAllLists();
        }
        #endregion

        /// <summary>
        /// timelines gets header columns 1 and 3, playlist gets 4 and 5, playlists gets 7 and 8.
        /// playlists is single-select and the other two are multi-select, which the index handling
        /// in the move and delete code depends on.
        /// </summary>
        private void InitializeBeddedComponents() {
            timelines = new System.Windows.Forms.ListView();
            playlist = new System.Windows.Forms.ListView();
            playlists = new System.Windows.Forms.ListView();
            playlist_bed = new SCDesignBed();
            playlists_bed = new SCDesignBed();
            timelines_bed = new SCDesignBed();
            columnHeader7 = new System.Windows.Forms.ColumnHeader();
            columnHeader8 = new System.Windows.Forms.ColumnHeader();
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            columnHeader2 = new System.Windows.Forms.ColumnHeader();
            columnHeader3 = new System.Windows.Forms.ColumnHeader();
            columnHeader4 = new System.Windows.Forms.ColumnHeader();
            columnHeader5 = new System.Windows.Forms.ColumnHeader();
            columnHeader6 = new System.Windows.Forms.ColumnHeader();

            this.timelines.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader3 });
      
            this.timelines.TabIndex = 1;
            this.timelines.UseCompatibleStateImageBehavior = false;
            this.timelines.View = System.Windows.Forms.View.Details;
            this.timelines.SmallImageList = SCDesigner.App.icons16;

            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 129;
            this.columnHeader2.Text = "RI";
            this.columnHeader2.Width = 32;
            this.columnHeader3.Text = "Dauer";
            this.columnHeader3.Width = 60;

            this.playlist.Columns.AddRange(new ColumnHeader[] { columnHeader4, columnHeader5 });
            
            this.playlist.TabIndex = 5;
            this.playlist.UseCompatibleStateImageBehavior = false;
            this.playlist.View = System.Windows.Forms.View.Details;
            this.playlist.SmallImageList = SCDesigner.App.icons16;

            this.columnHeader4.Text = "Name";
            this.columnHeader4.Width = 129;
            this.columnHeader5.Text = "Dauer";
            this.columnHeader5.Width = 60;
            this.columnHeader6.Text = "RI";
            this.columnHeader6.Width = 32;
            this.columnHeader7.Text = "Name";
            this.columnHeader7.Width = 155;
            this.columnHeader8.Text = "Dauer";
            this.columnHeader8.Width = 60;

            this.playlists.Columns.AddRange(new ColumnHeader[] { columnHeader7, columnHeader8 });
            
            this.playlists.UseCompatibleStateImageBehavior = false;
            this.playlists.View = System.Windows.Forms.View.Details;
            this.playlists.SmallImageList = SCDesigner.App.icons16;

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
        /// Builds a fresh page's buttons, labels and layout and needs ParentProject to be set.
        /// Button templates are applied only when the project has a design. Each name gets a
        /// project-unique numeric suffix after the prefixes the deserializing constructor matches,
        /// then manipulation is disabled and InitializeObjectFunctions wires the handlers once the
        /// buttons exist.
        /// </summary>
        public void InitializeComponent() {
            this.label_timelines = new SCLabel(100, 50, 0, 0, "");
            this.label_playlist = new SCLabel(100, 50, 0, 0, "");
            this.total_duration = new SCTextfield(100, 50, 0, 0, "");
            this.button_add_to_playlist = new SCButton(100, 50, 0, 0);
            this.button_delete_from_playlist = new SCButton(100, 50, 0, 0);
            this.button_duplicate_playlist = new SCButton(100, 50, 0, 0);
            this.button_down = new SCButton(100, 50, 0, 0);
            this.button_up = new SCButton(100, 50, 0, 0);
            this.label_playlists = new SCLabel(100, 50, 0, 0, "");
            this.button_new_playlist = new SCButton(100, 50, 0, 0);
            this.button_delete_playlist = new SCButton(100, 50, 0, 0);
            if (ParentProject.Design != null) {
                this.button_add_to_playlist.Template = ParentProject.Design.TemplateButton;
                this.button_add_to_playlist.InitializeTemplate();
                this.button_delete_from_playlist.Template = ParentProject.Design.TemplateButton;
                this.button_delete_from_playlist.InitializeTemplate();
                this.button_duplicate_playlist.Template = ParentProject.Design.TemplateButton;
                this.button_duplicate_playlist.InitializeTemplate();
                this.button_down.Template = ParentProject.Design.TemplateButton;
                this.button_down.InitializeTemplate();
                this.button_up.Template = ParentProject.Design.TemplateButton;
                this.button_up.InitializeTemplate();
                this.button_new_playlist.Template = ParentProject.Design.TemplateButton;
                this.button_new_playlist.InitializeTemplate();
                this.button_delete_playlist.Template = ParentProject.Design.TemplateButton;
                this.button_delete_playlist.InitializeTemplate();
            }

            this.label_timelines.Text = SCDesigner.RM.GetString("PL1");
            this.label_playlist.Text = SCDesigner.RM.GetString("PL2");
            this.total_duration.Text = SCDesigner.RM.GetString("PL3");
            this.button_add_to_playlist.Text = "<";
            this.button_delete_from_playlist.Text = SCDesigner.RM.GetString("PL4");
            this.button_down.Text = SCDesigner.RM.GetString("PL5");
            this.button_up.Text = SCDesigner.RM.GetString("PL6");
            this.label_playlists.Text = SCDesigner.RM.GetString("PL7");
            this.button_new_playlist.Text = SCDesigner.RM.GetString("PL8");
            this.button_delete_playlist.Text = SCDesigner.RM.GetString("PL9");
            this.button_duplicate_playlist.Text = SCDesigner.RM.GetString("PL10");

            playlist_bed.Child = playlist;
            playlist_bed.BackColor = System.Drawing.Color.LightGray;
            playlists_bed.Child = playlists;
            playlists_bed.BackColor = System.Drawing.Color.LightGray;
            timelines_bed.Child = timelines;
            timelines_bed.BackColor = System.Drawing.Color.LightGray;

            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                timelines_bed,
                label_timelines,
                label_playlist,
                playlists_bed,
                this.total_duration,
                this.button_add_to_playlist,
                this.button_delete_from_playlist,
                this.button_down,
                this.button_up,
                this.label_playlists,
                this.button_new_playlist,
                this.button_delete_playlist,
                playlist_bed,
                this.button_duplicate_playlist });

            this.timelines_bed.Name = "timelines_bed" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "timelines_bed");
            this.label_timelines.Name = "label_timelines" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "label_timelines");
            this.label_playlist.Name = "label_playlist" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "label_playlist");
            this.playlists_bed.Name = "playlists_bed" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "playlists_bed");
            this.total_duration.Name = "label_total_duration" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "label_total_duration");
            this.button_add_to_playlist.Name = "button_add_to_playlist" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "button_add_to_playlist");
            this.button_delete_from_playlist.Name = "button_delete_from_playlist" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "button_delete_from_playlist");
            this.button_down.Name = "button_down" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "button_down");
            this.button_up.Name = "button_up" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "button_up");
            this.label_playlists.Name = "label_playlists" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "label_playlists");
            this.button_new_playlist.Name = "button_new_playlist" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "button_new_playlist");
            this.button_delete_playlist.Name = "button_delete_playlist" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "button_delete_playlist");
            this.playlist_bed.Name = "playlist_bed" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "playlist_bed");
            this.button_duplicate_playlist.Name = "button_duplicate_playlist" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "button_duplicate_playlist");

            this.timelines_bed.AllowManipulation = false;
            this.playlists_bed.AllowManipulation = false;
            this.total_duration.AllowManipulation = false;
            this.button_add_to_playlist.AllowManipulation = false;
            this.button_delete_from_playlist.AllowManipulation = false;
            this.button_down.AllowManipulation = false;
            this.button_up.AllowManipulation = false;
            this.button_new_playlist.AllowManipulation = false;
            this.button_delete_playlist.AllowManipulation = false;
            this.playlist_bed.AllowManipulation = false;
            this.button_duplicate_playlist.AllowManipulation = false;            

            total_duration.Text = "00:00:00"; 
            total_duration.InitialValue = this.total_duration.Text;
            InitializeObjectFunctions();

            this.label_playlists.Location = new System.Drawing.Point(80, 10);
            this.label_playlist.Location = new System.Drawing.Point(80, 180);
            this.label_timelines.Location = new System.Drawing.Point(390, 180);

            this.button_add_to_playlist.Size = new System.Drawing.Size(60, 50);
            this.button_add_to_playlist.Location = new System.Drawing.Point(320, 210);
            this.button_delete_from_playlist.Size = new System.Drawing.Size(60, 50);
            this.button_delete_from_playlist.Location = new System.Drawing.Point(10, 330);
            this.button_delete_playlist.Size = new System.Drawing.Size(60, 50);
            this.button_delete_playlist.Location = new System.Drawing.Point(10, 100);
            this.button_duplicate_playlist.Size = new System.Drawing.Size(60, 50);
            this.button_duplicate_playlist.Location = new System.Drawing.Point(10, 160);
            this.button_down.Size = new System.Drawing.Size(60, 50);
            this.button_down.Location = new System.Drawing.Point(10, 270);
            this.button_up.Size = new System.Drawing.Size(60, 50);
            this.button_up.Location = new System.Drawing.Point(10, 210);
            this.button_new_playlist.Size = new System.Drawing.Size(60, 50);
            this.button_new_playlist.Location = new System.Drawing.Point(10, 40);
            this.playlists_bed.Location = new System.Drawing.Point(80, 40);
            this.playlists_bed.Size = new System.Drawing.Size(230, 110);
            this.playlist_bed.Location = new System.Drawing.Point(80, 210);
            this.playlist_bed.Size = new System.Drawing.Size(230, 170);
            this.timelines_bed.Location = new System.Drawing.Point(390, 210);
            this.timelines_bed.Size = new System.Drawing.Size(230, 170);
            this.total_duration.Location = new System.Drawing.Point(80, 390);
            this.total_duration.Size = new System.Drawing.Size(230, 30);
        }

        /// <summary>
        /// Case-insensitive match by name; returns the first playlist found, or null if none
        /// matches.
        /// </summary>
        internal SCWingsPlatinumPlaylist FindPlaylist(string p) {
            for (int i=0; i<Playlists.Length; i++) {
                if (Playlists[i].Name.ToLower().Equals(p.ToLower())) {
                    return Playlists[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Searches the device timelines, not any playlist; returns null when no device protocol is
        /// reachable or no name matches case-insensitively.
        /// </summary>
        internal SCWingsPlatinumTimeline FindTimeline(string p) {
            if (ParentWP != null) {
                for (int i=0; i<ParentWP.Timelines.Length; i++) {
                    if (ParentWP.Timelines[i].Name.ToLower().Equals(p.ToLower())) {
                        return ParentWP.Timelines[i];
                    }
                }
            }
            return null;
        }
    }
}
