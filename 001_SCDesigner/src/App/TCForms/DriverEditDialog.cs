/*
 * Edits a SerialDriver in a modal dialog. The constructor fills the controls from the driver and
 * builds a two-level tree: group nodes, each holding its ID in the tooltip and its highest SubID
 * in Tag, with command nodes beneath them whose Tag holds the SCSerialDriverFunction itself.
 * Selecting a command node sets selCmd and loads its details; control change and Leave handlers
 * then write edits straight into that function object. btnOK_Click copies the connection settings
 * into the driver and rebuilds driver.Functions from the current tree order, with empty groups
 * dropped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SharedLibrary;
using SharedLibrary.Components;
using SharedLibrary.Controls;
using SharedLibrary.Devices;
using BCGSoft.Controls.Shared;
using BCGSoft.ControlBars;

namespace SCDesigner.App.TCForms
{
    public partial class DriverEditDialog : BaseWindow
    {
        /// <summary>
        /// The driver being edited: FillControls reads it and btnOK_Click writes to it. Command
        /// nodes hold references to the function objects in its Functions list, so command edits
        /// land in those objects as they are made, before OK is pressed.
        /// </summary>
        private SerialDriver driver;
        private DeviceUserDevice connectionProperties;
        /// <summary>
        /// Function of the selected command node, or null when a group or nothing is selected;
        /// every handler that writes command data checks it first.
        /// </summary>
        private SCSerialDriverFunction selCmd;
        /// <summary>
        /// Highest numeric group ID found while loading; btnAddGroup_Click increments it, so with
        /// no numeric IDs loaded the first new group is ID_1.
        /// </summary>
        private int lastGroupID;

        public DriverEditDialog(SerialDriver driver, DeviceUserDevice connectionProperties)
        {
            InitializeComponent();
            // One empty-text item for each image index 0 to 39 of imageListIcons; index 40, the
            // folder image used for group nodes, is not offered as a command icon.
            for (int i = 0; i < 40; i++)
            {
                comboIcon.Items.Add(new ImageComboItem("", i)); 
            }
            // Both panels share one position; the serial and network radio handlers show only the
            // one that matches the checked button.
            this.panelNetwork.Location = this.panelSerial.Location;    
            this.driver = driver;
            this.connectionProperties = connectionProperties;
            this.btnTestCommand.Visible = false;
            // Runs after driver is assigned, since it reads every field from it.
            FillControls();
        }

        #region Public methods and properties
        public SerialDriver Driver
        {
            // Returns the same instance passed to the constructor, so after OK it carries the
            // edited values.
            get { return driver; }
        }
        #endregion

        private void FillControls()
        {
            if (driver != null)
            {
                //General info
                txtDrivername.Text = driver.Name;
                txtCreationDate.Text = driver.Date;
                txtAuthor.Text = driver.Author;
                txtComment.Text = driver.Comment;
                //Driver info Serial
                chkNetwork.Checked = driver.Network == "1";
                // Network "1" selects the network panel, and any other value selects serial;
                // setting Checked fires the CheckedChanged handlers, which switch the panel
                // visibility.
                chkSerial.Checked = driver.Network != "1";
                // An empty baud rate leaves the combo at its designer state.
                if (!(driver.Baudrate == "")) comboBaud.Text = driver.Baudrate;
                if (driver.Parity != "")
                {
                    // Case-insensitive mapping: "E" gives index 1, "O" gives index 2, and any
                    // other value such as "N" gives index 0. btnOK_Click maps these indices back
                    // to the same letters.
                    switch (driver.Parity.ToUpper())
                    {
                        default: comboParity.SelectedIndex = 0; break;
                        case "E": comboParity.SelectedIndex = 1; break;
                        case "O": comboParity.SelectedIndex = 2; break;
                    }
                }
                if (driver.Databits != "")
                {
                    // Both a parse failure and a value outside 5–8 throw, and either falls back to
                    // 8; for example "9" shows as 8.
                    try { numericDatabits.Value = int.Parse(driver.Databits); }
                    catch { numericDatabits.Value = 8; }
                }
                if (driver.Stopbits != "")
                {
                    // The stop bit range is 0–2, so "3" throws in the setter and falls back to 1,
                    // as non-numeric text does.
                    try { numericStopbits.Value = int.Parse(driver.Stopbits); }
                    catch { numericStopbits.Value = 1;}
                }
                //Drive info Network
                if (driver.NetworkIP != "")
                {
                    // A value the IP control rejects is ignored and leaves the control unchanged.
                    try { txtIPAddress.Text = driver.NetworkIP; }
                    catch { }
                }
                if (driver.NetworkPort != "")
                {
                    try { txtPort.Text = driver.NetworkPort; }
                    catch{}
                }
                // Only exact "TCP" or "UDP" checks a button; any other text unchecks both, and
                // btnOK_Click then saves "UDP".
                if (driver.NetworkProtocol != "")
                {
                    chkTCP.Checked = driver.NetworkProtocol == "TCP";
                    chkUDP.Checked = driver.NetworkProtocol == "UDP";
                }
                //Driver commands
                this.treeViewCommands.Nodes.Clear();
                // Each function becomes a command node under a group keyed by its group name, or
                // by "ID_" plus its ID when the name is blank.
                foreach (SCSerialDriverFunction driverFu in driver.Functions)
                {                    
                    //Create group as needed
                    TreeNode group = new TreeNode();
                    // A null group name is normalised to empty on the function object itself, so
                    // the blank check below can call Trim.
                    if (driverFu.GroupName == null) driverFu.GroupName = "";
                    if (driverFu.GroupName.Trim().Equals(String.Empty))
                        group.Text = group.Name = "ID_" + driverFu.ID;
                    else
                        group.Text = group.Name = driverFu.GroupName;
                    // The tooltip is where the group ID lives: btnAddCommand_Click recovers it by
                    // stripping "ID: ".
                    group.ToolTipText = "ID: " + driverFu.ID;
                    try
                    {
                        // Non-numeric IDs are skipped, so lastGroupID only tracks numeric ones.
                        int idTemp = int.Parse(driverFu.ID);
                        if (idTemp > lastGroupID)
                            lastGroupID = idTemp;
                    }
                    catch { }
                    //Save SubID info in tag
                    group.Tag = 0;
                    //Set image
                    group.ImageIndex = group.SelectedImageIndex = 40;
                    
                    // Text equals Name, so this key lookup finds a group already made for an
                    // earlier function; that group is kept along with its tooltip and Tag.
                    // Functions named "Power" with IDs 3 and 4 share one group whose tooltip reads
                    // "ID: 3".
                    TreeNode existingGroup = treeViewCommands.Nodes[group.Text];
                    if (existingGroup == null) treeViewCommands.Nodes.Add(group);
                    else group = existingGroup;
                    //Create node with assigned function
                    TreeNode node = new TreeNode();
                    node.Text = driverFu.Name;
                    node.ToolTipText = "SubID: " + driverFu.SubID;
                    node.Tag = driverFu;
                    // The function's icon index picks the node image from imageListIcons.
                    node.ImageIndex = node.SelectedImageIndex = driverFu.Icon;
                    group.Nodes.Add(node);
                    //Save info about highest SubID in group tag
                    try 
                    { 
                        // The group Tag keeps the largest SubID seen; with SubIDs 1, 5 and 2 it
                        // ends at 5, so the next command added gets SubID 6. A non-numeric SubID
                        // is skipped.
                        if ((int)group.Tag < int.Parse(driverFu.SubID)) 
                            group.Tag = int.Parse(driverFu.SubID); 
                    } 
                    catch {}
                }
                // Expands every group so all commands are visible on open.
                treeViewCommands.ExpandAll();
            }
        }

        #region Executing commands
        private void OnExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            // Only the command bar's customize button is handled; it opens the customize dialog.
            if (e.CommandID == commandBarManagerDefault.CustomizeButtonID)
                commandBarManagerDefault.ShowCustomizeDialog();
        }
        #endregion

        #region UpdateCmdUI Handlers
        private void OnUpdateCmdUIHandler(object sender, UpdateCmdUIEventArgs e)
        {
        }
        #endregion

        #region Form Events
        private void OnLoadForm(object sender, EventArgs e)
        {

        }
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {

        }
        #endregion

        #region Driver info change event aht        
        private void chkSerial_CheckedChanged(object sender, EventArgs e)
        {
            // The two radio buttons sit in the same group box, so a switch fires CheckedChanged on
            // both; each handler sets both panels from the current states.
            this.panelSerial.Visible = chkSerial.Checked;
            this.panelNetwork.Visible = chkNetwork.Checked;
        }

        private void chkNetwork_CheckedChanged(object sender, EventArgs e)
        {
            this.panelSerial.Visible = chkSerial.Checked;
            this.panelNetwork.Visible = chkNetwork.Checked;
        }
        #endregion

        #region Driver function Buttons
        /// <summary>
        /// New groups get the next ID after lastGroupID. Tag starts at 0, so the first command
        /// added to the group gets SubID 1.
        /// </summary>
        private void btnAddGroup_Click(object sender, EventArgs e)
        {
            TreeNode node = new TreeNode();
            //Find highest ID in groups
            lastGroupID++;          
            node.Text = node.Name = "ID_" + lastGroupID;
            node.ToolTipText = "ID: " + lastGroupID;
            //store SubID info in tag
            node.Tag = 0;
            treeViewCommands.Nodes.Add(node);
            // Selecting the group fires AfterSelect, which hides the command details.
            treeViewCommands.SelectedNode = node;
        }

        private void btnAddCommand_Click(object sender, EventArgs e)
        {
            TreeNode node = new TreeNode();
            TreeNode group = null;
            //Select Group of current command
            if (treeViewCommands.SelectedNode == null) return;
            // A command is added to the selected group, or to the parent group of the selected
            // command.
            if (treeViewCommands.SelectedNode.Level == 0)
                group = treeViewCommands.SelectedNode;
            else
                group = treeViewCommands.SelectedNode.Parent;
            //Create new node using group ID
            node.Text = RM.GetString("COMMAND");
            // The new function takes its group text as GroupName, which for a blank-named group is
            // the "ID_n" key; btnOK_Click keeps that value because it only overwrites names not
            // starting with "ID_".
            SCSerialDriverFunction newFu = new SCSerialDriverFunction();
            newFu.Name = node.Text;
            newFu.GroupName = group.Text;
            // The ID is recovered from the group tooltip: "ID: 7" gives "7".
            newFu.ID = group.ToolTipText.Replace("ID: ", "").Trim();
            // Increments the highest SubID held in the group Tag: a Tag of 5 gives SubID "6". If
            // the cast fails, the Tag is reset to 0.
            try { group.Tag = (int)group.Tag + 1; }
            catch { group.Tag = 0; }
            newFu.SubID = ((int)group.Tag).ToString();
            node.ToolTipText = "SubID: " + newFu.SubID;
            //Save info in tag
            node.Tag = newFu;
            group.Nodes.Add(node);
            group.Expand();
            // Selecting the node fires AfterSelect, which loads its details. BeginEdit then opens
            // label editing, and treeViewCommands_AfterLabelEdit stores the typed name.
            treeViewCommands.SelectedNode = node;
            node.BeginEdit();
        }

        private void btnRemoveCommand_Click(object sender, EventArgs e)
        {
            if (treeViewCommands.SelectedNode != null)
            {
                // An empty group is removed at once; anything else needs a Yes in the prompt.
                // Removing a group removes its commands too, and driver.Functions only reflects
                // the removal when OK rebuilds it.
                if (treeViewCommands.SelectedNode.Level == 0 && treeViewCommands.SelectedNode.Nodes.Count == 0)
                {
                    treeViewCommands.SelectedNode.Remove();
                    return;
                }
                //Ask for it..
                if (MessageBox.Show(RM.GetString("QUESTION_DELETE_CURRENT_EVENT"),
                    RM.GetString("DELETE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    //Delete current node
                    treeViewCommands.SelectedNode.Remove();
                }
            }
        }
        #endregion

        #region Driver function aht
        private void treeViewCommands_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Cleared first, so the handlers that fire while the details panel changes cannot
            // write into the previously selected command.
            selCmd = null;
            if (treeViewCommands.SelectedNode == null || treeViewCommands.SelectedNode.Level == 0)
            {
                panelCommandDetails.Visible = false;
                // For a group, removal is enabled only when it has no commands.
                btnRemoveCommand.Enabled = treeViewCommands.SelectedNode != null && treeViewCommands.SelectedNode.Nodes.Count == 0;
                return;
            }
            else btnRemoveCommand.Enabled = true;
            if (treeViewCommands.SelectedNode.Tag is SCSerialDriverFunction)
            {
                selCmd = (SCSerialDriverFunction)treeViewCommands.SelectedNode.Tag;
                // selCmd must be set before FillCommandDetails, because the change handlers fired
                // while the controls are filled write back into selCmd.
                FillCommandDetails();
            }
            panelCommandDetails.Visible = selCmd != null;
        }

        private void FillCommandDetails()
        {
            if (selCmd != null)
            {
                txtCommandName.Text = selCmd.Name;
                txtCommandShortName.Text = selCmd.ShortName;
                txtCommandDesc.Text = selCmd.Info;
                txtSendCommand.Text = selCmd.Send;
                // Cleared first, so the reply TextChanged handler refreshes the reply list and
                // panels even when the new command has no acknowledgement text.
                txtReceiveCommand.Text = "";
                // An icon index outside the combo's items falls back to 0.
                try { comboIcon.SelectedIndex = selCmd.Icon; }
                catch { comboIcon.SelectedIndex = 0; }
                panelRetries.Visible = true;
                // ExecuteAck takes priority over ReceiveAck. txtReceiveCommand_Leave and
                // numericTimeout_ValueChanged use the same rule to choose where edits are stored.
                if (selCmd.ExecuteAck != "")
                {
                    txtReceiveCommand.Text = selCmd.ExecuteAck;
                    // Out-of-range values throw and are clamped instead: an ExecuteTimeout of
                    // 200000 shows as 120000, and the ValueChanged handler then stores 120000 back
                    // into the command.
                    try { numericTimeout.Value = selCmd.ExecuteTimeout; }
                    catch 
                    {
                        if (selCmd.ExecuteTimeout > numericTimeout.Maximum)
                            numericTimeout.Value = numericTimeout.Maximum;
                        else if (selCmd.ExecuteTimeout < numericTimeout.Minimum)
                            numericTimeout.Value = numericTimeout.Minimum;
                    }
                    // Retries range from 0 to 5, so a stored 9 is shown, and written back, as 5.
                    try { numericRetries.Value = selCmd.Retries; }
                    catch 
                    {
                        if (selCmd.Retries > numericRetries.Maximum)
                            numericRetries.Value = numericRetries.Maximum;
                        else if (selCmd.Retries < numericRetries.Minimum)
                            numericRetries.Value = numericRetries.Minimum;
                    }
                }
                else if (selCmd.ReceiveAck != "")
                {
                    txtReceiveCommand.Text = selCmd.ReceiveAck;
                    try { numericTimeout.Value = selCmd.ReceiveTimeout; }
                    catch 
                    {
                        if (selCmd.ReceiveTimeout > numericTimeout.Maximum)
                            numericTimeout.Value = numericTimeout.Maximum;
                        else if (selCmd.ReceiveTimeout < numericTimeout.Minimum)
                            numericTimeout.Value = numericTimeout.Minimum;
                    }
                    try { numericRetries.Value = selCmd.Retries; }
                    catch 
                    {
                        if (selCmd.Retries > numericRetries.Maximum)
                            numericRetries.Value = numericRetries.Maximum;
                        else if (selCmd.Retries < numericRetries.Minimum)
                            numericRetries.Value = numericRetries.Minimum;
                    }
                }
                else
                {
                    panelRetries.Visible = false;
                    // When the controls held other values, these assignments fire the ValueChanged
                    // handlers, which store ReceiveTimeout 0 and Retries 0 in the command, since
                    // ExecuteAck is empty here.
                    numericRetries.Value = numericTimeout.Value = 0;
                }
            }
        }

        /// <summary>
        /// Lists the placeholders found in the template in numeric order, not in text order. The
        /// closing parenthesis keeps "(Par1)" from matching inside "(Par10)". Selecting index 0
        /// loads the first parameter's details, and the add button is disabled once all ten are
        /// present.
        /// </summary>
        private void FillSendParameters(string sendCommand)
        {
            panelMinMax.Visible = false;
            listSendParameters.Items.Clear();
            if (sendCommand.Contains("(Par1)")) listSendParameters.Items.Add("Par1");
            if (sendCommand.Contains("(Par2)")) listSendParameters.Items.Add("Par2");
            if (sendCommand.Contains("(Par3)")) listSendParameters.Items.Add("Par3");
            if (sendCommand.Contains("(Par4)")) listSendParameters.Items.Add("Par4");
            if (sendCommand.Contains("(Par5)")) listSendParameters.Items.Add("Par5");
            if (sendCommand.Contains("(Par6)")) listSendParameters.Items.Add("Par6");
            if (sendCommand.Contains("(Par7)")) listSendParameters.Items.Add("Par7");
            if (sendCommand.Contains("(Par8)")) listSendParameters.Items.Add("Par8");
            if (sendCommand.Contains("(Par9)")) listSendParameters.Items.Add("Par9");
            if (sendCommand.Contains("(Par10)")) listSendParameters.Items.Add("Par10");
            if (listSendParameters.Items.Count > 0) listSendParameters.SelectedIndex = 0;
            btnAddSendParameter.Enabled = listSendParameters.Items.Count < 10;
        }

        /// <summary>
        /// Same scan for reply placeholders: an ordered list, the first item selected, and adding
        /// disabled once all ten are used.
        /// </summary>
        private void FillRetParameters(string retCommand)
        {
            listRecParameters.Items.Clear();
            if (retCommand.Contains("(Ret1)")) listRecParameters.Items.Add("Ret1");
            if (retCommand.Contains("(Ret2)")) listRecParameters.Items.Add("Ret2");
            if (retCommand.Contains("(Ret3)")) listRecParameters.Items.Add("Ret3");
            if (retCommand.Contains("(Ret4)")) listRecParameters.Items.Add("Ret4");
            if (retCommand.Contains("(Ret5)")) listRecParameters.Items.Add("Ret5");
            if (retCommand.Contains("(Ret6)")) listRecParameters.Items.Add("Ret6");
            if (retCommand.Contains("(Ret7)")) listRecParameters.Items.Add("Ret7");
            if (retCommand.Contains("(Ret8)")) listRecParameters.Items.Add("Ret8");
            if (retCommand.Contains("(Ret9)")) listRecParameters.Items.Add("Ret9");
            if (retCommand.Contains("(Ret10)")) listRecParameters.Items.Add("Ret10");
            if (listRecParameters.Items.Count > 0) listRecParameters.SelectedIndex = 0;
            btnAddRecParameter.Enabled = listRecParameters.Items.Count < 10;
        }

        private void btnAddSendParameter_Click(object sender, EventArgs e)
        {
            // Offers only the names not already in the template: with Par1 and Par3 present, the
            // dialog gets Par2 and Par4 to Par10.
            List<string> possParams = new List<string>(new[]{"Par1", "Par2", "Par3", "Par4", "Par5", "Par6", "Par7", "Par8", "Par9", "Par10"});
            foreach (string p in listSendParameters.Items) possParams.Remove(p);
            using (DriverCommandParameter dcp = new DriverCommandParameter(possParams))
            {
                if (dcp.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    //Insert at selection - make sure that sende position is within current text
                    int selPos = txtSendCommand.SelectionStart;
                    // Inserts at the caret only when it lies strictly inside the text; a caret at
                    // 0 or at the end appends. Setting Text refreshes the parameter list, and the
                    // template reaches selCmd.Send when the box loses focus.
                    if (selPos > 0 && selPos < txtSendCommand.Text.Length)
                    {
                        txtSendCommand.Text = txtSendCommand.Text.Substring(0, selPos) + dcp.CreatedText + txtSendCommand.Text.Substring(selPos);
                    }
                    else txtSendCommand.Text += dcp.CreatedText;
                    txtSendCommand.Focus();
                }
            }
        }

        private void btnAddRecParameter_Click(object sender, EventArgs e)
        {
            List<string> possParams = new List<string>(new[]{"Ret1", "Ret2", "Ret3", "Ret4", "Ret5", "Ret6", "Ret7", "Ret8", "Ret9", "Ret10"});
            foreach (string p in listRecParameters.Items) possParams.Remove(p);
            using (DriverRetParameters drp = new DriverRetParameters(possParams))
            {
                if (drp.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    //Insert at selection  - make sure that sende position is within current text
                    int selPos = txtReceiveCommand.SelectionStart;
                    // Same caret rule for the reply template; the text reaches the command when
                    // the box loses focus.
                    if (selPos > 0 && selPos < txtReceiveCommand.Text.Length)
                    {
                        txtReceiveCommand.Text = txtReceiveCommand.Text.Substring(0, selPos) + drp.CreatedText + txtReceiveCommand.Text.Substring(selPos);
                    }
                    else txtReceiveCommand.Text += drp.CreatedText;
                    txtReceiveCommand.Focus();
                }
            }
        }

        private void listSendParameters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Parses the stored definition back into the controls. BuildSendParameter writes
            // definitions as "Data, text", "Number (min, max), text" or "Value (address, min,
            // max), text". Each control assignment below fires parameterInfo_Changed and rebuilds
            // the definition; txtSendParamInfo is set last.
            if (listSendParameters.SelectedItem != null)
            {
                //find matching function?
                string selItem = listSendParameters.SelectedItem.ToString();
                string par = "";
                switch (selItem)
                {
                    case "Par1": par = selCmd.Par1; break;
                    case "Par2": par = selCmd.Par2; break;
                    case "Par3": par = selCmd.Par3; break;
                    case "Par4": par = selCmd.Par4; break;
                    case "Par5": par = selCmd.Par5; break;
                    case "Par6": par = selCmd.Par6; break;
                    case "Par7": par = selCmd.Par7; break;
                    case "Par8": par = selCmd.Par8; break;
                    case "Par9": par = selCmd.Par9; break;
                    case "Par10": par = selCmd.Par10; break;
                }
                // An empty definition leaves the controls showing the previous parameter's values.
                if (!par.Equals(""))
                {
                    par = par.Trim();
                    string sendText = "";
                    try
                    {
                        if (par.ToLower().StartsWith("data"))
                        { 
                            // Keeps the text after the first comma: "Data, Level" gives "Level".
                            // With no comma, IndexOf returns -1, so the whole string is kept.
                            sendText = par.Substring(par.IndexOf(',') + 1).Trim();
                            chkData.Checked = true;
                            panelMinMax.Visible = false;
                        }
                        else
                        {
                            //extract parameters...
                            panelMinMax.Visible = true;
                            // For "Number (0, 100), Volume", info becomes "Number (0, 100" and
                            // sendText ", Volume", then "Volume". Without a ')' the Substring
                            // throws, the outer catch skips the rest, and txtSendParamInfo stays
                            // unchanged.
                            string info = par.Substring(0, par.IndexOf(')'));
                            sendText = par.Substring(par.IndexOf(')') + 1);
                            //First ','
                            sendText = sendText.Substring(sendText.IndexOf(',') + 1).Trim();
                            // Removes the keyword in lower and capitalised forms only, plus the
                            // brackets, leaving " 0, 100" for int.Parse, which accepts the
                            // surrounding spaces.
                            info = info.Replace("number", "");
                            info = info.Replace("Number", "");
                            info = info.Replace("value", "");
                            info = info.Replace("Value", "");
                            info = info.Replace("(", "");
                            info = info.Replace(")", "");
                            if (par.ToLower().StartsWith("number"))
                            {
                                this.label22.Visible = this.numericAddress.Visible = false;
                                chkNumber.Checked = true;
                                try
                                {
                                    // The part before the first comma is the minimum and the rest
                                    // is the maximum. A failure leaves whatever was set so far.
                                    numericMin.Value = int.Parse(info.Substring(0, info.IndexOf(',')));
                                    numericMax.Value = int.Parse(info.Substring(info.IndexOf(',') + 1));
                                }
                                catch { }
                            }
                            else
                            {
                                // Any definition that starts with neither "data" nor "number" is
                                // read as a value with address, minimum and maximum: "Value (10,
                                // 0, 255), Level" gives 10, 0 and 255.
                                label22.Visible = numericAddress.Visible = true;
                                chkValue.Checked = true;
                                try
                                {
                                    string[] infos = info.Split(',');
                                    numericAddress.Value = int.Parse(infos[0]);
                                    numericMin.Value = int.Parse(infos[1]);
                                    numericMax.Value = int.Parse(infos[2]);
                                }
                                catch { }
                            }
                        }
                        txtSendParamInfo.Text = sendText;
                    }
                    catch {}
                }
            }
        }

        private void listRecParameters_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listRecParameters.SelectedItem != null)
            {
                // A reply parameter is stored as plain text. Setting txtRecParamName fires its
                // TextChanged handler, which writes the same text back.
                string selItem = listRecParameters.SelectedItem.ToString();
                string par = "";
                switch (selItem)
                {
                    case "Ret1": par = selCmd.Ret1; break;
                    case "Ret2": par = selCmd.Ret2; break;
                    case "Ret3": par = selCmd.Ret3; break;
                    case "Ret4": par = selCmd.Ret4; break;
                    case "Ret5": par = selCmd.Ret5; break;
                    case "Ret6": par = selCmd.Ret6; break;
                    case "Ret7": par = selCmd.Ret7; break;
                    case "Ret8": par = selCmd.Ret8; break;
                    case "Ret9": par = selCmd.Ret9; break;
                    case "Ret10": par = selCmd.Ret10; break;
                }
                txtRecParamName.Text = par;
            }
        }

        private void btnTestCommand_Click(object sender, EventArgs e)
        {
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Name, author and date are read-only in the dialog and are not written back.
            driver.Comment = txtComment.Text;
            driver.Baudrate = comboBaud.Text;
            driver.Databits = numericDatabits.Value.ToString();
            if (chkNetwork.Checked) driver.Network = "1";
            else driver.Network = "0";
            driver.NetworkIP = txtIPAddress.Text;
            driver.NetworkPort = this.txtPort.Text;
            if (chkTCP.Checked) driver.NetworkProtocol = "TCP";
            else driver.NetworkProtocol = "UDP";
            // Index 1 saves "E", index 2 saves "O", and anything else, including no selection,
            // saves "N".
            switch (comboParity.SelectedIndex)
            {
                default:
                    driver.Parity = "N";
                    break;
                case 1:
                    driver.Parity = "E"; 
                    break;
                case 2: 
                    driver.Parity = "O";
                    break;
            }
            driver.ReconnectInterval = "50";
            driver.Stopbits = numericStopbits.Value.ToString();
            // Replaces the list, so the saved order is tree order: groups from top to bottom, with
            // commands in order within each group. Empty groups contribute nothing.
            driver.Functions = new List<SCSerialDriverFunction>();
            foreach (TreeNode group in treeViewCommands.Nodes)
            {
                if (group.Nodes.Count > 0)
                {
                    foreach (TreeNode node in group.Nodes)
                    {
                        if (node.Tag != null && node.Tag is SCSerialDriverFunction)
                        {
                            SCSerialDriverFunction serialDriverFu = (SCSerialDriverFunction)node.Tag;
                            // A renamed group's text becomes the GroupName of each of its
                            // commands; "ID_" groups leave the stored name unchanged.
                            if (!group.Text.StartsWith("ID_")) serialDriverFu.GroupName = group.Text;
                            driver.Functions.Add(serialDriverFu);
                        }
                    }
                }
            }
            // Setting DialogResult closes the modal dialog and returns OK to the caller.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region Command Info (Text parsing)
        private void txtSendCommand_TextChanged(object sender, EventArgs e)
        {
            // The panel shows whenever "(Par" appears anywhere, even before a full placeholder is
            // typed.
            this.panelSendParameters.Visible = txtSendCommand.Text.Contains("(Par");
            FillSendParameters(txtSendCommand.Text);
        }

        private void txtSendCommand_Leave(object sender, EventArgs e)
        {
            // The template is committed on Leave rather than on each keystroke. Any ParN whose
            // placeholder is gone is cleared; removing "(Par2)" empties Par2.
            if (selCmd != null)
            {
                if (selCmd.Send != txtSendCommand.Text) selCmd.Send = txtSendCommand.Text;
                if (!selCmd.Send.Contains("(Par1)")) selCmd.Par1 = "";
                if (!selCmd.Send.Contains("(Par2)")) selCmd.Par2 = "";
                if (!selCmd.Send.Contains("(Par3)")) selCmd.Par3 = "";
                if (!selCmd.Send.Contains("(Par4)")) selCmd.Par4 = "";
                if (!selCmd.Send.Contains("(Par5)")) selCmd.Par5 = "";
                if (!selCmd.Send.Contains("(Par6)")) selCmd.Par6 = "";
                if (!selCmd.Send.Contains("(Par7)")) selCmd.Par7 = "";
                if (!selCmd.Send.Contains("(Par8)")) selCmd.Par8 = "";
                if (!selCmd.Send.Contains("(Par9)")) selCmd.Par9 = "";
                if (!selCmd.Send.Contains("(Par10)")) selCmd.Par10 = "";
            }
        }

        private void txtReceiveCommand_TextChanged(object sender, EventArgs e)
        {
            this.panelRecParameters.Visible = txtReceiveCommand.Text.Contains("(Ret");
            FillRetParameters(txtReceiveCommand.Text);
            // The timeout and retries panel shows whenever the reply text is non-empty.
            this.panelRetries.Visible = !txtReceiveCommand.Text.Equals(string.Empty);
        }

        private void txtReceiveCommand_Leave(object sender, EventArgs e)
        {
            if (selCmd != null)
            {
                // The reply is stored as ExecuteAck while that is non-empty, and otherwise as
                // ReceiveAck. Clearing the box empties ExecuteAck, so later text goes to
                // ReceiveAck.
                if (selCmd.ExecuteAck != "")
                {
                    if (selCmd.ExecuteAck != txtReceiveCommand.Text) selCmd.ExecuteAck = txtReceiveCommand.Text;
                }
                else if (selCmd.ReceiveAck != txtReceiveCommand.Text) selCmd.ReceiveAck = txtReceiveCommand.Text;
                // The same clearing for reply placeholders, tied to the reply template.
                if (!txtReceiveCommand.Text.Contains("(Ret1)")) selCmd.Ret1 = "";
                if (!txtReceiveCommand.Text.Contains("(Ret2)")) selCmd.Ret2 = "";
                if (!txtReceiveCommand.Text.Contains("(Ret3)")) selCmd.Ret3 = "";
                if (!txtReceiveCommand.Text.Contains("(Ret4)")) selCmd.Ret4 = "";
                if (!txtReceiveCommand.Text.Contains("(Ret5)")) selCmd.Ret5 = "";
                if (!txtReceiveCommand.Text.Contains("(Ret6)")) selCmd.Ret6 = "";
                if (!txtReceiveCommand.Text.Contains("(Ret7)")) selCmd.Ret7 = "";
                if (!txtReceiveCommand.Text.Contains("(Ret8)")) selCmd.Ret8 = "";
                if (!txtReceiveCommand.Text.Contains("(Ret9)")) selCmd.Ret9 = "";
                if (!txtReceiveCommand.Text.Contains("(Ret10)")) selCmd.Ret10 = "";
            }
        }

        private void treeViewCommands_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // A null label, which is what the tree reports when the edit is cancelled, or a blank
            // name is rejected and the old text stays.
            if (e.Label == null || e.Label.Trim().Equals(String.Empty))
            {
                e.CancelEdit = true;
                return;
            }
            // Renamed groups need no extra work: the new text is read in btnOK_Click. A command
            // rename goes to the function and the name box; the box's TextChanged then finds the
            // names equal and makes no second write.
            if (e.Node.Level == 1)
            {
                SCSerialDriverFunction curSerialDriverFU = (SCSerialDriverFunction)e.Node.Tag;
                txtCommandName.Text = curSerialDriverFU.Name = e.Label;
            }
        }

        private void txtCommandName_TextChanged(object sender, EventArgs e)
        {
            if (selCmd != null)
            {
                // Keeps the function name and the tree node text in step; unlike a label edit,
                // empty text is written through here.
                if (selCmd.Name != txtCommandName.Text)
                {
                    selCmd.Name = txtCommandName.Text;
                    treeViewCommands.SelectedNode.Text = selCmd.Name;
                }
            }
        }

        private void txtCommandShortName_TextChanged(object sender, EventArgs e)
        {
            if (selCmd != null)
            {
                if (selCmd.ShortName != txtCommandShortName.Text)
                {
                    selCmd.ShortName = txtCommandShortName.Text;
                }
            }
        }

        private void txtCommandDesc_TextChanged(object sender, EventArgs e)
        {
            if (selCmd != null)
            {
                if (selCmd.Info != txtCommandDesc.Text)
                {
                    selCmd.Info = txtCommandDesc.Text;
                }
            }
        }

        private void comboIcon_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (selCmd != null)
            {
                // -1, meaning no selection, is ignored; otherwise the icon index goes to both the
                // function and the selected node's images.
                if (selCmd.Icon != comboIcon.SelectedIndex &&
                    comboIcon.SelectedIndex != -1)
                {
                    selCmd.Icon = 
                        treeViewCommands.SelectedNode.ImageIndex = 
                        treeViewCommands.SelectedNode.SelectedImageIndex = comboIcon.SelectedIndex;
                }
            }
        }

        private void BuildSendParameter()
        {
            // Rebuilds the definition of the selected send parameter from the controls. With
            // Number checked, min 0, max 100 and info "Volume", it gives "Number (0, 100),
            // Volume". With no type checked, it is just the info text. The checked type also sets
            // which of the min, max and address controls are visible.
            if (selCmd != null && listSendParameters.SelectedItem != null)
            {
                string param = "";
                if (chkData.Checked)
                {
                    param += "Data, ";
                    panelMinMax.Visible = false;
                }
                else if (chkNumber.Checked)
                {
                    panelMinMax.Visible = true;
                    this.label22.Visible = this.numericAddress.Visible = false; 
                    param += "Number (" + numericMin.Value + ", " + numericMax.Value + "), ";
                }
                else if (chkValue.Checked)
                {
                    panelMinMax.Visible = true;
                    this.label22.Visible = this.numericAddress.Visible = true; 
                    param += "Value (" + numericAddress.Value + ", " + numericMin.Value + ", " + numericMax.Value + "), ";
                }
                param += txtSendParamInfo.Text;
                switch (listSendParameters.SelectedItem.ToString())
                {
                    case "Par1": selCmd.Par1 = param; break;
                    case "Par2": selCmd.Par2 = param; break;
                    case "Par3": selCmd.Par3 = param; break;
                    case "Par4": selCmd.Par4 = param; break;
                    case "Par5": selCmd.Par5 = param; break;
                    case "Par6": selCmd.Par6 = param; break;
                    case "Par7": selCmd.Par7 = param; break;
                    case "Par8": selCmd.Par8 = param; break;
                    case "Par9": selCmd.Par9 = param; break;
                    case "Par10": selCmd.Par10 = param; break;
                }
            }
        }

        private void parameterInfo_Changed(object sender, EventArgs e)
        {
            // Shared by the type buttons, the three numeric boxes and the info box, so any of them
            // rebuilds the selected parameter.
            BuildSendParameter();
        }

        private void BuildRetParameter()
        {
            // Stores the name box text as the selected reply parameter, overwriting it on every
            // keystroke.
            if (selCmd != null && listRecParameters.SelectedItem != null)
            {
                switch (listRecParameters.SelectedItem.ToString())
                {
                    case "Ret1": selCmd.Ret1 = txtRecParamName.Text; break;
                    case "Ret2": selCmd.Ret2 = txtRecParamName.Text; break;
                    case "Ret3": selCmd.Ret3 = txtRecParamName.Text; break;
                    case "Ret4": selCmd.Ret4 = txtRecParamName.Text; break;
                    case "Ret5": selCmd.Ret5 = txtRecParamName.Text; break;
                    case "Ret6": selCmd.Ret6 = txtRecParamName.Text; break;
                    case "Ret7": selCmd.Ret7 = txtRecParamName.Text; break;
                    case "Ret8": selCmd.Ret8 = txtRecParamName.Text; break;
                    case "Ret9": selCmd.Ret9 = txtRecParamName.Text; break;
                    case "Ret10": selCmd.Ret10 = txtRecParamName.Text; break;
                }
            }
        }

        private void txtRecParamName_TextChanged(object sender, EventArgs e)
        {
            BuildRetParameter();
        }

        private void numericTimeout_ValueChanged(object sender, EventArgs e)
        {
            // The timeout is stored as ExecuteTimeout when the command has an execute
            // acknowledgement, otherwise as ReceiveTimeout. The decimal value is whole, so the
            // cast loses nothing.
            if (selCmd != null && selCmd.ExecuteAck != "")
            {
                if (selCmd.ExecuteTimeout != numericTimeout.Value) selCmd.ExecuteTimeout = (int)numericTimeout.Value;
            }
            else if (selCmd != null && selCmd.ReceiveTimeout != numericTimeout.Value) selCmd.ReceiveTimeout = (int)numericTimeout.Value;
        }

        private void numericRetries_ValueChanged(object sender, EventArgs e)
        {
            // One retries value serves both acknowledgement kinds, held in the range 0 to 5 by the
            // control.
            if (selCmd != null && selCmd.Retries != numericRetries.Value) selCmd.Retries = (int)numericRetries.Value;
        }
        #endregion
    }
}
