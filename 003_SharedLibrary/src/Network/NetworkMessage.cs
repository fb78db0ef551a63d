using System;
using System.Collections.Generic;
using System.Text;

namespace SharedLibrary.Network
{
    /// <summary>
    /// A message between designer and players: "[MSG(type)field#field#...MSG]" in UTF-8,
    /// e.g. "[MSG(404)project.tcpMSG]".
    /// </summary>
    public class NetworkMessage
    {
        public List<string> Body;
        public NetworkMessageFlag Type;

        /// <summary>
        /// Parses a received message. Text that is not a message, or whose type is not a number,
        /// gives type 0 and an empty body.
        /// </summary>
        public NetworkMessage(string line)
        {
            Body = new List<string>();
            if (line != null && line.StartsWith("[MSG(") && line.EndsWith("MSG]"))
            {
                try
                {
                    int typeEnd = line.IndexOf(')', 5);
                    Type = (NetworkMessageFlag)int.Parse(line.Substring(5, typeEnd - 5));
                    string body = line.Substring(typeEnd + 1, line.Length - 4 - typeEnd - 1);
                    // An empty body is an empty field list.
                    if (body.Length > 0)
                    {
                        Body.AddRange(body.Split('#'));
                    }
                }
                catch (Exception)
                {
                    Type = 0;
                    Body = new List<string>();
                }
            }
        }

        public NetworkMessage(List<string> body, NetworkMessageFlag type)
        {
            this.Body = body;
            this.Type = type;
        }

        public byte[] GetBytes()
        {
            return Encoding.UTF8.GetBytes("[MSG(" + (int)Type + ")" + string.Join("#", Body.ToArray()) + "MSG]");
        }
    }
}
