/*
 * Represents one protocol frame: a three-digit type and '#'-separated fields between "[MSG(" and
 * "MSG]". One constructor parses received text, and GetBytes builds the ASCII frame.
 */
using System;

namespace scdesigner
{
	/// <summary>
	/// Summary description for SCNetworkMessage.
	/// </summary>
	public class SCNetworkMessage
	{
		public string[] Body;
		public NetworkMessageFlag Type;

		private string ret_s;

		public SCNetworkMessage(string line)
		{
			if(line.StartsWith("[MSG(") && line.EndsWith("MSG]"))
			{
				try
				{
					// Example: "[MSG(001)a#bMSG]" gives type 1 and fields "a" and "b". An empty
					// body yields one empty field, and an unparsable type gives Type 0 with Body
					// null.
					Type = (NetworkMessageFlag)(int.Parse(line.Substring(5, 3)));
					Body = line.Substring(9, line.Length-13).Split('#');
				}
				catch(Exception)
				{
					Type = 0;
					Body = null;
				}
			}
		}

		public SCNetworkMessage(string[] Body, NetworkMessageFlag Type)
		{
			this.Body = Body;
			this.Type = Type;
		}

		public byte[] GetBytes()
		{
			// "000" pads the type to the three digits the parser reads.
			ret_s = "[MSG(" + ((int)Type).ToString("000") + ")";
			for(int c=0; c<Body.Length; c++)
			{
				ret_s = ret_s + Body[c] + "#";
			}
			if(Body.Length > 0)
			{
				ret_s = ret_s.Substring(0, ret_s.Length-1);
			}

			ret_s = ret_s + "MSG]";

			return System.Text.Encoding.ASCII.GetBytes(ret_s);
		}
	}
}
