using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using SharedLibrary.Code.Templates;

namespace SharedLibrary.Code.Properties {
    /// <summary>
    /// The playback viewer page: a choice of playlist, the entries of the chosen playlist and a
    /// button that plays it. All elements are locked in place.
    /// </summary>
    [Serializable]
    public class PagePlaybackViewerProperties : PageProperties {
        /// <summary>
        /// Used by Clone so that copying does not rebuild the fixed layout.
        /// </summary>
        protected PagePlaybackViewerProperties() : base() { }

        /// <summary>
        /// templateLabel is taken for the same call form as the other fixed pages; this page has
        /// no label.
        /// </summary>
        public PagePlaybackViewerProperties(string name, Size size, ushort uniqueID, ControlTemplateLabel templateLabel, ControlTemplateButton templateButton)
            : base(name, size, uniqueID) {
            ControlPropertiesDesignbed playlists = new ControlPropertiesDesignbed(250, 30, 10, 40);
            playlists.BedType = BedType.ComboPlaylist;
            playlists.Name = "bedPlaylists";
            playlists.LockPositionAndSize = true;
            this.Controls.Add(playlists);

            ControlPropertiesDesignbed playlist = new ControlPropertiesDesignbed(250, 100, 10, 80);
            playlist.BedType = BedType.ListPlaylistEntries;
            playlist.Name = "bedPlaylist";
            playlist.LockPositionAndSize = true;
            this.Controls.Add(playlist);

            ControlPropertiesButton play = new ControlPropertiesButton(60, 50, 300, 40, templateButton);
            play.Text = "Play";
            play.Name = "btnPlay";
            play.ButtonType = ButtonType.Play;
            play.LockPositionAndSize = true;
            this.Controls.Add(play);
        }

        protected PagePlaybackViewerProperties(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

        public override object Clone() {
            PagePlaybackViewerProperties newPage = new PagePlaybackViewerProperties();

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
