/*
 * Shows a seven-day appointment view, a month picker and editors for the selected appointment:
 * playlist or timeline, loop flag, and start and stop time. UpdateCalendar merges several sources
 * into m_appointments: series templates expanded into daily copies, scheduled operations and the
 * project calendar's appointments. The day view reads that list through
 * dayView1_ResolveAppointments. When the selection changes, the selected appointment's values are
 * copied into the editors, and editor changes are written back into it, or into its series
 * template, before the list is rebuilt. The deserialization constructor reattaches saved design
 * beds to freshly built controls by name prefix. RestartCurrentAppointment runs the start events
 * of whatever covers the current time.
 */
namespace scdesigner {
	#region Using directives

	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	using Calendar;
	using SharedLibrary.Controls;

	#endregion
	/// <summary>
	/// Serializable page whose state is restored by the SerializationInfo constructor below rather
	/// than by field-by-field default serialization.
	/// </summary>
	[Serializable()]
	public class SCPageDSCalendar : SCPage {
		/// <summary>
		/// Single appointments owned by this page; searched by FindAppointment and shrunk by
		/// DeleteAppointment.
		/// </summary>
		public List<Calendar.Appointment> Appointments = new List<Appointment>();
		/// <summary>
		/// Recurring templates; AddSeriesAppointmentsToList turns each into dated copies that point
		/// back to it through ParentSeriesAppointment.
		/// </summary>
		public List<Calendar.Appointment> AppointmentsSeries = new List<Appointment>();
		/// <summary>
		/// Seven-day view whose StartDate is always moved to a Monday by InitializeBeddedComponents
		/// and MonthCalendar_DateChanged.
		/// </summary>
		public Calendar.DayView calendar_day;
		private MonthCalendar calendar_month;
		private ImageCombo available_playlists_and_timelines;
        private SCLabel label_playlist = null;
        private SCLabel label_loop = null;
        private SCLabel label_time_start = null;
        private SCLabel label_time_stop = null;
		private CheckBox loop;
		private System.Windows.Forms.NumericUpDown time_start_h;
		private System.Windows.Forms.NumericUpDown time_start_m;
		private System.Windows.Forms.NumericUpDown time_stop_h;
		private System.Windows.Forms.NumericUpDown time_stop_m;
		private System.Windows.Forms.Label time_start_separator;
		private System.Windows.Forms.Label time_stop_separator;
		private System.Windows.Forms.Panel time_start_panel;
		private System.Windows.Forms.Panel time_stop_panel;

        /// <summary>
        /// Design beds wrap the real controls on the page; their names begin with fixed prefixes
        /// that the deserialization constructor matches to reattach children.
        /// </summary>
        SCDesignBed calendar_day_bed = null;
        SCDesignBed calendar_month_bed = null;
        SCDesignBed loop_bed = null;
        SCDesignBed available_playlists_bed = null;
        SCDesignBed time_start_bed = null;
        SCDesignBed time_stop_bed = null;

		/// <summary>
		/// Flattened, regenerated list that the day view actually displays; it holds generated
		/// series and scheduled-operation copies, so edits to its entries may not persist.
		/// </summary>
		private List<Appointment> m_appointments;
		private SCPageCalendarXMLReaderWriter readerwriter = new SCPageCalendarXMLReaderWriter();

		/// <summary>
		/// Backing field for CalendarRenderer, kept even when the day view cannot yet receive it.
		/// </summary>
		private TCRenderer innerCalendarRenderer;

		/// <summary>
		/// One context menu for the day view; ContextMenu_Opening decides which items are enabled
		/// each time it opens.
		/// </summary>
		ContextMenuStrip context_menu;
		ToolStripItem mi_delete;
		ToolStripItem mi_restart;
		ToolStripItem mi_properties;

		#region Constructor
		/// <summary>
		/// Sets the renderer before Initialize builds calendar_day, so at this point the setter's
		/// catch absorbs the failed assignment and only the backing field is set.
		/// </summary>
		public SCPageDSCalendar(string name, Size size)
			: base() {
			this.Size = size;
			this.Name = name;
			this.CalendarRenderer = new Calendar.TCRenderer();
			this.Initialize();
		}

