/*
 * Reads a text driver file made of bracketed sections and Key=Value lines into connection settings
 * plus a list of SCSerialDriverFunction entries, writes that layout back with Save, and supports
 * binary serialization through ISerializable. LoadFromFile runs the parser. Each trimmed,
 * non-empty line goes either to ReadHeader, which switches ReadMode and starts a new function, or
 * to ReadParameter, which fills the header fields or the function held in tmp_Function.
 * GenerateEvents turns each entry of Functions into an IxvaraEvent. ProcessSendPart and
 * GenerateParameter tokenize its Send text into bytes, split it at #pause(...) markers into macro
 * sub-commands and attach typed parameters. Acknowledgement texts become return events through
 * ProcessReturnEvent, and any return parameter marks the event as a Get command.
 */
namespace SharedLibrary.Devices
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.IO;
    using SharedLibrary.Code;
    using SharedLibrary.Helper;
    using System.Text;

    /// <summary>
    /// A device driver made of header settings and a list of functions. The ISerializable members
    /// below write and read the same sixteen entries by name, so a key renamed in one must be
    /// renamed in the other, or stored objects stop loading.
    /// </summary>
    [Serializable]
    public class SerialDriver:ISerializable
    {                                
        /// <summary>
        /// Header values from the [Driver] section, stored exactly as read. A key that never
        /// appears in the file leaves its field as an empty string.
        /// </summary>
        public string Name = "";
        public string Version = "";
        public string Date = "";
        public string Author = "";
        public string Comment = "";
        /// <summary>
        /// One entry per function section, in file order. LoadFromFile appends an entry only when
        /// the next header starts or when the file ends.
        /// </summary>
        public List<SCSerialDriverFunction> Functions;
        /// <summary>
        /// LoadFromFile sets this to the file name without its directory and with ".ptd" removed.
        /// Save does not write it into the file, so it survives only through serialization.
        /// </summary>
        public string FileName = "";
        /// <summary>
        /// Connection settings kept as strings. Save treats Network == "1" as the network layout
        /// and any other value as the serial layout. NetworkProtocol holds "TCP" or "UDP" and is
        /// derived from the NetworkUDP key rather than read directly.
        /// </summary>
        public string Databits = ""; public string Parity = ""; public string Baudrate = ""; public string Network = ""; public string NetworkIP = ""; public string NetworkPort = ""; public string ReconnectInterval = ""; public string NetworkProtocol = "";
        public string Stopbits = "";        
        /// <summary>
        /// Tells ReadParameter whether the current lines belong to the [Driver] header or to a
        /// function section. ReadHeader changes it each time a bracketed line is met.
        /// </summary>
        private SerialDriverReadMode ReadMode;
        /// <summary>
        /// The function section being filled while parsing. ReadHeader pushes it into Functions
        /// when the next section starts, and LoadFromFile pushes the last one after the loop.
        /// </summary>
        private SCSerialDriverFunction tmp_Function;        
        // Driver files and command bytes are ANSI text. Encoding.Default is the ANSI code page on
        // Windows only (UTF-8 or ASCII elsewhere, which changes bytes above 0x7F).
        private static readonly Encoding Ansi = Encoding.GetEncoding(System.Globalization.CultureInfo.CurrentCulture.TextInfo.ANSICodePage);
        
        #region "Standard Functions"
        /// <summary>
        /// Creates an empty driver with an empty function list, the state that LoadFromFile fills
        /// line by line.
        /// </summary>
        public SerialDriver()
        {
            Functions = new List<SCSerialDriverFunction>(); 
            Name = "";
            Version = "";
            Date = "";
            Author = "";
            Comment = "";
            FileName = "";
            Databits = ""; Parity = ""; Baudrate = ""; Network = ""; NetworkIP = ""; NetworkPort = ""; ReconnectInterval = ""; NetworkProtocol = "";
            Stopbits = "";
        }

        /// <summary>
        /// Deserialization constructor. The first six entries are read unguarded, so a stream
        /// missing any of them throws. The remaining entries are optional.
        /// </summary>
        protected SerialDriver(SerializationInfo info, StreamingContext ctxt)
        {                        
            Name = (string)info.GetValue("Name", typeof(string));
            Version = (string)info.GetValue("Version", typeof(string));
            Date = (string)info.GetValue("Date", typeof(string));
            Author = (string)info.GetValue("Author", typeof(string));
            Comment = (string)info.GetValue("Comment", typeof(string));
            Functions = (List<SCSerialDriverFunction>)info.GetValue("Functions", typeof(List<SCSerialDriverFunction>));
            // Streams written without a FileName entry still load, and FileName then keeps its
            // empty initial value.
            try
            {
                FileName = (string)info.GetValue("FileName", typeof(string));
            }catch(Exception) { }
            // The connection entries are read in one guarded block. If one is missing, it and
            // every entry after it in this block keep their empty initial values, while the ones
            // before it keep what was read.
            try
            {
                Databits = (string)info.GetValue("Databits", typeof(string)); 
                Parity = (string)info.GetValue("Parity", typeof(string)); 
                Baudrate = (string)info.GetValue("Baudrate", typeof(string)); 
                Network = (string)info.GetValue("Network", typeof(string));
                NetworkIP = (string)info.GetValue("NetworkIP", typeof(string));
                NetworkPort = (string)info.GetValue("NetworkPort", typeof(string));
                ReconnectInterval = (string)info.GetValue("ReconnectInterval", typeof(string));
                NetworkProtocol= (string)info.GetValue("NetworkProtocol", typeof(string));
                Stopbits = (string)info.GetValue("Stopbits", typeof(string));
            }catch(Exception) { }
        }

        /// <summary>
        /// Writes every public setting plus the function list under the same names the
        /// deserialization constructor reads. FileName is added last, but the reader takes entries
        /// by name, so order does not matter.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("Name", Name);
            info.AddValue("Version", Version);
            info.AddValue("Date", Date);
            info.AddValue("Author", Author);
            info.AddValue("Comment", Comment);
            info.AddValue("Functions", Functions);
            info.AddValue("Databits", Databits); 
            info.AddValue("Parity", Parity); 
            info.AddValue("Baudrate", Baudrate); 
            info.AddValue("Network", Network);
            info.AddValue("NetworkIP", NetworkIP);
            info.AddValue("NetworkPort", NetworkPort);
            info.AddValue("ReconnectInterval", ReconnectInterval);
            info.AddValue("NetworkProtocol", NetworkProtocol);
            info.AddValue("Stopbits", Stopbits);
            info.AddValue("FileName", FileName);
        }       
        #endregion

        /// <summary>
        /// Parses a driver file into a new SerialDriver, or returns null on an empty name or any
        /// failure. Per-line errors are wrapped with the line number, but the outer catch turns
        /// them into a null result as well.
        /// </summary>
        public static SerialDriver LoadFromFile(string filename)
        {
            try
            {
                // An empty file name gives null without touching the disk. A null name throws
                // inside Path.GetFileName and also ends as null through the outer catch.
                if (filename == "") { return null; }

                SerialDriver DRM = new SerialDriver();
                // Removes every ".ptd" in the name, not only a trailing one. For example
                // "C:\drv\amp.ptd" gives "amp".
                DRM.FileName = Path.GetFileName(filename).Replace(".ptd","");

                // The whole file is read into memory in one buffer, so the parser works on the
                // complete text at once.
                FileStream fs = File.Open(filename, FileMode.Open);
                byte[] content = new byte[fs.Length];
                fs.Read(content, 0, content.Length);
                fs.Close();
                string s = Ansi.GetString(content);

                // Removes carriage returns before splitting on line feeds, so files with CRLF and
                // LF line endings give the same lines.
                string[] lines = s.Replace("\r", "").Split('\n');

                // i counts every physical line, blank ones included, starting at 1. line holds the
                // trimmed text of the current line, so the error message can show the exact
                // failing line.
                int i = 1; string line=null;                
                try
                {
                    foreach (string ln in lines)
                    {
                        line = ln.Trim();
                        if (line.Length > 0)
                        {                                                
                            // Any line starting with "[" is a section header. Everything else,
                            // including lines without "=", goes to ReadParameter, which ignores
                            // lines it cannot split.
                            if (line.StartsWith("["))
                            {
                                DRM.ReadHeader(line);
                            }
                            else
                            {
                                DRM.ReadParameter(line);
                            }

                        }
                        // Incremented after the line has been handled, so during the handling i
                        // still equals that line's 1-based number.
                        i++;
                    }
                    // ReadHeader adds a function only when the next header arrives, so the last
                    // section of the file is added here. Without this step the final function
                    // would be lost.
                    if(DRM.tmp_Function != null)
                    {
                        DRM.Functions.Add(DRM.tmp_Function);
                    }
                    // Driver files without a NetworkUDP key get TCP as the default protocol.
                    if(DRM.NetworkProtocol.Length==0)
                    {
                        DRM.NetworkProtocol = "TCP";
                    }
                    return DRM;
                }
                catch (Exception ex)
                {
                    throw new Exception("Line " + i + ":" + ex.Message + "\r\n" + line);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Handles one Key=Value line. The key is matched case-insensitively against the header
        /// keys or the function keys, depending on ReadMode. Unknown keys are ignored.
        /// </summary>
        private void ReadParameter(string line)
        {
            try
            {
                // Values may contain "=". For "Send=A=B", the split gives ["Send","A","B"], the
                // loop rejoins the extra parts into "A=B", and the array is shrunk to two items.
                string[] part = line.Split('=');
                if (part.Length > 2)
                {
                    for (int i = 2; i < part.Length; i++)
                    {
                        part[1] += "=" + part[i];
                    }
                    part = new string[] {part[0], part[1]};
                }
                // A line without "=" splits into one part and is skipped silently. Keys and values
                // are not trimmed around "=", so "Name = X" gives the key "name ", which matches
                // no case.
                if (part.Length == 2)
                {
                    switch (ReadMode)
                    {
                        case SerialDriverReadMode.ReadDriverHeader:
                            switch (part[0].ToLower())
                            {
                                case "name": Name = part[1]; break;
                                case "version": Version = part[1]; break;
                                case "date": Date = part[1]; break;
                                case "author": Author = part[1]; break;
                                case "comment": Comment = part[1]; break;
                                case "databits": Databits = part[1]; break;
                                case "parity": Parity = part[1]; break;
                                case "baudrate": Baudrate = part[1]; break;
                                case "network": Network = part[1]; break;
                                case "networkip": NetworkIP = part[1]; break;
                                case "networkport": NetworkPort = part[1]; break;
                                case "reconnectinterval": ReconnectInterval = part[1]; break;
                                // NetworkUDP is turned into a protocol name: exactly "1" selects
                                // UDP, and any other value, including an empty one, selects TCP.
                                case "networkudp": if (part[1].Equals("1")) { NetworkProtocol = "UDP"; } else { NetworkProtocol = "TCP"; }; break;
                                case "stopbits": Stopbits = part[1]; break;
                            }
                            break;
                        // Function keys write into tmp_Function. ReadMode becomes ReadDriverBody
                        // only in ReadHeader, right before tmp_Function is created, so body lines
                        // after a function header always have a target.
                        case SerialDriverReadMode.ReadDriverBody:
                            switch (part[0].ToLower())
                            {
                                case "id": tmp_Function.ID = part[1]; break;
                                case "subid": tmp_Function.SubID = part[1]; break;
                                case "shortname": tmp_Function.ShortName = part[1]; break;
                                case "info": tmp_Function.Info = part[1]; break;
                                case "par1": tmp_Function.Par1 = part[1]; break;
                                case "par2": tmp_Function.Par2 = part[1]; break;
                                case "par3": tmp_Function.Par3 = part[1]; break;
                                case "par4": tmp_Function.Par4 = part[1]; break;
                                case "par5": tmp_Function.Par5 = part[1]; break;
                                case "par6": tmp_Function.Par6 = part[1]; break;
                                case "par7": tmp_Function.Par7 = part[1]; break;
                                case "par8": tmp_Function.Par8 = part[1]; break;
                                case "par9": tmp_Function.Par9 = part[1]; break;
                                case "par10": tmp_Function.Par10 = part[1]; break;
                                case "send": tmp_Function.Send = part[1]; break;
                                case "receiveack": tmp_Function.ReceiveAck = part[1]; break;
                                case "executeack": tmp_Function.ExecuteAck = part[1]; break;
                                case "ret1": tmp_Function.Ret1 = part[1]; break;
                                case "ret2": tmp_Function.Ret2 = part[1]; break;
                                case "ret3": tmp_Function.Ret3 = part[1]; break;
                                case "ret4": tmp_Function.Ret4 = part[1]; break;
                                case "ret5": tmp_Function.Ret5 = part[1]; break;
                                case "ret6": tmp_Function.Ret6 = part[1]; break;
                                case "ret7": tmp_Function.Ret7 = part[1]; break;
                                case "ret8": tmp_Function.Ret8 = part[1]; break;
                                case "ret9": tmp_Function.Ret9 = part[1]; break;
                                case "ret10": tmp_Function.Ret10 = part[1]; break;
                                // Both spellings of the key are accepted. Save writes the
                                // "ReceiveTimeout" spelling.
                                case "receivetimeout":
                                case "recivetimeout":
                                    // A value that is not an integer sets the timeout to 0 instead
                                    // of failing the load. Save then omits the key, since it
                                    // writes only positive timeouts.
                                    try
                                    {
                                        tmp_Function.ReceiveTimeout = int.Parse(part[1]);
                                    }catch
                                    {
                                        tmp_Function.ReceiveTimeout = 0;
                                    }
                                    break;
                                case "executetimeout":
                                    try
                                    {
                                        tmp_Function.ExecuteTimeout = int.Parse(part[1]);
                                    }
                                    catch
                                    {
                                        tmp_Function.ExecuteTimeout = 0;
                                    }
                                    break;
                                case "icon":
                                    try
                                    {
                                        tmp_Function.Icon = int.Parse(part[1]);
                                    }
                                    catch
                                    {
                                        tmp_Function.Icon = 0;
                                    }
                                    break;
                                case "retries":
                                    // Like the other numeric keys, a non-numeric value becomes 0.
                                    // For example "Retries=two" loads as 0.
                                    try{tmp_Function.Retries = int.Parse(part[1]);}catch{tmp_Function.Retries = 0;}
                                    break;
                            }
                            break;
                    }                    
                }
            }
            catch(Exception)
            {
                // Any exception while handling the line is replaced by this fixed message.
                // LoadFromFile adds the line number and text.
                throw new Exception("Invalid Parameters");
            }
        }

        /// <summary>
        /// Handles a bracketed line. [Driver], in any letter case, switches to header mode. Any
        /// other name closes the current function and opens a new one.
        /// </summary>
        private void ReadHeader(string line)
        {
            // Removes every bracket, not only the outer pair, so "[Vol[1]]" gives the name "Vol1".
            line = line.Replace("[", "").Replace("]", "");
            switch (line.ToLower())
            {                
                case "driver":
                    ReadMode = SerialDriverReadMode.ReadDriverHeader;
                    return;
                default:
                    ReadMode = SerialDriverReadMode.ReadDriverBody;
                    // Adds the section collected so far before replacing it. This relies on
                    // tmp_Function being null until the first function header.
                    if(tmp_Function!=null)
                    {
                        Functions.Add(tmp_Function);
                    }
                    tmp_Function = new SCSerialDriverFunction();
                    // "Group:Name" fills both GroupName and Name. With no colon, or with two or
                    // more colons, only the first part is kept as Name, so "A:B:C" gives the Name
                    // "A" and no group.
                    string[] part = line.Split(':');
                    if(part.Length==2)
                    {
                        tmp_Function.GroupName = part[0];
                        tmp_Function.Name = part[1];
                    }else
                    {
                        tmp_Function.Name = part[0];
                    }
                    break;
            }                        
        }

        /// <summary>
        /// Builds one IxvaraEvent per entry in Functions. The per-function catch adds the function
        /// name and Send text to the message, but the outer empty catch stops the loop there, so
        /// the caller gets only the events added before the failing function.
        /// </summary>
        public List<IxvaraCommand> GenerateEvents()
        {
            List<IxvaraCommand> rs = new List<IxvaraCommand>();
            try
            {
                for (int i = 0; i < Functions.Count; i++)
                {
                    try
                    {
                        IxvaraEvent new_event = new IxvaraEvent();                                                
                        // The event name repeats the header form, "Group:Name", so it matches what
                        // Save writes back as the section header.
                        if (Functions[i].GroupName != null && Functions[i].GroupName != "")
                        {
                            new_event.Name = Functions[i].GroupName + ":" + Functions[i].Name;
                        }
                        else
                        {
                            new_event.Name = Functions[i].Name;
                        }
                        // Each event starts as a Send command. It becomes Get below only when an
                        // acknowledgement yields at least one return parameter.
                        new_event.CommandType = CommandType.Send;
                        new_event.Description = Functions[i].Info;
                        new_event.Parameters = new List<IxvaraCommandParameter>();
                        // Process send /////////////////////                    
                        char[] chars = Functions[i].Send.ToCharArray();
                        string all_together = "";
                        // Inserts spaces around quoted text that touches other tokens, so the
                        // split on spaces below sees each quoted string separately. last_open is
                        // true when the next quote is expected to open a string.
                        bool last_open=true;
                        for (int j = 0; j < chars.Length; j++)
                        {
                            if (chars[j] == '"')
                            {
                                // For an opening quote glued to the previous character, a space is
                                // inserted before it. Worked example: 0x02"AB"0x03 becomes 0x02
                                // "AB" 0x03, which then splits into three tokens.
                                if (last_open && j>0 && chars[j-1] != ' ')
                                {
                                    all_together += " \"";
                                    last_open = false;
                                }
                                else if (!last_open && j > 0 && j+1<chars.Length && chars[j + 1] != ' ')
                                {
                                    // For a closing quote followed directly by another character,
                                    // a space is inserted after it. A closing quote at the end of
                                    // the text falls through to the plain branch.
                                    all_together += "\" ";
                                    last_open = true;
                                }
                                else
                                {
                                    // Quotes already separated by spaces, or at position 0, are
                                    // copied unchanged, but the open or closed state still flips
                                    // so later quotes pair correctly.
                                    all_together += "\"";
                                    last_open = !last_open;
                                }
                            }
                            else
                            {
                                all_together += chars[j];
                            }
                        }
                        // Turns the tokens into one string of characters. Tokens are concatenated
                        // without separators, except for the words of a quoted string, so "0x41
                        // 0x42" and "0x4142" can give the same text.
                        string[] parts = (all_together).Split(' ');
                        string send = "";
                        bool inside = false;
                        for (int j = 0; j < parts.Length; j++)
                        {
                            parts[j] = parts[j].Trim();
                            // A token starting with a quote opens a string literal, and all its
                            // quotes are removed. If it also ends with a quote, the literal closes
                            // on the same token. For example "AB" gives AB.
                            if (parts[j].StartsWith("\""))
                            {
                                inside = true;
                                if (parts[j].EndsWith("\""))
                                {
                                    inside = false;
                                }
                                parts[j] = parts[j].Replace("\"", "");
                                send += parts[j];
                            }
                            else if (inside)
                            {
                                // Later words of a multi-word literal are added back with one
                                // space each. For example "A B" splits into "A and B", which gives
                                // A B.
                                if (parts[j].EndsWith("\""))
                                {
                                    inside = false;
                                    parts[j] = parts[j].Replace("\"", "");
                                }
                                send += " " + parts[j];
                            }
                            else if (parts[j].StartsWith("0x"))
                            {
                                int l = 0;
                                // Unquoted hex tokens such as 0x1B have their prefix removed, and
                                // the digits go to HexEncoding.GetBytes. The returned bytes are
                                // decoded through Ansi, so each byte becomes one character of the
                                // command text.
                                send += Ansi.GetString(HexEncoding.GetBytes(parts[j].Replace("0x", ""), out l));
                            }
                            else if (parts[j].StartsWith("$"))
                            {
                                int l = 0;
                                // Same as the 0x form, for tokens written with a leading $.
                                send += Ansi.GetString(HexEncoding.GetBytes(parts[j].Replace("$", ""), out l));
                            }
                            else if (parts[j].StartsWith("h") || parts[j].StartsWith("H"))
                            {
                                int l = 0;
                                // Any unquoted token that starts with h or H takes the hex path,
                                // and every h and H in it is removed, not only the first.
                                send += Ansi.GetString(HexEncoding.GetBytes(parts[j].Replace("h","").Replace("H", ""), out l));
                            }
                            else if (parts[j].EndsWith("h") || parts[j].EndsWith("H"))
                            {
                                int l = 0;
                                // A trailing h or H, as in 1Bh, also marks hex. Every h and H is
                                // removed before the digits are converted.
                                send += Ansi.GetString(HexEncoding.GetBytes(parts[j].Replace("h", "").Replace("H", ""), out l));
                            }
                            else
                            {
                                // Other unquoted tokens, such as #Decimal(Par1) or #pause(500),
                                // are copied as they are, so the later steps can find their
                                // markers.
                                send += parts[j];
                            }
                        }
                       
                        List<string> splits = new List<string>();
                        // A #pause(...) marker, matched in any letter case, turns the event into a
                        // macro. The text is cut into command parts and pause parts, and each
                        // becomes its own sub-command.
                        if (send.ToLower().IndexOf("#pause(") > -1)
                        {
                            int index = 0;
                            while (send.ToLower().IndexOf("#pause(", index) > -1)
                            {
                                // Takes the text between the current position and the next marker.
                                // An empty piece, when two markers touch or the text starts with
                                // one, is not added.
                                string before_part = send.Substring(index, send.ToLower().IndexOf("#pause(", index) - index);
                                if (before_part.Length > 0)
                                {
                                    splits.Add(before_part);
                                }
                                // The pause part runs from "#pause(" up to and including the next
                                // ")". In "AB#pause(500)CD" the marker starts at 2, ")" is at 12,
                                // so the length is 11 and the part is "#pause(500)".
                                string insert_part = send.Substring(send.ToLower().IndexOf("#pause(", index), send.IndexOf(")", send.ToLower().IndexOf("#pause(", index)) - send.ToLower().IndexOf("#pause(", index) + 1);
                                splits.Add(insert_part);
                                // Moves past the closing ")". In the example, 2 + 11 gives 13, the
                                // index of "C".
                                index = send.ToLower().IndexOf("#pause(", index) + insert_part.Length;
                            }
                            // Adds any text after the last marker. The example yields the three
                            // parts "AB", "#pause(500)" and "CD".
                            if (index < send.Length)
                            {
                                splits.Add(send.Substring(index));
                            }
                            // Sub-commands run in the order of the parts. The parent event keeps
                            // its name and description but gets no Values or Parameters of its own
                            // in this branch.
                            new_event.MakroCommands = new List<IxvaraCommand>(splits.Count);
                            for (int z = 0; z < splits.Count; z++)
                            {
                                // Each part starts as a copy of the parent event as it is at this
                                // point, before the acknowledgement events are attached below.
                                IxvaraCommand subEvent = (IxvaraCommand)new_event.Clone();
                                // Clears the macro list on the copy, so a sub-command carries no
                                // nested macro list.
                                subEvent.MakroCommands = null;
                                // A fresh parameter list per part keeps each part's parameters
                                // apart from the parent's list and from the other parts.
                                subEvent.Parameters = new List<IxvaraCommandParameter>();
                                ProcessSendPart(Functions[i], subEvent, splits[z]);
                                new_event.MakroCommands.Add(subEvent);
                            }
                        }
                        else
                        {
                            // Without pause markers, the whole text becomes the event's own Values
                            // and Parameters.
                            ProcessSendPart(Functions[i], new_event, send);
                        }
                        // Proccess return event //////////////////////////                        
                        if(Functions[i].ReceiveAck!=null && Functions[i].ReceiveAck!="")
                        {
                            // The receive acknowledgement is parsed into a separate event that
                            // carries the expected bytes, its timeout and any (RetN) return
                            // parameters.
                            new_event.ReturnCommandReceive = ProcessReturnEvent(Functions[i],Functions[i].ReceiveAck, Functions[i].ReceiveTimeout);
                            if(new_event.ReturnCommandReceive!=null && new_event.ReturnCommandReceive.Parameters.Count>0)
                            {
                                // A reply that returns values makes this a Get command instead of
                                // a plain Send.
                                new_event.CommandType = CommandType.Get;
                            }
                        }
                        // The execute acknowledgement is handled the same way and can also switch
                        // the command to Get.
                        if (Functions[i].ExecuteAck != null && Functions[i].ExecuteAck != "")
                        {
                            new_event.ReturnCommandExecute = ProcessReturnEvent(Functions[i],Functions[i].ExecuteAck, Functions[i].ExecuteTimeout);
                            if (new_event.ReturnCommandExecute != null && new_event.ReturnCommandExecute.Parameters.Count > 0)
                            {
                                new_event.CommandType = CommandType.Get;
                            }
                        }
                        // The icon number comes from the Icon key. It is 0 when the key is missing
                        // or not numeric.
                        new_event.DriverIcon = Functions[i].Icon;
                        rs.Add(new_event);
                    }
                    catch (Exception ex)
                    {
                        // Builds a message from the localized ERROR text, the function name, its
                        // Send text and the original message. The empty outer catch receives it.
                        throw new Exception(Components.RM.GetString("ERROR")+": "+Functions[i].Name+"\r\n"+Functions[i].Send+"\r\n"+ex.Message);
                    }
                }
            }
            catch
            { }            
            // Holds every event completed before any failure, or all of them when no function
            // failed.
            return rs;
        }

        /// <summary>
        /// Turns an acknowledgement text into an event of expected bytes. Each (RetN) placeholder
        /// found in the text becomes a typed return parameter. It uses the same quote and hex
        /// tokenizing rules as the Send processing in GenerateEvents.
        /// </summary>
        private IxvaraEvent ProcessReturnEvent(SCSerialDriverFunction function, string ReceiveValue, int Timeout)
        {
            IxvaraEvent rs = new IxvaraEvent();                
            rs.Parameters = new List<IxvaraCommandParameter>();
            // The timeout passed in is the function's ReceiveTimeout or ExecuteTimeout, depending
            // on which acknowledgement is being parsed.
            rs.ReturnCommandTimeout = Timeout;
            // last_open and the loop below insert spaces around glued quotes, exactly as in
            // GenerateEvents, so quoted text splits into separate tokens.
            bool last_open=true;
            char[] chars = ReceiveValue.ToCharArray();
            string all_together = "";            
            for (int j = 0; j < chars.Length; j++)
            {
                if (chars[j] == '"')
                {
                    if (last_open && j > 0 && chars[j - 1] != ' ')
                    {
                        all_together += " \"";
                        last_open = false;
                    }
                    else if (!last_open && j > 0 && j + 1 < chars.Length && chars[j + 1] != ' ')
                    {
                        all_together += "\" ";
                        last_open = true;
                    }
                    else
                    {
                        all_together += "\"";
                        last_open = !last_open;
                    }
                }
                else
                {
                    all_together += chars[j];
                }
            }
            // Each token is decoded as a string literal, a hex token or plain text, and the
            // results are concatenated into the expected reply text.
            string[] parts = (all_together).Split(' ');
            string send = "";
            bool inside = false;
            for (int j = 0; j < parts.Length; j++)
            {
                parts[j] = parts[j].Trim();
                if (parts[j].StartsWith("\""))
                {
                    inside = true;
                    if (parts[j].EndsWith("\""))
                    {
                        inside = false;
                    }
                    parts[j] = parts[j].Replace("\"", "");
                    send += parts[j];
                }
                else if (inside)
                {
                    if (parts[j].EndsWith("\""))
                    {
                        inside = false;
                        parts[j] = parts[j].Replace("\"", "");
                    }
                    send += " " + parts[j];
                }
                else if (parts[j].StartsWith("0x"))
                {
                    int l = 0;
                    send += Ansi.GetString(HexEncoding.GetBytes(parts[j].Replace("0x", ""), out l));
                }
                else if (parts[j].StartsWith("$"))
                {
                    int l = 0;
                    send += Ansi.GetString(HexEncoding.GetBytes(parts[j].Replace("$", ""), out l));
                }
                else if (parts[j].StartsWith("h") || parts[j].StartsWith("H"))
                {
                    int l = 0;
                    send += Ansi.GetString(HexEncoding.GetBytes(parts[j].Replace("h", "").Replace("H", ""), out l));
                }
                else if (parts[j].EndsWith("h") || parts[j].EndsWith("H"))
                {
                    int l = 0;
                    send += Ansi.GetString(HexEncoding.GetBytes(parts[j].Replace("h", "").Replace("H", ""), out l));
                }
                else
                {
                    send += parts[j];
                }
            }
            // Every return value defaults to String. A typed marker such as #Byte(Ret1) overrides
            // the default.
            ParameterType ret1_type = ParameterType.String;
            ParameterType ret2_type = ParameterType.String;
            ParameterType ret3_type = ParameterType.String;
            ParameterType ret4_type = ParameterType.String;
            ParameterType ret5_type = ParameterType.String;
            ParameterType ret6_type = ParameterType.String;
            ParameterType ret7_type = ParameterType.String;
            ParameterType ret8_type = ParameterType.String;
            ParameterType ret9_type = ParameterType.String;
            ParameterType ret10_type = ParameterType.String;
            // A return flag stays true only when its placeholder appears in the text, with or
            // without a type marker. An unused RetN value from the file alone creates no
            // parameter.
            bool DRV_Ret1 = true; bool DRV_Ret2 = true; bool DRV_Ret3 = true; bool DRV_Ret4 = true; bool DRV_Ret5 = true; bool DRV_Ret6 = true; bool DRV_Ret7 = true; bool DRV_Ret8 = true; bool DRV_Ret9 = true; bool DRV_Ret10 = true;
            bool DRV_Send = true;
            // The markers are checked in a fixed order: decimal, byte, word, long. The first match
            // wins, so a text containing both decimal(ret1) and byte(ret1) gives Decimal. The
            // search ignores letter case.
            if (send.ToLower().IndexOf("decimal(ret1)") > -1)
            {
                ret1_type = ParameterType.Decimal;
            }
            else if (send.ToLower().IndexOf("byte(ret1)") > -1)
            {
                ret1_type = ParameterType.Byte;
            }
            else if (send.ToLower().IndexOf("word(ret1)") > -1)
            {
                ret1_type = ParameterType.Word;
            }
            else if (send.ToLower().IndexOf("long(ret1)") > -1)
            {
                ret1_type = ParameterType.Long;
            }else if(!send.ToLower().Contains("(ret1)"))
            {
                // With no typed marker and no bare (Ret1), the first return value is left out.
                DRV_Ret1 = false;
            }
            // Ret2 to Ret10 repeat the same rule. The search includes the closing ")", so "(ret1)"
            // never matches inside "(ret10)".
            if (send.ToLower().IndexOf("decimal(ret2)") > -1)
            {
                ret2_type = ParameterType.Decimal;
            }
            else if (send.ToLower().IndexOf("byte(ret2)") > -1)
            {
                ret2_type = ParameterType.Byte;
            }
            else if (send.ToLower().IndexOf("word(ret2)") > -1)
            {
                ret2_type = ParameterType.Word;
            }
            else if (send.ToLower().IndexOf("long(ret2)") > -1)
            {
                ret2_type = ParameterType.Long;
            }else if(!send.ToLower().Contains("(ret2)"))
            {
                DRV_Ret2 = false;
            }
            if (send.ToLower().IndexOf("decimal(ret3)") > -1)
            {
                ret3_type = ParameterType.Decimal;
            }
            else if (send.ToLower().IndexOf("byte(ret3)") > -1)
            {
                ret3_type = ParameterType.Byte;
            }
            else if (send.ToLower().IndexOf("word(ret3)") > -1)
            {
                ret3_type = ParameterType.Word;
            }
            else if (send.ToLower().IndexOf("long(ret3)") > -1)
            {
                ret3_type = ParameterType.Long;
            }
            else if (!send.ToLower().Contains("(ret3)"))
            {
                DRV_Ret3 = false;
            }
            if (send.ToLower().IndexOf("decimal(ret4)") > -1)
            {
                ret4_type = ParameterType.Decimal;
            }
            else if (send.ToLower().IndexOf("byte(ret4)") > -1)
            {
                ret4_type = ParameterType.Byte;
            }
            else if (send.ToLower().IndexOf("word(ret4)") > -1)
            {
                ret4_type = ParameterType.Word;
            }
            else if (send.ToLower().IndexOf("long(ret4)") > -1)
            {
                ret4_type = ParameterType.Long;
            }else if(!send.ToLower().Contains("(ret4)"))
            {
                DRV_Ret4 = false;
            }
            if (send.ToLower().IndexOf("decimal(ret5)") > -1)
            {
                ret5_type = ParameterType.Decimal;
            }
            else if (send.ToLower().IndexOf("byte(ret5)") > -1)
            {
                ret5_type = ParameterType.Byte;
            }
            else if (send.ToLower().IndexOf("word(ret5)") > -1)
            {
                ret5_type = ParameterType.Word;
            }
            else if (send.ToLower().IndexOf("long(ret5)") > -1)
            {
                ret5_type = ParameterType.Long;
            }
            else if (!send.ToLower().Contains("(ret5)"))
            {
                DRV_Ret5 = false;
            }
            if (send.ToLower().IndexOf("decimal(ret6)") > -1)
            {
                ret6_type = ParameterType.Decimal;
            }
            else if (send.ToLower().IndexOf("byte(ret6)") > -1)
            {
                ret6_type = ParameterType.Byte;
            }
            else if (send.ToLower().IndexOf("word(ret6)") > -1)
            {
                ret6_type = ParameterType.Word;
            }
            else if (send.ToLower().IndexOf("long(ret6)") > -1)
            {
                ret6_type = ParameterType.Long;
            }
            else if (!send.ToLower().Contains("(ret6)"))
            {
                DRV_Ret6 = false;
            }
            if (send.ToLower().IndexOf("decimal(ret7)") > -1)
            {
                ret7_type = ParameterType.Decimal;
            }
            else if (send.ToLower().IndexOf("byte(ret7)") > -1)
            {
                ret7_type = ParameterType.Byte;
            }
            else if (send.ToLower().IndexOf("word(ret7)") > -1)
            {
                ret7_type = ParameterType.Word;
            }
            else if (send.ToLower().IndexOf("long(ret7)") > -1)
            {
                ret7_type = ParameterType.Long;
            }
            else if (!send.ToLower().Contains("(ret7)"))
            {
                DRV_Ret7 = false;
            }
            if (send.ToLower().IndexOf("decimal(ret8)") > -1)
            {
                ret8_type = ParameterType.Decimal;
            }
            else if (send.ToLower().IndexOf("byte(ret8)") > -1)
            {
                ret8_type = ParameterType.Byte;
            }
            else if (send.ToLower().IndexOf("word(ret8)") > -1)
            {
                ret8_type = ParameterType.Word;
            }
            else if (send.ToLower().IndexOf("long(ret8)") > -1)
            {
                ret8_type = ParameterType.Long;
            }
            else if (!send.ToLower().Contains("(ret8)"))
            {
                DRV_Ret8 = false;
            }
            if (send.ToLower().IndexOf("decimal(ret9)") > -1)
            {
                ret9_type = ParameterType.Decimal;
            }
            else if (send.ToLower().IndexOf("byte(ret9)") > -1)
            {
                ret9_type = ParameterType.Byte;
            }
            else if (send.ToLower().IndexOf("word(ret9)") > -1)
            {
                ret9_type = ParameterType.Word;
            }
            else if (send.ToLower().IndexOf("long(ret9)") > -1)
            {
                ret9_type = ParameterType.Long;
            }
            else if (!send.ToLower().Contains("(ret9)"))
            {
                DRV_Ret9 = false;
            }
            if (send.ToLower().IndexOf("decimal(ret10)") > -1)
            {
                ret10_type = ParameterType.Decimal;
            }
            else if (send.ToLower().IndexOf("byte(ret10)") > -1)
            {
                ret10_type = ParameterType.Byte;
            }
            else if (send.ToLower().IndexOf("word(ret10)") > -1)
            {
                ret10_type = ParameterType.Word;
            }
            else if (send.ToLower().IndexOf("long(ret10)") > -1)
            {
                ret10_type = ParameterType.Long;
            }
            else if (!send.ToLower().Contains("(ret10)"))
            {
                DRV_Ret10 = false;
            }
            // Removes the type words but keeps the (RetN) placeholders in the text. Only the
            // all-lowercase and capitalized spellings are removed, so #BYTE stays in the bytes.
            send = send.Replace("#decimal", ""); send = send.Replace("#Decimal", ""); send = send.Replace("#byte", ""); send = send.Replace("#Byte", "");
            send = send.Replace("#data", ""); send = send.Replace("#Data", ""); send = send.Replace("#word", ""); send = send.Replace("#Word", ""); send = send.Replace("#long", ""); send = send.Replace("#Long", "");
            if (DRV_Send)
            {
                // The expected reply is stored as bytes in the Ansi code page, placeholders
                // included.
                rs.Values = new List<byte>(Ansi.GetBytes(send));                
                if (DRV_Ret1)
                {
                    // Ret1 is built like a send parameter, then given the function's Ret1 text as
                    // its label. The placeholder "(Ret1)" ties it to the matching text in Values.
                    rs.Parameters.Add(GenerateParameter(function.Ret1, 1, ret1_type));
                    rs.Parameters[rs.Parameters.Count - 1].Label = function.Ret1;
                    rs.Parameters[rs.Parameters.Count - 1].Placeholder = "(Ret1)";
                }
                if (DRV_Ret2)
                {
                    rs.Parameters.Add(GenerateParameter(function.Ret2, 2, ret2_type));
                    rs.Parameters[rs.Parameters.Count - 1].Label = function.Ret2;
                    rs.Parameters[rs.Parameters.Count - 1].Placeholder = "(Ret2)";
                }
                if (DRV_Ret3)
                {
                    rs.Parameters.Add(GenerateParameter(function.Ret3, 3, ret3_type));
                    rs.Parameters[rs.Parameters.Count - 1].Label = function.Ret3;
                    rs.Parameters[rs.Parameters.Count - 1].Placeholder = "(Ret3)";
                }
                if (DRV_Ret4)
                {
                    rs.Parameters.Add(GenerateParameter(function.Ret4, 3, ret4_type));
                    rs.Parameters[rs.Parameters.Count - 1].Label = function.Ret4;
                    rs.Parameters[rs.Parameters.Count - 1].Placeholder = "(Ret4)";
                }
                if (DRV_Ret5)
                {
                    rs.Parameters.Add(GenerateParameter(function.Ret5, 3, ret5_type));
                    rs.Parameters[rs.Parameters.Count - 1].Label = function.Ret5;
                    rs.Parameters[rs.Parameters.Count - 1].Placeholder = "(Ret5)";
                }
                if (DRV_Ret6)
                {
                    rs.Parameters.Add(GenerateParameter(function.Ret6, 3, ret6_type));
                    rs.Parameters[rs.Parameters.Count - 1].Label = function.Ret6;
                    rs.Parameters[rs.Parameters.Count - 1].Placeholder = "(Ret6)";
                }
                if (DRV_Ret7)
                {
                    rs.Parameters.Add(GenerateParameter(function.Ret7, 3, ret7_type));
                    rs.Parameters[rs.Parameters.Count - 1].Label = function.Ret7;
                    rs.Parameters[rs.Parameters.Count - 1].Placeholder = "(Ret7)";
                }
                if (DRV_Ret8)
                {
                    rs.Parameters.Add(GenerateParameter(function.Ret8, 3, ret8_type));
                    rs.Parameters[rs.Parameters.Count - 1].Label = function.Ret8;
                    rs.Parameters[rs.Parameters.Count - 1].Placeholder = "(Ret8)";
                }
                if (DRV_Ret9)
                {
                    rs.Parameters.Add(GenerateParameter(function.Ret9, 3, ret9_type));
                    rs.Parameters[rs.Parameters.Count - 1].Label = function.Ret9;
                    rs.Parameters[rs.Parameters.Count - 1].Placeholder = "(Ret9)";
                }
                if (DRV_Ret10)
                {
                    rs.Parameters.Add(GenerateParameter(function.Ret10, 3, ret10_type));
                    rs.Parameters[rs.Parameters.Count - 1].Label = function.Ret10;
                    rs.Parameters[rs.Parameters.Count - 1].Placeholder = "(Ret10)";
                }
            }
            else
            {
                rs = null;
            }
            return rs;
        }

        /// <summary>
        /// Fills one command from a piece of Send text. A pause piece becomes a Wait command with
        /// one decimal WaitTime parameter. Any other piece becomes the byte values plus up to ten
        /// typed parameters taken from the function's Par1 to Par10.
        /// </summary>
        private void ProcessSendPart(SCSerialDriverFunction function, IxvaraCommand insert, string modified_send)
        {                        
            // Null or empty text, or a null target, leaves the command unchanged.
            if (modified_send != null && modified_send.Length > 0 && insert != null)
            {
                if (modified_send.ToLower().StartsWith("#pause("))
                {
                    // A pause gets a fixed two-byte value and connection index 0, while ordinary
                    // parts use -1 below.
                    insert.Values = new List<byte>(new byte[] { 190, 0 });
                    insert.Name = "Wait";
                    insert.ConnectionIndex = 0;
                    insert.CommandType = CommandType.Send;
                    insert.Parameters = new List<IxvaraCommandParameter>(new IxvaraCommandParameter[] { new IxvaraCommandParameter(1, "WaitTime", 0, ParameterType.Decimal) });
                    // The number between the parentheses becomes the wait time. "#Pause(500)"
                    // gives 500. Text that is not an integer throws, and the caller reports the
                    // error with the function name.
                    insert.Parameters[0].Value = int.Parse(modified_send.ToLower().Replace("#pause(","").Replace(")",""));
                }
                else
                {
                    // Ordinary parts use connection index -1, unlike the pause commands above.
                    insert.ConnectionIndex = -1;
                    ParameterType Par1Type = ParameterType.String; ParameterType Par2Type = ParameterType.String; ParameterType Par3Type = ParameterType.String; ParameterType Par4Type = ParameterType.String; ParameterType Par5Type = ParameterType.String; ParameterType Par6Type = ParameterType.String; ParameterType Par7Type = ParameterType.String; ParameterType Par8Type = ParameterType.String; ParameterType Par9Type = ParameterType.String; ParameterType Par10Type = ParameterType.String;
                    #region "Find Types"
                    // The type of each ParN comes from the first matching marker, checked in the
                    // order decimal, byte, word, long, with letter case ignored. With no marker
                    // the parameter stays String.
                    if (modified_send.ToLower().IndexOf("decimal(par1)") > -1)
                    {
                        Par1Type = ParameterType.Decimal;
                    }
                    else if (modified_send.ToLower().IndexOf("byte(par1)") > -1)
                    {
                        Par1Type = ParameterType.Byte;
                    }
                    else if (modified_send.ToLower().IndexOf("word(par1)") > -1)
                    {
                        Par1Type = ParameterType.Word;
                    }
                    else if (modified_send.ToLower().IndexOf("long(par1)") > -1)
                    {
                        Par1Type = ParameterType.Long;
                    }
                    else
                    {
                        Par1Type = ParameterType.String;
                    }
                    if (modified_send.ToLower().IndexOf("decimal(par2)") > -1)
                    {
                        Par2Type = ParameterType.Decimal;
                    }
                    else if (modified_send.ToLower().IndexOf("byte(par2)") > -1)
                    {
                        Par2Type = ParameterType.Byte;
                    }
                    else if (modified_send.ToLower().IndexOf("word(par2)") > -1)
                    {
                        Par2Type = ParameterType.Word;
                    }
                    else if (modified_send.ToLower().IndexOf("long(par2)") > -1)
                    {
                        Par2Type = ParameterType.Long;
                    }
                    else
                    {
                        Par2Type = ParameterType.String;
                    }
                    if (modified_send.ToLower().IndexOf("decimal(par3)") > -1)
                    {
                        Par3Type = ParameterType.Decimal;
                    }
                    else if (modified_send.ToLower().IndexOf("byte(par3)") > -1)
                    {
                        Par3Type = ParameterType.Byte;
                    }
                    else if (modified_send.ToLower().IndexOf("word(par3)") > -1)
                    {
                        Par3Type = ParameterType.Word;
                    }
                    else if (modified_send.ToLower().IndexOf("long(par3)") > -1)
                    {
                        Par3Type = ParameterType.Long;
                    }
                    else
                    {
                        Par3Type = ParameterType.String;
                    }
                    if (modified_send.ToLower().IndexOf("decimal(par4)") > -1)
                    {
                        Par4Type = ParameterType.Decimal;
                    }
                    else if (modified_send.ToLower().IndexOf("byte(par4)") > -1)
                    {
                        Par4Type = ParameterType.Byte;
                    }
                    else if (modified_send.ToLower().IndexOf("word(par4)") > -1)
                    {
                        Par4Type = ParameterType.Word;
                    }
                    else if (modified_send.ToLower().IndexOf("long(par4)") > -1)
                    {
                        Par4Type = ParameterType.Long;
                    }
                    else
                    {
                        Par4Type = ParameterType.String;
                    }
                    if (modified_send.ToLower().IndexOf("decimal(par5)") > -1)
                    {
                        Par5Type = ParameterType.Decimal;
                    }
                    else if (modified_send.ToLower().IndexOf("byte(par5)") > -1)
                    {
                        Par5Type = ParameterType.Byte;
                    }
                    else if (modified_send.ToLower().IndexOf("word(par5)") > -1)
                    {
                        Par5Type = ParameterType.Word;
                    }
                    else if (modified_send.ToLower().IndexOf("long(par5)") > -1)
                    {
                        Par5Type = ParameterType.Long;
                    }
                    else
                    {
                        Par5Type = ParameterType.String;
                    }
                    if (modified_send.ToLower().IndexOf("decimal(par6)") > -1)
                    {
                        Par6Type = ParameterType.Decimal;
                    }
                    else if (modified_send.ToLower().IndexOf("byte(par6)") > -1)
                    {
                        Par6Type = ParameterType.Byte;
                    }
                    else if (modified_send.ToLower().IndexOf("word(par6)") > -1)
                    {
                        Par6Type = ParameterType.Word;
                    }
                    else if (modified_send.ToLower().IndexOf("long(par6)") > -1)
                    {
                        Par6Type = ParameterType.Long;
                    }
                    else
                    {
                        Par6Type = ParameterType.String;
                    }
                    if (modified_send.ToLower().IndexOf("decimal(par7)") > -1)
                    {
                        Par7Type = ParameterType.Decimal;
                    }
                    else if (modified_send.ToLower().IndexOf("byte(par7)") > -1)
                    {
                        Par7Type = ParameterType.Byte;
                    }
                    else if (modified_send.ToLower().IndexOf("word(par7)") > -1)
                    {
                        Par7Type = ParameterType.Word;
                    }
                    else if (modified_send.ToLower().IndexOf("long(par7)") > -1)
                    {
                        Par7Type = ParameterType.Long;
                    }
                    else
                    {
                        Par7Type = ParameterType.String;
                    }
                    if (modified_send.ToLower().IndexOf("decimal(par8)") > -1)
                    {
                        Par8Type = ParameterType.Decimal;
                    }
                    else if (modified_send.ToLower().IndexOf("byte(par8)") > -1)
                    {
                        Par8Type = ParameterType.Byte;
                    }
                    else if (modified_send.ToLower().IndexOf("word(par8)") > -1)
                    {
                        Par8Type = ParameterType.Word;
                    }
                    else if (modified_send.ToLower().IndexOf("long(par8)") > -1)
                    {
                        Par8Type = ParameterType.Long;
                    }
                    else
                    {
                        Par8Type = ParameterType.String;
                    }
                    if (modified_send.ToLower().IndexOf("decimal(par9)") > -1)
                    {
                        Par9Type = ParameterType.Decimal;
                    }
                    else if (modified_send.ToLower().IndexOf("byte(par9)") > -1)
                    {
                        Par9Type = ParameterType.Byte;
                    }
                    else if (modified_send.ToLower().IndexOf("word(par9)") > -1)
                    {
                        Par9Type = ParameterType.Word;
                    }
                    else if (modified_send.ToLower().IndexOf("long(par9)") > -1)
                    {
                        Par9Type = ParameterType.Long;
                    }
                    else
                    {
                        Par9Type = ParameterType.String;
                    }
                    if (modified_send.ToLower().IndexOf("decimal(par10)") > -1)
                    {
                        Par10Type = ParameterType.Decimal;
                    }
                    else if (modified_send.ToLower().IndexOf("byte(par10)") > -1)
                    {
                        Par10Type = ParameterType.Byte;
                    }
                    else if (modified_send.ToLower().IndexOf("word(par10)") > -1)
                    {
                        Par10Type = ParameterType.Word;
                    }
                    else if (modified_send.ToLower().IndexOf("long(par10)") > -1)
                    {
                        Par10Type = ParameterType.Long;
                    }
                    else
                    {
                        Par10Type = ParameterType.String;
                    }

                    // Removes the type words but keeps the (ParN) placeholders in the byte values.
                    // They match the names "(ParN)" that GenerateParameter gives the parameters.
                    // Only the lowercase and capitalized spellings are removed.
                    modified_send = modified_send.Replace("#decimal", ""); modified_send = modified_send.Replace("#Decimal", ""); modified_send = modified_send.Replace("#byte", ""); modified_send = modified_send.Replace("#Byte", "");
                    modified_send = modified_send.Replace("#data", ""); modified_send = modified_send.Replace("#Data", ""); modified_send = modified_send.Replace("#word", ""); modified_send = modified_send.Replace("#Word", ""); modified_send = modified_send.Replace("#long", ""); modified_send = modified_send.Replace("#Long", "");
                    #endregion

                    // The remaining text, placeholders included, is stored as Ansi bytes.
                    insert.Values = new List<byte>(Ansi.GetBytes(modified_send));

                    // A parameter is added for every non-empty ParN, whether or not its
                    // placeholder appears in the text. Numbers follow the ParN key, so after a gap
                    // the list position and the parameter number differ.
                    if (function.Par1 != null && function.Par1 != "")
                    {
                        insert.Parameters.Add(GenerateParameter(function.Par1, 1, Par1Type));
                    }
                    if (function.Par2 != null && function.Par2 != "")
                    {
                        insert.Parameters.Add(GenerateParameter(function.Par2, 2, Par2Type));
                    }
                    if (function.Par3 != null && function.Par3 != "")
                    {
                        insert.Parameters.Add(GenerateParameter(function.Par3, 3, Par3Type));
                    }
                    if (function.Par4 != null && function.Par4 != "")
                    {
                        insert.Parameters.Add(GenerateParameter(function.Par4, 4, Par4Type));
                    }
                    if (function.Par5 != null && function.Par5 != "")
                    {
                        insert.Parameters.Add(GenerateParameter(function.Par5, 5, Par5Type));
                    }
                    if (function.Par6 != null && function.Par6 != "")
                    {
                        insert.Parameters.Add(GenerateParameter(function.Par6, 6, Par6Type));
                    }
                    if (function.Par7 != null && function.Par7 != "")
                    {
                        insert.Parameters.Add(GenerateParameter(function.Par7, 7, Par7Type));
                    }
                    if (function.Par8 != null && function.Par8 != "")
                    {
                        insert.Parameters.Add(GenerateParameter(function.Par8, 8, Par8Type));
                    }
                    if (function.Par9 != null && function.Par9 != "")
                    {
                        insert.Parameters.Add(GenerateParameter(function.Par9, 9, Par9Type));
                    }
                    if (function.Par10 != null && function.Par10 != "")
                    {
                        insert.Parameters.Add(GenerateParameter(function.Par10, 10, Par10Type));
                    }
                }
            }
        }

        /// <summary>
        /// Builds a parameter named "(ParN)" from the description text of a ParN or RetN entry. For
        /// DATA and NUMBER descriptions it also reads a range and a display name. The value -255 is
        /// kept for length and max when no range is parsed.
        /// </summary>
        private IxvaraCommandParameter GenerateParameter(string par, int n, ParameterType type)
        {            
            int len = -255;
            int max = -255;
            object def = 0;
            string name = par;
            // Only descriptions containing DATA, NUMBER or VALUE, in any letter case, are parsed
            // further. Others keep the whole text as the name, a default of 0 and the type passed
            // in.
            if (par.ToUpper().IndexOf("DATA") > -1 || par.ToUpper().IndexOf("NUMBER") > -1 || par.ToUpper().IndexOf("VALUE") > -1)
            {
                // A description needs either "(a,b)" with the comma inside the parentheses, or a
                // plain comma together with DATA. Descriptions that contain only VALUE pass this
                // test but change nothing below.
                if ((par.IndexOf("(") > -1 && par.IndexOf(",") > par.IndexOf("(") && par.IndexOf(")") > par.IndexOf(",")) || (par.IndexOf(",") > -1 && par.ToUpper().IndexOf("DATA") > -1))
                {
                    // A DATA entry is always a String with an empty default, whatever marker type
                    // was passed in.
                    if (par.ToUpper().IndexOf("DATA") > -1)
                    {
                        type = ParameterType.String;
                        len = -255; max = -255; def = "";
                        try
                        {
                            if (par.IndexOf("(") > -1 && par.IndexOf(",") > par.IndexOf("(") && par.IndexOf(")") > par.IndexOf(","))
                            {
                                // Takes the text after the first comma that follows ")".
                                // "Data(1,5),Label" gives "Label". With no such comma, IndexOf
                                // returns -1, so Substring(0) keeps the whole text.
                                name = par.Substring(name.IndexOf(",", par.IndexOf(")")) + 1);
                            }
                            else
                            {
                                // Without parentheses the name is the text after the first comma,
                                // so "Data,Label" gives "Label".
                                name = par.Substring(name.IndexOf(",") + 1);
                            }
                        }
                        catch (Exception) { name = par; }
                    }
                    else if (par.ToUpper().IndexOf("NUMBER") > -1)
                    {
                        try
                        {
                            // Reads the range from the text before ")". For
                            // "Number(0,100),Volume", the text up to index 12 is "Number(0,100",
                            // which gives "0,100". That makes len 0 and max 100, and the name
                            // becomes "Volume".
                            string minmax = par.Substring(0, par.IndexOf(")")).Replace("number(", "").Replace("Number(", "").Replace(")", "");
                            string[] mm = minmax.Split(',');
                            len = int.Parse(mm[0].Trim());
                            max = int.Parse(mm[1].Trim());
                            // The default value is the lower bound, 0 in the example above.
                            def = len;
                            try
                            {
                                if (par.IndexOf("(") > -1 && par.IndexOf(",") > par.IndexOf("(") && par.IndexOf(")") > par.IndexOf(","))
                                {
                                    name = par.Substring(name.IndexOf(",", par.IndexOf(")")) + 1);
                                }
                                else
                                {
                                    name = par.Substring(name.IndexOf(",") + 1);
                                }
                            }
                            catch { name = par; }
                        }
                        catch
                        {
                            // Bounds that are not numeric, or an all-caps "NUMBER(" that the
                            // Replace does not remove, cause a parse error. The parameter then
                            // falls back to the whole text as its name and keeps the passed-in
                            // type.
                            len = -255; max = -255;
                            name = par;
                            def = 0;
                        }
                    }
                }
            }
            // Only the resulting name is trimmed, so the spaces in "Number(0,100), Volume"
            // disappear.
            if (name != null && name.Length > 0)
            {
                name = name.Trim();
            }
            // The final 0 is passed unchanged for every parameter. The placeholder name uses the
            // number n, so (Par1) and (Par2) match the text left in the command bytes.
            return new IxvaraCommandParameter("(Par" + n + ")", name, def, type, len, max, 0);
        }

        /// <summary>
        /// Writes the driver in the same section and key layout that LoadFromFile reads. The whole
        /// text is built in memory first, then the target file is overwritten in the Ansi code
        /// page.
        /// </summary>
        public void Save(string driverFilename)
        {
            List<string> file = new List<string>();
            file.Add("[Driver]");
            file.Add("Name=" + Name);
            file.Add("Version=" + Version);
            file.Add("Date=" + Date);
            file.Add("Author=" + Author);
            file.Add("Comment=" + Comment);
            // Only one set of connection keys is written. Network drivers lose their serial
            // settings on save, and serial drivers lose their network settings.
            if (Network == "1")
            {
                file.Add("Network=1");
                if(NetworkProtocol=="UDP")
                {
                    file.Add("NetworkUDP=1");
                }
                else
                {
                    file.Add("NetworkUDP=0");
                }
                file.Add("NetworkIP=" + NetworkIP);
                file.Add("NetworkPort=" + NetworkPort);
                file.Add("ReconnectInterval=" + ReconnectInterval);
            }
            else
            {
                file.Add("Network=0");
                file.Add("Baudrate=" + Baudrate);
                file.Add("Databits=" + Databits);
                file.Add("Stopbits=" + Stopbits);
                file.Add("Parity=" + Parity);
            }
            // Blank lines separate the sections. The parser skips them, and they make the file
            // easier to read.
            file.Add("");
            string first_line ="";
            foreach (SCSerialDriverFunction func in Functions)
            {
                first_line = "";
                // The header uses the same "Group:Name" form that ReadHeader splits apart again
                // when the file is loaded.
                if (func.GroupName.Trim() != "")
                {
                    first_line = "[" + func.GroupName + ":" + func.Name + "]";
                }
                else
                {
                    first_line = "[" + func.Name + "]";
                }
                file.Add(first_line);
                
                if(func.ShortName.Trim()!="")
                {
                    file.Add("ShortName=" + func.ShortName);
                }
                // Icon, ID and SubID are always written. Empty text keys are left out, and loading
                // them back leaves the same empty values.
                file.Add("Icon=" + func.Icon.ToString());
                if(func.Info.Trim() != "")
                {
                    file.Add("Info=" + func.Info);
                }
                file.Add("ID=" + func.ID);
                file.Add("SubID=" + func.SubID);
                // Each ParN, Send and acknowledgement line is written only when its text is not
                // blank, with the key spelling the parser matches case-insensitively.
                if(func.Par1.Trim() !="")
                {
                    file.Add("Par1=" + func.Par1);
                }
                if (func.Par2.Trim() != "")
                {
                    file.Add("Par2=" + func.Par2);
                }
                if (func.Par3.Trim() != "")
                {
                    file.Add("Par3=" + func.Par3);
                }
                if (func.Par4.Trim() != "")
                {
                    file.Add("Par4=" + func.Par4);
                }
                if (func.Par5.Trim() != "")
                {
                    file.Add("Par5=" + func.Par5);
                }
                if (func.Par6.Trim() != "")
                {
                    file.Add("Par6=" + func.Par6);
                }
                if (func.Par7.Trim() != "")
                {
                    file.Add("Par7=" + func.Par7);
                }
                if (func.Par8.Trim() != "")
                {
                    file.Add("Par8=" + func.Par8);
                }
                if (func.Par9.Trim() != "")
                {
                    file.Add("Par9=" + func.Par9);
                }
                if (func.Par10.Trim() != "")
                {
                    file.Add("Par10=" + func.Par10);
                }
                if(func.Send.Trim() !="")
                {
                    file.Add("Send=" + func.Send);
                }                
                if(func.ReceiveAck.Trim()!="")
                {
                    file.Add("ReceiveAck=" + func.ReceiveAck);
                }
                // Timeouts and Retries are written only when above 0. The loader turns a missing
                // key into the default value, so 0 round-trips without a line.
                if(func.ReceiveTimeout>0)
                {
                    file.Add("ReceiveTimeout=" + func.ReceiveTimeout.ToString());
                }
                if(func.ExecuteAck.Trim()!="")
                {
                    file.Add("ExecuteAck=" + func.ExecuteAck);
                }
                if (func.ExecuteTimeout>0)
                {
                    file.Add("ExecuteTimeout=" + func.ExecuteTimeout.ToString());
                }
                if(func.Retries>0)
                {
                    file.Add("Retries=" + func.Retries.ToString());
                }
                if(func.Ret1.Trim() !="")
                {
                    file.Add("Ret1=" + func.Ret1);
                }
                if (func.Ret2.Trim() != "")
                {
                    file.Add("Ret2=" + func.Ret2);
                }
                if (func.Ret3.Trim() != "")
                {
                    file.Add("Ret3=" + func.Ret3);
                }
                if (func.Ret4.Trim() != "")
                {
                    file.Add("Ret4=" + func.Ret4);
                }
                if (func.Ret5.Trim() != "")
                {
                    file.Add("Ret5=" + func.Ret5);
                }
                if (func.Ret6.Trim() != "")
                {
                    file.Add("Ret6=" + func.Ret6);
                }
                if (func.Ret7.Trim() != "")
                {
                    file.Add("Ret7=" + func.Ret7);
                }
                if (func.Ret8.Trim() != "")
                {
                    file.Add("Ret8=" + func.Ret8);
                }
                if (func.Ret9.Trim() != "")
                {
                    file.Add("Ret9=" + func.Ret9);
                }
                if (func.Ret10.Trim() != "")
                {
                    file.Add("Ret10=" + func.Ret10);
                }
                // The trailing blank line separates this function from the next section.
                file.Add("");
            }
            StreamWriter sw = null;
            try
            {
                // Passing false overwrites any existing file instead of appending to it.
                sw = new StreamWriter(driverFilename, false, Ansi);
                foreach (string s in file)
                {
                    sw.WriteLine(s);
                }
                sw.Close();
            }
            catch
            {
                if(sw!=null)
                {
                    sw.Close();
                }
                // The caller shows the error; the driver was not saved.
                throw;
            }
        }
    }
}
