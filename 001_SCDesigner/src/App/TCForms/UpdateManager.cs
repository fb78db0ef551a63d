/*
 * Checks an update server for newer program and device packages, downloads the chosen ones and
 * launches the designer package, all inside one tabbed dialog. Shortly after the form loads, a
 * one-shot timer starts three asynchronous downloads of info files into the updates folder. Each
 * completion reads the file's Global section into a row of the product list, and the refresh
 * controls return once all three have reported. Package downloads reuse the same three WebClient
 * slots, each with its own row in the downloads list. The proxy controls write straight into
 * Program.Settings, which is read each time a client is created.
 */
namespace SCDesigner.App.TCForms
{
    using BCGSoft.ControlBars;
    using BCGSoft.Controls.Shared;
    using BCGSoft.Controls.TabStrip;
    using SCDesigner.App;
    using SCDesigner.Properties;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Windows.Forms;
    using SharedLibrary.Components;
    using SharedLibrary.Helper;

    public class UpdateManager : BaseWindow
    {
        /// <summary>
        /// Counts info-file completions of any outcome, including failures and cancellations. When
        /// it reaches info_download_count_total, ResetDownloadInformationProcess re-enables
        /// refreshing and sets it back to 0.
        /// </summary>
        private int info_download_count_loaded = 0;
        /// <summary>
        /// Must equal the number of info downloads that DownloadInformation starts (three);
        /// otherwise the refresh button is never re-enabled.
        /// </summary>
        private int info_download_count_total = 3;
        /// <summary>
        /// Shared pool used for both the info files and the package downloads. Every entry stays
        /// null until NewWebClients first runs. Each row of listDownloads stores its slot index as
        /// text in subitem 3.
        /// </summary>
        private WebClient[] webClients = new WebClient[3];
        private System.ComponentModel.IContainer components;

        public UpdateManager()
        {
            // Must run first, because it creates the controls and wires their change handlers,
            // which the following assignments then trigger.
            InitializeComponent();

            //---Layout---
            if (Program.Settings.Design == "Carbon")
            {
                tabControlEx1.VisualStyle = BCGSoft.Visualization.VisualStyle.Office2003;
            }
            else
            {
                tabControlEx1.VisualStyle = BCGSoft.Visualization.VisualStyle.Office2007;
            }
            //---Locale---
            BCGSoft.Localization.Localizer.ApplyLocale(Program.BcgLocalization);

            tabOverview.Label = RM.GetString("PRODUCT_OVERVIEW");

            //---Proxy---
            chkUseProxy.Checked = Program.Settings.ProxyUsed;
            txtProxyIP.Text = Program.Settings.ProxyAddress;
            // NumericUpDown throws if the stored port lies outside the control's Minimum/Maximum
            // range set in InitializeComponent.
            numericUpDownPort.Value = Program.Settings.ProxyPort;

            // If creating the folder fails, only a message is shown and the form still opens;
            // later downloads into the folder then report their own errors through the completion
            // handlers.
            if (!Directory.Exists(Program.PathUpdates))
            {
                try
                {
                    Directory.CreateDirectory(Program.PathUpdates);
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }

            // Makes F1 help on this form open the help topic with this ID.
            Program.HelpProvider.SetHelpKeyword(this, "100014");
            Program.HelpProvider.SetHelpNavigator(this, HelpNavigator.TopicId);
        }

        #region Form

        private void UpdateManager_Load(object sender, EventArgs e)
        {
            // Starts the 1000 ms one-shot timer, so fetching the info files begins after the form
            // is up rather than during Load.
            timerRefreshList.Enabled = true;
            labelStatus.Text = "";
        }

        private void UpdateManager_Shown(object sender, System.EventArgs e)
        {
            tabControlEx1.SelectedIndex = 0;
        }

        private void UpdateManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing only cancels busy clients; their completion handlers still run afterwards
            // with Cancelled set.
            CancelAllWebClients();
        }

        #endregion //Form

        #region GUI-Events

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        #region tabOverview

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.DownloadInformation();
        }

        private void listProducts_DoubleClick(object sender, EventArgs e)
        {
            this.DownloadUpdate();
        }

