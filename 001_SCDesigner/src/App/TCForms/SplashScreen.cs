/*
 * Shows a fading splash window on its own UI thread, with a progress bar whose pace is learned
 * from the previous start. ShowSplashScreen starts the thread and waits until the form exists.
 * Startup code then calls SetStatus or SetReferencePoint at each step, and each reference point
 * records the elapsed time and sets the bar's target to the fraction saved last time. timer1_Tick
 * runs every 50 ms: it fades the form in, copies the status text and grows the painted bar toward
 * the target. CloseForm reverses the fade, and at zero opacity the tick saves each step's share of
 * the total time and a per-tick increment to settings, then closes. On a first launch nothing is
 * saved yet, so the bar is not drawn and only timings are collected.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections;
using System.Threading;
using System.Globalization;
using System.ComponentModel;

namespace SCDesigner.App.TCForms
{
    /// <summary>
    /// Zusammenfassung für Splash.
    /// </summary>
    public class SplashScreen : System.Windows.Forms.Form
    {
        /// <summary>
        /// Tick period in milliseconds, used for the fade and for the bar's growth.
        /// </summary>
        private const int TIMER_INTERVAL = 50;
        private const string REG_KEY_INITIALIZATION = "Initialization";
        private const string REGVALUE_PB_MILISECOND_INCREMENT = "Increment";
        private const string REGVALUE_PB_PERCENTS = "Percents";

        // Öffentliche Methoden/Eigenschaften
        #region SplashScreen - Boilerplate Code
        // <summary>
        // Anzeige des SPlash-Screen-Fensters in eigenem User-Interface-Thread
        /// </summary>
        // <remarks>Wenn der Thread bereits erzeugt wurde, wird nichts unternommen.</remarks>
        public static void ShowSplashScreen()
        {
            // A call while a splash exists returns at once; because CloseForm clears the field, a
            // later call can start a new splash.
            if (ms_frmSplash != null)
            {
                return;
            }

            ms_oThread = new Thread(new ThreadStart(ShowForm));
            // A background thread does not keep the process alive if the splash is never closed.
            ms_oThread.IsBackground = true;
            // Reset before the start and waited on afterwards, so the caller continues only after
            // ShowForm has assigned ms_frmSplash; a SetStatus call made right after this method
            // returns therefore finds the form and records its reference point.
            ms_oFormCreated.Reset();
            ms_oThread.Start();
            ms_oFormCreated.WaitOne();
        }

        // <summary>
        // Statischer Eigenschaftsaccessor zur Behebung von Einschränkungen beim Durchlaufen
        /// von Threadnamen. Dieses Merkmal wird für untergeordnete Forms
        // verwendet.
        // </summary>
        // <returns>Splash-Screen-Form. Kann null zurückgeben</returns>
        public static SplashScreen SplashForm
        {
            // Null before ShowSplashScreen and again after CloseForm.
            get { return ms_frmSplash; }
        }

        // Eine statische Methode, die die Form instanziiert und sie als System.Windows.Forms.Application verwendet.
        // <remarks>Kehrt nicht zum Aufrufer zurück, solange die Splash-From nicht geschlossen wird.</remarks>
        private static void ShowForm()
        {
            // The form is created on the splash thread, so its window and timer belong to that
            // thread's message loop. Set is signalled before Application.Run, which blocks until
            // the form closes.
            ms_frmSplash = new SplashScreen();
            ms_oFormCreated.Set();
            Application.Run(ms_frmSplash);
        }

        // <summary>
        // Schließt das Splash-Screen-Fenster.
        // </summary>
        public static void CloseForm()
        {
            // Captured before the fields are cleared, so the thread can still be joined below.
            Thread thread = ms_frmSplash != null ? ms_oThread : null;
            if (ms_frmSplash != null && !(ms_frmSplash.IsDisposed))
            {
                // A negative increment switches timer1_Tick to fade-out at 0.08 per tick: from
                // full opacity it reaches zero in about 13 ticks, and one more tick saves the
                // timings and closes the form on its own thread.
                ms_frmSplash.m_dblOpacityIncrement = -(ms_frmSplash.m_dblOpacityDecrement);
            }

            ms_oThread = null;  // Werfen Sie unsere Variablen weg
            ms_frmSplash = null;

            // The caller goes on once the fade-out has ended the splash thread: under Mono's X11
            // driver the message loop of a second thread takes events the main window waits for
            // (a tree view's scroll waits for its NoExpose), and the main window hangs.
            if (thread != null)
                thread.Join();
        }

        // <summary>
        // Aktualisiert die Statusleiste in der Spash-Screen-Form
        // </summary>
        /// <param name='newStatus'>
        /// Der aktuelle PB-Text
        /// </param>
        public static void SetStatus(string newStatus)
        {
            // Status change plus a reference point, so each call counts as one progress step.
            SetStatus(newStatus, true);
        }

        // <summary>
        // (Überladung) Aktualisiert die Statusleiste in der Spash-Screen-Form
        // </summary>
        /// <param name='newStatus'>
        /// Der aktuelle PB-Status
        /// </param>
        /// <param name='setReference'>
        /// Boolean, die einen PB-Inkrement auslöst 
        /// </param>
        public static void SetStatus(string newStatus, bool setReference)
        {
            // Stored even when no form exists. timer1_Tick copies it into lblStatus, so the label
            // lags by up to one tick.
            ms_sStatus = newStatus;

            if (ms_frmSplash == null)
            {
                return;
            }

            if (setReference)
            {
                ms_frmSplash.SetReferenceInternal();
            }
        }

        // <summary>
        // Verschiebt den Fortschrittsbalken um einen Inkrement zurück, ohne LableText zu aktualisieren.
        /// Nützlich beim teilweisen Aufrufen von Initialisierungskomponenten, sodass der Fortschrittsbalken
        // einmal pro Aufruf erhöht wird, statt im Methodenkörper.
        // </summary>
        public static void SetReferencePoint()
        {
            // Does nothing before the splash exists or after CloseForm.
            if (ms_frmSplash == null)
            {
                return;
            }

            ms_frmSplash.SetReferenceInternal();
        }

        // Öffentliche Methoden/Eigenschaften
        #endregion

        // Variablendeklarationen
        #region SplashScreen - Boilerplate Code
        private static SplashScreen ms_frmSplash = null;
        private static Thread ms_oThread = null;
        private static ManualResetEvent ms_oFormCreated = new ManualResetEvent(false);
        #endregion SplashScreen - Boilerplate Code
        #region SplashScreen - Status Strings

        /// <summary>
        /// Written by SetStatus on the caller's thread and read by timer1_Tick on the splash
        /// thread.
        /// </summary>
        private static string ms_sStatus;

        #endregion SplashScreen - Status Strings

        // Instanz-Geschwindigkeitskonstanten
        #region SplashScreen - Increment Constants
        private double m_dblOpacityIncrement = 0.05;
        /// <summary>
        /// Fade-out step; CloseForm negates it into m_dblOpacityIncrement.
        /// </summary>
        private double m_dblOpacityDecrement = 0.08;
        /// <summary>
        /// Bar fraction added per tick. ReadIncrements replaces it with the saved value, or with
        /// 0.0015 if that value does not parse.
        /// </summary>
        private double m_dblPBIncrementPerTimerInterval = 0.015;

        #endregion

        #region SplashScreen - Benutzerdefinierte Code-Variablen
        /// <summary>
        /// Target fraction for the current step; the painted bar grows from
        /// m_dblLastCompletionFraction toward it.
        /// </summary>
        private double m_dblCompletionFraction = 0.0;
        private Rectangle m_rProgress;
        private double m_dblLastCompletionFraction = 0.0;
        /// <summary>
        /// Set when no percents were saved; the bar is then neither advanced nor painted.
        /// </summary>
        private bool m_bFirstLaunch = false;
        private DateTime m_dtStart;
        private bool m_bDTSet;
        /// <summary>
        /// Next index into the saved fractions. It starts at 1, so the first reference point aims
        /// at where the second one landed last time.
        /// </summary>
        private int m_iIndex = 1;
        /// <summary>
        /// Elapsed milliseconds at each reference point; StoreIncrements turns them into fractions
        /// of the total time.
        /// </summary>
        private ArrayList m_alActualTimes = new ArrayList();
        /// <summary>
        /// Ticks counted during fade-in and while fully shown, but not during fade-out; this is the
        /// divisor for the next run's increment.
        /// </summary>
        private int m_iActualTicks = 0;
        private ArrayList m_alPreviousCompletionFraction = null;
        #endregion

        // SPlash-Screen-Instanz-Membercode
        #region SplashScreen - Benutzerdefinierte Code-Membermethoden 
        private void SetReferenceInternal()
        {
            // The first reference point starts the clock and loads the saved timings, so times are
            // measured from the first step, not from creation of the form.
            if (!m_bDTSet)
            {
                m_bDTSet = true;
                m_dtStart = DateTime.Now;
                ReadIncrements();
            }

            double dblMsElapsed = ElapsedMilliSeconds();
            m_alActualTimes.Add(dblMsElapsed);
            // The next step starts from the previous target even if the bar had not reached it
            // yet.
            m_dblLastCompletionFraction = m_dblCompletionFraction;

            // Worked example: saved "0 0.25 0.6 1 " yields 0, 0.25, 0.6, 1, 1.0. Successive
            // reference points aim at 0.25, 0.6, 1 and 1, and any later ones at 1 via the else
            // branch.
            if (m_alPreviousCompletionFraction != null &&
                    m_iIndex < m_alPreviousCompletionFraction.Count)
            {
                m_dblCompletionFraction = (double)m_alPreviousCompletionFraction[m_iIndex++];
            }
            else
            {
                // Past the end of the saved list, or with no list, the target is the full bar,
                // because m_iIndex starts at 1 and only grows.
                m_dblCompletionFraction = m_iIndex > 0 ? 1 : 0;
            }
        }

        private double ElapsedMilliSeconds()
        {
            TimeSpan ts = DateTime.Now - m_dtStart;
            return ts.TotalMilliseconds;
        }

        private void ReadIncrements()
        {
            string sPBIncrement = global::SCDesigner.Properties.Settings.Default.SplashscreenIncrement;

            double dblTemp;
            // Parsed with the invariant culture, the same culture StoreIncrements writes with, so
            // a locale that uses a comma as decimal separator does not change the result.
            if (Double.TryParse(sPBIncrement, NumberStyles.Float,
                    CultureInfo.InvariantCulture, out dblTemp))
            {
                m_dblPBIncrementPerTimerInterval = dblTemp;
            }
            else
            {
                m_dblPBIncrementPerTimerInterval = 0.0015;
            }

            string sPBPercents = global::SCDesigner.Properties.Settings.Default.SplashscreenPercents;

            if (sPBPercents != "")
            {
                // Split() with no arguments splits on whitespace. The trailing space that
                // StoreIncrements writes produces a last empty entry, which fails to parse and is
                // stored as 1.0.
                string[] sArray = sPBPercents.Split();
                m_alPreviousCompletionFraction = new ArrayList();

                for (int i = 0; i < sArray.Length; i++)
                {
                    if (Double.TryParse(sArray[i], NumberStyles.Float,
                            CultureInfo.InvariantCulture, out dblTemp))
                    {
                        m_alPreviousCompletionFraction.Add(dblTemp);
                    }
                    else
                    {
                        m_alPreviousCompletionFraction.Add(1.0);
                    }
                }
            }
            else
            {
                m_bFirstLaunch = true;
            }
        }

        private void StoreIncrements()
        {
            string sPercents = "";
            // Fractions are taken against the time from the first reference point to the end of
            // fade-out. For example, points at 0, 400 and 1200 ms with a 1600 ms total store "0
            // 0.25 0.75 ".
            double dblTotal = ElapsedMilliSeconds();
            for (int i = 0; i < m_alActualTimes.Count; i++)
            {
                sPercents += ((double)m_alActualTimes[i] / dblTotal).ToString("0.####",
                        CultureInfo.InvariantCulture) + " ";
            }

            global::SCDesigner.Properties.Settings.Default.SplashscreenPercents = sPercents;

            // One full bar is spread over the ticks counted before fade-out. For example, 40 ticks
            // give 0.025, which the "#.000000" format writes as ".025000".
            m_dblPBIncrementPerTimerInterval = 1.0 / m_iActualTicks;
            global::SCDesigner.Properties.Settings.Default.SplashscreenIncrement =
                m_dblPBIncrementPerTimerInterval.ToString("#.000000", CultureInfo.InvariantCulture);

            // Runs on the splash thread at the end of fade-out.
            Program.Settings.Save();
        }

        // <summary>
        // (Überladung) Aktualisiert die Statusleiste in der Spash-Screen-Form
        // </summary>
        // <param name='sender'>
        // Der aufrufende Ereignis-Timer
        // </param>
        // <param name='e'>
        // Das Ereignisargument des Timers
        // </param>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Update Status text
            lblStatus.Text = ms_sStatus;

            // Handle Form Opacity
            if (m_dblOpacityIncrement > 0)
            {
                // Counted only while fading in or fully shown.
                this.m_iActualTicks++;
                // At 0.05 per tick, fade-in reaches full opacity after 20 ticks, about one second.
                if (Opacity < 1)
                {
                    Opacity += m_dblOpacityIncrement;
                }
            }
            else
            {
                if (Opacity > 0)
                {
                    // Fade-Out-Feature
                    Opacity += m_dblOpacityIncrement;
                }
                else
                {
                    // Fade-Out-Feature
                    StoreIncrements();
                    this.SendToBack();
                    // Closing ends Application.Run on the splash thread, which lets the Join in
                    // CloseForm return.
                    Close();
                }
            }

            // Fortschrittsbalken-Status behandeln
            if (!m_bFirstLaunch && m_dblLastCompletionFraction < m_dblCompletionFraction)
            {
                // The fraction grows by one increment per tick until it passes the target, so it
                // can overshoot the target by up to one increment.
                m_dblLastCompletionFraction += m_dblPBIncrementPerTimerInterval;

                // Width is the panel width times the fraction, rounded down. For example, 300 px
                // at 0.333 gives 99.
                int iNewWidth = (int)Math.Floor(pnlStatus.ClientRectangle.Width *
                        m_dblLastCompletionFraction) + 0;
                int iPBHeight = pnlStatus.ClientRectangle.Height + 0 ;

                int xPos = pnlStatus.ClientRectangle.X ;
                int yPos = pnlStatus.ClientRectangle.Y ;

                // Only a non-empty rectangle is stored and invalidated; pnlStatus_Paint then draws
                // the bar into it.
                if (iNewWidth > 0 && iPBHeight > 0)
                {
                    m_rProgress = new Rectangle(xPos - 0, yPos , iNewWidth, iPBHeight);
                    pnlStatus.Invalidate(m_rProgress);
                }
            }        
        }

        // <summary>
        // PBPaint-Ereigniseinrichtung.
        // </summary>
        // <param name='sender'>
        // Der aufrufende Ereignis-Timer
        // </param>
        // <param name='e'>
        /// PB Paint-Ereignisargumente
        // </param>
        private void pnlStatus_Paint(object sender, PaintEventArgs e)
        {
            if (!m_bFirstLaunch)
            {
                // Drawing waits until more than one tick has been counted and the rectangle is
                // non-empty; DrawImage stretches statusbar_img's image to fill m_rProgress.
                if (e.ClipRectangle.Width > 0 && m_iActualTicks > 1 && m_rProgress.Width > 0 && m_rProgress.Height > 0)
                {
                    e.Graphics.DrawImage(statusbar_img.Image, m_rProgress);
                }
            }
        }

        // SplashScreen - Benutzerdefinierte Code-Membermethoden
        #endregion

        // SplashScreen - Vom Windows Form-Designer generierter Code 
        #region SplashScreen - Vom Windows Form-Designer generierter Code
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label_version;
        private System.Windows.Forms.Panel pnlStatus;
        private System.Windows.Forms.PictureBox statusbar_img;
        private System.ComponentModel.IContainer components;

        /// <summary>
		/// SplashScreen-Konstruktor
		/// </summary>
        public SplashScreen()
        {
            //Vom Designer erforderlich
            InitializeComponent();

            // Starts invisible so that timer1_Tick can fade it in.
            Opacity = 0;

            timer1.Interval = TIMER_INTERVAL;
			timer1.Start();

            //Set assemply version
            string version = Application.ProductVersion;

            // A four-part version drops its last part, so a.b.c.d becomes a.b.c; any other form is
            // shown unchanged.
            if (version.Split('.').Length == 4)
            {
                version = version.Substring(0, version.LastIndexOf('.'));
            }
            label_version.Text = "Version " + version;
        }


        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components, including timer1, are released only on explicit disposal.
            if( disposing )
            {
				if (components != null) 
				{
					components.Dispose();
				}
            }
            base.Dispose( disposing );
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreen));
            this.lblStatus = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label_version = new System.Windows.Forms.Label();
            this.pnlStatus = new System.Windows.Forms.Panel();
            this.statusbar_img = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.statusbar_img)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label_version
            // 
            this.label_version.BackColor = System.Drawing.Color.Transparent;
            this.label_version.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_version, "label_version");
            this.label_version.Name = "label_version";
            // 
            // pnlStatus
            // 
            this.pnlStatus.BackColor = System.Drawing.Color.Transparent;
            this.pnlStatus.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pnlStatus, "pnlStatus");
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlStatus_Paint);
            // 
            // statusbar_img
            // 
            this.statusbar_img.Image = global::SCDesigner.Properties.Resources.progress_yellow;
            resources.ApplyResources(this.statusbar_img, "statusbar_img");
            this.statusbar_img.Name = "statusbar_img";
            this.statusbar_img.TabStop = false;
            // 
            // SplashScreen
            // 
            this.BackColor = System.Drawing.Color.LightGray;
            this.BackgroundImage = global::SCDesigner.Properties.Resources.bg_designer;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label_version);
            this.Controls.Add(this.pnlStatus);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.statusbar_img);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashScreen";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.statusbar_img)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