		/// <summary>
		/// Initialize must run first so the day view, month calendar, checkbox, combo and time
		/// panels exist before the restored beds are given them as children.
		/// </summary>
		public SCPageDSCalendar(SerializationInfo info, StreamingContext ctxt) {
			this.Initialize();
			this.Size = (Size)info.GetValue("Size", typeof(System.Drawing.Size));
			this.Name = (string)info.GetValue("Name", typeof(string));
			this.BackColor = (Color)info.GetValue("BackColor",typeof(Color));
			this.BackColor2 = (Color)info.GetValue("BackColor2",typeof(Color));
			this.BackgroundType = (int)info.GetValue("BackgroundType",typeof(int));
			this.BackgroundImage = (Image)info.GetValue("BackgroundImage",typeof(Image));
			this.BitmapMode = (int)info.GetValue("BitmapMode",typeof(int));
			this.BackgroundGradient = (int)info.GetValue("BackgroundGradient",typeof(int));
			this.Password = (string)info.GetValue("Password",typeof(string));

			// A missing or unreadable renderer entry falls back to a new default renderer instead
			// of failing the whole load.
			try {
				CalendarRenderer = (TCRenderer)info.GetValue("CalendarRenderer",typeof(TCRenderer));
			} catch(System.Exception ex) {
				CalendarRenderer = new Calendar.TCRenderer();
			}
			// Empties the control collection so only the restored objects end up on the page.
			this.Controls.Clear();

			// ObjectCount is re-read every pass; each saved object is routed by name prefix, so a
			// saved bed named "loop_bed2" receives the loop checkbox, while any object with no
			// known prefix is added unchanged.
			for(int i=0;i<(int)info.GetValue("ObjectCount",typeof(int));i++) {
				if(((SCObject)info.GetValue("Object"+i,typeof(SCObject))).Name.StartsWith("calendar_day_bed")) {
					this.calendar_day_bed = (SCDesignBed)(SCObject)info.GetValue("Object"+i,typeof(SCObject));
					this.calendar_day_bed.Child = this.calendar_day;
					this.Controls.Add(this.calendar_day_bed);
				} else if(((SCObject)info.GetValue("Object"+i,typeof(SCObject))).Name.StartsWith("calendar_month_bed")) {
					this.calendar_month_bed = (SCDesignBed)(SCObject)info.GetValue("Object"+i,typeof(SCObject));
					this.calendar_month_bed.Child = this.calendar_month;
					this.Controls.Add(this.calendar_month_bed);
				} else if(((SCObject)info.GetValue("Object"+i,typeof(SCObject))).Name.StartsWith("loop_bed")) {
					this.loop_bed = (SCDesignBed)(SCObject) info.GetValue("Object"+i,typeof(SCObject));
					this.loop_bed.Child = this.loop;
					this.Controls.Add(this.loop_bed);
				} else if(((SCObject)info.GetValue("Object"+i,typeof(SCObject))).Name.StartsWith("available_playlists_bed")) {
					this.available_playlists_bed = (SCDesignBed)(SCObject) info.GetValue("Object"+i,typeof(SCObject));
					this.available_playlists_bed.Child = this.available_playlists_and_timelines;
					this.Controls.Add(this.available_playlists_bed);
				} else if(((SCObject)info.GetValue("Object"+i,typeof(SCObject))).Name.StartsWith("time_stop_bed")) {
					this.time_stop_bed = (SCDesignBed)(SCObject) info.GetValue("Object"+i,typeof(SCObject));
					this.time_stop_bed.Child = this.time_stop_panel;
					this.Controls.Add(this.time_stop_bed);
				} else if(((SCObject)info.GetValue("Object"+i,typeof(SCObject))).Name.StartsWith("time_start_bed")) {
					this.time_start_bed = (SCDesignBed)(SCObject) info.GetValue("Object"+i,typeof(SCObject));
					this.time_start_bed.Child = this.time_start_panel;
					this.Controls.Add(this.time_start_bed);
				} else {
					this.Controls.Add((SCObject) info.GetValue("Object"+i,typeof(SCObject)));
				}
			}
			this.RemoteIndex = (int)info.GetValue("RemoteIndex",typeof(int));

			this.tabPage.ImageIndex = 86;

		}

        public void SaveXML() {
        }

        /// <summary>
        /// Loading only refreshes the combo and rebuilds the displayed appointment list.
        /// </summary>
        public void LoadXML() {
            UpdateAllLists();
        }
		#endregion

		#region Initialization Methods
		/// <summary>
		/// The setter stores the value first, so the getter returns it even when pushing it to
		/// calendar_day fails.
		/// </summary>
		public TCRenderer CalendarRenderer {
			get {
				return innerCalendarRenderer;
			}
			set {
				innerCalendarRenderer = value;
				try {
					calendar_day.Renderer = value;
				} catch(Exception ex) {
				}
			}
		}

