using System;

namespace ABB.i_bus.eibN146
{
	/// <summary>
	/// A CONNECT_RES structure implementation which 
	/// provide methods for converting connect response bytes contany the structure.
	/// </summary>
	public class Connect_Response 
	{
		private Int16 channelid;
		private byte status;
		private HPAI dataendpoint;
		private CRI_CRD crd;
	
		
		/// <summary>
		///  Construction of connect response structure from bytes
		/// </summary>
		/// <param name="_Data">The connect response bytes</param>
		public Connect_Response(byte[] _Data)
		{
			// Channel id and status need at least two bytes.
			if (_Data == null || _Data.Length < 0x02)
			{
				throw new Exception("Connect response too short");
			}
			channelid = _Data[0];
			status = _Data[1];
			// Endpoint and CRD are parsed only on status 0. Otherwise getDataEndPoint and
			// getCRICRD return null.
			if(status == 0x00) 
			{
				if (_Data.Length < 0x0A)
				{
					throw new Exception("Connect response too short");
				}
				// Bytes 2 to 9 hold the data endpoint HPAI.
				byte[] temp = new byte[8];
				for(int i = 0x02; i < 0x0A; ++i)
				{
					temp[i-2] = _Data[i];
				}
				dataendpoint = new HPAI(temp);
				// The CRD is taken from bytes 10 to 13. Bytes past the end of _Data stay zero in
				// temp.
				temp = new byte[4];
				for(int i = 0x0A; i < _Data.Length && i < 0x0A + temp.Length; ++i)
				{
					temp[i-0x0A] = _Data[i];
				}
				crd = new CRI_CRD(temp);
			}
		}

		/// <summary>
		/// Return status as string
		/// </summary>
		/// <return>status as string</return>
		public String getStatusString() 
		{
			// Codes not listed here map to "unknown status".
			switch(status) 
			{
				case 0x22 : return "Connectiontype not supported";
				case 0x23 : return "Connection option not supported";
				case 0x24 : return "No more Connections supported";
				case 0x00 : return "Everything ok..... go on";
				default: return "unknown status";
			}
		}

		/// <summary>
		/// Return status as int
		/// </summary>
		/// <return>status as int</return>
		public short getStatus() 
		{
			// The status byte widens to short unchanged.
			return this.status;
		}

		/// <summary>
		/// Return channelid as int
		/// </summary>
		/// <return>channelid as int</return>
		public short getChannelID()
		{
			return this.channelid;
		}
		/// <summary>
		///  Return CRI_CRD byte structure as CRI_CRD
		/// </summary>
		/// <return>crd structrure as CRI_CRD</return>
		public CRI_CRD getCRICRD() 
		{
			return this.crd;
		}
		/// <summary>
		///  Return HPAI structure
		/// </summary>
		/// <return>data endpoint as HPAI</return>
		public HPAI getDataEndPoint() 
		{
			return this.dataendpoint;
		}
	}
}
