/*
 * License models are plain settings holders. The base class carries a name, connection and page
 * limits, and excluded device types, and each subclass fills these in its constructor. Lite and
 * Jukebox leave both limits at 0, Lite also leaves Name null, and Premium stores -1 in both. Key
 * returns 0 in the base, and none of the models here overrides it.
 */
namespace scdesigner
{
    public abstract class SCLicenseModel
    {
        /// <summary>
        /// Empty by default; no model here puts any type in it.
        /// </summary>
        public DeviceProtocolType[] ExludedDeviceTypes = new DeviceProtocolType[0];
        public string Name;

        public int MaxConnections;

        public int MaxPages;
        protected SCLicenseModel()
        {
        }

        /// <summary>
        /// Counts the bytes equal to needle; a needle outside 0 to 255 can never match, so the
        /// result is then 0, as it is for an empty array.
        /// </summary>
        protected int CountOccurrence(byte[] src, int needle)
        {
            int count = 0;
            for (int i = 0; i < src.Length; i++)
                if (src[i] == needle)
                    count++;
            return count;
        }

        protected int Sum(byte[] src)
        {
            int counter = 0;
            for (int i = 0; i < src.Length; i++)
                counter += src[0];

            return counter;
        }

        /// <summary>
        /// Base result 0 for any DeviceID; a subclass must override to give another key.
        /// </summary>
        public virtual long Key(string DeviceID)
        {
            return 0L;
        }
    }

	#region License Models
    /// <summary>
    /// Sets nothing, so Name stays null and both limits stay 0.
    /// </summary>
    public class SCLicenseModelLite: SCLicenseModel
    {
        public SCLicenseModelLite()
        {
        }
    }
    public class SCLicenseModelAdvanced: SCLicenseModel
    {
        public SCLicenseModelAdvanced()
        {
            this.Name = "Advanced";
            MaxConnections = 5;
            MaxPages = 10;
        }
    }
    public class SCLicenseModelPro: SCLicenseModel
    {
        public SCLicenseModelPro()
        {
            this.Name = "Pro";
            MaxConnections = 10;
            MaxPages = 20;
        }   
    }
    public class SCLicenseModelPremium: SCLicenseModel
    {
        public SCLicenseModelPremium()
        {
            this.Name = "Premium";
            // Premium stores -1 in both limits, unlike the positive counts of the other models.
            MaxConnections = -1;
            MaxPages = -1;
        }
    }

    public class SCLicenseModelLiteDS : SCLicenseModel
    {
        public SCLicenseModelLiteDS()
        {
            Name = "Lite DS";       
            MaxConnections = 3;
            MaxPages = 5;
            // Assigns the same empty array the field already starts with.
            ExludedDeviceTypes = new DeviceProtocolType[0];
        }   
    }

	public class SCLicenseModelJukebox : SCLicenseModel
	{
		/// <summary>
		/// Only the name is set; MaxConnections and MaxPages stay 0.
		/// </summary>
		public SCLicenseModelJukebox()
		{
			Name = "Jukebox Standard";
		}
	}
	#endregion
}