        private void listProducts_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnDownload.Enabled = listProducts.SelectedIndices.Count > 0;
        }

        private void btnCancelDownloadInformation_Click(object sender, EventArgs e)
        {
            CancelAllWebClients();
        }

        #endregion //tabOverview

        #region tabDownloads

        /// <summary>
        /// Passes the file name shown in the selected download row to ExecuteUpdate; listDownloads
        /// is single-select, so item 0 is the whole selection.
        /// </summary>
        private void btnExecute_Click(object sender, EventArgs e)
        {
            if (listDownloads.SelectedItems.Count > 0)
                ExecuteUpdate(listDownloads.SelectedItems[0].Text);
            else
                btnExecute.Enabled = false;

        }

        /// <summary>
        /// Enables Cancel while the row's slot is still transferring and Execute once it is idle.
        /// UpdateManager_DownloadFileCompleted also calls this with null arguments to refresh the
        /// buttons after a success.
        /// </summary>
        private void listDownloads_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listDownloads.SelectedIndices.Count > 0)
            {
                int wc_index = Int32.Parse(listDownloads.SelectedItems[0].SubItems[3].Text);
                if (webClients[wc_index].IsBusy)
                {
                    btnCancelDownload.Enabled = true;
                    btnExecute.Enabled = false;
                }
                else
                {
                    btnCancelDownload.Enabled = false;
                    btnExecute.Enabled = true;
                }
            }
            else
            {
                btnCancelDownload.Enabled = false;
                btnExecute.Enabled = false;
            }
        }

        /// <summary>
        /// CancelAsync raises DownloadFileCompleted with Cancelled set, and that handler then
        /// removes the row.
        /// </summary>
        private void btnCancelDownload_Click(object sender, EventArgs e)
        {
            if (listDownloads.SelectedIndices.Count > 0)
            {
                int wc_index = Int32.Parse(listDownloads.SelectedItems[0].SubItems[3].Text);
                webClients[wc_index].CancelAsync();
            }
            else
            {
                btnCancelDownload.Enabled = false;
            }
        }

        #endregion //tabDownloads

        #region tabProxy

        /// <summary>
        /// Changes take effect only for clients created later, because DownloadInformation and
        /// BeginDownload read the settings when they build their proxies.
        /// </summary>
        private void chkUseProxy_CheckedChanged(object sender, EventArgs e)
        {
            groupProxy.Enabled = chkUseProxy.Checked;

            Program.Settings.ProxyUsed = chkUseProxy.Checked;
        }

        private void txtProxyIP_TextChanged(object sender, EventArgs e)
        {
            Program.Settings.ProxyAddress = txtProxyIP.Text;
        }

        private void numericUpDownPort_ValueChanged(object sender, EventArgs e)
        {
            Program.Settings.ProxyPort = (int)numericUpDownPort.Value;
        }

        #endregion //tabProxy

        /// <summary>
        /// Keeps the two buttons mutually exclusive, so the cancel button is usable only while the
        /// info fetch is running.
        /// </summary>
        private void btnRefresh_EnabledChanged(object sender, EventArgs e)
        {
            btnCancelDownloadInformation.Enabled = !btnRefresh.Enabled;
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            this.DownloadUpdate();
        }

        #region webClient.Download

        /// <summary>
        /// UserState is the row passed to DownloadFileAsync. The size is bytes / 1048576, rounded
        /// to two places; for example, 3,670,016 bytes gives "3.5MB".
        /// </summary>
        private void UpdateManager_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            (e.UserState as ListViewItem).SubItems[1].Text = Math.Round((float)e.TotalBytesToReceive / 1048576, 2) + "MB";
            (e.UserState as ListViewItem).SubItems[2].Text = e.ProgressPercentage + "%";
        }

        private void UpdateManager_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // On success the row stays, and the shared selection logic is rerun so Execute can
            // become enabled.
            if (!e.Cancelled && e.Error == null)
                listDownloads_SelectedIndexChanged(null, null);
            else
            {
                // An error is reported only when the download was not cancelled; in both cases the
                // row is removed.
                if (!e.Cancelled)
                    MessageBox.Show(e.Error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                try
                {
                    listDownloads.Items.Remove(e.UserState as ListViewItem);
                }
                catch { }
            }
        }

        #endregion

        private void timerRefreshList_Tick(object sender, EventArgs e)
        {
            // Disables itself first, so the timer fires only once per load.
            timerRefreshList.Enabled = false;
            DownloadInformation();
        }

        #endregion //gui

        #region webClients

        private void NewWebClients()
        {
            listDownloads.Items.Clear();
            for (int i = 0; i < webClients.Length; i++)
            {
                if (webClients[i] != null)
                    webClients[i].CancelAsync();

                webClients[i] = new WebClient();

                webClients[i].Headers.Add(HttpRequestHeader.CacheControl, "no-cache");
                webClients[i].Headers.Add(HttpRequestHeader.CacheControl, "no-store");
                webClients[i].Headers.Add(HttpRequestHeader.Pragma, "no-cache");
            }
        }

        /// <summary>
        /// Disables refresh, which also enables the cancel button through
        /// btnRefresh_EnabledChanged. UpdateServer is concatenated directly with the file names, so
        /// it must end with a path separator.
        /// </summary>
        private void DownloadInformation()
        {
            btnRefresh.Enabled = false;
            labelStatus.Text = RM.GetString("DOWNLOADING_INFO");
            NewWebClients();

            System.Uri uri_designer = new Uri(Program.Settings.UpdateServer + "iseodesigner2.ini");
            System.Uri uri_mgr = new Uri(Program.Settings.UpdateServer + "iseopc2.ini");
            System.Uri uri_viewer = new Uri(Program.Settings.UpdateServer + "iseoce2.ini");

            listProducts.Items.Clear();

            if (Program.Settings.ProxyUsed)
            {
                WebProxy proxy = new WebProxy(Program.Settings.ProxyAddress, Program.Settings.ProxyPort);
                for (int i = 0; i < webClients.Length; i++)
                    webClients[i].Proxy = proxy;
            }

            for (int i = 0; i < webClients.Length; i++)
            {
                // The handler detaches itself when it runs, so repeated refreshes do not stack
                // handlers.
                webClients[i].DownloadFileCompleted += new AsyncCompletedEventHandler(WebClient_DownloadIniFileCompleted);
            }

            // The row passed as user state has nine subitems: 0 holds the product name and 6 holds
            // the local info file name. The completion handler fills the rest and opens the file
            // by subitem 6, so subitem 6 must match the saved file name.
            webClients[0].DownloadFileAsync(uri_designer, Program.PathUpdates + "\\iseodesigner2.ini", new ListViewItem(new string[] { "Ixvara Designer 2", "", "", "", "", "", "iseodesigner2.ini", "", "" }, (int)IconIndex.CMS.Category_Closed));
            webClients[1].DownloadFileAsync(uri_mgr, Program.PathUpdates + "\\iseopc2.ini", new ListViewItem(new string[] { "Ixvara PC 2", "", "", "", "", "", "iseopc2.ini", "", "" }, (int)IconIndex.CMS.Category_Closed));
            webClients[2].DownloadFileAsync(uri_viewer, Program.PathUpdates + "\\viewerce.ini", new ListViewItem(new string[] { "Ixvara CE", "", "", "", "", "", "viewerce.ini", "", "" }, (int)IconIndex.CMS.Category_Closed));
        }

        /// <summary>
        /// Each pass removes or deselects the first selected row, so the loop ends once the
        /// selection is empty. Column 5 decides the action: "Auto" starts a download of the URL in
        /// column 7, empty means the product is up to date, and any other text gets the "automatic
        /// update impossible" message.
        /// </summary>
        private void DownloadUpdate()
        {
            bool downloadStarted = false;
            while (listProducts.SelectedItems.Count > 0)
            {
                if (listProducts.SelectedItems[0].SubItems[5].Text.Equals("Auto"))
                {
                    BeginDownload(listProducts.SelectedItems[0].SubItems[7].Text);
                    if (listProducts.Items.Contains(listProducts.SelectedItems[0]))
                        listProducts.Items.Remove(listProducts.SelectedItems[0]);
                    downloadStarted = true;
                }
                else if (listProducts.SelectedItems[0].SubItems[5].Text.Length == 0)
                {
                    MessageBox.Show(listProducts.SelectedItems[0].Text + ":\r\n" + RM.GetString("SOFTWARE_UP_TO_DATE"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    listProducts.SelectedItems[0].Selected = false;
                }
                else
                {
                    MessageBox.Show(listProducts.SelectedItems[0].Text + ":\r\n" + RM.GetString("AUTO_UPDATE_IMPOSSIBLE"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    listProducts.SelectedItems[0].Selected = false;
                }
            }

            // Switches to the downloads tab, index 1 in the tab order set in InitializeComponent.
            if (downloadStarted)
                tabControlEx1.SelectedIndex = 1;
        }

        /// <summary>
        /// Uses the first idle slot and replaces its client, so handlers from earlier use do not
        /// carry over. If every slot is busy, the method returns without starting anything or
        /// adding a row. The file name is the text after the last '/'; for example,
        /// ".../files/Setup.exe" is saved as Setup.exe in the updates folder.
        /// </summary>
        private void BeginDownload(string p)
        {
            for (int i = 0; i < webClients.Length; i++)
            {
                if (!webClients[i].IsBusy)
                {
                    webClients[i] = new WebClient();

                    if (Program.Settings.ProxyUsed)
                    {
                        System.Net.WebProxy proxy = new WebProxy(Program.Settings.ProxyAddress, Program.Settings.ProxyPort);
                        webClients[i].Proxy = proxy;
                    }

                    webClients[i].Headers.Add(HttpRequestHeader.CacheControl, "no-cache");
                    webClients[i].Headers.Add(HttpRequestHeader.CacheControl, "no-store");
                    webClients[i].Headers.Add(HttpRequestHeader.Pragma, "no-cache");

                    webClients[i].DownloadProgressChanged += new DownloadProgressChangedEventHandler(UpdateManager_DownloadProgressChanged);
                    webClients[i].DownloadFileCompleted += new AsyncCompletedEventHandler(UpdateManager_DownloadFileCompleted);
                    // Subitems: file name, size (filled in by progress), percentage, and the
                    // hidden slot index that the downloads-tab handlers parse.
                    ListViewItem item = new ListViewItem(new string[] { p.Substring(p.LastIndexOf("/") + 1), "", "0%", i + "" }, (int)IconIndex.CMS.CMD_Start);
                    try
                    {
                        webClients[i].DownloadFileAsync(new Uri(p), Program.PathUpdates + "\\" + p.Substring(p.LastIndexOf("/") + 1), item);

                        // Removes older rows for the same file name so only one row per file
                        // remains. The decrement keeps the index on the element that moved into
                        // the removed position. The new row is not yet in the list, so it cannot
                        // remove itself.
                        for (int j = 0; j < listDownloads.Items.Count; j++)
                        {
                            if (listDownloads.Items[j].Text.Equals(item.Text))
                            {
                                listDownloads.Items.Remove(listDownloads.Items[j]);
                                j--;
                            }
                        }
                    }
                    catch
                    {
                        // A synchronous failure, such as an invalid URI, shows a message; the row
                        // is still added below.
                        MessageBox.Show(RM.GetString("AUTO_UPDATE_ERROR"));
                    }
                    listDownloads.Items.Add(item);
                    return;
                }
            }
        }

        /// <summary>
        /// The try block also covers slots that are still null when the form closes before the
        /// first refresh.
        /// </summary>
        private void CancelAllWebClients()
        {
            for (int i = 0; i < webClients.Length; i++)
                try
                {
                    if (webClients[i].IsBusy)
                        webClients[i].CancelAsync();
                }
                catch { }
        }

        #endregion //webClients

        /// <summary>
        /// Only file names containing this literal are passed, with their full path, to
        /// Program.DoSoftwareUpdate; any other file gets an informational message.
        /// </summary>
        private void ExecuteUpdate(string p)
        {
            if (p.Contains("IxvaraDesigner2"))
                Program.DoSoftwareUpdate(Program.PathUpdates + "\\" + p);
            else
                MessageBox.Show(RM.GetString("RUN_DEVICE_UPDATE"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Only successful, non-cancelled completions that carry a row produce an entry. Any
        /// exception while reading or parsing the file drops the row silently, yet the counter
        /// below still increments.
        /// </summary>
        private void WebClient_DownloadIniFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            (sender as WebClient).DownloadFileCompleted -= WebClient_DownloadIniFileCompleted;
            if (!e.Cancelled && e.UserState != null && e.Error == null)
            {
                ListViewItem li = (ListViewItem)e.UserState; ;
                try
                {
                    string file = Program.PathUpdates + "\\" + li.SubItems[6].Text;

                    // Column layout: 2 holds the server version, 3 the size in MB (a Size of
                    // 15728640 gives "15 MB"), 4 the date, 7 the package URL and 8 the version
                    // again. Keys for the date, location and comment take the upper-cased language
                    // as a suffix, so "de" reads DateDE.
                    li.SubItems[2].Text = IniFile.ReadValue(file, "Global", "Version");
                    li.SubItems[3].Text = Math.Round(((int.Parse(IniFile.ReadValue(file, "Global", "Size")) / (double)1048576)), 2) + " MB";
                    li.SubItems[4].Text = IniFile.ReadValue(file, "Global", "Date" + Program.Settings.Language.ToUpper());
                    li.SubItems[5].Text = "Auto";
                    li.SubItems[7].Text = IniFile.ReadValue(file, "Global", "Location" + Program.Settings.Language.ToUpper());
                    li.SubItems[8].Text = IniFile.ReadValue(file, "Global", "Version");
                    li.ToolTipText = IniFile.ReadValue(file, "Global", "Comment" + Program.Settings.Language.ToUpper());

                    // The name must equal the literal written in DownloadInformation for this
                    // product.
                    if (li.SubItems[0].Text.Equals("Ixvara Designer 2"))
                    {
                        li.SubItems[1].Text = Application.ProductVersion;
                        string[] virt_array = IniFile.ReadValue(file, "Global", "Version").Trim().Split(new char[] { '.' });
                        string[] version_array = Application.ProductVersion.Split(new char[] { '.' });
                        bool isNewer = false;
                        for (int i = 0; i < virt_array.Length; i++)
                        {
                            try
                            {
                                if (int.Parse(version_array[i]) < int.Parse(virt_array[i]))
                                {
                                    li.SubItems[5].Text = RM.GetString("REINSTALL");
                                    isNewer = true;
                                    break;
                                }
                                if (int.Parse(version_array[i]) > int.Parse(virt_array[i]))
                                    break;
                            }
                            catch
                            {
                                li.SubItems[5].Text = RM.GetString("REINSTALL");
                                isNewer = true;
                                break;
                            }
                        }
                        if (!isNewer)
                        {
                            li.ForeColor = Color.Gray;
                            li.SubItems[5].Text = "";
                        }
                    }
                    else
                        CheckUpdateVersion(li);

                    listProducts.Items.Add(li);
                }
                catch
                {
                }
            }

            info_download_count_loaded++;
            if (info_download_count_loaded == info_download_count_total)
            {
                ResetDownloadInformationProcess();
            }
        }

        /// <summary>
        /// Both branches write "Auto", so column 5 ends up "Auto" whether or not the package file
        /// already exists locally.
        /// </summary>
        private void CheckUpdateVersion(ListViewItem li)
        {
            try
            {
                if (File.Exists(Program.PathUpdates + "\\" + li.SubItems[7].Text.Substring(li.SubItems[7].Text.LastIndexOf("/") + 1)))
                {
                    li.SubItems[5].Text = "Auto";
                }
                else
                    li.SubItems[5].Text = "Auto";
            }
            catch { }
        }

        /// <summary>
        /// Setting btnRefresh.Enabled back to true also disables the cancel button through
        /// btnRefresh_EnabledChanged.
        /// </summary>
        private void ResetDownloadInformationProcess()
        {
            labelStatus.Text = "";
            listProducts.Enabled = true;
            btnRefresh.Enabled = true;
            info_download_count_loaded = 0;
        }

        /// <summary>
        /// Opens the command bar's customize dialog only for its customize button; other commands
        /// are ignored here.
        /// </summary>
        private void OnExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            if (e.CommandID == commandBarManagerDefault.CustomizeButtonID)
            {
                commandBarManagerDefault.ShowCustomizeDialog();
            }
        }

        private void OnUpdateCmdUIHandler(object sender, UpdateCmdUIEventArgs e)
        {
        }

        private void OnLoadForm(object sender, EventArgs e)
        {
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// components owns the timer, because it was constructed with the container, so disposing
        /// it here also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every event handler. Tabs are added in the order overview,
        /// downloads, proxy, which gives the indices 0, 1 and 2 used by UpdateManager_Shown and
        /// DownloadUpdate. The timer interval is 1000 ms, and listDownloads is single-select.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateManager));
            this.btnOK = new System.Windows.Forms.Button();
            this.tabItem3 = new BCGSoft.Controls.TabStrip.TabItem();
            this.tabbedPanel3 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.tabbedPanel1 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.tabbedPanel2 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.tabControlEx1 = new BCGSoft.Controls.TabStrip.TabControlEx();
            this.tabOverview = new BCGSoft.Controls.TabStrip.TabItem();
            this.tabDownloads = new BCGSoft.Controls.TabStrip.TabItem();
            this.tabProxy = new BCGSoft.Controls.TabStrip.TabItem();
            this.tabbedPanel4 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.btnCancelDownloadInformation = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.labelStatus = new System.Windows.Forms.Label();
            this.listProducts = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader6 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.tabbedPanel5 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.btnCancelDownload = new System.Windows.Forms.Button();
            this.btnExecute = new System.Windows.Forms.Button();
            this.listDownloads = new System.Windows.Forms.ListView();
            this.columnHeader7 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader8 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader9 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.tabbedPanel6 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.groupProxy = new System.Windows.Forms.GroupBox();
            this.numericUpDownPort = new System.Windows.Forms.NumericUpDown();
            this.txtProxyIP = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chkUseProxy = new System.Windows.Forms.CheckBox();
            this.timerRefreshList = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlEx1)).BeginInit();
            this.tabControlEx1.SuspendLayout();
            this.tabbedPanel4.SuspendLayout();
            this.tabbedPanel5.SuspendLayout();
            this.tabbedPanel6.SuspendLayout();
            this.groupProxy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            this.SuspendLayout();
            // 
            // commandBarManagerDefault
            // 
            this.commandBarManagerDefault.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.OnExecuteCommand);
            this.commandBarManagerDefault.UpdateCmdUI += new BCGSoft.ControlBars.UpdateCmdUIHandler(this.OnUpdateCmdUIHandler);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.Image = global::SCDesigner.Properties.Resources.check;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tabItem3
            // 
            this.tabItem3.ColorBack = System.Drawing.Color.Empty;
            this.tabItem3.ComponentName = "tabItem3";
            this.tabItem3.ImageLeft = null;
            this.tabItem3.ImageRight = null;
            this.tabItem3.Label = "Produkt-Übersicht";
            this.tabItem3.RelatedControl = this.tabbedPanel3;
            this.tabItem3.TextFromControl = true;
            this.tabItem3.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tabbedPanel3
            // 
            resources.ApplyResources(this.tabbedPanel3, "tabbedPanel3");
            this.tabbedPanel3.Name = "tabbedPanel3";
            // 
            // tabbedPanel1
            // 
            resources.ApplyResources(this.tabbedPanel1, "tabbedPanel1");
            this.tabbedPanel1.Name = "tabbedPanel1";
            // 
            // tabbedPanel2
            // 
            resources.ApplyResources(this.tabbedPanel2, "tabbedPanel2");
            this.tabbedPanel2.Name = "tabbedPanel2";
            // 
            // tabControlEx1
            // 
            this.tabControlEx1.ActiveControl = this.tabbedPanel4;
            this.tabControlEx1.ActiveTabBold = false;
            this.tabControlEx1.AlwaysCalcSizeForBoldFont = false;
            this.tabControlEx1.CenterItemContentIfExtraSize = false;
            this.tabControlEx1.ControlAreaBorderColor = System.Drawing.Color.Empty;
            this.tabControlEx1.ControlAreaBorderSize = new System.Windows.Forms.Padding(1);
            this.tabControlEx1.Controls.Add(this.tabbedPanel4);
            this.tabControlEx1.Controls.Add(this.tabbedPanel5);
            this.tabControlEx1.Controls.Add(this.tabbedPanel6);
            resources.ApplyResources(this.tabControlEx1, "tabControlEx1");
            this.tabControlEx1.DrawControlAreaBorder = true;
            this.tabControlEx1.FixedItemSize = 60;
            this.tabControlEx1.HorizontalTextAlways = false;
            this.tabControlEx1.Layout = BCGSoft.Controls.TabStrip.TabStripLayout.Metro;
            this.tabControlEx1.Name = "tabControlEx1";
            this.tabControlEx1.RightImageMargin = 1;
            this.tabControlEx1.Style = BCGSoft.Shared.TabStripStyle.Station;
            this.tabControlEx1.TabAreaPadding = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.tabControlEx1.TabCollection.AddRange(new BCGSoft.Controls.TabStrip.TabItem[] {
            this.tabOverview,
            this.tabDownloads,
            this.tabProxy});
            this.tabControlEx1.TabItemPadding = new System.Windows.Forms.Padding(3, 2, 1, 2);
            this.tabControlEx1.TabStripAlignment = System.Windows.Forms.DockStyle.Top;
            this.tabControlEx1.TextMargin = 2;
            this.tabControlEx1.UseGlobalVisualManager = true;
            // 
            // tabOverview
            // 
            this.tabOverview.ColorBack = System.Drawing.Color.Empty;
            this.tabOverview.ComponentName = "tabOverview";
            this.tabOverview.ImageLeft = ((System.Drawing.Image)(resources.GetObject("tabOverview.ImageLeft")));
            this.tabOverview.ImageRight = null;
            this.tabOverview.Label = "Produktübersicht";
            this.tabOverview.RelatedControl = this.tabbedPanel4;
            this.tabOverview.Selected = true;
            this.tabOverview.TextFromControl = true;
            this.tabOverview.TransparentColor = System.Drawing.Color.Empty;
            // 
            // tabDownloads
            // 
            this.tabDownloads.ColorBack = System.Drawing.Color.Empty;
            this.tabDownloads.ComponentName = "tabDownloads";
            this.tabDownloads.ImageLeft = ((System.Drawing.Image)(resources.GetObject("tabDownloads.ImageLeft")));
            this.tabDownloads.ImageRight = null;
            this.tabDownloads.Label = "Downloads";
            this.tabDownloads.RelatedControl = this.tabbedPanel5;
            this.tabDownloads.TextFromControl = true;
            this.tabDownloads.TransparentColor = System.Drawing.Color.Empty;
            // 
            // tabProxy
            // 
            this.tabProxy.ColorBack = System.Drawing.Color.Empty;
            this.tabProxy.ComponentName = "tabProxy";
            this.tabProxy.ImageLeft = ((System.Drawing.Image)(resources.GetObject("tabProxy.ImageLeft")));
            this.tabProxy.ImageRight = null;
            this.tabProxy.Label = "Proxy-Server";
            this.tabProxy.RelatedControl = this.tabbedPanel6;
            this.tabProxy.TextFromControl = true;
            this.tabProxy.TransparentColor = System.Drawing.Color.Empty;
            // 
            // tabbedPanel4
            // 
            this.tabbedPanel4.Controls.Add(this.btnCancelDownloadInformation);
            this.tabbedPanel4.Controls.Add(this.btnRefresh);
            this.tabbedPanel4.Controls.Add(this.btnDownload);
            this.tabbedPanel4.Controls.Add(this.labelStatus);
            this.tabbedPanel4.Controls.Add(this.listProducts);
            resources.ApplyResources(this.tabbedPanel4, "tabbedPanel4");
            this.tabbedPanel4.Name = "tabbedPanel4";
            // 
            // btnCancelDownloadInformation
            // 
            resources.ApplyResources(this.btnCancelDownloadInformation, "btnCancelDownloadInformation");
            this.btnCancelDownloadInformation.ForeColor = System.Drawing.Color.Black;
            this.btnCancelDownloadInformation.Name = "btnCancelDownloadInformation";
            this.btnCancelDownloadInformation.UseVisualStyleBackColor = true;
            this.btnCancelDownloadInformation.Click += new System.EventHandler(this.btnCancelDownloadInformation_Click);
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.ForeColor = System.Drawing.Color.Black;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            this.btnRefresh.EnabledChanged += new System.EventHandler(this.btnRefresh_EnabledChanged);
            // 
            // btnDownload
            // 
            resources.ApplyResources(this.btnDownload, "btnDownload");
            this.btnDownload.ForeColor = System.Drawing.Color.Black;
            this.btnDownload.Image = global::SCDesigner.Properties.Resources.server_to_client1;
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // labelStatus
            // 
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.Name = "labelStatus";
            // 
            // listProducts
            // 
            this.listProducts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader6,
            this.columnHeader5});
            resources.ApplyResources(this.listProducts, "listProducts");
            this.listProducts.FullRowSelect = true;
            this.listProducts.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listProducts.Name = "listProducts";
            this.listProducts.ShowItemToolTips = true;
            this.listProducts.UseCompatibleStateImageBehavior = false;
            this.listProducts.View = System.Windows.Forms.View.Details;
            this.listProducts.SelectedIndexChanged += new System.EventHandler(this.listProducts_SelectedIndexChanged);
            this.listProducts.DoubleClick += new System.EventHandler(this.listProducts_DoubleClick);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // tabbedPanel5
            // 
            this.tabbedPanel5.Controls.Add(this.btnCancelDownload);
            this.tabbedPanel5.Controls.Add(this.btnExecute);
            this.tabbedPanel5.Controls.Add(this.listDownloads);
            resources.ApplyResources(this.tabbedPanel5, "tabbedPanel5");
            this.tabbedPanel5.Name = "tabbedPanel5";
            // 
            // btnCancelDownload
            // 
            resources.ApplyResources(this.btnCancelDownload, "btnCancelDownload");
            this.btnCancelDownload.ForeColor = System.Drawing.Color.Black;
            this.btnCancelDownload.Name = "btnCancelDownload";
            this.btnCancelDownload.UseVisualStyleBackColor = true;
            this.btnCancelDownload.Click += new System.EventHandler(this.btnCancelDownload_Click);
            // 
            // btnExecute
            // 
            resources.ApplyResources(this.btnExecute, "btnExecute");
            this.btnExecute.ForeColor = System.Drawing.Color.Black;
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // listDownloads
            // 
            this.listDownloads.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9});
            resources.ApplyResources(this.listDownloads, "listDownloads");
            this.listDownloads.FullRowSelect = true;
            this.listDownloads.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listDownloads.MultiSelect = false;
            this.listDownloads.Name = "listDownloads";
            this.listDownloads.ShowItemToolTips = true;
            this.listDownloads.UseCompatibleStateImageBehavior = false;
            this.listDownloads.View = System.Windows.Forms.View.Details;
            this.listDownloads.SelectedIndexChanged += new System.EventHandler(this.listDownloads_SelectedIndexChanged);
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // columnHeader8
            // 
            resources.ApplyResources(this.columnHeader8, "columnHeader8");
            // 
            // columnHeader9
            // 
            resources.ApplyResources(this.columnHeader9, "columnHeader9");
            // 
            // tabbedPanel6
            // 
            this.tabbedPanel6.Controls.Add(this.groupProxy);
            this.tabbedPanel6.Controls.Add(this.chkUseProxy);
            resources.ApplyResources(this.tabbedPanel6, "tabbedPanel6");
            this.tabbedPanel6.Name = "tabbedPanel6";
            // 
            // groupProxy
            // 
            this.groupProxy.Controls.Add(this.numericUpDownPort);
            this.groupProxy.Controls.Add(this.txtProxyIP);
            this.groupProxy.Controls.Add(this.label3);
            this.groupProxy.Controls.Add(this.label2);
            resources.ApplyResources(this.groupProxy, "groupProxy");
            this.groupProxy.ForeColor = System.Drawing.Color.White;
            this.groupProxy.Name = "groupProxy";
            this.groupProxy.TabStop = false;
            // 
            // numericUpDownPort
            // 
            resources.ApplyResources(this.numericUpDownPort, "numericUpDownPort");
            this.numericUpDownPort.Maximum = new decimal(new int[] {
            65565,
            0,
            0,
            0});
            this.numericUpDownPort.Name = "numericUpDownPort";
            this.numericUpDownPort.ValueChanged += new System.EventHandler(this.numericUpDownPort_ValueChanged);
            // 
            // txtProxyIP
            // 
            resources.ApplyResources(this.txtProxyIP, "txtProxyIP");
            this.txtProxyIP.Name = "txtProxyIP";
            this.txtProxyIP.TextChanged += new System.EventHandler(this.txtProxyIP_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // chkUseProxy
            // 
            resources.ApplyResources(this.chkUseProxy, "chkUseProxy");
            this.chkUseProxy.Name = "chkUseProxy";
            this.chkUseProxy.UseVisualStyleBackColor = true;
            this.chkUseProxy.CheckedChanged += new System.EventHandler(this.chkUseProxy_CheckedChanged);
            // 
            // timerRefreshList
            // 
            this.timerRefreshList.Interval = 1000;
            this.timerRefreshList.Tick += new System.EventHandler(this.timerRefreshList_Tick);
            // 
            // UpdateManager
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlEx1);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "UpdateManager";
            this.Load += new System.EventHandler(this.UpdateManager_Load);
            this.Shown += new System.EventHandler(this.UpdateManager_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UpdateManager_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlEx1)).EndInit();
            this.tabControlEx1.ResumeLayout(false);
            this.tabbedPanel4.ResumeLayout(false);
            this.tabbedPanel4.PerformLayout();
            this.tabbedPanel5.ResumeLayout(false);
            this.tabbedPanel6.ResumeLayout(false);
            this.tabbedPanel6.PerformLayout();
            this.groupProxy.ResumeLayout(false);
            this.groupProxy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
            this.ResumeLayout(false);
        }

        private Button btnOK;
        private TabItem tabItem3;
        private TabbedPanel tabbedPanel3;
        private TabbedPanel tabbedPanel1;
        private TabbedPanel tabbedPanel2;
        private TabControlEx tabControlEx1;
        private TabbedPanel tabbedPanel4;
        private TabbedPanel tabbedPanel5;
        private TabItem tabOverview;
        private TabItem tabDownloads;
        private TabbedPanel tabbedPanel6;
        private TabItem tabProxy;
        /// <summary>
        /// Shows six columns, so only subitems 0–5 are visible; subitems 6–8 hold the hidden info
        /// file name, package URL and version.
        /// </summary>
        private ListView listProducts;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader5;
        private Button btnDownload;
        private Button btnCancelDownloadInformation;
        private Button btnRefresh;
        private Timer timerRefreshList;
        /// <summary>
        /// Three visible columns; subitem 3 holds the hidden slot index into webClients.
        /// </summary>
        private ListView listDownloads;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private Button btnCancelDownload;
        private Button btnExecute;
        private GroupBox groupProxy;
        private TextBox txtProxyIP;
        private Label label3;
        private Label label2;
        private CheckBox chkUseProxy;
        private Label labelStatus;
        private NumericUpDown numericUpDownPort;
    }
}
