using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Drawing;

namespace SharedLibrary.Devices
{
	/// <summary>
	/// Base for devices that fetch web resources. Proxy and Port name the HTTP proxy (no proxy
	/// when Proxy is empty); Username and Password are sent only when AuthentificationRequired is
	/// set.
	/// </summary>
	[Serializable]
	public abstract class IxvaraWebDevice : IxvaraDevice, ISerializable
	{
		#region variables

		private int port;

		private string proxy = "";

		private string username = "";

		private string password = "";

		private bool authentificationRequired;

		#endregion

		#region constructors

		/// <summary>
		/// Empty name, no icon and image index 0.
		/// </summary>
		public IxvaraWebDevice() :
			this("", null, 0) { }

		public IxvaraWebDevice(string name, Image icon, int imageIndex) :
			base(name, icon, imageIndex)
		{
		}

		/// <summary>
		/// Each entry is read on its own, so data written without one of these entries still loads
		/// and that field keeps its default.
		/// </summary>
		protected IxvaraWebDevice(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
			try
			{
				port = info.GetInt32("Port");
			}
			catch
			{
				port = 0;
			}
			try
			{
				proxy = info.GetString("Proxy");
			}
			catch
			{
				proxy = "";
			}
			try
			{
				username = info.GetString("Username");
			}
			catch
			{
				username = "";
			}
			try
			{
				password = info.GetString("Password");
			}
			catch
			{
				password = "";
			}
			try
			{
				authentificationRequired = info.GetBoolean("AuthentificationRequired");
			}
			catch
			{
				authentificationRequired = false;
			}
		}

		/// <summary>
		/// The keys here must match the ones the deserialization constructor reads; a renamed key
		/// loads as its default.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
			info.AddValue("Port", port);
			info.AddValue("Proxy", proxy);
			info.AddValue("Username", username);
			info.AddValue("Password", password);
			info.AddValue("AuthentificationRequired", authentificationRequired);
		}

		#endregion

		#region public properties

		public int Port
		{
			get { return port; }
			set { port = value; }
		}

		public string Proxy
		{
			get { return proxy; }
			set { proxy = value; }
		}

		public string Username
		{
			get { return username; }
			set { username = value; }
		}

		public string Password
		{
			get { return password; }
			set { password = value; }
		}

		/// <summary>
		/// When false, Username and Password are kept but not sent.
		/// </summary>
		public bool AuthentificationRequired
		{
			get { return authentificationRequired; }
			set { authentificationRequired = value; }
		}

		#endregion
	}
}
