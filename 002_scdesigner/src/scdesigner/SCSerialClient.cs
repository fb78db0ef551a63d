using System;
using System.IO.Ports;
using System.Threading;
using System.Text;

namespace scdesigner
{
	/// <summary>
	/// A device on a serial port. The SC Remote keypad gets its own protocol; every other serial
	/// device passes its bytes through the raw protocol.
	/// </summary>
	public class SCSerialClient : SCDeviceConnection
	{
		public SerialPort Client;

		public SCSerialClient(SCDeviceConnectionController Controller, DeviceProtocolType DeviceProtocolType, string PortName, int BaudRate, Parity Parity, int DataBits, StopBits StopBits)
		{
			this.Controller = Controller;
			// IP holds the port name for this connection.
			this.IP = PortName;
			Client = new SerialPort(PortName, BaudRate, Parity, DataBits, StopBits);
			switch (DeviceProtocolType)
			{
				case DeviceProtocolType.SCRemote:
					DeviceProtocol = new SCDeviceProtocolSCRemote();
					break;
				default:
					DeviceProtocol = new SCDeviceProtocolRaw();
					break;
			}
			// The protocol is linked back to this connection before Main calls Initialize.
			DeviceProtocol.Connection = this;
		}

		public override void Main()
		{
			try
			{
				Client.Open();
				DeviceProtocol.Initialize();
				// Connected is set only after the port opens and the protocol initializes. Receive
				// then blocks this thread until the port closes.
				Connected = true;
				Receive();
			}
			catch (ThreadAbortException)
			{
				// An aborted thread closes the port without reporting. Other failures store their
				// message and raise Error.
				Close();
			}
			catch (Exception e)
			{
				ErrorMessage = e.Message;
				Error();
			}
		}

		private void Receive()
		{
			while (Client.IsOpen)
			{
				int available = Client.BytesToRead;
				if (available > 0)
				{
					byte[] received = new byte[available];
					int count = Client.Read(received, 0, available);
					// Read may return fewer bytes than BytesToRead reported. Trimming means the
					// protocol and logger see only bytes actually read.
					if (count < available)
					{
						Array.Resize(ref received, count);
					}
					DeviceProtocol.ProcessInput(received);
					try
					{
						if (Controller.Logger != null)
						{
							Controller.Logger.BeginInvoke(Controller.Logger.ReceivedDelegate, new object[] { received });
						}
					}
					catch (Exception)
					{
						// A logger that can't be invoked is dropped, so later reads stop trying
						// it.
						Controller.Logger = null;
					}
					// Only chunks under 1000 bytes update LastReceivedString, and non-ASCII bytes
					// decode as '?'.
					if (received.Length < 1000)
					{
						Controller.LastReceivedString = Encoding.ASCII.GetString(received, 0, received.Length);
					}
				}
				else
				{
					// The loop polls every 10 ms while nothing is waiting.
					Thread.Sleep(10);
				}
			}
		}

		public override void Close()
		{
			try
			{
				if (Client != null && Client.IsOpen)
				{
					Connected = false;
					Client.Close();
					DeviceProtocol.Shutdown();
				}
			}
			catch (Exception) { }
		}

		public override void Send(byte[] byteData, bool wrapProtocol)
		{
			try
			{
				if (Client != null && Client.IsOpen)
				{
					// With wrapProtocol false the bytes go out exactly as given.
					if (wrapProtocol) byteData = DeviceProtocol.ProcessOutput(byteData);
					Client.Write(byteData, 0, byteData.Length);
					try
					{
						if (Controller.Logger != null)
						{
							Controller.Logger.BeginInvoke(Controller.Logger.SentDelegate, new object[] { byteData });
						}
					}
					catch (Exception)
					{
						Controller.Logger = null;
					}
				}
				else
				{
					// A closed port marks the connection as disconnected without raising Error.
					Connected = false;
				}
			}
			catch (Exception)
			{
				Error();
			}
		}
	}
}
