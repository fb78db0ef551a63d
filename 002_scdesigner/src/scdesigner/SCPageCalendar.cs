/*
 * Provides a designer page that schedules playlists and timelines on a week calendar and runs the
 * start events of whichever appointment is active now. UpdateCalendar merges three sources into
 * one display list: standalone appointments, occurrences generated from series definitions, and
 * optionally scheduled operations. The day view then pulls that list through its
 * ResolveAppointments event. The side controls (playlist combo, loop box, start and stop time
 * fields) edit the selected appointment, or its series parent when an occurrence is picked, and
 * most edits rebuild the list. Adding, moving or deleting an appointment writes the calendar to a
 * per-project XML file.
 */
using System;
using SharedLibrary.Controls;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Globalization;
using Calendar;

namespace scdesigner
{
	/// <summary>
	/// The serialization constructor below rebuilds the page from the values stored under fixed
	/// keys such as "Size", "ObjectCount" and "Object0", "Object1" and so on.
	/// </summary>
	[Serializable]
	public class SCPageCalendar : SCPage
	{
		/// <summary>
		/// Standalone appointments owned by this page; DeleteAppointment and FindAppointment work
		/// on this list.
		/// </summary>
		public List<Appointment> Appointments = new List<Appointment>();
		/// <summary>
		/// Series definitions; AddSeriesAppointmentsToList expands each one into dated occurrences
		/// whose ParentSeriesAppointment points back here.
		/// </summary>
		public List<Appointment> AppointmentsSeries = new List<Appointment>();
		/// <summary>
		/// Display list handed to the day view; UpdateCalendar clears and refills it, so nothing
		/// edited here directly survives a rebuild.
		/// </summary>
		private List<Appointment> m_appointments;

		public Calendar.DayView calendar_day;
		private MonthCalendar calendar_month;
		private ImageCombo available_playlists_and_timelines;
		private SCLabel label_playlist;
		private SCLabel label_loop;
		private SCLabel label_time_start;
		private SCLabel label_time_stop;
		private CheckBox loop;
		private NumericUpDown time_start_h;
		private NumericUpDown time_start_m;
		private NumericUpDown time_stop_h;
		private NumericUpDown time_stop_m;
		private Label time_start_separator;
		private Label time_stop_separator;
		private Panel time_start_panel;
		private Panel time_stop_panel;

		/// <summary>
		/// Beds wrap the real controls on the page surface; the serialization constructor
		/// reattaches saved beds to newly created children by name.
		/// </summary>
		private SCDesignBed calendar_day_bed;
		private SCDesignBed calendar_month_bed;
		private SCDesignBed loop_bed;
		private SCDesignBed available_playlists_bed;
		private SCDesignBed time_start_bed;
		private SCDesignBed time_stop_bed;

		private ContextMenuStrip context_menu;
		private ToolStripItem mi_delete;
		private ToolStripItem mi_restart;
		private ToolStripItem mi_properties;

		private SCPageCalendarXMLReaderWriter readerwriter = new SCPageCalendarXMLReaderWriter();
		private Calendar.TCRenderer innerCalendarRenderer;


		/// <summary>
		/// Stores the renderer before Initialize creates calendar_day, so the setter's try/catch
		/// absorbs the missing day view and only the field is kept.
		/// </summary>
		public SCPageCalendar(String name, Size size)
		{
			this.Size = size;
			this.Name = name;
            this.CalendarRenderer = new Calendar.TCRenderer();
			Initialize();
		}

