using System;
using System.IO;

namespace ABB.i_bus.eibN146
{
	/// <summary>
	/// A CONNECT_REQ structure implementation which 
	/// provide methods for converting connect request structure to byte array.
	/// </summary>
	public class Connect_Request
	{
		private HPAI endpoint;
		private CRI_CRD cri;

		/// <summary>
		///  Construction of connect request structure
		/// </summary>
		/// <param name="_Connectiontypecode">The Connection code (e.g.: Tunneling)</param>
		/// <param name="_Options">The connection options for tunneling (at the moment none supported)</param>
		public Connect_Request(short _Connectiontypecode, short[] _Options, int _LocalPort)
		{
			// One HPAI serves as both the control and the data endpoint, built from the local
			// port.
			endpoint = new HPAI(_LocalPort);
			cri = new CRI_CRD(_Connectiontypecode , _Options );
		}	

		/// <summary>
		/// Get connect request structure as byte array
		/// </summary>
		/// <return> a connect request structure as byte array</return>
		public byte[] toByteArray() 
		{
			MemoryStream MemStream = new MemoryStream();
			// The length covers the 6-byte header, two HPAIs and the CRI. With an 8-byte HPAI and
			// a 4-byte CRI this is 6 + 16 + 4 = 26.
			EIBnetIPPacket packet = new EIBnetIPPacket(EIBConnection.CONNECT_REQUEST , 
				0x06 + (endpoint.getStructLength() * 0x02) + cri.getStructLength());
			try 
			{
				MemStream.Write(packet.toByteArray() , 0 , packet.toByteArray().Length);
				// Written twice, as control then data endpoint. The doubling in the length above
				// must match these two writes.
				MemStream.Write(endpoint.toByteArray(),0 , endpoint.toByteArray().Length);
				MemStream.Write(endpoint.toByteArray(),0 , endpoint.toByteArray().Length);
				MemStream.Write(cri.toByteArray() , 0 , cri.toByteArray().Length);
			}
			catch(Exception ex1) 
			{ 
				throw new Exception(ex1.Message);
			}

			byte[] connect = new byte[MemStream.Length];
			byte[] temp = MemStream.ToArray();
			Array.Copy(temp,connect,connect.Length);
			return connect;
		}
	}
}
