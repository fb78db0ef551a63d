using System;
using System.Runtime.Serialization;
using System.Text;
using SharedLibrary.Helper;

namespace scdesigner
{
	/// <summary>
	/// A serial device driver: named functions whose Send text gives the bytes of an event. In
	/// Send, quoted parts are text, 0x.., $.., h.. and ..h parts are hex bytes, and (Par1) to
	/// (Par10) are the places of the function's parameters.
	/// </summary>
	[Serializable]
	public class SCSerialDriver : ISerializable
	{
		public string Name = "";
		public SCSerialDriverFunction[] Functions = new SCSerialDriverFunction[0];

		public SCSerialDriver()
		{
		}

		public SCSerialDriver(SerializationInfo info, StreamingContext ctxt)
		{
			this.Name = (string)info.GetValue("Name", typeof(string));
			this.Functions = (SCSerialDriverFunction[])info.GetValue("Functions", typeof(SCSerialDriverFunction[]));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			info.AddValue("Name", this.Name);
			info.AddValue("Functions", this.Functions);
		}

		public SCEvent[] GenerateEvents()
		{
			SCEvent[] result = new SCEvent[0];
			foreach (SCSerialDriverFunction function in Functions)
			{
				string name = (function.GroupName != null && function.GroupName != "") ? function.GroupName + ":" + function.Name : function.Name;
				string send = ParseSend(function.Send == null ? "" : function.Send);
				SCParameter[] parameters = new SCParameter[0];
				string[] pars = new string[] { function.Par1, function.Par2, function.Par3, function.Par4, function.Par5, function.Par6, function.Par7, function.Par8, function.Par9, function.Par10 };
				for (int i = 0; i < pars.Length; i++)
				{
					if (pars[i] != null && pars[i].Trim() != "")
					{
						parameters = parameters.add(new SCParameter("(Par" + (i + 1) + ")", pars[i].Trim(), "", ParameterType.String));
					}
				}
				SCEvent evt = new SCEvent(name, function.Info, Encoding.Default.GetBytes(send), 0, parameters, EventType.Send);
				evt.DriverIcon = function.Icon;
				result = result.add(evt);
			}
			return result;
		}

		private static string ParseSend(string send)
		{
			StringBuilder result = new StringBuilder();
			int l;
			int pos = 0;
			while (pos < send.Length)
			{
				if (send[pos] == '"')
				{
					int end = send.IndexOf('"', pos + 1);
					if (end < 0) end = send.Length;
					result.Append(send.Substring(pos + 1, end - pos - 1));
					pos = end + 1;
					continue;
				}
				int next = send.IndexOfAny(new char[] { ' ', '"' }, pos);
				if (next < 0) next = send.Length;
				string part = send.Substring(pos, next - pos).Trim();
				if (part.StartsWith("0x"))
					result.Append(Encoding.Default.GetString(HexEncoding.GetBytes(part.Substring(2), out l)));
				else if (part.StartsWith("$"))
					result.Append(Encoding.Default.GetString(HexEncoding.GetBytes(part.Substring(1), out l)));
				else if (part.Length > 1 && (part.StartsWith("h") || part.StartsWith("H") || part.EndsWith("h") || part.EndsWith("H")))
					result.Append(Encoding.Default.GetString(HexEncoding.GetBytes(part.Replace("h", "").Replace("H", ""), out l)));
				else
					result.Append(part);
				pos = next == send.Length ? next : (send[next] == ' ' ? next + 1 : next);
			}
			return result.ToString();
		}
	}
}