		/// <summary>
		/// Initialize runs first so that the controls the saved beds must wrap already exist when
		/// the loop below reattaches them.
		/// </summary>
		public SCPageCalendar(SerializationInfo info, StreamingContext ctxt)
		{
			Initialize();
			this.Size = (Size)info.GetValue("Size", typeof(Size));
			this.Name = (String)info.GetValue("Name", typeof(String));
			this.BackColor = (Color)info.GetValue("BackColor", typeof(Color));
			this.BackColor2 = (Color)info.GetValue("BackColor2", typeof(Color));
			this.BackgroundType = (int)info.GetValue("BackgroundType", typeof(int));
			this.BackgroundImage = (Image)info.GetValue("BackgroundImage", typeof(Image));
			this.BitmapMode = (int)info.GetValue("BitmapMode", typeof(int));
			this.BackgroundGradient = (int)info.GetValue("BackgroundGradient", typeof(int));
			this.Password = (string)info.GetValue("Password", typeof(string));
            try
            {
                // Files saved without a "CalendarRenderer" entry make GetValue throw, and a
                // default renderer is used instead.
                this.CalendarRenderer = (Calendar.TCRenderer)info.GetValue("CalendarRenderer", typeof(TCRenderer));
            }
            catch (Exception)
            {
                //no renderer, old version
                this.CalendarRenderer = new Calendar.TCRenderer();
            }

			// Drops whatever Initialize put on the page so the saved layout objects alone define
			// what is shown.
			this.Controls.Clear();
			// Saved bed names carry a unique numeric suffix (see InitializeComponent), so they are
			// matched with StartsWith; each match gets its child control reattached and anything
			// unmatched is added as it was saved.
			for (int i = 0; i < (int)info.GetValue("ObjectCount", typeof(int)); i++)
			{
				//Beds
				if ((((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("calendar_day_bed")))
				{
					this.calendar_day_bed = (SCDesignBed)((SCObject)info.GetValue("Object" + i, typeof(SCObject)));
					this.calendar_day_bed.Child = this.calendar_day;
					this.Controls.Add(this.calendar_day_bed);
				}
				else if ((((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("calendar_month_bed")))
				{
					this.calendar_month_bed = (SCDesignBed)((SCObject)info.GetValue("Object" + i, typeof(SCObject)));
					this.calendar_month_bed.Child = this.calendar_month;
					this.Controls.Add(this.calendar_month_bed);
				}
				else if ((((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("loop_bed")))
				{
					this.loop_bed = (SCDesignBed)((SCObject)info.GetValue("Object" + i, typeof(SCObject)));
					this.loop_bed.Child = this.loop;
					this.Controls.Add(this.loop_bed);
				}
				else if ((((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("available_playlists_bed")))
				{
					this.available_playlists_bed = (SCDesignBed)((SCObject)info.GetValue("Object" + i, typeof(SCObject)));
					this.available_playlists_bed.Child = this.available_playlists_and_timelines;
					this.Controls.Add(this.available_playlists_bed);
				}
				else if ((((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("time_stop_bed")))
				{
					this.time_stop_bed = (SCDesignBed)((SCObject)info.GetValue("Object" + i, typeof(SCObject)));
					this.time_stop_bed.Child = this.time_stop_panel;
					this.Controls.Add(this.time_stop_bed);
				}
				else if ((((SCObject)info.GetValue("Object" + i, typeof(SCObject))).Name.StartsWith("time_start_bed")))
				{
					this.time_start_bed = (SCDesignBed)((SCObject)info.GetValue("Object" + i, typeof(SCObject)));
					this.time_start_bed.Child = this.time_start_panel;
					this.Controls.Add(this.time_start_bed);
				}
				else {
					this.Controls.Add((SCObject)info.GetValue("Object" + i, typeof(SCObject)));
				}
			}

			this.RemoteIndex = (int)info.GetValue("RemoteIndex", typeof(int));

            // Set again after deserialization so the tab keeps the calendar icon.
            this.tabPage.ImageIndex = (int)SCDesigner.ESCDesignerIcons.calendar;
        }

		public void SaveXML()
		{
            // The file lives under the user's roaming application-data folder, in a subfolder
            // named after the parent project, as Calendar.xml.
            readerwriter.WriteXML(this, Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Example Vendor\\Ixvara Designer\\Runtime Storage\\" + this.ParentProject.Name + "\\Calendar.xml");
		}
		public void LoadXML()
		{
			// Reads from the same path SaveXML writes, then rebuilds the combo and the display
			// list so the loaded appointments appear.
			readerwriter.ReadXML(this, Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Example Vendor\\Ixvara Designer\\Runtime Storage\\" + this.ParentProject.Name + "\\Calendar.xml");
            UpdateAllLists();
		}

        public Calendar.TCRenderer CalendarRenderer
        {
            get { return innerCalendarRenderer; }
            // Assigning also pushes the renderer into the day view; if calendar_day does not exist
            // yet, the exception is swallowed and only the field is updated.
            set
            {
                innerCalendarRenderer = value;
                try
                {
                    calendar_day.Renderer = value;
                }
                catch (Exception) { }
            }
        }


		protected void Initialize()
		{
			base.Initialize();
			this.InitializeBeddedComponents();

			// Created here rather than at declaration so both constructors get a fresh display
			// list.
			this.m_appointments = new List<Appointment>();

            this.tabPage.ImageIndex = (int)SCDesigner.ESCDesignerIcons.calendar;
			this.Cursor = Cursors.Default;
		}

		public void UpdatePlaylistsAndTimelines()
		{
            // Clears the combo first; the list stays empty when the project has no playlist
            // editor.
            this.available_playlists_and_timelines.Items.Clear();

            if (SCDesigner.Project.PlaylistEditor != null)
            {
                for (int i = 0; i < SCDesigner.Project.Playlists.Length; i++)
                {
                    SCDesigner.Project.Playlists[i].UpdateListViewItem();
                    this.available_playlists_and_timelines.Items.Add(new ImageComboItem(SCDesigner.Project.Playlists[i].Name, SCDesigner.Project.Playlists[i].ListViewItem.ImageIndex));
                }

                // Timelines come from the device protocol of the project connection at
                // WingsPlatinumConnectionIndex; any failure (bad index, wrong protocol type, null)
                // ends timeline listing silently and keeps the playlists already added.
                try
                {
                    for (int i = 0; i < ((SCDeviceProtocolWingsPlatinum)SCDesigner.Project.Connections[SCDesigner.Project.WingsPlatinumConnectionIndex].Connection.DeviceProtocol).Timelines.Length; i++)
                    {
                        ((SCDeviceProtocolWingsPlatinum)SCDesigner.Project.Connections[SCDesigner.Project.WingsPlatinumConnectionIndex].Connection.DeviceProtocol).Timelines[i].UpdateListViewItem();
                        this.available_playlists_and_timelines.Items.Add(new ImageComboItem(((SCDeviceProtocolWingsPlatinum)SCDesigner.Project.Connections[SCDesigner.Project.WingsPlatinumConnectionIndex].Connection.DeviceProtocol).Timelines[i].Name, ((SCDeviceProtocolWingsPlatinum)SCDesigner.Project.Connections[SCDesigner.Project.WingsPlatinumConnectionIndex].Connection.DeviceProtocol).Timelines[i].ListViewItem.ImageIndex));
                    }
                }
                catch (Exception) { }
            }
            // Resyncs the enabled state and values of the side controls with the current selection
            // after the combo items changed.
            this.calendar_day_SelectionChanged(null, null);
		}

		private void InitializeBeddedComponents()
		{
            this.mi_delete = new ToolStripMenuItem();
            this.mi_delete.Image = SCDesigner.App.icons16.Images[(int)SCDesigner.ESCDesignerIcons.trash];
            this.mi_delete.Click += new EventHandler(this.mi_delete_Click);
            this.mi_delete.Text = SCDesigner.RM.GetString("DELETE");
            this.mi_delete.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.mi_delete.TextImageRelation = TextImageRelation.ImageBeforeText;

            this.mi_restart = new ToolStripMenuItem();
            this.mi_restart.Image = SCDesigner.App.icons16.Images[(int)SCDesigner.ESCDesignerIcons.playbackStatusRefresh];
            this.mi_restart.Click += new EventHandler(this.mi_restart_Click);
            this.mi_restart.Text = SCDesigner.RM.GetString("RESTART");
            this.mi_restart.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.mi_restart.TextImageRelation = TextImageRelation.ImageBeforeText;

            this.mi_properties = new ToolStripMenuItem();
            this.mi_properties.Image = SCDesigner.App.icons16.Images[(int)SCDesigner.ESCDesignerIcons.properties];
            this.mi_properties.Click += new EventHandler(this.mi_properties_Click);
            this.mi_properties.Text = SCDesigner.RM.GetString("PROPERTIES");
            this.mi_properties.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.mi_properties.TextImageRelation = TextImageRelation.ImageBeforeText;

			this.context_menu = new ContextMenuStrip();
            this.context_menu.Items.Add(this.mi_delete);
            this.context_menu.Items.Add(this.mi_restart);
            this.context_menu.Items.Add(new ToolStripSeparator());
            this.context_menu.Items.Add(this.mi_properties);
			this.context_menu.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenu_Opening);

            // Both mi_properties_Click and DayCalendar_DoubleClick are subscribed to DoubleClick,
            // and they run in that order.
            this.calendar_day = new DayView();
            this.calendar_day.AllowInplaceEditing = false;
            this.calendar_day.DaysToShow = 7;
            this.calendar_day.SelectionChanged += new EventHandler(this.calendar_day_SelectionChanged);
            this.calendar_day.KeyDown += new KeyEventHandler(this.calendar_day_KeyDown);
            this.calendar_day.DoubleClick += new EventHandler(this.mi_properties_Click);
            // Working hours are marked from 07:30 to 19:00.
            this.calendar_day.WorkingHourStart = 7;
            this.calendar_day.WorkingMinuteStart = 30;
            this.calendar_day.WorkingHourEnd = 19;
            this.calendar_day.WorkingMinuteEnd = 0;
            this.calendar_day.ResolveAppointments += new ResolveAppointmentsEventHandler(this.dayView1_ResolveAppointments);
            this.calendar_day.DoubleClick += new EventHandler(this.DayCalendar_DoubleClick);
			this.calendar_day.ContextMenuStrip = this.context_menu;
            this.calendar_day.AppointmentMove += new EventHandler<AppointmentEventArgs>(this.calendar_day_AppointmentMove);

			// Maps the day of week to the number of days since Monday (Monday 0 through Sunday 6),
			// so the seven-day view starts on this week's Monday; on a Thursday the mapper is 3
			// and the view starts three days earlier.
			int weekdayMapper = 0;
			switch (DateTime.Now.DayOfWeek)
			{
				case DayOfWeek.Monday:
					weekdayMapper = 0;
					break;
				case DayOfWeek.Tuesday:
					weekdayMapper = 1;
					break;
				case DayOfWeek.Wednesday:
					weekdayMapper = 2;
					break;
				case DayOfWeek.Thursday:
					weekdayMapper = 3;
					break;
				case DayOfWeek.Friday:
					weekdayMapper = 4;
					break;
				case DayOfWeek.Saturday:
					weekdayMapper = 5;
					break;
				case DayOfWeek.Sunday:
					weekdayMapper = 6;
					break;
			}
            this.calendar_day.StartDate = DateTime.Now.AddDays(-weekdayMapper);

            this.calendar_month = new MonthCalendar();
            this.calendar_month.DateChanged += new DateRangeEventHandler(this.MonthCalendar_DateChanged);
            this.calendar_month.Width = 100;

            this.available_playlists_and_timelines = new ImageCombo();
            this.available_playlists_and_timelines.ImageList = SCDesigner.App.icons16;
            this.available_playlists_and_timelines.DropDownStyle = ComboBoxStyle.DropDownList;
            this.available_playlists_and_timelines.SelectedIndexChanged += new EventHandler(this.available_playlists_SelectedIndexChanged);
            this.available_playlists_and_timelines.Enabled = false;

            this.loop = new CheckBox();
            this.loop.AutoSize = true;
            this.loop.Enabled = false;
            this.loop.CheckedChanged += new EventHandler(this.loop_CheckedChanged);

            this.available_playlists_and_timelines.Name = "available_playlists";
            this.calendar_day.Name = "calendar_day";
            this.calendar_month.Name = "calendar_month";
            this.loop.Name = "loop";
   
            // Hour fields accept 0 to 23 and minute fields 0 to 59, matching the DateTime
            // constructor ranges the ValueChanged handlers feed them into.
            this.time_start_h = new NumericUpDown();
            this.time_start_h.Minimum = 0;
            this.time_start_h.Maximum = 23;
            this.time_start_h.Location = new Point(0, 0);
            this.time_start_h.Size = new Size(70, this.time_start_h.Size.Height);
            this.time_start_h.ValueChanged += new EventHandler(this.time_start_h_ValueChanged);

            this.time_start_m = new NumericUpDown();
            this.time_start_m.Minimum = 0;
            this.time_start_m.Maximum = 59;
            // The minute field sits right of the 70-pixel hour field plus a 5-pixel gap, at x =
            // 75.
            this.time_start_m.Location = new Point(this.time_start_h.Size.Width + 5, 0);
            this.time_start_m.Size = new Size(70, this.time_start_m.Size.Height);
            this.time_start_m.ValueChanged += new EventHandler(this.time_start_m_ValueChanged);

            this.time_start_separator = new Label();
            this.time_start_separator.Text = ":";
            this.time_start_separator.Location = new Point(35, 0);

            this.time_start_panel = new Panel();
            this.time_start_panel.Controls.AddRange(new Control[] { this.time_start_h, this.time_start_m });

            this.time_stop_h = new NumericUpDown();
            this.time_stop_h.Minimum = 0;
            this.time_stop_h.Maximum = 23;
            this.time_stop_h.Location = new Point(0, 0);
            this.time_stop_h.Size = new Size(70, this.time_stop_h.Size.Height);
            this.time_stop_h.ValueChanged += new EventHandler(this.time_stop_h_ValueChanged);

            this.time_stop_m = new NumericUpDown();
            this.time_stop_m.Minimum = 0;
            this.time_stop_m.Maximum = 59;
            this.time_stop_m.Location = new Point(this.time_stop_h.Size.Width + 5, 0);
            this.time_stop_m.Size = new Size(70, this.time_stop_m.Size.Height);
            this.time_stop_m.ValueChanged += new EventHandler(this.time_stop_m_ValueChanged);

            this.time_stop_separator = new Label();
            this.time_stop_separator.Text = ":";
            this.time_stop_separator.Location = new Point(35, 0);

            this.time_stop_panel = new Panel();
            this.time_stop_panel.Controls.AddRange(new Control[] { this.time_stop_h, this.time_stop_m });
		}

        /// <summary>
        /// ContextMenu_Opening enables this item only while now lies within the selection's start
        /// and end, so this restarts an appointment that is currently running.
        /// </summary>
        private void mi_restart_Click(object sender, EventArgs e)
        {
            if (this.SelectedAppointment != null )
            {
                ParentProject.CurrentStartAppointment = SelectedAppointment;
                SelectedAppointment.ExecuteStartEvents();
            }
        }

        private void mi_properties_Click(object sender, EventArgs e)
		{
			if (this.calendar_day.SelectedAppointment != null && !this.calendar_day.SelectedAppointment.Locked)
			{
				if (this.calendar_day.SelectedAppointment.ParentSeriesAppointment != null)
				{
				}
			}
		}
        /// <summary>
        /// Returns the series definition when an occurrence is selected, so every edit below
        /// changes the series and all its generated occurrences on the next rebuild.
        /// </summary>
        private Appointment SelectedAppointment
        {
            get
            {
                if (this.calendar_day.SelectedAppointment != null)
                {
                    if (this.calendar_day.SelectedAppointment.ParentSeriesAppointment != null)
                    {
                        return this.calendar_day.SelectedAppointment.ParentSeriesAppointment;
                    }
                    else
                    {
                        return this.calendar_day.SelectedAppointment;
                    }
                }
                return null;
            }
        }
        
        /// <summary>
        /// Replaces only the end minute and zeroes the seconds; an end of 14:35:20 with the field
        /// set to 10 becomes 14:10:00.
        /// </summary>
        private void time_stop_m_ValueChanged(object sender, EventArgs e)
        {
            if (this.SelectedAppointment != null)
            {
                this.SelectedAppointment.EndDate = new DateTime(this.SelectedAppointment.EndDate.Year, this.SelectedAppointment.EndDate.Month, this.SelectedAppointment.EndDate.Day, this.SelectedAppointment.EndDate.Hour, (int)this.time_stop_m.Value, 0);
                this.CheckEndDateValid();
                this.calendar_day.Invalidate();
            }
        }
        /// <summary>
        /// Clamps the end to the start when it falls earlier; with a start of 10:00 and an end set
        /// to 09:30, the end becomes 10:00 and the calendar is rebuilt.
        /// </summary>
        private void CheckEndDateValid()
        {
            if (this.SelectedAppointment != null)
            {
                DateTime endDate = this.SelectedAppointment.EndDate;
                if (endDate.Ticks < this.SelectedAppointment.StartDate.Ticks)
                {
                    this.SelectedAppointment.EndDate = this.SelectedAppointment.StartDate;
                    this.UpdateCalendar();
                }
            }
        }
        /// <summary>
        /// Replaces only the end hour, keeping the appointment's own minute, then clamps and
        /// rebuilds so series occurrences pick up the change.
        /// </summary>
        private void time_stop_h_ValueChanged(object sender, EventArgs e)
        {
            if (this.SelectedAppointment != null)
            {
                this.SelectedAppointment.EndDate = new DateTime(this.SelectedAppointment.EndDate.Year, this.SelectedAppointment.EndDate.Month, this.SelectedAppointment.EndDate.Day, (int)this.time_stop_h.Value, this.SelectedAppointment.EndDate.Minute, 0);
                this.CheckEndDateValid();
                this.calendar_day.Invalidate();
                this.UpdateCalendar();
            }
        }
        /// <summary>
        /// Replaces the start minute; CheckEndDateValid then pulls the end forward if the new start
        /// passed it.
        /// </summary>
        private void time_start_m_ValueChanged(object sender, EventArgs e)
        {
            if (this.SelectedAppointment != null)
            {
                this.SelectedAppointment.StartDate = new DateTime(this.SelectedAppointment.StartDate.Year, this.SelectedAppointment.StartDate.Month, this.SelectedAppointment.StartDate.Day, this.SelectedAppointment.StartDate.Hour, (int)this.time_start_m.Value, 0);
                this.CheckEndDateValid();
                this.calendar_day.Invalidate();
                this.UpdateCalendar();
            }
        }
        /// <summary>
        /// Replaces the start hour with the minute taken from the appointment rather than the
        /// minute field.
        /// </summary>
        private void time_start_h_ValueChanged(object sender, EventArgs e)
        {
            if (this.SelectedAppointment != null)
            {
                this.SelectedAppointment.StartDate = new DateTime(this.SelectedAppointment.StartDate.Year, this.SelectedAppointment.StartDate.Month, this.SelectedAppointment.StartDate.Day, (int)this.time_start_h.Value, this.SelectedAppointment.StartDate.Minute, 0);
                this.CheckEndDateValid();
                this.calendar_day.Invalidate();
                this.UpdateCalendar();
            }
        }

        /// <summary>
        /// For a series occurrence, copies only the dragged time of day onto the series parent,
        /// keeping the parent's own day. An occurrence moved to 11:30 turns a parent starting at
        /// 09:00 into one starting at 11:30 on the same day, then the occurrences are regenerated.
        /// </summary>
        private void calendar_day_AppointmentMove(object sender, AppointmentEventArgs e)
        {
            if (e.Appointment.ParentSeriesAppointment != null)
            {
                e.Appointment.ParentSeriesAppointment.StartDate = new DateTime(e.Appointment.ParentSeriesAppointment.StartDate.Year, e.Appointment.ParentSeriesAppointment.StartDate.Month, e.Appointment.ParentSeriesAppointment.StartDate.Day, e.Appointment.StartDate.Hour, e.Appointment.StartDate.Minute, e.Appointment.StartDate.Second);
                e.Appointment.ParentSeriesAppointment.EndDate = new DateTime(e.Appointment.ParentSeriesAppointment.EndDate.Year, e.Appointment.ParentSeriesAppointment.EndDate.Month, e.Appointment.ParentSeriesAppointment.EndDate.Day, e.Appointment.EndDate.Hour, e.Appointment.EndDate.Minute, e.Appointment.EndDate.Second);
                this.UpdateCalendar();
            }
            // Saves after every move, including moves of standalone appointments, which the day
            // view has already updated in place.
            this.SaveXML();
            calendar_day.Cursor = Cursors.Default;
        }

        private void calendar_day_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Delete)
            {
                DeleteAppointment();
            }
        }

        /// <summary>
        /// Delete and properties depend only on a selection existing; restart also requires now to
        /// be at or after the selected item's start and strictly before its end.
        /// </summary>
        private void ContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.mi_delete.Enabled = !(this.SelectedAppointment == null);
            this.mi_properties.Enabled = !(this.SelectedAppointment == null);
            this.mi_restart.Enabled = false;
            if (this.calendar_day.SelectedAppointment != null)
            {
                if (DateTime.Now.CompareTo(this.calendar_day.SelectedAppointment.StartDate) >= 0)
                {
                    if (DateTime.Now.CompareTo(this.calendar_day.SelectedAppointment.EndDate) < 0)
                    {
                        this.mi_restart.Enabled = true;
                    }
                }
            }
        }

        private void mi_delete_Click(object sender, EventArgs e)
        {
            DeleteAppointment();
        }
        /// <summary>
        /// Only an appointment without a series parent is removed from Appointments; the rebuild
        /// and save run for any selection.
        /// </summary>
        public void DeleteAppointment()
        {
            if (this.calendar_day.SelectedAppointment != null)
            {
                if (this.calendar_day.SelectedAppointment.ParentSeriesAppointment == null)
                {
                    this.Appointments.Remove(this.calendar_day.SelectedAppointment);
                }

                this.UpdateAllLists();
                this.SaveXML();
            }
        }

		/// <summary>
		/// Builds the default page layout and must run after Initialize, because each bed wraps a
		/// control created there. Labels take the project's label template when a design exists,
		/// and beds are locked against manipulation. Every bed and label gets a name with a unique
		/// index suffix and a unique id; the serialization constructor relies on that name prefix
		/// to find the beds again.
		/// </summary>
		public void InitializeComponent()
		{
            #region Setup Interface
            this.calendar_day_bed = new SCDesignBed();
            this.calendar_day_bed.Child = this.calendar_day;
            this.calendar_day_bed.Size = new System.Drawing.Size(500, 300);
            this.calendar_day_bed.Location = new System.Drawing.Point(10, 170);
            
            this.calendar_month_bed = new SCDesignBed();
            this.calendar_month_bed.Child = this.calendar_month;
            this.calendar_month_bed.Size = new System.Drawing.Size(170, 170);
            this.calendar_month_bed.Location = new System.Drawing.Point(10, 10);

            this.loop_bed = new SCDesignBed();
            this.loop_bed.Child = this.loop;
            this.loop_bed.Size = new System.Drawing.Size(20, 20);
            this.loop_bed.Location = new System.Drawing.Point(350, 60);

            this.available_playlists_bed = new SCDesignBed();
            this.available_playlists_bed.Child = this.available_playlists_and_timelines;
            this.available_playlists_bed.Size = new System.Drawing.Size(155, 30);
            this.available_playlists_bed.Location = new System.Drawing.Point(350, 20);

            this.label_loop = new SCLabel(100, 50, 0, 0, "Loop");
            this.label_loop.Location = new System.Drawing.Point(190, 60);
            this.label_playlist = new SCLabel(100, 50, 0, 0, "Playlist / Timeline");
            this.label_playlist.Location = new System.Drawing.Point(190, 20);
            this.label_time_start = new SCLabel(100, 50, 0, 0, SCDesigner.RM.GetString("BEGIN"));
            this.label_time_start.Location = new System.Drawing.Point(190, 100);
            this.label_time_stop = new SCLabel(100, 50, 0, 0, SCDesigner.RM.GetString("END"));
            this.label_time_stop.Location = new System.Drawing.Point(190, 140);

            if (SCDesigner.Project.Design != null)
            {
                this.label_time_start.Template = SCDesigner.Project.Design.TemplateLabel;
                this.label_time_start.BackColor = this.label_time_start.Template.BackColor;
                this.label_time_start.ForeColor = this.label_time_start.Template.ForeColor;
                this.label_time_start.Font = this.label_time_start.Template.Font;
                this.label_time_stop.Template = SCDesigner.Project.Design.TemplateLabel;
                this.label_time_stop.BackColor = this.label_time_stop.Template.BackColor;
                this.label_time_stop.ForeColor = this.label_time_stop.Template.ForeColor;
                this.label_time_stop.Font = this.label_time_stop.Template.Font;
                this.label_playlist.Template = SCDesigner.Project.Design.TemplateLabel;
                this.label_playlist.BackColor = this.label_playlist.Template.BackColor;
                this.label_playlist.ForeColor = this.label_playlist.Template.ForeColor;
                this.label_playlist.Font = this.label_playlist.Template.Font;
                this.label_loop.Template = SCDesigner.Project.Design.TemplateLabel;
                this.label_loop.BackColor = this.label_loop.Template.BackColor;
                this.label_loop.ForeColor = this.label_loop.Template.ForeColor;
                this.label_loop.Font = this.label_loop.Template.Font;
            }

            this.time_start_bed = new SCDesignBed();
            this.time_start_bed.Child = this.time_start_panel;
            this.time_start_bed.Size = new System.Drawing.Size(200, 30);
            this.time_start_bed.Location = new System.Drawing.Point(350, 100);

            this.time_stop_bed = new SCDesignBed();
            this.time_stop_bed.Child = this.time_stop_panel;
            this.time_stop_bed.Size = new System.Drawing.Size(200, 30);
            this.time_stop_bed.Location = new System.Drawing.Point(350, 140);

            this.Controls.AddRange(new Control[] { this.calendar_day_bed, this.calendar_month_bed, this.loop_bed, this.available_playlists_bed, this.label_loop, this.label_playlist, this.label_time_start, this.label_time_stop, this.time_start_bed, this.time_stop_bed });
            #endregion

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
        /// The selection handler is rerun because the stop-time bed is enabled only while Loop is
        /// set.
        /// </summary>
        private void loop_CheckedChanged(object sender, EventArgs e)
        {
            if (this.SelectedAppointment != null)
            {
                this.SelectedAppointment.Loop = ((CheckBox)sender).Checked;
                this.calendar_day_SelectionChanged(null, null);
                this.calendar_day.Invalidate();
                this.UpdateCalendar();
            }
        }
        private void available_playlists_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Ignores the cleared state (index -1) that calendar_day_SelectionChanged produces, so
			// resetting the combo never overwrites a title.
			if (this.available_playlists_and_timelines.SelectedIndex > -1 && this.SelectedAppointment != null)
			{
				this.SelectedAppointment.Title = this.available_playlists_and_timelines.Text;
                this.SelectedAppointment.Loop = this.SelectedAppointment.Loop;
				this.calendar_day.Invalidate();
				this.UpdateCalendar();
			}
		}

		/// <summary>
		/// Acts only on empty space: an existing appointment under the double click leaves this
		/// handler doing nothing.
		/// </summary>
		private void DayCalendar_DoubleClick(object sender, EventArgs e)
		{
			if (this.calendar_day.SelectedAppointment == null)
			{
				Appointment newAppointment = new Appointment();
				// The new appointment spans exactly the time range currently selected in the day
				// view.
				newAppointment.StartDate = this.calendar_day.SelectionStart;
				newAppointment.EndDate = this.calendar_day.SelectionEnd;
                newAppointment.BorderColor = this.ParentProject.CalendarRenderer.AppointmentGrip;

                // Added to the project's calendar page list, which AddAppointmentsToList also
                // reads, then rebuilt and saved.
                SCDesigner.Project.Calendar.Appointments.Add(newAppointment);
                this.UpdateAllLists();
				this.SaveXML();
			}
		}


		/// <summary>
		/// Adds locked, one-minute, white, red-bordered markers for each scheduled operation; they
		/// go only into the display list and are rebuilt on every UpdateCalendar.
		/// </summary>
		public void AddScheduledOperationsToList()
		{
			DateTime correctStartDate = DateTime.Now;
			for (int i = 0; i < SCDesigner.Project.ScheduledOperations.Length; i++)
			{
				// Fixes today's date at the operation's hour and minute; later offsets shift only
				// the day.
				correctStartDate = new DateTime(correctStartDate.Year,
					  correctStartDate.Month,
					  correctStartDate.Day,
					  SCDesigner.Project.ScheduledOperations[i].Hours,
					  SCDesigner.Project.ScheduledOperations[i].Minutes,
					  0);
				// Covers offsets from 356 days back to 355 days ahead. A day is kept when its
				// numeric day of week (Sunday 0 through Saturday 6) appears as a character in the
				// Weekdays string, so Weekdays "15" at 06:15 yields Monday and Friday markers from
				// 06:15 to 06:16.
				for (int j = -356; j < 356; j++)
				{
					if (SCDesigner.Project.ScheduledOperations[i].Weekdays.IndexOf(correctStartDate.AddDays(j).DayOfWeek.GetHashCode() + "") > -1)
					{
						Appointment newAppointment = new Appointment();
						newAppointment.StartDate = correctStartDate.AddDays(j);
						newAppointment.EndDate = correctStartDate.AddMinutes(1).AddDays(j);
						newAppointment.Title = SCDesigner.Project.ScheduledOperations[i].Name;
						newAppointment.Color = Color.White;
						// Locked markers disable all side controls when selected, so scheduled
						// operations cannot be edited from this page.
						newAppointment.Locked = true;
						newAppointment.BorderColor = Color.Red;
						this.m_appointments.Add(newAppointment);
					}
				}
			}
		}
		private void MonthCalendar_DateChanged(object sender, DateRangeEventArgs e)
		{
			// Same Monday-based mapping as at startup; picking a Sunday gives 6, so the view
			// starts six days earlier on that week's Monday.
			int weekdayMapper = 0;
			switch (e.Start.DayOfWeek)
			{
				case DayOfWeek.Monday:
					weekdayMapper = 0;
					break;
				case DayOfWeek.Tuesday:
					weekdayMapper = 1;
					break;
				case DayOfWeek.Wednesday:
					weekdayMapper = 2;
					break;
				case DayOfWeek.Thursday:
					weekdayMapper = 3;
					break;
				case DayOfWeek.Friday:
					weekdayMapper = 4;
					break;
				case DayOfWeek.Saturday:
					weekdayMapper = 5;
					break;
				case DayOfWeek.Sunday:
					weekdayMapper = 6;
					break;
			}
			this.calendar_day.StartDate = e.Start.AddDays(-weekdayMapper);
		}
		/// <summary>
		/// Locked items and an empty selection disable every side control, and the stop time is
		/// editable only for looping appointments.
		/// </summary>
		private void calendar_day_SelectionChanged(object sender, EventArgs e)
		{
            this.loop.Enabled = (this.SelectedAppointment != null ) && !this.SelectedAppointment.Locked;
            this.available_playlists_and_timelines.Enabled = (this.SelectedAppointment != null ) && !this.SelectedAppointment.Locked;
            this.time_stop_bed.Enabled = (this.SelectedAppointment != null) && this.SelectedAppointment.Loop && !this.SelectedAppointment.Locked;
            this.time_start_bed.Enabled = (this.SelectedAppointment != null) && !this.SelectedAppointment.Locked; 

			if (this.SelectedAppointment != null && !this.SelectedAppointment.Locked)
			{
				// The values written below can fire the ValueChanged and CheckedChanged handlers,
				// which write the same values back into the selected appointment.
				this.available_playlists_and_timelines.Text = this.SelectedAppointment.Title;
                this.loop.Checked = this.SelectedAppointment.Loop;
				this.time_start_h.Value = this.SelectedAppointment.StartDate.Hour;
				this.time_start_m.Value = this.SelectedAppointment.StartDate.Minute;
				this.time_stop_h.Value = this.SelectedAppointment.EndDate.Hour;
				this.time_stop_m.Value = this.SelectedAppointment.EndDate.Minute;

				// An appointment still carrying this placeholder title leaves the combo with
				// nothing selected.
				if (this.SelectedAppointment.Title.Equals("No Playlist selected"))
				{
					this.available_playlists_and_timelines.SelectedIndex = -1;
				}
			}
			else
			{
				this.available_playlists_and_timelines.SelectedIndex = -1;
			}
		}
		/// <summary>
		/// Returns display-list entries whose start lies within the requested range, both ends
		/// inclusive; an appointment that starts before the range is left out even if it runs into
		/// it.
		/// </summary>
		private void dayView1_ResolveAppointments(object sender, ResolveAppointmentsEventArgs args)
		{
			List<Appointment> retVal = new List<Appointment>();
			foreach (Appointment appointment in this.m_appointments)
			{
				if (appointment.StartDate >= args.StartDate && appointment.StartDate <= args.EndDate)
				{
					retVal.Add(appointment);
				}
			}
			args.Appointments = retVal;
		}
		/// <summary>
		/// Order matters only loosely: the combo refresh resyncs the side controls, then the
		/// display list is rebuilt.
		/// </summary>
		public void UpdateAllLists()
		{
			this.UpdatePlaylistsAndTimelines();
			this.UpdateCalendar();
		}
		private void UpdateCalendar()
		{
			// Clearing first keeps repeated rebuilds from duplicating entries.
			this.m_appointments.Clear();

			foreach (Appointment appointment in this.Appointments)
			{
				appointment.Title = appointment.Title;
				appointment.Loop = appointment.Loop;
			}
			// Display order is series occurrences, then scheduled operations when the project
			// option is on, then standalone appointments.
			this.AddSeriesAppointmentsToList();
			if (SCDesigner.Project.ShowScheduledOperationsInCalendar)
			{
				this.AddScheduledOperationsToList();
			}
			this.AddAppointmentsToList();
			this.calendar_day.Invalidate();
		}
		/// <summary>
		/// For each series, checks the first 356 days starting with the series start day itself. A
		/// day becomes an occurrence when its weekday number appears in Weekdays and its short date
		/// string is not in ExcludedDays.
		/// </summary>
		private void AddSeriesAppointmentsToList()
		{
			foreach (Appointment series in AppointmentsSeries)
			{
				for (int i = 0; i < 356; i++)
				{
					if (series.Weekdays.IndexOf(series.StartDate.AddDays(i).DayOfWeek.GetHashCode() + "") > -1)
					{
						// ToShortDateString uses the current culture, so ExcludedDays entries only
						// match when written in that same format.
						if (series.ExcludedDays.IndexOf(series.StartDate.AddDays(i).ToShortDateString()) == -1)
						{
							if (series.ExpirationDateUsed)
							{
								// Compares the occurrence's date at midnight with ExpirationDate,
								// and the first matching day on or after it ends the whole series.
								if (new DateTime(series.StartDate.AddDays(i).Year, series.StartDate.AddDays(i).Month, series.StartDate.AddDays(i).Day).CompareTo(series.ExpirationDate) >= 0)
								{
									break;
								}
							}
							Appointment newAppointmnet = new Appointment();
							// A series running 09:00 to 10:00 with Weekdays "135" produces
							// occurrences on Monday, Wednesday and Friday, each shifted by the
							// same day offset for start and end.
							newAppointmnet.StartDate = series.StartDate.AddDays(i);
							newAppointmnet.EndDate = series.EndDate.AddDays(i);
							newAppointmnet.Title = series.Title;
							newAppointmnet.Loop = series.Loop;
                            // The colors come from the day view's renderer, which the cast
                            // requires to be a TCRenderer.
                            newAppointmnet.Color = ((Calendar.TCRenderer)this.calendar_day.Renderer).AppointmentSeries;
                            newAppointmnet.BorderColor = ((Calendar.TCRenderer)this.calendar_day.Renderer).AppointmentGripSeries;
							newAppointmnet.ParentSeriesAppointment = series;
							this.m_appointments.Add(newAppointmnet);

						}
					}
				}
			}

		}
		private void AddAppointmentsToList()
		{
            // Standalone appointments are taken from the project's calendar page, not from this
            // instance's Appointments field.
            m_appointments.AddRange(SCDesigner.Project.Calendar.Appointments);
		}
		/// <summary>
		/// Returns the first standalone appointment whose title equals p exactly (case-sensitive),
		/// or null; series definitions are not searched.
		/// </summary>
		internal Appointment FindAppointment(string p)
		{
			foreach (Appointment appointment in this.Appointments)
			{
				if (appointment.Title.Equals(p))
				{
					return appointment;
				}
			}
			return null;
		}

        /// <summary>
        /// Fires the project's stop trigger first, then starts every appointment active at this
        /// moment.
        /// </summary>
        internal void RestartCurrentAppointment()
        {
            ParentProject.ExecuteWingsStopTriggerIfSet();
            // An empty display list is rebuilt from standalone and series appointments only,
            // without scheduled operations, and calendar execution is switched on.
            if (this.m_appointments.Count == 0)
            {
                this.m_appointments.Clear();
                this.AddAppointmentsToList();
                this.AddSeriesAppointmentsToList();
                ParentProject.CalendarExecutionEnabled = true;
            }
            // Each entry with start at or before now and end after now is resolved to its series
            // parent and started. When several overlap, all run in list order and the last one
            // stays as CurrentStartAppointment.
            foreach (Appointment appointment in this.m_appointments)
            {
                if (DateTime.Now.CompareTo(appointment.StartDate) >= 0)
                {
                    if (DateTime.Now.CompareTo(appointment.EndDate) < 0)
                    {
                        Appointment activeApp;
                        activeApp = appointment;
                        if (appointment.ParentSeriesAppointment != null)
                        {
                            activeApp = appointment.ParentSeriesAppointment;
                        }
                        activeApp.Title = activeApp.Title;
                        activeApp.Loop = activeApp.Loop;
                        ParentProject.CurrentStartAppointment = activeApp;
                        activeApp.ExecuteStartEvents();
                    }
                }
            }
        }
    }
}
