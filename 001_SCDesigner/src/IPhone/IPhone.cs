/*
 * Builds a property-list style XML export of the project: floors become sections, rooms become
 * pages, controls and their commands become controls and events, and the project's supported
 * devices become connections. Unless either build flag is set, it also writes a SHA-1 signature
 * file next to it. ProjectToIPhoneXml sets the license limits and the static state, then
 * CreateXmlDocument runs FillCommandsList and builds connections, events, controls and sections in
 * that order, all on the shared static doc. Entries refer to each other by index: an event ID is a
 * position in allCommands found through commandDefinedAt, and a connection number is a position in
 * allDevices. Control IDs come from counters that CreateControls and CreateSections each advance
 * in the same floor, room and control order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Xml;
using SharedLibrary.Devices;
using SharedLibrary.Code;
using OpenSSL.Core;
using OpenSSL.Crypto;
using OpenSSL.X509;
using SCDesigner.Properties;
using SCDesigner.Helper;
using SharedLibrary.Components;
using SCDesigner.App.TCForms.New;
using ParameterValueType = SharedLibrary.Code.ParameterType;

namespace SCDesigner.IPhone
{
	public class IPhone
	{
		/// <summary>
		/// Floor structure passed to ProjectToIPhoneXml. FillCommandsList, CreateControls and
		/// CreateSections all walk it in the same order, which keeps their counters in step.
		/// </summary>
		private static List<Floor> allFloors;
		/// <summary>
		/// Devices actually exported, in output order. It is filled by CreateConnections, and an
		/// event's "connection" number is an index into this list, not into
		/// Program.CurrentProject.Devices.
		/// </summary>
		private static List<IxvaraDevice> allDevices;
		/// <summary>
		/// Deduplicated command table built by FillCommandsList. A command's position here is its
		/// event ID, used both by CreateEvents and by the references that CreateEventList and the
		/// formula builder write.
		/// </summary>
		private static List<IxvaraCommand> allCommands;
		/// <summary>
		/// Document that every Create* helper builds elements from. CreateXmlDocument assigns it,
		/// so no helper can be called before that.
		/// </summary>
		private static XmlDocument doc;
        /// <summary>
        /// Suffix for generated incoming-pattern addresses ("g0", "g1", ...). Only CreateEvents
        /// increments it, and ProjectToIPhoneXml does not reset it, so numbering continues across
        /// exports made in the same process.
        /// </summary>
        private static int uniqueReceiveAddressNumber = 0;

        /// <summary>
        /// Weighted control budget checked in CreateSections. ProjectToIPhoneXml resets it to 2,
        /// and a recognised license string raises it.
        /// </summary>
        private static int maxNumberOfControls = 2;

        /// <summary>
        /// Upper bound on exported devices. CreateConnections stops adding entries once this many
        /// have been written.
        /// </summary>
        private static int maxNumberOfConnections = 1;
        /// <summary>
        /// Profile count written under information/profiles.
        /// </summary>
        private static int maxNumberOfProfiles = 1;

        /// <summary>
        /// Entry point: writes the XML to filename and then, for the default build, signs it. Any
        /// exception, including XML or file errors, is caught and shown in a message box, so
        /// callers get no error signal beyond that dialog.
        /// </summary>
        public static void ProjectToIPhoneXml(List<Floor> floorStructure, string filename, string licenseType, bool isAyControl)
		{
			try
			{
                // Reset on every call because the limits are static. A second export with a
                // different license would otherwise keep the previous license's values.
                maxNumberOfConnections = 1;
                maxNumberOfControls = 2;
                maxNumberOfProfiles = 1;

                // Either flag overrides the passed license with the unlimited tier before the
                // switch reads it.
                if ((Program.IsVersionForApple) || (isAyControl)) licenseType = "Mobile Unlimited";

                // A license string that matches no case keeps the reset defaults of 1 connection,
                // 2 controls and 1 profile.
                switch (licenseType)
                {
                    case "Mobile Basic":
                        maxNumberOfConnections = 1;
                        maxNumberOfControls = 36;
                        maxNumberOfProfiles = 1;
                        break;
                    case "Mobile Standard":
                        maxNumberOfConnections = 2;
                        maxNumberOfControls = 72;
                        maxNumberOfProfiles = 1;
                        break;
                    case "Mobile Extended":
                        maxNumberOfConnections = 5;
                        maxNumberOfControls = 144;
                        maxNumberOfProfiles = 3;
                        break;
                    case "Mobile Unlimited":
                        // Int32.MaxValue removes the connection and control limits in practice,
                        // because the counters compared against it never get that large. Profiles
                        // stay capped at 10.
                        maxNumberOfConnections = Int32.MaxValue;
                        maxNumberOfControls = Int32.MaxValue;
                        maxNumberOfProfiles = 10;
                        break;
                }

                // Must be cleared before CreateXmlDocument, because CreateConnections only appends
                // to it and CreateEvents looks devices up in it.
                allDevices = new List<IxvaraDevice>();
				allFloors = floorStructure;
				// This local shadows the static doc field. CreateXmlDocument returns the same
				// object it stored in the field, or null.
				XmlDocument doc = CreateXmlDocument();
				// A null document means building stopped early, so no XML is saved. The signing
				// block below still runs and then reads whatever file is at filename.
				if (doc != null)
				{
					doc.Save(filename);
				}

                if (!Program.IsVersionForApple && !isAyControl)
                {
                    // The same embedded byte buffer feeds both the certificate and the private
                    // key, read through a single BIO in that order.
                    byte[] buffer = Resources.SignValidTest1;
                    BIO certBio = new BIO(buffer);
                    X509Certificate cert = new X509Certificate(certBio);
                    CryptoKey pk = CryptoKey.FromPrivateKey(certBio, "PRIVATE_KEY_PASSWORD");

                    // The signature covers the exact bytes written by doc.Save. That is why the
                    // file is read back after saving instead of the XML being signed in memory.
                    MessageDigestContext ctx1 = new MessageDigestContext(MessageDigest.SHA1);
                    byte[] fileData = File.ReadAllBytes(filename);
                    byte[] sign = ctx1.Sign(fileData, pk);
                    // The raw signature bytes go to a sibling file named filename plus ".sig".
                    File.WriteAllBytes(filename + ".sig", sign);
                }
			}
			catch (Exception ex)
			{
                // The message is built from the localised prefix, the exception message, any inner
                // exception message and the stack trace, each on its own line.
                string error = RM.GetString("ERROR_SAVE_FILE") + " (" + ex.Message + ")";
                if (ex.InnerException != null) error += "\r\n" + ex.InnerException.Message;
                error += "\r\n" + ex.StackTrace;
                MessageBox.Show(error);
			}
		}

        /// <summary>
        /// Counts controls with the same weights CreateSections uses for its limit: buttons and
        /// value displays 1, webcams 3, squeeze boxes 6. For example, two buttons and one webcam
        /// give 2 + 3 = 5. A control that matches more than one type test adds each matching
        /// weight.
        /// </summary>
        public static int CountControllableControls(List<Floor> floorStructure)
        {
            int count = 0;
            foreach (Floor floor in floorStructure)
            {
                foreach (Room room in floor.Rooms)
                {
                    foreach (iLabel lbl in room.Switches)
                    {
                        if (lbl is iButton || lbl is iValueDisplay) count++;
                        if (lbl is iWebcam) count+= 3;
                        if (lbl is iSqueezeBox) count += 6;
                    }
                }
            }
            return count;
        }

		/// <summary>
		/// Assembles plist &gt; dict with the keys information, connections, events, controls and
		/// sections, in that order. Returns null only when CreateConnections returns null.
		/// </summary>
		private static XmlDocument CreateXmlDocument()
		{
            // Must run first: CreateEvents iterates allCommands, and CreateControls resolves event
            // references through commandDefinedAt against the same list.
            FillCommandsList();

			// Replaces the static document, so every element created afterwards belongs to this
			// export.
			doc = new XmlDocument();
			XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", "yes");
			doc.AppendChild(xmldecl);
			XmlNode plist = doc.CreateElement("plist");
			XmlAttribute att = doc.CreateAttribute("version");
			att.InnerText = "1.0";
			plist.Attributes.Append(att);
			XmlNode root = doc.CreateElement("dict");
            // In a plist dict, each "key" element is followed by its value element. Every block
            // below appends them in that key-then-value pairing.
            XmlNode node = doc.CreateElement("key");
            node.InnerText = "information";
            root.AppendChild(node);
            XmlNode informationNode = doc.CreateElement("dict");
            node = doc.CreateElement("key");
            node.InnerText = "version";
            informationNode.AppendChild(node);
            node = doc.CreateElement("string");
            node.InnerText = "1.2";
            informationNode.AppendChild(node);
            node = doc.CreateElement("key");
            node.InnerText = "title";
            informationNode.AppendChild(node);
            node = doc.CreateElement("string");
            // The title falls back to "Project" when no project is open.
            if (Program.CurrentProject != null)
            {
                node.InnerText = Program.CurrentProject.Name;
            }
            else
            {
                node.InnerText = "Project";
            }
            informationNode.AppendChild(node);
            node = doc.CreateElement("key");
            node.InnerText = "profiles";
            informationNode.AppendChild(node);
            node = doc.CreateElement("integer");
            node.InnerText = maxNumberOfProfiles.ToString();
            informationNode.AppendChild(node);
            root.AppendChild(informationNode);

            node = doc.CreateElement("key");
			node.InnerText = "connections";
			root.AppendChild(node);
            XmlNode connectionsNode = CreateConnections();
            // Stops building so the caller saves nothing.
            if (connectionsNode == null) return null;
            root.AppendChild(connectionsNode);

			node = doc.CreateElement("key");
			node.InnerText = "events";
			root.AppendChild(node);
			root.AppendChild(CreateEvents());

			node = doc.CreateElement("key");
			node.InnerText = "controls";
			root.AppendChild(node);
			// Control IDs written here and the ID lists written by CreateSections both come from
			// counters that skip only placeholders, so the two sections line up.
			root.AppendChild(CreateControls());

			node = doc.CreateElement("key");
			node.InnerText = "sections";
			root.AppendChild(node);
			root.AppendChild(CreateSections());

			plist.AppendChild(root);

			doc.AppendChild(plist);

			return doc;
		}

		/// <summary>
		/// Collects every command referenced by buttons, switches, sliders and value displays into
		/// allCommands, without duplicates. For button events it first stamps MinValue and MaxValue
		/// onto the command objects themselves, so the range becomes part of the duplicate check.
		/// </summary>
		private static void FillCommandsList()
		{
			allCommands = new List<IxvaraCommand>();
			foreach (Floor floor in allFloors)
			{
				foreach (Room room in floor.Rooms)
				{
					foreach (iLabel control in room.Switches)
					{
						if (control is iButton)
						{
							foreach (IxvaraCommand cmd in ((iButton)control).Events)
							{
								// Slider and direction events on a slider take the slider's range.
								// If reading it throws, the range falls back to 0..255.
								if ((cmd.Trigger == CommandTrigger.Slider) || (cmd.Trigger == CommandTrigger.Direction))
								{
									if (control is iSlider)
									{
										try
										{
											cmd.MinValue = ((iSlider)control).MinValue;
											cmd.MaxValue = ((iSlider)control).MaxValue;
										}
										catch (Exception)
										{
											cmd.MinValue = 0;
											cmd.MaxValue = 255;
										}
									}
								}
								else if (cmd.Trigger == CommandTrigger.Button)
								{
									// Button events on a switch take their range from the switch's
									// OffValue and OnValue parsed as integers. For example, "0"
									// and "100" give 0..100. Non-numeric text such as "off" makes
									// int.Parse throw, and the range falls back to 0..1.
									if (control is iSwitch)
									{
										try
										{
											cmd.MinValue = int.Parse(((iSwitch)control).OffValue);
											cmd.MaxValue = int.Parse(((iSwitch)control).OnValue);
										}
										catch (Exception)
										{
											cmd.MinValue = 0;
											cmd.MaxValue = 1;
										}
									}
								}

								// Only the first equal command is kept, so later duplicates share
								// its index. "Wait" gets -2 and is never added, so allCommands
								// contains no Wait commands.
								if (commandDefinedAt(cmd, allCommands) == -1)
									allCommands.Add(cmd);
							}
						}
						
						// On/off and float event lists are added as they are, without range
						// stamping.
						if (control is iSwitch)
						{
							foreach (IxvaraCommand cmd in ((iSwitch)control).OnOffEvents)
								if (commandDefinedAt(cmd, allCommands) == -1)
									allCommands.Add(cmd);
						}
						
						if (control is iSlider)
						{
							foreach (IxvaraCommand cmd in ((iSlider)control).FloatEvents)
								if (commandDefinedAt(cmd, allCommands) == -1)
									allCommands.Add(cmd);
						}
						
						if (control is iValueDisplay)
						{
							foreach (IxvaraCommand cmd in ((iValueDisplay)control).FloatEvents)
								if (commandDefinedAt(cmd, allCommands) == -1)
									allCommands.Add(cmd);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the index of the first entry in commands equal to cmd, or -1 if none matches. A
		/// command named "Wait" returns -2 before any search. That index is the event ID referenced
		/// throughout the export.
		/// </summary>
		private static int commandDefinedAt(IxvaraCommand cmd, List<IxvaraCommand> commands)
		{
			if (cmd.Name == "Wait") return -2;
			
			for (int i = 0; i < commands.Count; i++)
			{
				IxvaraCommand c = commands[i];
				// Equality means the same connection index, name, parameters, value range and byte
				// values. The cheap field checks run before the byte-by-byte loop.
				if (c.ConnectionIndex == cmd.ConnectionIndex &&
					c.Name == cmd.Name &&
					sameParameters(c, cmd) &&
					c.MaxValue == cmd.MaxValue &&
					c.MinValue == cmd.MinValue &&
					c.Values.Count == cmd.Values.Count)
				{
					// j walks the byte values while they match. Reaching Count means every byte
					// matched; two empty Values lists match at once.
					int j = 0;
					while (j < c.Values.Count && c.Values[j] == cmd.Values[j])
						j++;
					if (j == c.Values.Count)
						return i;
				}
			}
			return -1;
		}
		
		/// <summary>
		/// Two null parameter lists count as equal. One null and one non-null, or lists of
		/// different length, count as different.
		/// </summary>
		private static bool sameParameters(IxvaraCommand cmd1, IxvaraCommand cmd2)
		{
			if (cmd1.Parameters == null && cmd2.Parameters == null) return true;
			
			if (cmd1.Parameters != null && cmd2.Parameters != null && cmd1.Parameters.Count == cmd2.Parameters.Count)
			{
				for (int i = 0; i < cmd1.Parameters.Count; i++)
				{
					// Parameters are compared pairwise in order, by the ToString form of Value and
					// by ValueType. So the same values in a different order count as a different
					// command.
					if (cmd1.Parameters[i].Value.ToString() != cmd2.Parameters[i].Value.ToString() ||
					    cmd1.Parameters[i].ValueType != cmd2.Parameters[i].ValueType)
					{
						return false;
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Writes one dict per supported project device, in project order, and records each written
		/// device in allDevices. Unsupported device types are skipped without using up the
		/// connection budget.
		/// </summary>
		private static XmlNode CreateConnections()
		{
			int counter = 0;
			XmlNode arrNode = doc.CreateElement("array");
			foreach (IxvaraDevice connection in Program.CurrentProject.Devices)
			{
				// The limit check runs before the type filter. Once the budget is used, the next
				// device of any type shows the message and ends the loop.
				if (counter >= maxNumberOfConnections)
				{
                    MessageBox.Show(RM.GetString("MAX_NUMBER_OF_DEVICES_EXCEEDED") + maxNumberOfConnections);
                    break;
				}

                // Only these eight device types are exported. Any other type is skipped here and
                // is never added to allDevices.
                if ((!(connection is DeviceABBIPGateway)) &&
                    (!(connection is DeviceSiemensN146)) &&
                    (!(connection is DeviceSiemensN148)) &&
                    (!(connection is DeviceIRTrans)) &&
                    (!(connection is DeviceUserDevice)) &&
                    (!(connection is DeviceWingsPlatinum)) &&    
                    (!(connection is DeviceLANDMX512InOut)) &&
                    (!(connection is DeviceWebResource)))
                {
                    continue;
                }

				// The position in allDevices after this Add becomes the device's connection number
				// in CreateEvents.
				counter++;
				allDevices.Add(connection);

				XmlNode dictNode = doc.CreateElement("dict");

				XmlNode node = doc.CreateElement("key");
				node.InnerText = "protocol";
				dictNode.AppendChild(node);

				node = doc.CreateElement("string");
				// The protocol string depends on the device type. For this device type, one fixed
				// multicast address is written as "KNXABB" and any other as "KNXSiemens".
				if (connection is DeviceABBIPGateway)
				{
					node.InnerText = "KNXABB";
				}
				else if (connection is DeviceSiemensN146)
				{
                    if (((DeviceSiemensN146)connection).IPAddress == "239.192.39.238")
                        node.InnerText = "KNXABB";
                    else
                        node.InnerText = "KNXSiemens";
				}
				else if (connection is DeviceSiemensN148)
				{
					node.InnerText = "KNXSiemens";
				}
                else if (connection is DeviceIRTrans)
                {
                    node.InnerText = "IRSCLAN";
                }
                else if (connection is DeviceUserDevice)
                {
                    node.InnerText = "Generic";
                }
				else if (connection is DeviceWingsPlatinum)
				{
					node.InnerText = "Wings";
				}
                else if (connection is DeviceLANDMX512InOut)
                {
                    node.InnerText = "DMX512";
                }
                else if (connection is DeviceWebResource)
                {
                    node.InnerText = "HTTPRequest";
                }
				dictNode.AppendChild(node);

                // Web resource connections get only protocol and label. Address, port and options
                // are written for the other seven types.
                if (!(connection is DeviceWebResource))
                {
                    node = doc.CreateElement("key");
                    node.InnerText = "address";
                    dictNode.AppendChild(node);

                    node = doc.CreateElement("string");
                    if (connection is DeviceABBIPGateway)
                    {
                        node.InnerText = ((DeviceABBIPGateway)connection).FixedIPAddress;
                    }
                    else if (connection is DeviceSiemensN146)
                    {
                        node.InnerText = ((DeviceSiemensN146)connection).MulticastAddress;
                    }
                    else if (connection is DeviceSiemensN148)
                    {
                        node.InnerText = ((DeviceSiemensN148)connection).IPAddress;
                    }
                    else if (connection is DeviceIRTrans)
                    {
                        node.InnerText = ((DeviceIRTrans)connection).IPAddress;
                    }
                    else if (connection is DeviceUserDevice)
                    {
                        node.InnerText = ((DeviceUserDevice)connection).IPAddress;
                    }
                    else if (connection is DeviceWingsPlatinum)
                    {
                        node.InnerText = ((DeviceWingsPlatinum)connection).IPAddress;
                    }
                    else if (connection is DeviceLANDMX512InOut)
                    {
                        node.InnerText = ((DeviceLANDMX512InOut)connection).IPAddress;
                    }
                    else if (connection is DeviceWebResource)
                    {
                        node.InnerText = ((DeviceWebResource)connection).Proxy;
                    }
                    dictNode.AppendChild(node);

                    node = doc.CreateElement("key");
                    node.InnerText = "port";
                    dictNode.AppendChild(node);

                    node = doc.CreateElement("integer");
                    if (connection is DeviceABBIPGateway)
                    {
                        // For this gateway type the port is FixedPort plus ProjectID, so 5000 and
                        // 3 give 5003.
                        node.InnerText = (((DeviceABBIPGateway)connection).FixedPort + ((DeviceABBIPGateway)connection).ProjectID).ToString();
                    }
                    else if (connection is DeviceSiemensN146)
                    {
                        node.InnerText = ((DeviceSiemensN146)connection).Port.ToString();
                    }
                    else if (connection is DeviceSiemensN148)
                    {
                        node.InnerText = ((DeviceSiemensN148)connection).SendPort.ToString();
                    }
                    else if (connection is DeviceIRTrans)
                    {
                        node.InnerText = ((DeviceIRTrans)connection).SendPort.ToString();
                    }
                    else if (connection is DeviceUserDevice)
                    {
                        node.InnerText = ((DeviceUserDevice)connection).SendPort.ToString();
                    }
                    else if (connection is DeviceWingsPlatinum)
                    {
                        node.InnerText = ((DeviceWingsPlatinum)connection).SendPort.ToString();
                    }
                    else if (connection is DeviceLANDMX512InOut)
                    {
                        node.InnerText = ((DeviceLANDMX512InOut)connection).SendPort.ToString();
                    }
                    else if (connection is DeviceWebResource)
                    {
                        node.InnerText = ((DeviceWebResource)connection).Port.ToString();
                    }
                    dictNode.AppendChild(node);

                    // The three multicast-style types get the fixed option "IsMulticast". A user
                    // device gets the string form of its Protocol value instead.
                    if (connection is DeviceABBIPGateway || connection is DeviceSiemensN146 || connection is DeviceSiemensN148)
                    {
                        node = doc.CreateElement("key");
                        node.InnerText = "options";
                        dictNode.AppendChild(node);

                        node = doc.CreateElement("string");
                        node.InnerText = "IsMulticast";
                        dictNode.AppendChild(node);
                    }
                    else if (connection is DeviceUserDevice)
                    {
                        node = doc.CreateElement("key");
                        node.InnerText = "options";
                        dictNode.AppendChild(node);

                        node = doc.CreateElement("string");
                        node.InnerText = ((DeviceUserDevice)connection).Protocol.ToString();
                        dictNode.AppendChild(node);
                    }
                }

				node = doc.CreateElement("key");
				node.InnerText = "label";
				dictNode.AppendChild(node);

				node = doc.CreateElement("string");
				// Every connection ends with its DisplayName as label.
				node.InnerText = connection.DisplayName;
				dictNode.AppendChild(node);

				arrNode.AppendChild(dictNode);
			}

			return arrNode;
		}

		/// <summary>
		/// Writes one event dict per allCommands entry. The keys depend on the type of the
		/// command's device: group address and type, IR data, byte pattern with parameters, DMX
		/// channel, or web value.
		/// </summary>
		private static XmlNode CreateEvents()
		{
			XmlNode arrNode = doc.CreateElement("array");
			int counter = 0;
			for (int eventID = 0; eventID < allCommands.Count; eventID++)
			{
                IxvaraCommand c = allCommands[eventID];
                // ConnectionIndex indexes the full project device list. allDevices.IndexOf below
                // turns it into the export's connection number, which is -1 if the device was
                // filtered out or came after the connection limit.
                IxvaraDevice device = Program.CurrentProject.Devices[c.ConnectionIndex];

                // Because allCommands never holds Wait commands, this skip does not fire in
                // practice, and counter equals eventID. That keeps event IDs equal to the indexes
                // returned by commandDefinedAt.
                if (c.Name == "Wait") continue;

                XmlNode dictNode = doc.CreateElement("dict");
				
				XmlNode node = doc.CreateElement("key");
				node.InnerText = "ID";
				dictNode.AppendChild(node);

				node = doc.CreateElement("integer");
				node.InnerText = counter.ToString();
				dictNode.AppendChild(node);
				
				node = doc.CreateElement("key");
				node.InnerText = "connection";
				dictNode.AppendChild(node);
				
				node = doc.CreateElement("integer");
				node.InnerText = allDevices.IndexOf(device).ToString();
				dictNode.AppendChild(node);
				
				if (device is DeviceABBIPGateway || device is DeviceSiemensN146 || device is DeviceSiemensN148)
				{
                    node = doc.CreateElement("key");
                    node.InnerText = "address";
                    dictNode.AppendChild(node);

                    // The first parameter is taken as "address:label". For example, "1/2/3:Hall
                    // light" gives the address "1/2/3", and the part after the colon becomes the
                    // label below. Without parameters the address is "0/0/0".
                    string adr = c.Parameters != null && c.Parameters.Count > 0 ? c.Parameters[0].Value.ToString() : "0/0/0";
					adr = adr.Split(new char[] {':'})[0];

					node = doc.CreateElement("string");
					node.InnerText = adr;
					dictNode.AppendChild(node);

					// The size names from the second parameter map to the type names written here.
					// Any other text is written unchanged unless it is empty or starts with "[".
					string type = c.Parameters[1].Value.ToString();
					if (c.Parameters[1].Value.ToString() == "1 Bit") { type = "Boolean"; }
                    else if (c.Parameters[1].Value.ToString() == "3 Bit") { type = "3BitControlled"; }
					else if (c.Parameters[1].Value.ToString() == "1 Byte") { type = "8BitUnsigned"; }
					else if (c.Parameters[1].Value.ToString() == "2 Byte") { type = "Float"; }
					else if (c.Parameters[1].Value.ToString() == "String") { type = "String"; }
					if (type != "" && !type.StartsWith("["))
					{
						node = doc.CreateElement("key");
						node.InnerText = "type";
						dictNode.AppendChild(node);

						node = doc.CreateElement("string");
						node.InnerText = type;
						dictNode.AppendChild(node);
					}

					// Range keys appear only for slider, direction and button triggers. Those are
					// the triggers FillCommandsList stamped ranges for.
					if (c.Trigger == CommandTrigger.Slider || c.Trigger == CommandTrigger.Direction || c.Trigger == CommandTrigger.Button)
					{
						node = doc.CreateElement("key");
						node.InnerText = "maxValue";
						dictNode.AppendChild(node);

						node = doc.CreateElement("integer");
						node.InnerText = c.MaxValue.ToString();
						dictNode.AppendChild(node);

						node = doc.CreateElement("key");
						node.InnerText = "minValue";
						dictNode.AppendChild(node);

						node = doc.CreateElement("integer");
						node.InnerText = c.MinValue.ToString();
						dictNode.AppendChild(node);
					}

					node = doc.CreateElement("key");
					node.InnerText = "label";
					dictNode.AppendChild(node);

                    // When the first parameter contains no colon, the whole text is the label.
                    // With no parameters the label is "[?]".
                    string valText = c.Parameters != null && c.Parameters.Count > 0 ? c.Parameters[0].Value.ToString() : "[?]";
					if (valText.Contains(":"))
						valText = valText.Split(new char[] {':'})[1];

					node = doc.CreateElement("string");
					node.InnerText = valText;
					dictNode.AppendChild(node);
				}
				else if (device is DeviceIRTrans)
				{
                    node = doc.CreateElement("key");
                    node.InnerText = "value";
                    dictNode.AppendChild(node);

                    // Only the first non-Wait macro command contributes a base64 "data" element.
                    // The command's own bytes follow as a second data element under the same
                    // "value" key.
                    if (c.MakroCommands != null && c.MakroCommands.Count > 0)
                    {
                        foreach (IxvaraCommand g in c.MakroCommands)
                        {
                            if (g.Name != "Wait")
                            {
                                string makroBase64 = Convert.ToBase64String(g.Values.ToArray());
                                node = doc.CreateElement("data");
                                node.InnerText = makroBase64;
                                dictNode.AppendChild(node);
                                break;
                            }
                        }
                    }

                    if (c.Values != null && c.Values.Count > 0)
                    {
                        string valBase64 = Convert.ToBase64String(c.Values.ToArray());
                        node = doc.CreateElement("data");
                        node.InnerText = valBase64;
                        dictNode.AppendChild(node);
                    }

					node = doc.CreateElement("key");
					node.InnerText = "label";
					dictNode.AppendChild(node);

					node = doc.CreateElement("string");
					node.InnerText = c.Name;
					dictNode.AppendChild(node);
				}
                else if (device is DeviceUserDevice)
                {

                    // Stays empty unless Values has bytes, so a command without a byte payload
                    // writes no "parameters" array.
                    List<IxvaraCommandParameter> optimizedParamsList = new List<IxvaraCommandParameter>();

                    if (c.Values != null && c.Values.Count > 0)
                    {
                        node = doc.CreateElement("key");
                        node.InnerText = "value";
                        dictNode.AppendChild(node);

                        List<byte> valuesList = new List<byte>();
                        valuesList.AddRange(c.Values);
                        // ProcessValue returns the byte payload and, through optimizedParamsList,
                        // the parameters it kept. Both are used below.
                        byte[] valBytesOptimized = ValueProcessor.ProcessValue(valuesList, c.Parameters, 0, out optimizedParamsList);

                        string valString = "";
                        // BitConverter gives text like "0A-FF", which is split into one hex token
                        // per byte.
                        string sVal = BitConverter.ToString(valBytesOptimized);
                        string[] hexVals = sVal.Split(new char[] { '-' });
                        List<IxvaraCommandParameter> params2 = new List<IxvaraCommandParameter>();
                        params2.AddRange(optimizedParamsList);
                        List<int> indexes = new List<int>();
                        List<string> placeholders = new List<string>();
                        // This loop empties optimizedParamsList while recording where each
                        // placeholder's text starts in the byte tokens. A placeholder that is not
                        // found records -1 and never matches any position. params2 keeps a copy
                        // for the parameters array below.
                        while (optimizedParamsList.Count > 0)
                        {
                            string pl = optimizedParamsList[0].Placeholder.ToString();
                            indexes.Add(GetIndexOfParam(hexVals, pl));
                            pl = "#" + optimizedParamsList[0].ValueType.ToString() + pl;
                            placeholders.Add(pl);
                            optimizedParamsList.RemoveAt(0);
                        }

                        // Rebuilds the payload as space-separated "0x" bytes, with each
                        // placeholder start replaced by "#" + ValueType + placeholder. For
                        // example, tokens 01, six placeholder bytes, FF give "0x01
                        // #<type><placeholder> 0xFF".
                        for (int i = 0; i < hexVals.Length; i++)
                        {
                            if (indexes.Contains(i))
                            {
                                int placeholderIndex = indexes.IndexOf(i);
                                if (i == 0)
                                    valString += placeholders[placeholderIndex];
                                else
                                    valString += " " + placeholders[placeholderIndex];

                                // Together with the loop's own increment, this skips six tokens,
                                // which is the length the replaced placeholder text is assumed to
                                // take.
                                i += 5;
                            }
                            else
                            {
                                if (i != 0)
                                    valString += " 0x" + hexVals[i];
                                else
                                    valString += "0x" + hexVals[i];
                            }
                        }
                        optimizedParamsList = params2;

                        node = doc.CreateElement("string");
                        node.InnerText = valString;
                        dictNode.AppendChild(node);
                    }

                    // A receive command adds an incomingPattern, encoded the same way as the
                    // outgoing value, plus a generated address.
                    if (c.ReturnCommandReceive != null)
                    {
                        node = doc.CreateElement("key");
                        node.InnerText = "incomingPattern";
                        dictNode.AppendChild(node);

                        List<byte> returnValuesList = new List<byte>();
                        returnValuesList.AddRange(c.ReturnCommandReceive.Values);

                        string valString = "";
                        string sVal = BitConverter.ToString(returnValuesList.ToArray());
                        string[] hexVals = sVal.Split(new char[] { '-' });
                        List<int> indexes = new List<int>();
                        List<string> placeholders = new List<string>();
                        // The placeholder loop empties the Parameters of the object returned by
                        // Clone(), not those of ReturnCommandReceive itself.
                        IxvaraCommand comClone = (IxvaraCommand)c.ReturnCommandReceive.Clone();
                        if (comClone.Parameters != null)
                        {
                            while (comClone.Parameters.Count > 0)
                            {
                                string pl = comClone.Parameters[0].Placeholder.ToString();
                                indexes.Add(GetIndexOfParam(hexVals, pl));
                                pl = "#" + comClone.Parameters[0].ValueType.ToString() + pl;
                                placeholders.Add(pl);
                                comClone.Parameters.RemoveAt(0);
                            }
                        }

                        for (int i = 0; i < hexVals.Length; i++)
                        {
                            if (indexes.Contains(i))
                            {
                                int placeholderIndex = indexes.IndexOf(i);
                                if (i == 0)
                                    valString += placeholders[placeholderIndex];
                                else
                                    valString += " " + placeholders[placeholderIndex];

                                i += 5;
                            }
                            else
                            {
                                if (i != 0)
                                    valString += " 0x" + hexVals[i];
                                else
                                    valString += "0x" + hexVals[i];
                            }
                        }

                        // Each incoming pattern gets the next "g" number from the static counter.
                        string incAddress = "g" + uniqueReceiveAddressNumber;
                        uniqueReceiveAddressNumber++;

                        node = doc.CreateElement("string");
                        node.InnerText = valString;
                        dictNode.AppendChild(node);

                        node = doc.CreateElement("key");
                        node.InnerText = "address";
                        dictNode.AppendChild(node);

                        node = doc.CreateElement("string");
                        node.InnerText = incAddress;
                        dictNode.AppendChild(node);
                    }
                    
                    if (optimizedParamsList.Count > 0)
                    {
                        node = doc.CreateElement("key");
                        node.InnerText = "parameters";
                        dictNode.AppendChild(node);
                    }
                    XmlNode paramsArray = null;
                    if (optimizedParamsList.Count > 0)
                    {
                        paramsArray = doc.CreateElement("array");
                        foreach (IxvaraCommandParameter par in optimizedParamsList)
                        {
                            XmlNode paramDict = doc.CreateElement("dict");

                            node = doc.CreateElement("key");
                            node.InnerText = "placeholder";
                            paramDict.AppendChild(node);

                            // Parentheses are removed from the placeholder text written here,
                            // while the byte search above used it unchanged.
                            string pl = par.Placeholder.ToString().Replace("(", "");
                            pl = pl.Replace(")", "");
                            node = doc.CreateElement("string");
                            node.InnerText = pl;
                            paramDict.AppendChild(node);
                            
                            node = doc.CreateElement("key");
                            node.InnerText = "IDofProvidingControl";
                            paramDict.AppendChild(node);
                            // The parameter value is read as "n:..." with a 1-based n. For
                            // example, "3:Dimmer" asks for value control index 2, and the result
                            // is written as IDofProvidingControl.
                            int idOfControl = Program.CurrentProject.GetIndexOfValueControlAt(int.Parse(par.Value.ToString().Split(new char[] { ':' })[0])-1);
                            node = doc.CreateElement("integer");
                            node.InnerText = idOfControl.ToString();
                            paramDict.AppendChild(node);
                            
                            iLabel valCtl = Program.CurrentProject.GetValueControlAt(idOfControl);
                            if (valCtl is iCustomSlider || valCtl is iSlider)
                            {
                                string min = "";
                                string max = "";
                                // The cast to iSlider is tried first. If it throws, the control is
                                // read as iCustomSlider.
                                try
                                {
                                    min = ((iSlider)valCtl).MinValue.ToString();
                                    max = ((iSlider)valCtl).MaxValue.ToString();
                                }
                                catch
                                {
                                    min = ((iCustomSlider)valCtl).MinValue.ToString();
                                    max = ((iCustomSlider)valCtl).MaxValue.ToString();
                                }
    
                                node = doc.CreateElement("key");
                                node.InnerText = "minValue";
                                paramDict.AppendChild(node);
                                node = doc.CreateElement("real");
                                node.InnerText = min;
                                paramDict.AppendChild(node);
                                
                                node = doc.CreateElement("key");
                                node.InnerText = "maxValue";
                                paramDict.AppendChild(node);
                                node = doc.CreateElement("real");
                                node.InnerText = max;
                                paramDict.AppendChild(node);

                                node = doc.CreateElement("key");
                                node.InnerText = "controlType";
                                paramDict.AppendChild(node);
                                // A slider source is reported as "Slider" only for
                                // direction-triggered commands, and as "Switch" otherwise.
                                if (c.Trigger == CommandTrigger.Direction)
                                {
                                    node = doc.CreateElement("string");
                                    node.InnerText = "Slider";
                                    paramDict.AppendChild(node);
                                }
                                else
                                {
                                    node = doc.CreateElement("string");
                                    node.InnerText = "Switch";
                                    paramDict.AppendChild(node);
                                }

                            }
                            else if (valCtl is iCustomSwitch || valCtl is iSwitch)
                            {
                                string onVal = "";
                                string offVal = "";
                                try
                                {
                                    onVal = ((iSwitch)valCtl).OnValue;
                                    offVal = ((iSwitch)valCtl).OffValue;
                                }
                                catch
                                {
                                    onVal = ((iCustomSwitch)valCtl).OnValue;
                                    offVal = ((iCustomSwitch)valCtl).OffValue;
                                }
                                
                                node = doc.CreateElement("key");
                                node.InnerText = "offValue";
                                paramDict.AppendChild(node);
                                // Each switch value is written as a "real" element when it parses
                                // as an integer, otherwise as a "string" element. The type is
                                // chosen separately for offValue and onValue.
                                string typ1 = "real";
                                try
                                {
                                    int.Parse(offVal);
                                }
                                catch
                                {
                                    typ1 = "string";
                                }
                                node = doc.CreateElement(typ1);
                                node.InnerText = offVal;
                                paramDict.AppendChild(node);
                                
                                node = doc.CreateElement("key");
                                node.InnerText = "onValue";
                                paramDict.AppendChild(node);

                                typ1 = "real";
                                try
                                {
                                    int.Parse(onVal);
                                }
                                catch
                                {
                                    typ1 = "string";
                                }
                                node = doc.CreateElement(typ1);
                                node.InnerText = onVal;
                                paramDict.AppendChild(node);

                                node = doc.CreateElement("key");
                                node.InnerText = "controlType";
                                paramDict.AppendChild(node);
                                node = doc.CreateElement("string");
                                node.InnerText = "Switch";
                                paramDict.AppendChild(node);
                            }

                            paramsArray.AppendChild(paramDict);
                        }
                    }
                    if (paramsArray != null)
                        dictNode.AppendChild(paramsArray);

                    node = doc.CreateElement("key");
                    node.InnerText = "label";
                    dictNode.AppendChild(node);

				    node = doc.CreateElement("string");
				    node.InnerText = c.Name;
				    dictNode.AppendChild(node);
                }
				else if (device is DeviceLANDMX512InOut)
				{
					node = doc.CreateElement("key");
					node.InnerText = "channel";
					dictNode.AppendChild(node);

					node = doc.CreateElement("string");
					node.InnerText = c.Parameters[0].Value.ToString();
					dictNode.AppendChild(node);

					string type = c.Name;
					if (type != "")
					{
						node = doc.CreateElement("key");
						node.InnerText = "type";
						dictNode.AppendChild(node);

						node = doc.CreateElement("string");
						node.InnerText = type;
						dictNode.AppendChild(node);
					}
				}
                else if (device is DeviceWebResource)
                {
                    node = doc.CreateElement("key");
                    node.InnerText = "value";
                    dictNode.AppendChild(node);

                    node = doc.CreateElement("string");
                    node.InnerText = c.Parameters[0].Value.ToString();
                    dictNode.AppendChild(node);
                }

                // Devices of other types still get a dict with just ID and connection, and they
                // still advance counter.
                arrNode.AppendChild(dictNode);
				counter++;
			}

			return arrNode;
		}

        /// <summary>
        /// Returns the first index in hexVals where consecutive tokens spell paramName, one
        /// character per token, or -1. A match running past the end of the array fails. For
        /// example, "AB" needs the tokens "41" then "42".
        /// </summary>
        private static int GetIndexOfParam(string[] hexVals, string paramName)
        {
            for (int i = 0; i < hexVals.Length; i++)
            {
                bool found = true;
                for (int l = 0; l < paramName.Length; l++)
                {
                    if (i + l >= hexVals.Length)
                    {
                        found = false;
                        break;
                    }
                    string curVal = hexVals[i + l];
                    char sAsciiVal = paramName[l];
                    // Each character is turned into its code formatted with "x" and compared as
                    // text against the token.
                    string sAsciiHex = Convert.ToInt32(sAsciiVal).ToString("x");

                    if (curVal != sAsciiHex)
                    {
                        found = false;
                        break;
                    }
                }
                if (found) return i;
            }
            return -1;
        }

		/// <summary>
		/// Writes one dict per non-placeholder control across all floors and rooms. The dict holds
		/// a sequential ID, a controlType and type-specific event lists and settings, and always
		/// ends with a label.
		/// </summary>
		private static XmlNode CreateControls()
		{
			XmlNode arrNode = doc.CreateElement("array");
			int counter = 0;
						
			foreach (Floor floor in allFloors)
			{
				foreach (Room room in floor.Rooms)
				{
					foreach (iLabel control in room.Switches)
					{
                        // Placeholders get no dict and no ID. CreateSections writes -1 for them
                        // without advancing its own counter, so both numberings stay the same.
                        if (control is iPlaceholder) continue;

						XmlNode dictNode = doc.CreateElement("dict");
						
						XmlNode node = doc.CreateElement("key");
						node.InnerText = "ID";
						dictNode.AppendChild(node);

						node = doc.CreateElement("integer");
						node.InnerText = counter.ToString();
						dictNode.AppendChild(node);

						node = doc.CreateElement("key");
						node.InnerText = "controlType";
						dictNode.AppendChild(node);

						// The tests run in order, so blinds, custom selects, custom sliders and
						// custom switches are classified before the general slider, switch and
						// button test. A value display is written as "Label" when ShowNodeName is
						// set.
						string controlType = "";
						if (control is iBlindsControl) controlType = "BlindsControl";
						else if (control is iCustomSelect) controlType = "CustomSelectTool"; 
						else if (control is iCustomSlider) controlType = "CustomSlider";
                        else if (control is iCustomSwitch) controlType = "CustomSwitch";
                        else if (control is iValueDisplay)
                        {
                            if (((iValueDisplay)control).ShowNodeName) controlType = "Label";
                            else controlType = "ValueDisplay";
                        }
                        else if (control is iWebcam) controlType = "WebcamViewer";
                        else if (control is iSqueezeBox) controlType = "SqueezeBoxRemote";
                        else if (control is iSwitch || control is iSnapper || control is iSlider || (control is iButton && !(control is iBlindsControl))) controlType = "VersatileControl";
                        else if (control != null) controlType = "Label";
						node = doc.CreateElement("string");
						node.InnerText = controlType;
						dictNode.AppendChild(node);

						// The four blinds event lists are written for the left button (up
						// triggers) and the right button (down triggers), short and long press
						// each.
						if (control is iBlindsControl)
						{
							iBlindsControl ibc = (iBlindsControl)control;

							node = doc.CreateElement("key");
							node.InnerText = "buttonLeftShort";
							dictNode.AppendChild(node);

                            dictNode.AppendChild(CreateEventList(ibc.Events, CommandTrigger.TriggerShortUp));
							
							node = doc.CreateElement("key");
							node.InnerText = "buttonLeftLong";
							dictNode.AppendChild(node);
							
							dictNode.AppendChild(CreateEventList(ibc.Events, CommandTrigger.TriggerLongUp));
							
							node = doc.CreateElement("key");
							node.InnerText = "buttonRightShort";
							dictNode.AppendChild(node);
							
							dictNode.AppendChild(CreateEventList(ibc.Events, CommandTrigger.TriggerShortDown));
							
							node = doc.CreateElement("key");
							node.InnerText = "buttonRightLong";
							dictNode.AppendChild(node);
							
							dictNode.AppendChild(CreateEventList(ibc.Events, CommandTrigger.TriggerLongDown));
						}
						else if (control is iButton) //iSwitch iSlider
						{
							if (control is iSlider)
							{
								iSlider isl = (iSlider)control;
								if (isl.OnOffEvents.Count > 0)
								{
									node = doc.CreateElement("key");
									node.InnerText = "resultingOnOffValueString";
									dictNode.AppendChild(node);

									string onOffFormula = "";
									// An explicit OnOffEventConnection formula is used when
									// present. Otherwise the on/off events are joined with AND, so
									// three events give "e0 e1 AND e2 AND" in postfix.
									if (isl.OnOffEventConnection.Count > 0)
									{
										onOffFormula = CreateOnOffValueStringAsUPN(isl.OnOffEventConnection);
									}
									else
									{
										ArrayList al = new ArrayList();
										for (int i = 0; i < isl.OnOffEvents.Count; i++)
										{
											IxvaraCommand cmd = isl.OnOffEvents[i];
											al.Add(cmd);
											if (i < isl.OnOffEvents.Count - 1)
											{
												al.Add("AND");
											}
										}
										onOffFormula = CreateOnOffValueStringAsUPN(al);
									}

									node = doc.CreateElement("string");
									node.InnerText = onOffFormula;
									dictNode.AppendChild(node);
								}
								if (isl.FloatEvents.Count > 0)
								{
									node = doc.CreateElement("key");
									node.InnerText = "resultingFloatValueString";
									dictNode.AppendChild(node);

									string floatFormula = "";
									if (isl.FloatEventConnection.Count > 0)
									{
										floatFormula = CreateFloatValueStringAsUPN(isl.FloatEventConnection);
									}
									else
									{
										// The default float formula is the average of the float
										// events divided by the slider span. With two events and
										// range 0..255, the list "( e0 + e1 ) / 2 / 255" becomes
										// "e0 e1 + 2 / 255 /".
										ArrayList al = new ArrayList();
										for (int i = 0; i < isl.FloatEvents.Count; i++)
										{
											IxvaraCommand cmd = isl.FloatEvents[i];
											al.Add(cmd);
											if (i < isl.FloatEvents.Count - 1)
											{
												al.Add("+");
											}
										}
										al.Insert(0, "(");
										al.Add(")");
										al.Add("/");
										al.Add(isl.FloatEvents.Count.ToString());
										// The span is an absolute value, so a reversed range gives
										// the same divisor. Equal bounds give a divisor of 0.
										int div = Math.Abs(isl.MaxValue - isl.MinValue);

										al.Add("/");
										al.Add(div.ToString());
										floatFormula = CreateFloatValueStringAsUPN(al);
									}

									node = doc.CreateElement("string");
									node.InnerText = floatFormula;
									dictNode.AppendChild(node);
								}

								// The "switch" list is written only if at least one event has the
								// Button trigger.
								bool switchFunction = false;
								foreach (IxvaraCommand cmd in isl.Events)
								{
									if (cmd.Trigger == CommandTrigger.Button) switchFunction = true;
								}
								if (switchFunction)
								{
									node = doc.CreateElement("key");
									node.InnerText = "switch";
									dictNode.AppendChild(node);

									dictNode.AppendChild(CreateEventList(isl.Events, CommandTrigger.Button));
								}
								
								node = doc.CreateElement("key");
								node.InnerText = "slider";
								dictNode.AppendChild(node);
								
								// SendOnReleaseOnly uses the overload that writes sendInterval 0.
								// Otherwise the slider's own interval is written.
								if (isl.SendOnReleaseOnly)
									dictNode.AppendChild(CreateEventList(isl.Events, CommandTrigger.Slider));
								else
									dictNode.AppendChild(CreateEventList(isl.Events, CommandTrigger.Slider, isl.SendInterval));
							}
							else if (control is iSnapper)
							{
								iSnapper ism = (iSnapper)control;
								if (ism.OnOffEvents.Count > 0)
								{
									node = doc.CreateElement("key");
									node.InnerText = "resultingOnOffValueString";
									dictNode.AppendChild(node);

									string onOffFormula = "";
									if (ism.OnOffEventConnection.Count > 0)
									{
										onOffFormula = CreateOnOffValueStringAsUPN(ism.OnOffEventConnection);
									}
									else
									{
										ArrayList al = new ArrayList();
										for (int i = 0; i < ism.OnOffEvents.Count; i++)
										{
											IxvaraCommand cmd = ism.OnOffEvents[i];
											al.Add(cmd);
											if (i < ism.OnOffEvents.Count - 1)
											{
												al.Add("AND");
											}
										}
										onOffFormula = CreateOnOffValueStringAsUPN(al);
									}

									node = doc.CreateElement("string");
									node.InnerText = onOffFormula;
									dictNode.AppendChild(node);
								}
								bool switchFunction = false;
								foreach (IxvaraCommand cmd in ism.Events)
								{
									if (cmd.Trigger == CommandTrigger.Button) switchFunction = true;
								}
								if (switchFunction)
								{
									node = doc.CreateElement("key");
									node.InnerText = "switch";
									dictNode.AppendChild(node);

									dictNode.AppendChild(CreateEventList(ism.Events, CommandTrigger.Button));
								}
								
								node = doc.CreateElement("key");
								node.InnerText = "positiveDisplacement";
								dictNode.AppendChild(node);
								
								dictNode.AppendChild(CreateEventList(ism.Events, CommandTrigger.ScrollClockwise));

								node = doc.CreateElement("key");
								node.InnerText = "negativeDisplacement";
								dictNode.AppendChild(node);
								
								dictNode.AppendChild(CreateEventList(ism.Events, CommandTrigger.ScrollCounterClockwise));
							}
							else if (control is iSwitch)
							{
								iSwitch isw = (iSwitch)control;
								if (isw.OnOffEvents.Count > 0)
								{
									node = doc.CreateElement("key");
									node.InnerText = "resultingOnOffValueString";
									dictNode.AppendChild(node);

									string onOffFormula = "";
									if (isw.OnOffEventConnection.Count > 0)
									{
										onOffFormula = CreateOnOffValueStringAsUPN(isw.OnOffEventConnection);
									}
									else
									{
										ArrayList al = new ArrayList();
										for (int i = 0; i < isw.OnOffEvents.Count; i++)
										{
											IxvaraCommand cmd = isw.OnOffEvents[i];
											al.Add(cmd);
											if (i < isw.OnOffEvents.Count - 1)
											{
												al.Add("AND");
											}
										}
										onOffFormula = CreateOnOffValueStringAsUPN(al);
									}
									node = doc.CreateElement("string");
									node.InnerText = onOffFormula;
									dictNode.AppendChild(node);
								}
								
								node = doc.CreateElement("key");
								node.InnerText = "switch";
								dictNode.AppendChild(node);

								dictNode.AppendChild(CreateEventList(isw.Events, CommandTrigger.Button));
							}
							else
							{
                                // Any other button writes a single "button" list of Button-trigger
                                // events.
                                iButton isw = (iButton)control;
								node = doc.CreateElement("key");
								node.InnerText = "button";
								dictNode.AppendChild(node);

								dictNode.AppendChild(CreateEventList(isw.Events, CommandTrigger.Button));
							}
						}
						if (control is iCustomSlider)
						{
							iCustomSlider icsl = (iCustomSlider)control;
							
							node = doc.CreateElement("key");
							node.InnerText = "minValue";
							dictNode.AppendChild(node);

							node = doc.CreateElement("integer");
							node.InnerText = icsl.MinValue.ToString();
							dictNode.AppendChild(node);
							
							node = doc.CreateElement("key");
							node.InnerText = "maxValue";
							dictNode.AppendChild(node);
	
							node = doc.CreateElement("integer");
							node.InnerText = icsl.MaxValue.ToString();
							dictNode.AppendChild(node);
	
							node = doc.CreateElement("key");
							node.InnerText = "snappingSteps";
							dictNode.AppendChild(node);
							
							node = doc.CreateElement("integer");
							node.InnerText = icsl.StepCount.ToString();
							dictNode.AppendChild(node);
						}
						// Both arrays iterate Values.Keys, so valueList[i] and titleList[i]
						// describe the same entry.
						if (control is iCustomSelect)
						{
							iCustomSelect icsel = (iCustomSelect)control;
							
							node = doc.CreateElement("key");
							node.InnerText = "valueList";
							dictNode.AppendChild(node);

							XmlNode valuesNode = doc.CreateElement("array");
							foreach (int key in icsel.Values.Keys)
							{
								node = doc.CreateElement("integer");
								node.InnerText = key.ToString();
								valuesNode.AppendChild(node);
							}
							dictNode.AppendChild(valuesNode);

							node = doc.CreateElement("key");
							node.InnerText = "titleList";
							dictNode.AppendChild(node);
							
							valuesNode = doc.CreateElement("array");
							foreach (int key in icsel.Values.Keys)
							{
								node = doc.CreateElement("string");
								node.InnerText = icsel.Values[key];
								valuesNode.AppendChild(node);
							}
							dictNode.AppendChild(valuesNode);
							
						}
						if (control is iValueDisplay)
						{
							iValueDisplay ivd = (iValueDisplay)control;
							
							if (ivd.FloatEvents.Count > 0)
							{
								node = doc.CreateElement("key");
								node.InnerText = "resultingFloatValueString";
								dictNode.AppendChild(node);

								string floatFormula = "";
								if (ivd.FloatEventConnection.Count > 0)
								{
									floatFormula = CreateFloatValueStringAsUPN(ivd.FloatEventConnection);
								}
								else
								{
									// A value display's default formula is the plain average of
									// its float events, with no division by a range.
									ArrayList al = new ArrayList();
									for (int i = 0; i < ivd.FloatEvents.Count; i++)
									{
										IxvaraCommand cmd = ivd.FloatEvents[i];
										al.Add(cmd);
										if (i < ivd.FloatEvents.Count - 1)
										{
											al.Add("+");
										}
									}
									al.Insert(0, "(");
									al.Add(")");
									al.Add("/");
									al.Add(ivd.FloatEvents.Count.ToString());
									floatFormula = CreateFloatValueStringAsUPN(al);
								}

								node = doc.CreateElement("string");
								node.InnerText = floatFormula;
								dictNode.AppendChild(node);
							}
	
							node = doc.CreateElement("key");
							node.InnerText = "precision";
							dictNode.AppendChild(node);
							
							node = doc.CreateElement("string");
							node.InnerText = ivd.DecimalPlaces.ToString();
							dictNode.AppendChild(node);
	
							node = doc.CreateElement("key");
							node.InnerText = "valueDescription";
							dictNode.AppendChild(node);
							
							node = doc.CreateElement("string");
                            // An empty Description or Unit still writes an empty string element,
                            // so each key keeps a value.
                            if (ivd.Description != "")
							    node.InnerText = ivd.Description;
							dictNode.AppendChild(node);
	
							node = doc.CreateElement("key");
							node.InnerText = "unitString";
							dictNode.AppendChild(node);
							
							node = doc.CreateElement("string");
							if (ivd.Unit != "")
								node.InnerText = ivd.Unit;
							dictNode.AppendChild(node);

                            // Display texts are written as a dict from result value to text, only
                            // when enabled and not empty.
                            if (ivd.UseDisplayTexts && ivd.DisplayTexts != null && ivd.DisplayTexts.Count > 0)
                            {
                                node = doc.CreateElement("key");
                                node.InnerText = "displayTextForResultingValue";
                                dictNode.AppendChild(node);
                                XmlNode dictionaryNode = doc.CreateElement("dict");
                                foreach (int key in ivd.DisplayTexts.Keys)
                                {
                                    node = doc.CreateElement("key");
                                    node.InnerText = key.ToString();
                                    dictionaryNode.AppendChild(node);

                                    node = doc.CreateElement("string");
                                    node.InnerText = ivd.DisplayTexts[key];
                                    dictionaryNode.AppendChild(node);
                                }
                                dictNode.AppendChild(dictionaryNode);
                            }
						}
                        if (control is iWebcam)
                        {
                            iWebcam ewc = (iWebcam)control;
                            
                            node = doc.CreateElement("key");
                            node.InnerText = "url";
                            dictNode.AppendChild(node);

                            node = doc.CreateElement("string");
                            node.InnerText = ewc.Url;
                            dictNode.AppendChild(node);

                            node = doc.CreateElement("key");
                            node.InnerText = "refreshInterval";
                            dictNode.AppendChild(node);

                            node = doc.CreateElement("integer");
                            node.InnerText = ewc.RefreshIntervalInSeconds.ToString();
                            dictNode.AppendChild(node);

                            node = doc.CreateElement("key");
                            node.InnerText = "isMotionJPG";
                            dictNode.AppendChild(node);
                            // plist booleans are the empty elements true and false, not strings.
                            if (ewc.IsMotionJPG)
                            {
                                node = doc.CreateElement("true");
                            }
                            else
                            {
                                node = doc.CreateElement("false");
                            }
                            dictNode.AppendChild(node);
                        }
                        if (control is iSqueezeBox)
                        {
                            iSqueezeBox sqb = (iSqueezeBox)control;

                            node = doc.CreateElement("key");
                            node.InnerText = "host";
                            dictNode.AppendChild(node);

                            node = doc.CreateElement("string");
                            node.InnerText = sqb.Host;
                            dictNode.AppendChild(node);

                            node = doc.CreateElement("key");
                            node.InnerText = "port";
                            dictNode.AppendChild(node);

                            node = doc.CreateElement("integer");
                            node.InnerText = sqb.Port.ToString();
                            dictNode.AppendChild(node);
							
							// Username and password keys are written only when the text is not
							// empty.
							if (sqb.Username != string.Empty && sqb.Username != "")
							{	
	                            node = doc.CreateElement("key");
	                            node.InnerText = "username";
	                            dictNode.AppendChild(node);

	                            node = doc.CreateElement("string");
	                            node.InnerText = sqb.Username;
	                            dictNode.AppendChild(node);
							}
							
							if (sqb.Password != string.Empty && sqb.Password != "")
							{	
	                            node = doc.CreateElement("key");
	                            node.InnerText = "password";
	                            dictNode.AppendChild(node);

	                            node = doc.CreateElement("string");
	                            node.InnerText = sqb.Password;
	                            dictNode.AppendChild(node);
							}
                        }

						node = doc.CreateElement("key");
						node.InnerText = "label";
						dictNode.AppendChild(node);
						node = doc.CreateElement("string");
						node.InnerText = control.Name;
						dictNode.AppendChild(node);

						// Up and down titles are written only when UpTitle is not empty. DownTitle
						// is then written even if it is empty.
						if (control is iBlindsControl && ((iBlindsControl)control).UpTitle != "")
						{
							node = doc.CreateElement("key");
							node.InnerText = "upTitle";
							dictNode.AppendChild(node);
							node = doc.CreateElement("string");
							node.InnerText = ((iBlindsControl)control).UpTitle;
                            dictNode.AppendChild(node);
							node = doc.CreateElement("key");
							node.InnerText = "downTitle";
							dictNode.AppendChild(node);
							node = doc.CreateElement("string");
							node.InnerText = ((iBlindsControl)control).DownTitle;
							dictNode.AppendChild(node);
						}
                        if (control is iSnapper)
                        {
                            node = doc.CreateElement("key");
                            node.InnerText = "category";
                            dictNode.AppendChild(node);
                            node = doc.CreateElement("string");
                            node.InnerText = ((iSnapper)control).Category.ToString();
                            dictNode.AppendChild(node);
                        }

						arrNode.AppendChild(dictNode);
						counter++;
					}
				}
			}

			return arrNode;
		}

		/// <summary>
		/// Returns a dict with two arrays that run in step: "events" holds the event ID (from
		/// commandDefinedAt) of each command matching trigger, or "p" + duration for each Wait, and
		/// "valueList" holds one value per such entry. The caller can pair them by position.
		/// </summary>
		private static XmlNode CreateEventList(List<IxvaraCommand> commands, CommandTrigger trigger, int sliderSendInterval)
		{
			XmlNode dictNode = doc.CreateElement("dict");
			
			XmlNode node = doc.CreateElement("key");
			node.InnerText = "events";
			dictNode.AppendChild(node);

			XmlNode arrNode = doc.CreateElement("array");
			foreach (IxvaraCommand cmd in commands)
			{
                // GroupAddressRead commands are left out of the events array. The valueList loop
                // below has no such skip, so for the multicast device types it adds nothing for
                // them either.
                if (cmd.Name == "GroupAddressRead") continue;

                if (cmd.Name != "Wait" && cmd.Trigger == trigger)
				{
					node = doc.CreateElement("integer");
					node.InnerText = commandDefinedAt(cmd, allCommands).ToString();
					arrNode.AppendChild(node);
				}
				else if (cmd.Name == "Wait")
				{
					node = doc.CreateElement("string");
					node.InnerText = "p" + cmd.Parameters[0].Value.ToString();
					arrNode.AppendChild(node);
				}
			}
			dictNode.AppendChild(arrNode);
			
			// sendInterval is written only for slider lists. Other triggers get no key.
			if (trigger == CommandTrigger.Slider)
			{
				node = doc.CreateElement("key");
				node.InnerText = "sendInterval";
				dictNode.AppendChild(node);

				node = doc.CreateElement("integer");
				node.InnerText = sliderSendInterval.ToString();
				dictNode.AppendChild(node);
			}

			node = doc.CreateElement("key");
			node.InnerText = "valueList";
			dictNode.AppendChild(node);

			arrNode = doc.CreateElement("array");
			foreach (IxvaraCommand cmd in commands)
			{
                // Only commands with a matching trigger and at least one parameter produce a real
                // value. Matching commands without parameters, and Wait entries, get 0 in the last
                // branch.
                if (cmd.Name != "Wait" && cmd.Trigger == trigger && cmd.Parameters != null && cmd.Parameters.Count > 0)
				{
                    // The device type of the command's connection in the full project device list
                    // decides how the value is read.
                    DeviceProtocolType deviceType = Program.CurrentProject.Devices[cmd.ConnectionIndex].DeviceType;

                    if ((deviceType == DeviceProtocolType.ABBIPGateway) ||
                        (deviceType == DeviceProtocolType.SiemensN146) ||
                        (deviceType == DeviceProtocolType.SiemensN148))
                    {
                        try
                        {
                            // For the three multicast types, only GroupAddressWrite yields a
                            // value: the third parameter, typed by the size name in the second.
                            if (cmd.Name == "GroupAddressWrite")
                            {
                                string type = cmd.Parameters[1].Value.ToString();
                                string value = cmd.Parameters[2].Value.ToString();
                                if (type == "1 Bit" || type == "1 Byte" || type == "1bit" || type == "8bit-UInt" || type == "8bit-Int" || type == "16bit-UInt" || type == "16bit-Int" || type == "32bit-UInt" || type == "32bit-Int")
                                {
                                    // Boolean text is written as 1 or 0 inside an integer element.
                                    if (value == "True") value = "1";
                                    else if (value == "False") value = "0";
                                    node = doc.CreateElement("integer");
                                    node.InnerText = value;
                                    arrNode.AppendChild(node);
                                }
                                else if (type == "2 Byte" || type == "16bit-Float" || type == "32bit-Float")
                                {
                                    node = doc.CreateElement("real");
                                    // A comma decimal separator becomes a dot, so "21,5" is
                                    // written as 21.5.
                                    node.InnerText = value.Replace(',', '.');
                                    arrNode.AppendChild(node);
                                }
                                else
                                {
                                    node = doc.CreateElement("string");
                                    node.InnerText = value;
                                    arrNode.AppendChild(node);
                                }
                            }
                        }
                        catch (Exception ce)
                        {
                            MessageBox.Show("Error in CreateEventList for command " + cmd.DisplayName + " : " + ce.Message);
                        }
                        // The generic parameter loop below is skipped for these types, even when
                        // nothing was appended.
                        continue;
                    }

					foreach (IxvaraCommandParameter param in cmd.Parameters)
					{
                        try
                        {
                            string typeTag = "";
                            string valueText = param.Value.ToString();
                            // Integer parameters, and any parameter whose ControlType is None,
                            // become integer elements. Text that does not parse is written as "0".
                            // Double and Float parameters are handled the same way as real
                            // elements.
                            if (param.ValueType == ParameterValueType.Integer || param.ControlType == ControlType.None)
                            {
                                typeTag = "integer";
                                try
                                {
                                    int.Parse(valueText);
                                }
                                catch (Exception)
                                {
                                    valueText = "0";
                                }
                            }
                            else if (param.ValueType == ParameterValueType.String)
                            {
                                typeTag = "string";
                            }
                            else if (param.ValueType == ParameterValueType.Double || param.ValueType == ParameterValueType.Float)
                            {
                                typeTag = "real";
                                try
                                {
                                    double.Parse(valueText);
                                }
                                catch (Exception)
                                {
                                    valueText = "0";
                                }
                            }
                            else
                            {
                                typeTag = "string";
                            }
                            node = doc.CreateElement(typeTag);
                            node.InnerText = valueText;
                            arrNode.AppendChild(node);
                            // Only the first parameter that is written successfully contributes.
                            // If writing throws, the message is shown and the next parameter is
                            // tried.
                            break;
                        }
                        catch (Exception pe)
                        {
                            MessageBox.Show("Error in CreateEventList for parameter " + param.DisplayName + " : " + pe.Message);
                        }
					}
				}
				else if (cmd.Name == "Wait" || cmd.Trigger == trigger)
				{
					node = doc.CreateElement("integer");
					node.InnerText = "0";
					arrNode.AppendChild(node);
				}
			}
			dictNode.AppendChild(arrNode);

			return dictNode;
		}

		private static XmlNode CreateEventList(List<IxvaraCommand> commands, CommandTrigger trigger)
		{
			// Uses a send interval of 0, which only matters for slider lists.
			return CreateEventList(commands, trigger, 0);
		}

		private static string CreateFloatValueStringAsUPN(ArrayList arrayList)
		{
			// Float formulas use the same conversion as on/off formulas.
			return CreateOnOffValueStringAsUPN(arrayList);
		}

		/// <summary>
		/// Converts an infix list of commands, numbers and operator strings into space-separated
		/// postfix, using an operator stack. Commands become "e" + their allCommands index, and
		/// numbers are written with a dot as decimal separator. For example, "e0 AND e1 OR e2"
		/// becomes "e0 e1 AND e2 OR", because AND ranks above OR.
		/// </summary>
		private static string CreateOnOffValueStringAsUPN(ArrayList arrayList)
		{
			Stack<string> operators = new Stack<string>();
			string result = "";
			
			for (int i = 0; i < arrayList.Count; i++)
			{
				if (arrayList[i] is IxvaraCommand)
				{
					IxvaraCommand cmd = (IxvaraCommand)arrayList[i];
					int index = commandDefinedAt(cmd, allCommands);
					result += "e" + index.ToString() + " ";

					// NOT is unary prefix. It stays on the stack and is written right after the
					// next operand, so "NOT e0 AND e1" gives "e0 NOT e1 AND".
					if (operators.Count > 0 && operators.Peek() == "NOT")
					{
						result += operators.Pop().ToString() + " ";
					}
				}
				else
				{
					try
					{
						// Anything that parses as a double is treated as an operand. Everything
						// else falls through to operator handling in the catch block.
						double d = double.Parse(arrayList[i].ToString());
						result += arrayList[i].ToString().Replace(',', '.') + " ";
						if (operators.Count > 0 && operators.Peek() == "NOT")
							result += operators.Pop().ToString() + " ";
					}
					catch (Exception)
					{
						string arg = arrayList[i].ToString();
						if (arg == "(" || arg == "NOT")
						{
							operators.Push(arg);
						}
						else if (arg == "AND" || arg == "OR" || arg == "+" || arg == "-" || arg == "*" || arg == "/" || arg == "<" || arg == ">" || arg == "!=" || arg == "=")
						{
							// Operators of equal or higher rank are popped before the new one is
							// pushed, so equal ranks group left to right: "a - b - c" gives "a b -
							// c -". A "(" on top always stops popping.
							bool shift = false;
							do
							{
								shift = false;
								if (operators.Count == 0)
								{
									operators.Push(arg);
								}
								else if (operators.Peek() == "(")
								{
									operators.Push(arg);
								}
								else if (Precedence(arg) > Precedence(operators.Peek()))
								{
									operators.Push(arg);
								}
								else
								{
									string o = operators.Pop();
									if (o != "(" && o != ")")
									{
										result += o + " ";
									}
									shift = true;
								}
							} while (shift);
						}
						else if (arg == ")")
						{
							bool parantheseFound = false;
							while (operators.Count > 0)
							{
								string o = operators.Pop();
								if (o == "(")
								{
									parantheseFound = true;
									break;
								}
								
								if (o != "(" && o != ")")
								{
									result += o + " ";
								}
							}
							if (!parantheseFound)
							{
								MessageBox.Show("Unbalanced parantheses in formula!");
							}
						}
					}
				}
			}

			// Remaining operators are written in stack order. Any unclosed "(" is dropped
			// silently.
			while (operators.Count > 0)
			{
				string o = operators.Pop().ToString();
				if (o != "(" && o != ")")
				{
					result += o + " ";
				}
			}
			result = result.Trim();

			return result;
		}

		/// <summary>
		/// Ranks: * / AND are 4, OR is 3, + and - are 2, comparisons are 1. Anything else,
		/// including "(" and NOT, is 0.
		/// </summary>
		private static int Precedence(string op)
		{
			if (op == "*" || op == "/" || op == "AND") return 4;
			else if (op == "OR") return 3;
			else if (op == "-" || op == "+") return 2;
			else if (op == "<" || op == ">" || op == "!=" || op == "=") return 1;
			return 0;
		}

		/// <summary>
		/// Writes one section per floor that has rooms, and one page per room listing control IDs.
		/// It applies the weighted control limit, so controls beyond the budget still have dicts in
		/// "controls" but appear on no page.
		/// </summary>
		private static XmlNode CreateSections()
		{
            bool exc = false;
			XmlNode arrNode = doc.CreateElement("array");
			int counter = 0;
            int counterControls = 0;
			foreach (Floor floor in allFloors)
			{
				// Floors without rooms produce no section and contain no controls, so skipping
				// them does not shift the ID counter.
				if (floor.Rooms != null && floor.Rooms.Count > 0)
				{
					XmlNode sectionDictNode = doc.CreateElement("dict");

					XmlNode node = doc.CreateElement("key");
					node.InnerText = "label";
					sectionDictNode.AppendChild(node);
					node = doc.CreateElement("string");
					node.InnerText = floor.Name;
					sectionDictNode.AppendChild(node);

					node = doc.CreateElement("key");
					node.InnerText = "pages";
					sectionDictNode.AppendChild(node);

					XmlNode pageArrayNode = doc.CreateElement("array");
					foreach (Room room in floor.Rooms)
					{
						XmlNode roomDictNode = doc.CreateElement("dict");

						node = doc.CreateElement("key");
						node.InnerText = "controlAndDisplayElements";
						roomDictNode.AppendChild(node);
 						
						XmlNode controlArrayNode = doc.CreateElement("array");
 
						foreach (iLabel control in room.Switches)
						{
							node = doc.CreateElement("integer");
                            if (control is iPlaceholder)
                            {
                                // A placeholder holds a slot on the page as -1 and does not use up
                                // an ID.
                                node.InnerText = "-1";
                            }
                            else
                            {
                                node.InnerText = counter.ToString();
                                counter++;
                            }

                            // Weighted controls are placed only while the total before adding them
                            // is below the limit. With a limit of 36, the 36th button (total 35)
                            // is placed and the 37th is not, while its ID is still used up. Other
                            // control types are always placed.
                            if ((control is iButton) || (control is iValueDisplay) || (control is iWebcam) || (control is iSqueezeBox))
                            {
                                if (counterControls < maxNumberOfControls) controlArrayNode.AppendChild(node);
                            }
                            else
                            {
                                controlArrayNode.AppendChild(node);
                            }

                            if ((control is iButton) || (control is iValueDisplay)) counterControls++;
                            if (control is iWebcam) counterControls += 3;
                            if (control is iSqueezeBox) counterControls += 6;

                            // The limit message is shown once per export, the first time the
                            // weighted total goes over the limit.
                            if ((counterControls > maxNumberOfControls) && (!exc))
                            {
                                MessageBox.Show(RM.GetString("MAX_NUMBER_OF_CONTROLS_EXCEEDED") + maxNumberOfControls);
                                exc = true;
                            }
						}

						roomDictNode.AppendChild(controlArrayNode);

                        node = doc.CreateElement("key");
                        node.InnerText = "label";
						roomDictNode.AppendChild(node);
						node = doc.CreateElement("string");
						node.InnerText = room.Name;
						roomDictNode.AppendChild(node);

						string roomTypeString = "customControls";
						// Media-control rooms get the type "mediaControls". All others are
						// "customControls".
						if (room.IsMediaControlRoom) roomTypeString = "mediaControls";

						node = doc.CreateElement("key");
						node.InnerText = "type";
						roomDictNode.AppendChild(node);
						node = doc.CreateElement("string");
						node.InnerText = roomTypeString;
						roomDictNode.AppendChild(node);

                        node = doc.CreateElement("key");
                        node.InnerText = "category";
                        roomDictNode.AppendChild(node);
                        node = doc.CreateElement("string");
                        node.InnerText = room.Category.ToString();
                        roomDictNode.AppendChild(node);

                        // A pin is written only for rooms with a non-empty Password.
                        if (room.Password != "")
                        {
                            node = doc.CreateElement("key");
                            node.InnerText = "pin";
                            roomDictNode.AppendChild(node);
                            node = doc.CreateElement("string");
                            node.InnerText = room.Password;
                            roomDictNode.AppendChild(node);
                        }

						pageArrayNode.AppendChild(roomDictNode);
					}
					sectionDictNode.AppendChild(pageArrayNode);
					
					arrNode.AppendChild(sectionDictNode);
				}
			}
			return arrNode;
		}
	}
}
