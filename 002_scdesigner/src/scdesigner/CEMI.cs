namespace ABB.i_bus.eibN146
{
	/// <summary>
	/// Generic CEMI Interface define all necessary commom
	/// methods of implemented CEMIs.
	/// </summary>
	public abstract class CEMI
	{
		/// <summary>
		/// Base for frame types. toByteArray gives the frame bytes and getStructLength reports the
		/// frame's length.
		/// </summary>
		public abstract byte[] toByteArray();
		public abstract byte[] getData();
		public abstract int getStructLength();
		public abstract short getMessageCode();
	}

	public abstract class CEMIConnectionTypeInfoContainer
	{
		public abstract short getConnectionTypeCode();
		public abstract short[] getConnectionOptions();
		public abstract short getRequest();
		public abstract short getAck();
	}

}