		/// <summary>
		/// Hides the base Initialize; base setup runs before the controls are built, and
		/// m_appointments is created here because the constructors never initialise it elsewhere.
		/// </summary>
		protected new void Initialize() {
			base.Initialize();
			InitializeBeddedComponents();
			m_appointments = new List<Appointment>();
			this.tabPage.ImageIndex = 86;
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Rebuilds the combo items from scratch: playlists first, but only while a playlist editor
		/// exists, then the timelines of the device protocol at the project's stored connection
		/// index, each with its list item's image index.
		/// </summary>
		public void UpdatePlaylistsAndTimelines() {
			available_playlists_and_timelines.Items.Clear();
			if ( SCDesigner.Project.PlaylistEditor!=null ) {
				for ( int i = 0; i < SCDesigner.Project.Playlists.Length; i++ ) {
					SCDesigner.Project.Playlists[i].UpdateListViewItem();
					available_playlists_and_timelines.Items.Add(new ImageComboItem(SCDesigner.Project.Playlists[i].Name, SCDesigner.Project.Playlists[i].ListViewItem.ImageIndex));
				}
				// A bad connection index or a protocol of another type raises inside the cast or
				// the loop; the catch stops adding timelines and keeps whatever is already in the
				// combo.
				try {
				for ( int i = 0; i < ( (SCDeviceProtocolWingsPlatinum)( SCDesigner.Project.Connections[SCDesigner.Project.WingsPlatinumConnectionIndex].Connection.DeviceProtocol ) ).Timelines.Length; i++ ) {
					( (SCDeviceProtocolWingsPlatinum)SCDesigner.Project.Connections[SCDesigner.Project.WingsPlatinumConnectionIndex].Connection.DeviceProtocol ).Timelines[i].UpdateListViewItem();
					available_playlists_and_timelines.Items.Add(new ImageComboItem(((SCDeviceProtocolWingsPlatinum)SCDesigner.Project.Connections[SCDesigner.Project.WingsPlatinumConnectionIndex].Connection.DeviceProtocol).Timelines[i].Name, ((SCDeviceProtocolWingsPlatinum)SCDesigner.Project.Connections[SCDesigner.Project.WingsPlatinumConnectionIndex].Connection.DeviceProtocol).Timelines[i].ListViewItem.ImageIndex));
				}
				} catch(Exception ex) {
				}
			}
			// Re-syncs the editors with the selected appointment now that the combo items have
			// changed.
			calendar_day_SelectionChanged(null, null);
		}

		/// <summary>
		/// Builds the context menu, the day view, the month picker, the combo, the checkbox and the
		/// time spinners; they are placed on the page only later, when InitializeComponent or the
		/// deserialization constructor wraps them in beds.
		/// </summary>
		private void InitializeBeddedComponents() {
			this.mi_delete = new ToolStripMenuItem();
			this.mi_delete.Image = SCDesigner.App.icons16.Images[45];
			mi_delete.Click += new EventHandler(mi_delete_Click);
			this.mi_delete.Text = SCDesigner.RM.GetString("DELETE");
			this.mi_delete.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			this.mi_delete.TextImageRelation = TextImageRelation.ImageBeforeText;

			this.mi_restart = new ToolStripMenuItem();
			this.mi_restart.Image = SCDesigner.App.icons16.Images[16];
			mi_restart.Click += new EventHandler(mi_restart_Click);
			this.mi_restart.Text = SCDesigner.RM.GetString("RESTART");
			this.mi_restart.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			this.mi_restart.TextImageRelation = TextImageRelation.ImageBeforeText;

			this.mi_properties = new ToolStripMenuItem();
			this.mi_properties.Image = SCDesigner.App.icons16.Images[31];
			mi_properties.Click += new EventHandler(mi_properties_Click);
			mi_properties.Text = SCDesigner.RM.GetString("PROPERTIES");
			mi_properties.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			mi_properties.TextImageRelation = TextImageRelation.ImageBeforeText;

			context_menu = new ContextMenuStrip();
			context_menu.Items.Add(mi_delete);
			context_menu.Items.Add(mi_restart);
			context_menu.Items.Add(new ToolStripSeparator());
			context_menu.Items.Add(mi_properties);
			context_menu.Opening += new CancelEventHandler(ContextMenu_Opening);

			this.calendar_day = new DayView();
			this.calendar_day.AllowInplaceEditing = false;
			this.calendar_day.DaysToShow = 7;
			this.calendar_day.SelectionChanged += new EventHandler(calendar_day_SelectionChanged);
			this.calendar_day.KeyDown += new KeyEventHandler(calendar_day_KeyDown);
			// Double-click has two handlers: this one and DayCalendar_DoubleClick, which creates
			// an appointment only when nothing is selected.
			this.calendar_day.DoubleClick += new EventHandler(mi_properties_Click);
			this.calendar_day.WorkingHourStart = 7;
			this.calendar_day.WorkingMinuteStart = 30;
			this.calendar_day.WorkingHourEnd = 19;
			this.calendar_day.WorkingMinuteEnd = 0;
			this.calendar_day.ResolveAppointments += new ResolveAppointmentsEventHandler(dayView1_ResolveAppointments);
			this.calendar_day.DoubleClick += new EventHandler(DayCalendar_DoubleClick);
			this.calendar_day.ContextMenuStrip = context_menu;
			this.calendar_day.AppointmentMove += new EventHandler<AppointmentEventArgs>(calendar_day_AppointmentMove);
			// Maps the weekday to days since Monday, because DayOfWeek counts Sunday as 0; on a
			// Thursday i is 3, so the view starts three days back on Monday.
			int i = 0;
			switch(System.DateTime.Now.DayOfWeek) {
				case DayOfWeek.Monday:
					i = 0;
					break;
				case DayOfWeek.Tuesday:
					i = 1;
					break;
				case DayOfWeek.Wednesday:
					i = 2;
					break;
				case DayOfWeek.Thursday:
					i = 3;
					break;
				case DayOfWeek.Friday:
					i = 4;
					break;
				case DayOfWeek.Saturday:
					i = 5;
					break;
				case DayOfWeek.Sunday:
					i = 6;
					break;
			}
			this.calendar_day.StartDate = System.DateTime.Now.AddDays(-i);
			calendar_month = new MonthCalendar();
			calendar_month.DateChanged += new DateRangeEventHandler(MonthCalendar_DateChanged);
			calendar_month.Width = 100;
			available_playlists_and_timelines = new ImageCombo();
			available_playlists_and_timelines.ImageList = SCDesigner.App.icons16;
			available_playlists_and_timelines.DropDownStyle = ComboBoxStyle.DropDownList;
			available_playlists_and_timelines.SelectedIndexChanged += new EventHandler(available_playlists_SelectedIndexChanged);
			// The combo and the loop checkbox stay disabled until calendar_day_SelectionChanged
			// finds an editable selected appointment.
			available_playlists_and_timelines.Enabled = false;
			loop = new CheckBox();
			loop.AutoSize = true;
			loop.Enabled = false;
			loop.CheckedChanged += new EventHandler(loop_CheckedChanged);

			available_playlists_and_timelines.Name = "available_playlists";
			calendar_day.Name = "calendar_day";
			calendar_month.Name = "calendar_month";
			loop.Name = "loop";

			// Ranges 0–23 and 0–59 match the hour and minute limits of the DateTime constructor
			// used in the ValueChanged handlers, so those constructions cannot go out of range.
			time_start_h = new NumericUpDown();
			time_start_h.Minimum = 0;
			time_start_h.Maximum = 23;
			time_start_h.Location = new Point(0, 0);
			time_start_h.Size = new Size(70, time_start_h.Size.Height);
			time_start_h.ValueChanged += new EventHandler(time_start_h_ValueChanged);

			time_start_m = new NumericUpDown();
			time_start_m.Minimum = 0;
			time_start_m.Maximum = 59;
			// Places the minute spinner just right of the hour spinner: 70 plus a 5-pixel gap
			// gives x = 75.
			time_start_m.Location = new Point(time_start_h.Size.Width + 5, 0);
			time_start_m.Size = new Size(70, time_start_m.Size.Height);
			time_start_m.ValueChanged += new EventHandler(time_start_m_ValueChanged);

			time_start_separator = new Label();
			time_start_separator.Text = ":";
			time_start_separator.Location = new Point(35, 0);

			time_start_panel = new Panel();
			time_start_panel.Controls.AddRange(new Control[] { time_start_h, time_start_m });

			time_stop_h = new NumericUpDown();
			time_stop_h.Minimum = 0;
			time_stop_h.Maximum = 23;
			time_stop_h.Location = new Point(0, 0);
			time_stop_h.Size = new Size(70, time_stop_h.Size.Height);
			time_stop_h.ValueChanged += new EventHandler(time_stop_h_ValueChanged);

			time_stop_m = new NumericUpDown();
			time_stop_m.Minimum = 0;
			time_stop_m.Maximum = 59;
			time_stop_m.Location = new Point(time_stop_h.Size.Width + 5, 0);
			time_stop_m.Size = new Size(70, time_stop_m.Size.Height);
			time_stop_m.ValueChanged += new EventHandler(time_stop_m_ValueChanged);

			time_stop_separator = new Label();
			time_stop_separator.Text = ":";
			time_stop_separator.Location = new Point(35, 0);

			time_stop_panel = new Panel();
			time_stop_panel.Controls.AddRange(new Control[] { time_stop_h, time_stop_m });

		}

		/// <summary>
		/// Records the appointment as the project's current start appointment before firing its
		/// start events; a series occurrence resolves to its template through SelectedAppointment.
		/// </summary>
		void mi_restart_Click(object sender, EventArgs e) {
			if(SelectedAppointment!=null) {
				this.ParentProject.CurrentStartAppointment = SelectedAppointment;
				SelectedAppointment.ExecuteStartEvents();
			}
		}

		void mi_properties_Click(object sender, EventArgs e) {
		}

		/// <summary>
		/// Maps a generated series occurrence back to its template, so every edit made through the
		/// editors changes the whole series rather than the throwaway copy.
		/// </summary>
		Appointment SelectedAppointment {
			get {
				if(calendar_day.SelectedAppointment!=null) {
					if(calendar_day.SelectedAppointment.ParentSeriesAppointment!=null) {
						return calendar_day.SelectedAppointment.ParentSeriesAppointment;
					} else {
						return calendar_day.SelectedAppointment;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Rebuilds EndDate with the same date and hour, the spinner's minute and zero seconds,
		/// then clamps it against the start.
		/// </summary>
		void time_stop_m_ValueChanged(object sender, EventArgs e) {
			if(SelectedAppointment!=null) {
				SelectedAppointment.EndDate = new DateTime(SelectedAppointment.EndDate.Year,SelectedAppointment.EndDate.Month,SelectedAppointment.EndDate.Day,SelectedAppointment.EndDate.Hour,(int)time_stop_m.Value,0);
				CheckEndDateValid();
				calendar_day.Invalidate();
			}
		}

		/// <summary>
		/// Keeps the end from preceding the start: with start 10:30 and the end set to 10:15, the
		/// end becomes 10:30 and the list is rebuilt.
		/// </summary>
		private void CheckEndDateValid() {
			if(SelectedAppointment!=null) {
				if(SelectedAppointment.EndDate.Ticks<SelectedAppointment.StartDate.Ticks) {
					SelectedAppointment.EndDate = SelectedAppointment.StartDate;
					this.UpdateCalendar();
				}
			}
		}

		/// <summary>
		/// Same pattern for the end hour; the minute is kept and seconds are reset to zero.
		/// </summary>
		void time_stop_h_ValueChanged(object sender, EventArgs e) {
			if(SelectedAppointment!=null) {
				SelectedAppointment.EndDate = new DateTime(SelectedAppointment.EndDate.Year,SelectedAppointment.EndDate.Month,SelectedAppointment.EndDate.Day,(int)time_stop_h.Value,SelectedAppointment.EndDate.Minute,0);
				CheckEndDateValid();
				calendar_day.Invalidate();
				this.UpdateCalendar();
			}
		}

		/// <summary>
		/// Changes only the start minute; moving the start past the end drags the end along through
		/// CheckEndDateValid.
		/// </summary>
		void time_start_m_ValueChanged(object sender, EventArgs e) {
			if(SelectedAppointment!=null) {
				SelectedAppointment.StartDate = new DateTime(SelectedAppointment.StartDate.Year,SelectedAppointment.StartDate.Month,SelectedAppointment.StartDate.Day,SelectedAppointment.StartDate.Hour,(int)time_start_m.Value,0);
				CheckEndDateValid();
				calendar_day.Invalidate();
				this.UpdateCalendar();
			}
		}

		/// <summary>
		/// Changes only the start hour, keeping the date and minute; the rebuild regenerates every
		/// copy of a series template.
		/// </summary>
		void time_start_h_ValueChanged(object sender, EventArgs e) {
			if(SelectedAppointment!=null) {
				SelectedAppointment.StartDate = new DateTime(SelectedAppointment.StartDate.Year,SelectedAppointment.StartDate.Month,SelectedAppointment.StartDate.Day,(int)time_start_h.Value,SelectedAppointment.StartDate.Minute,0);
				CheckEndDateValid();
				calendar_day.Invalidate();
				this.UpdateCalendar();
			}
		}

		/// <summary>
		/// Copies only the dragged occurrence's time of day onto the template's own dates, so
		/// dragging a 09:00 occurrence to 11:00 moves every copy of that series to 11:00 without
		/// changing which days it falls on.
		/// </summary>
		void calendar_day_AppointmentMove(object sender, AppointmentEventArgs e) {
			if(e.Appointment.ParentSeriesAppointment!=null) {
				e.Appointment.ParentSeriesAppointment.StartDate = new DateTime(e.Appointment.ParentSeriesAppointment.StartDate.Year,e.Appointment.ParentSeriesAppointment.StartDate.Month,e.Appointment.ParentSeriesAppointment.StartDate.Day,e.Appointment.StartDate.Hour,e.Appointment.StartDate.Minute,e.Appointment.StartDate.Second);
				e.Appointment.ParentSeriesAppointment.EndDate = new DateTime(e.Appointment.ParentSeriesAppointment.EndDate.Year,e.Appointment.ParentSeriesAppointment.EndDate.Month,e.Appointment.ParentSeriesAppointment.EndDate.Day,e.Appointment.EndDate.Hour,e.Appointment.EndDate.Minute,e.Appointment.EndDate.Second);
				this.UpdateCalendar();
			}
			SaveXML();
			calendar_day.Cursor = System.Windows.Forms.Cursors.Default;
		}

		void calendar_day_KeyDown(object sender, KeyEventArgs e) {
			if(e.KeyCode==Keys.Delete) {
				this.DeleteAppointment();
			}
		}

		/// <summary>
		/// Delete and properties need any selection; restart is enabled only when now lies in the
		/// clicked occurrence's half-open range [StartDate, EndDate).
		/// </summary>
		private void ContextMenu_Opening(object sender, CancelEventArgs e) {
			mi_delete.Enabled = (SelectedAppointment!=null);
			mi_properties.Enabled = (SelectedAppointment!=null);
			if(calendar_day.SelectedAppointment!=null) {
				if(System.DateTime.Now.CompareTo(calendar_day.SelectedAppointment.StartDate)>=0) {
					if(System.DateTime.Now.CompareTo(calendar_day.SelectedAppointment.EndDate)<0) {
						mi_restart.Enabled = true;
					} else {
						mi_restart.Enabled = false;
					}
				} else {
					mi_restart.Enabled = false;
				}
			} else {
				mi_restart.Enabled = false;
			}
		}

		private void mi_delete_Click(object sender, EventArgs e) {
			this.DeleteAppointment();
		}
		/// <summary>
		/// Only a non-series appointment is removed from Appointments; for a series occurrence
		/// nothing is removed, and the lists are only refreshed.
		/// </summary>
		public void DeleteAppointment() {
			if(calendar_day.SelectedAppointment!=null) {
				if(calendar_day.SelectedAppointment.ParentSeriesAppointment == null) {
					this.Appointments.Remove(calendar_day.SelectedAppointment);
				}
				UpdateAllLists();
				SaveXML();
			}
		}

        /// <summary>
        /// Must run after Initialize, since the beds take its controls as children; lays out beds
        /// and labels at fixed positions, styles the labels from the project's label template when
        /// a design exists, locks the beds against manipulation, and gives each object a unique
        /// name with the prefix the deserialization constructor looks for, plus a unique id.
        /// </summary>
        public void InitializeComponent() {

            calendar_day_bed = new SCDesignBed();
            calendar_day_bed.Child = calendar_day;
            calendar_day_bed.Size = new Size(500, 300);
            calendar_day_bed.Location = new Point(10, 170);

            calendar_month_bed = new SCDesignBed();
            calendar_month_bed.Child = calendar_month;
            calendar_month_bed.Size = new Size(170, 170);
            calendar_month_bed.Location = new Point(10, 10);

            loop_bed = new SCDesignBed();
            loop_bed.Child = loop;
            loop_bed.Size = new Size(20, 20);
            loop_bed.Location = new Point(350, 60);

            available_playlists_bed = new SCDesignBed();
            available_playlists_bed.Child = available_playlists_and_timelines;
            available_playlists_bed.Size = new Size(155, 30);
            available_playlists_bed.Location = new Point(350, 20);

            label_loop = new SCLabel(100, 50, 0, 0, "Loop");
			label_loop.Location = new Point(190, 60);
            label_playlist = new SCLabel(100, 50, 0, 0, "Playlist / Timeline");
			label_playlist.Location = new Point(190, 20);
            label_time_start = new SCLabel(100, 50, 0, 0, SCDesigner.RM.GetString("BEGIN") );
			label_time_start.Location = new Point(190, 100);
            label_time_stop = new SCLabel(100, 50, 0, 0, SCDesigner.RM.GetString("END"));
			label_time_stop.Location = new Point(190, 140);

			if(SCDesigner.Project.Design!=null) {
				label_time_start.Template = SCDesigner.Project.Design.TemplateLabel;
				label_time_start.BackColor = label_time_start.Template.BackColor;
				label_time_start.ForeColor = label_time_start.Template.ForeColor;
				label_time_start.Font = label_time_start.Template.Font;

				label_time_stop.Template = SCDesigner.Project.Design.TemplateLabel;
				label_time_stop.BackColor = label_time_stop.Template.BackColor;
				label_time_stop.ForeColor = label_time_stop.Template.ForeColor;
				label_time_stop.Font = label_time_stop.Template.Font;

				label_playlist.Template = SCDesigner.Project.Design.TemplateLabel;
				label_playlist.BackColor = label_playlist.Template.BackColor;
				label_playlist.ForeColor = label_playlist.Template.ForeColor;
				label_playlist.Font = label_playlist.Template.Font;

				label_loop.Template = SCDesigner.Project.Design.TemplateLabel;
				label_loop.BackColor = label_loop.Template.BackColor;
				label_loop.ForeColor = label_loop.Template.ForeColor;
				label_loop.Font = label_loop.Template.Font;
			}

            time_start_bed = new SCDesignBed();
            time_start_bed.Child = time_start_panel;
            time_start_bed.Size = new Size(200, 30);
            time_start_bed.Location = new Point(350, 100);

            time_stop_bed = new SCDesignBed();
            time_stop_bed.Child = time_stop_panel;
            time_stop_bed.Size = new Size(200, 30);
            time_stop_bed.Location = new Point(350, 140);

			this.Controls.AddRange(new Control[] { 
				calendar_day_bed, calendar_month_bed,
				loop_bed, available_playlists_bed, 
                label_loop, label_playlist, label_time_start, label_time_stop,
				time_start_bed,time_stop_bed
			});

			// Not Manipulatable Objects
			this.calendar_day_bed.AllowManipulation = false;
            this.calendar_month_bed.AllowManipulation = false;
			this.available_playlists_bed.AllowManipulation = false;
			this.loop_bed.AllowManipulation = false;
			this.time_start_bed.AllowManipulation = false;
			this.time_stop_bed.AllowManipulation = false;

			this.calendar_day_bed.Name = "calendar_day_bed" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "calendar_day_bed");
			this.calendar_day_bed.Id = SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectIds(), "");
            this.calendar_month_bed.Name = "calendar_month_bed" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "calendar_month_bed");
			this.calendar_month_bed.Id = SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectIds(), "");
			this.loop_bed.Name = "loop_bed" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "loop_bed");
			this.loop_bed.Id = SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectIds(), "");
			this.available_playlists_bed.Name = "available_playlists_bed" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "available_playlists_bed");
			this.available_playlists_bed.Id = SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectIds(), "");
			this.label_playlist.Name = "label_playlist" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "label_playlist");
			this.label_playlist.Id = SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectIds(), "");
			this.label_loop.Name = "label_loop" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "label_loop");
			this.label_loop.Id = SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectIds(), "");
			this.time_start_bed.Name = "time_start_bed" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "time_start_bed");
			this.time_start_bed.Id = SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectIds(), "");
			this.time_stop_bed.Name = "time_stop_bed" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "time_stop_bed");
			this.time_stop_bed.Id = SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectIds(), "");
			this.label_time_start.Name = "label_time_start" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "label_time_start");
			this.label_time_start.Id = SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectIds(), "");
			this.label_time_stop.Name = "label_time_stop" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectNames(), "label_time_stop");
			this.label_time_stop.Id = SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllObjectIds(), "");
		}

		/// <summary>
		/// After changing the loop flag, re-runs the selection sync so the stop-time bed is enabled
		/// only for looping appointments.
		/// </summary>
		private void loop_CheckedChanged(object sender, EventArgs e) {
			if(SelectedAppointment!=null) {
				SelectedAppointment.Loop = ((CheckBox)sender).Checked;
				this.calendar_day_SelectionChanged(null, null);
				calendar_day.Invalidate();
				this.UpdateCalendar();
			}
		}

		/// <summary>
		/// Index -1 is ignored, so clearing the combo from calendar_day_SelectionChanged never
		/// overwrites a title; otherwise the combo's displayed text becomes the appointment title.
		/// </summary>
		private void available_playlists_SelectedIndexChanged(object sender, EventArgs e) {
			if(this.available_playlists_and_timelines.SelectedIndex>-1) {
				if(SelectedAppointment!=null) {
					SelectedAppointment.Title = this.available_playlists_and_timelines.Text;
					SelectedAppointment.Loop = SelectedAppointment.Loop;
					calendar_day.Invalidate();
					this.UpdateCalendar();
				}
			}
		}

		/// <summary>
		/// Builds a new appointment spanning the current selection range, bordered with the project
		/// renderer's grip colour, and adds it to the project calendar's list, which
		/// AddAppointmentsToList feeds into the view.
		/// </summary>
		private void DayCalendar_DoubleClick(object sender, EventArgs e) {
			if(calendar_day.SelectedAppointment==null) {
				Appointment tempAppointment = new Calendar.Appointment();
				tempAppointment.StartDate = calendar_day.SelectionStart;
				tempAppointment.EndDate = calendar_day.SelectionEnd;
				tempAppointment.BorderColor = ParentProject.CalendarRenderer.AppointmentGrip;
				SCDesigner.Project.Calendar.Appointments.Add(tempAppointment);
				UpdateAllLists();
				SaveXML();
			}
		}

		/// <summary>
		/// Anchors each operation at today on its Hours:Minutes, then checks day offsets from -356
		/// to 355; a day matches when its DayOfWeek number as text (Sunday 0 to Saturday 6) occurs
		/// in Weekdays, so "135" matches Monday, Wednesday and Friday.
		/// </summary>
		public void AddScheduledOperationsToList() {
			System.DateTime startDate = System.DateTime.Now;

			for(int x=0;x<SCDesigner.Project.ScheduledOperations.Length;x++) {
				startDate = new DateTime(startDate.Year,startDate.Month,startDate.Day,SCDesigner.Project.ScheduledOperations[x].Hours,SCDesigner.Project.ScheduledOperations[x].Minutes,0);
				for(int y = -356;y<356;y++) {
					if(SCDesigner.Project.ScheduledOperations[x].Weekdays.IndexOf(""+startDate.AddDays(y).DayOfWeek.GetHashCode())>-1) {
						// Each match becomes a locked one-minute entry; Locked makes
						// calendar_day_SelectionChanged disable every editor for it.
						Appointment tempAppointment = new Calendar.Appointment();
						tempAppointment.StartDate = startDate.AddDays(y);
						tempAppointment.EndDate = startDate.AddMinutes(1).AddDays(y);
						tempAppointment.Title = SCDesigner.Project.ScheduledOperations[x].Name;
						tempAppointment.Color = System.Drawing.Color.White;
						tempAppointment.Locked = true;
						tempAppointment.BorderColor = Color.Red;
						m_appointments.Add(tempAppointment);
					}
				}
			}
		}

		/// <summary>
		/// Moves the week view to the Monday on or before the picked date; picking a Sunday
		/// subtracts 6 days.
		/// </summary>
		private void MonthCalendar_DateChanged(object sender, DateRangeEventArgs e) {
			int tempStart = 0;
			switch(e.Start.DayOfWeek) {
				case DayOfWeek.Monday:
					tempStart = 0;
					break;
				case DayOfWeek.Tuesday:
					tempStart = 1;
					break;
				case DayOfWeek.Wednesday:
					tempStart = 2;
					break;
				case DayOfWeek.Thursday:
					tempStart = 3;
					break;
				case DayOfWeek.Friday:
					tempStart = 4;
					break;
				case DayOfWeek.Saturday:
					tempStart = 5;
					break;
				case DayOfWeek.Sunday:
					tempStart = 6;
					break;
			}
			this.calendar_day.StartDate = (System.DateTime)e.Start.AddDays(-tempStart);
		}

		/// <summary>
		/// No selection or a locked one disables all editors; the stop time also needs Loop set.
		/// </summary>
		private void calendar_day_SelectionChanged(object sender, EventArgs e) {
			this.loop.Enabled = (SelectedAppointment!=null)&&!SelectedAppointment.Locked;
			this.available_playlists_and_timelines.Enabled = (SelectedAppointment!=null)&&!SelectedAppointment.Locked;
			this.time_stop_bed.Enabled = (SelectedAppointment!=null)&&(SelectedAppointment.Loop)&&!SelectedAppointment.Locked;
			this.time_start_bed.Enabled = (SelectedAppointment!=null)&&!SelectedAppointment.Locked;

			if(SelectedAppointment!=null&&!SelectedAppointment.Locked) {
				this.available_playlists_and_timelines.Text = SelectedAppointment.Title;
				this.loop.Checked = SelectedAppointment.Loop;
				// Setting a spinner to a different value fires its ValueChanged handler, which
				// writes that value back into the appointment and rebuilds the list.
				this.time_start_h.Value = SelectedAppointment.StartDate.Hour;
				this.time_start_m.Value = SelectedAppointment.StartDate.Minute;
				this.time_stop_h.Value = SelectedAppointment.EndDate.Hour;
				this.time_stop_m.Value = SelectedAppointment.EndDate.Minute;
				// An appointment still carrying this placeholder title shows an empty combo
				// selection rather than a stale item.
				if(SelectedAppointment.Title.Equals("No Playlist selected")) {
					available_playlists_and_timelines.SelectedIndex = -1;
				}
			} else {
				available_playlists_and_timelines.SelectedIndex = -1;
			}
		}

		/// <summary>
		/// Hands the view every listed appointment whose StartDate lies inclusively within the
		/// requested range; only the start is tested.
		/// </summary>
		void dayView1_ResolveAppointments(object sender, ResolveAppointmentsEventArgs args) {
			List<Appointment> appointments = new List<Appointment>();
			foreach(Appointment appointment in m_appointments) {
				if((appointment.StartDate >= args.StartDate) && (appointment.StartDate <= args.EndDate)) {
					appointments.Add(appointment);
				}
			}
			args.Appointments = appointments;
		}

		/// <summary>
		/// The combo is refreshed before the calendar, since its refresh re-syncs the editors with
		/// the current selection.
		/// </summary>
		public void UpdateAllLists() {
			this.UpdatePlaylistsAndTimelines();
			this.UpdateCalendar();
		}
		
		/// <summary>
		/// Rebuild order: series copies, then scheduled operations when the project shows them,
		/// then the project calendar's appointments; Invalidate makes the day view repaint and
		/// re-resolve them.
		/// </summary>
		private void UpdateCalendar() {
			m_appointments.Clear();
			foreach(Appointment a in Appointments) {
				a.Title = a.Title;
				a.Loop = a.Loop;
			}
			AddSeriesAppointmentsToList();
			if(SCDesigner.Project.ShowScheduledOperationsInCalendar) {
				AddScheduledOperationsToList();
			}
			AddAppointmentsToList();
			calendar_day.Invalidate();
		}

		/// <summary>
		/// For each template, checks offsets 0 to 355 from its start; a matching weekday not listed
		/// in ExcludedDays as a culture-formatted short date yields a copy with series colours from
		/// the day view's renderer, which must be a TCRenderer for the casts.
		/// </summary>
		private void AddSeriesAppointmentsToList() {
			foreach(Appointment a in AppointmentsSeries) {
				for(int y = 0;y<356;y++) {
					if(a.Weekdays.IndexOf(""+a.StartDate.AddDays(y).DayOfWeek.GetHashCode())>-1) {
						if(a.ExcludedDays.IndexOf(a.StartDate.AddDays(y).ToShortDateString())==-1) {
							// With an expiration date, the first matching day whose date is on or
							// after ExpirationDate ends that template's loop, so no later copies
							// are made.
							if(a.ExpirationDateUsed) {
								if(new DateTime(a.StartDate.AddDays(y).Year,a.StartDate.AddDays(y).Month,a.StartDate.AddDays(y).Day).CompareTo(a.ExpirationDate)>=0) {
									break;
								}
							}
							Appointment tempAppointment = new Calendar.Appointment();
							tempAppointment.StartDate = a.StartDate.AddDays(y);
							tempAppointment.EndDate = a.EndDate.AddDays(y);
							tempAppointment.Title = a.Title;
							tempAppointment.Loop = a.Loop;
							tempAppointment.Color = ((TCRenderer)this.calendar_day.Renderer).AppointmentSeries;
							tempAppointment.BorderColor = ((TCRenderer)this.calendar_day.Renderer).AppointmentGripSeries;
							tempAppointment.ParentSeriesAppointment = a;
							m_appointments.Add(tempAppointment);
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds the project calendar's appointments as they are, the list that
		/// DayCalendar_DoubleClick appends to.
		/// </summary>
		private void AddAppointmentsToList() {
			m_appointments.AddRange(SCDesigner.Project.Calendar.Appointments);
		}

		/// <summary>
		/// Returns the first single appointment whose title equals p exactly, case-sensitively, or
		/// null when none matches.
		/// </summary>
		internal Appointment FindAppointment(string p) {
			foreach(Appointment a in Appointments) {
				if(a.Title.Equals(p)) {
					return a;
				}
			}
			return null;
		}

		/// <summary>
		/// Fires the project's stop trigger first; if the list is empty, it is rebuilt from project
		/// and series appointments only, without scheduled operations, and calendar execution is
		/// switched on.
		/// </summary>
		internal void RestartCurrentAppointment() {
			ParentProject.ExecuteWingsStopTriggerIfSet();
			if(m_appointments.Count==0) {
				m_appointments.Clear();
				this.AddAppointmentsToList();
				this.AddSeriesAppointmentsToList();
				ParentProject.CalendarExecutionEnabled = true;
			}
			Appointment tempAppointment;
			// Every entry covering now starts; a series copy starts its template instead, and when
			// several overlap, the last one processed remains CurrentStartAppointment.
			foreach(Appointment a in m_appointments) {
				if(System.DateTime.Now.CompareTo(a.StartDate)>=0) {
					if(System.DateTime.Now.CompareTo(a.EndDate)<0) {
						tempAppointment = a;
						if(a.ParentSeriesAppointment!=null) {
							tempAppointment = a.ParentSeriesAppointment;
						}
						tempAppointment.Title = tempAppointment.Title;
						tempAppointment.Loop = tempAppointment.Loop;
						ParentProject.CurrentStartAppointment = tempAppointment;
						tempAppointment.ExecuteStartEvents();
					}
				}
			}
		}
		#endregion
	}

}
