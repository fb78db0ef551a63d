using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using SharedLibrary.Code.Templates;

namespace SharedLibrary.Code.Properties {
    /// <summary>
    /// The playlist editor page: the list of playlists with buttons to add, delete and duplicate
    /// one, the entries of the chosen playlist with buttons to move and remove them, the list of
    /// timelines with a button to add one to the playlist, and the playlist's total duration. All
    /// elements are locked in place.
    /// </summary>
    [Serializable]
    public class PagePlaylistEditorProperties : PageProperties {
        /// <summary>
        /// Used by Clone so that copying does not rebuild the fixed layout.
        /// </summary>
        protected PagePlaylistEditorProperties() : base() { }

        public PagePlaylistEditorProperties(string name, Size size, ushort uniqueID, ControlTemplateLabel templateLabel, ControlTemplateButton templateButton)
            : base(name, size, uniqueID) {
            // The buttons are 60 wide at x 10 (up to 70), and the lists start at x 80. Each button
            // is 50 high, 60 apart, so there is a 10-pixel gap. The three buttons at y 40, 100 and
            // 160 end at 210, level with the 170-high list from 40.
            AddLabel("lblPlaylists", "Playlists", 80, 10, templateLabel);
            AddButton("btnNewPlaylist", "New", ButtonType.NewPlaylist, 10, 40, templateButton);
            AddButton("btnDeletePlaylist", "Delete", ButtonType.DeletePlaylist, 10, 100, templateButton);
            AddButton("btnDuplicatePlaylist", "Duplicate", ButtonType.DuplicatePlaylist, 10, 160, templateButton);
            AddBed("bedPlaylists", BedType.ListPlaylists, 80, 40, 230, 170);

            AddLabel("lblPlaylist", "Playlist", 80, 230, templateLabel);
            AddButton("btnUp", "Up", ButtonType.MoveUp, 10, 260, templateButton);
            AddButton("btnDown", "Down", ButtonType.MoveDown, 10, 320, templateButton);
            AddButton("btnDeleteFromPlaylist", "Remove", ButtonType.DeleteFromPlaylist, 10, 380, templateButton);
            AddBed("bedPlaylist", BedType.ListPlaylistEntries, 80, 260, 230, 170);

            // The list spans 80 to 310, so this button starts 10 to its right and ends at 380, 10
            // short of the timelines at 390.
            AddButton("btnAddToPlaylist", "<", ButtonType.AddToPlaylist, 320, 260, templateButton);

            AddLabel("lblTimelines", "Timelines", 390, 230, templateLabel);
            AddBed("bedTimelines", BedType.ListTimelines, 390, 260, 230, 170);

            // The field sits 10 below the entries list, which ends at 260 + 170 = 430.
            ControlPropertiesTextfield totalDuration = new ControlPropertiesTextfield(230, 30, 80, 440);
            totalDuration.Name = "txtTotalDuration";
            totalDuration.Text = "00:00:00";
            totalDuration.InitialValue = "00:00:00";
            totalDuration.LockPositionAndSize = true;
            this.Controls.Add(totalDuration);
        }

        protected PagePlaylistEditorProperties(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

        private void AddLabel(string name, string text, int x, int y, ControlTemplateLabel template) {
            // The 5 by 5 is passed as width and height, in the same argument order as the other
            // controls.
            ControlPropertiesLabel label = new ControlPropertiesLabel(5, 5, x, y, template);
            label.Text = text;
            label.Name = name;
            label.LockPositionAndSize = true;
            this.Controls.Add(label);
        }

        private void AddButton(string name, string text, ButtonType type, int x, int y, ControlTemplateButton template) {
            ControlPropertiesButton button = new ControlPropertiesButton(60, 50, x, y, template);
            button.Text = text;
            button.Name = name;
            button.ButtonType = type;
            button.LockPositionAndSize = true;
            this.Controls.Add(button);
        }

        /// <summary>
        /// The parameters here run x, y, width, height, but the constructor takes width, height, x,
        /// y.
        /// </summary>
        private void AddBed(string name, BedType type, int x, int y, int width, int height) {
            ControlPropertiesDesignbed bed = new ControlPropertiesDesignbed(width, height, x, y);
            bed.BedType = type;
            bed.Name = name;
            bed.LockPositionAndSize = true;
            this.Controls.Add(bed);
        }

        public override object Clone() {
            // The protected constructor adds no controls, so the page holds only the copies made
            // below; a null page template throws.
            PagePlaylistEditorProperties newPage = new PagePlaylistEditorProperties();

            newPage.name = name;
            newPage.controls = new List<ControlProperties>();
            foreach (ControlProperties control in controls)
                newPage.controls.Add((ControlProperties)control.Clone());
            newPage.remoteIndex = remoteIndex;
            newPage.password = password;
            newPage.template = (PageTemplate)template.Clone();
            newPage.size = size;
            newPage.isActive = isActive;
            newPage.uniqueID = uniqueID;

            return newPage;
        }
    }
}
