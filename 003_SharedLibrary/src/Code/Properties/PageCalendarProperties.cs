/*
 * Builds a calendar page whose controls are fixed: the public constructor adds four labels and six
 * design beds, locks each one's position and size, and stores them in the inherited Controls list.
 * The serialization constructor and Clone rebuild the page from stored or existing data instead,
 * so the layout code runs only once, when the page is first created.
 */
using System;
using SharedLibrary.Code.Templates;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SharedLibrary.Code.Properties;
using System.Drawing;

namespace SharedLibrary.Code.Properties {
    [Serializable]
    public class PageCalendarProperties : PageProperties {
        /// <summary>
        /// Runs the base constructor, which gives an empty control list and a new default template.
        /// Clone relies on it and then replaces both.
        /// </summary>
        protected PageCalendarProperties() : base() {  }

        public PageCalendarProperties(string name, Size size, ushort uniqueID, ControlTemplateLabel templateLabel) : base(name, size, uniqueID) {
            // Each label shares its last argument with the bed it describes: 40 with the playlist
            // bed, 80 with loop, 120 with begin and 160 with end.
            ControlPropertiesLabel templateCalendarMonth = new ControlPropertiesLabel(5, 5, 220, 40, templateLabel);
            templateCalendarMonth.Text = "Playlist / Timeline: ";
            templateCalendarMonth.Name = "lblPlaylists";
            templateCalendarMonth.LockPositionAndSize = true;
            this.Controls.Add(templateCalendarMonth);
            
            ControlPropertiesLabel templateLoop = new ControlPropertiesLabel(5, 5, 220, 80, templateLabel);
            templateLoop.Text = "Loop: ";
            templateLoop.Name = "lblLoop";
            templateLoop.LockPositionAndSize = true;
            this.Controls.Add(templateLoop);

            ControlPropertiesLabel templateI = new ControlPropertiesLabel(5, 5, 220, 120, templateLabel);
            templateI.Text = "Beginn: ";
            templateI.Name = "lblBegin";
            templateI.LockPositionAndSize = true;
            this.Controls.Add(templateI);

            ControlPropertiesLabel templateII = new ControlPropertiesLabel(5, 5, 220, 160, templateLabel);
            templateII.Text = "Ende: ";
            templateII.Name = "lblEnd";
            templateII.LockPositionAndSize = true;
            this.Controls.Add(templateII);

            // All six beds share one pattern: set BedType and Name, lock the bed, then add it to
            // Controls.
            ControlPropertiesDesignbed designCalendarMonth = new ControlPropertiesDesignbed(180, 180, 20, 20);
            designCalendarMonth.BedType = BedType.CalenderMonth;
            designCalendarMonth.Name = "bedCalendarMonth";
            designCalendarMonth.LockPositionAndSize = true;
            this.Controls.Add(designCalendarMonth);

            // This is the only control sized from the page. A default 800x600 page passes 760 and
            // 360. A page narrower than 40 or shorter than 240 makes these values negative.
            ControlPropertiesDesignbed designCalendar = new ControlPropertiesDesignbed(size.Width - 40, size.Height - 240, 20, 220);
            designCalendar.BedType = BedType.Calendar;
            designCalendar.Name = "bedCalendar";
            designCalendar.LockPositionAndSize = true;
            this.Controls.Add(designCalendar);

            ControlPropertiesDesignbed designPlaylist = new ControlPropertiesDesignbed(200, 30, 390, 40);
            designPlaylist.BedType = BedType.ComboPlaylist;
            designPlaylist.Name = "bedPlaylist";
            designPlaylist.LockPositionAndSize = true;
            this.Controls.Add(designPlaylist);

            ControlPropertiesDesignbed designLoop = new ControlPropertiesDesignbed(30, 30, 390, 80);
            designLoop.BedType = BedType.CheckLoop;
            designLoop.Name = "bedLoop";
            designLoop.LockPositionAndSize = true;
            this.Controls.Add(designLoop);

            ControlPropertiesDesignbed designI = new ControlPropertiesDesignbed(100, 30, 390, 120);
            designI.BedType = BedType.TimeBegin;
            designI.Name = "bedBegin";
            designI.LockPositionAndSize = true;
            this.Controls.Add(designI);

            ControlPropertiesDesignbed designII = new ControlPropertiesDesignbed(100, 30, 390, 160);
            designII.BedType = BedType.TimeEnd;
            designII.Name = "bedEnd";
            designII.LockPositionAndSize = true;
            this.Controls.Add(designII);
        }

        /// <summary>
        /// Every field is restored by the base constructor. The ten controls come back through the
        /// serialized Controls list, so nothing calendar-specific is read here.
        /// </summary>
        protected PageCalendarProperties(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) {  }

        public override object Clone() {
            PageCalendarProperties newPage = new PageCalendarProperties();

            newPage.name = name;
            // Each control is cloned into a new list, so editing the copy leaves this page's
            // controls untouched.
            newPage.controls = new System.Collections.Generic.List<ControlProperties>();
            if (controls.Count > 0)
                foreach (ControlProperties control in controls)
                    newPage.controls.Add((ControlProperties)control.Clone());
            newPage.remoteIndex = remoteIndex;
            newPage.password = password;
            // This replaces the default template made by the parameterless constructor with a
            // clone of this page's template.
            newPage.template = (PageTemplate)template.Clone();
            newPage.size = size;

            return newPage;
        }
    }
}
