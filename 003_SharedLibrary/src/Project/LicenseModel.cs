using System;

namespace SharedLibrary.Code
{
    /// <summary>
    /// A licence tier of a player or mobile device: its name and its limits. A value of -1 in a
    /// limit stands for no limit.
    /// </summary>
    public abstract class LicenseModel
    {
        public string Name;
        public int MaxConnections;
        public int MaxPages;

        protected LicenseModel()
        {
        }

        /// <summary>
        /// The unlock code of this tier for a device ID. The key algorithm is not part of this
        /// code, so no code is accepted: the call throws, and every caller treats that as "no
        /// licence".
        /// </summary>
        public virtual long Key(string deviceID)
        {
            throw new NotSupportedException("Unlock codes cannot be checked: the key algorithm is not available.");
        }
    }

    #region License Models
    public class LicenseModelLite : LicenseModel
    {
        public LicenseModelLite()
        {
            Name = "Lite";
        }
    }

    public class LicenseModelAdvanced : LicenseModel
    {
        public LicenseModelAdvanced()
        {
            Name = "Advanced";
            MaxConnections = 5;
            MaxPages = 10;
        }
    }

    public class LicenseModelPro : LicenseModel
    {
        public LicenseModelPro()
        {
            Name = "Pro";
            MaxConnections = 10;
            MaxPages = 20;
        }
    }

    public class LicenseModelPremium : LicenseModel
    {
        public LicenseModelPremium()
        {
            Name = "Premium";
            MaxConnections = -1;
            MaxPages = -1;
        }
    }

    public class LicenseModelLiteDS : LicenseModel
    {
        public LicenseModelLiteDS()
        {
            Name = "Lite DS";
            MaxConnections = 3;
            MaxPages = 5;
        }
    }

    public class LicenseModelJukebox : LicenseModel
    {
        public LicenseModelJukebox()
        {
            Name = "Jukebox Standard";
        }
    }

    // The mobile tiers' limits (connections, controls, profiles) are applied by the iPhone
    // export according to these names.
    public class LicenseModelMobileBasic : LicenseModel
    {
        public LicenseModelMobileBasic()
        {
            Name = "Mobile Basic";
        }
    }

    public class LicenseModelMobileStandard : LicenseModel
    {
        public LicenseModelMobileStandard()
        {
            Name = "Mobile Standard";
        }
    }

    public class LicenseModelMobileExtended : LicenseModel
    {
        public LicenseModelMobileExtended()
        {
            Name = "Mobile Extended";
        }
    }

    public class LicenseModelMobileUnlimited : LicenseModel
    {
        public LicenseModelMobileUnlimited()
        {
            Name = "Mobile Unlimited";
        }
    }
    #endregion
}
