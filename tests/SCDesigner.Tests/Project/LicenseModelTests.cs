using System;
using SharedLibrary.Code;
using Xunit;

namespace SCDesigner.Tests.Project
{
    public class LicenseModelTests
    {
        // The check the callers make: an unlock code unlocks a model when it equals the model's
        // Key for the device ID; any exception counts as no licence.
        static bool Unlocks(LicenseModel model, string deviceID, string unlockCode)
        {
            try { return long.Parse(unlockCode) == model.Key(deviceID); }
            catch (Exception) { return false; }
        }

        [Fact]
        public void NoUnlockCodeUnlocksAnyModel()
        {
            LicenseModel[] models =
            {
                new LicenseModelLite(), new LicenseModelAdvanced(), new LicenseModelPro(), new LicenseModelPremium(),
                new LicenseModelLiteDS(), new LicenseModelJukebox(), new LicenseModelMobileBasic(),
                new LicenseModelMobileStandard(), new LicenseModelMobileExtended(), new LicenseModelMobileUnlimited()
            };
            string[] codes = { "0", "1", "-1", "123456789", long.MaxValue.ToString(), long.MinValue.ToString() };
            foreach (LicenseModel model in models)
            {
                Assert.False(string.IsNullOrEmpty(model.Name));
                foreach (string deviceID in new[] { "", "0", "A1B2C3" })
                    foreach (string code in codes)
                        Assert.False(Unlocks(model, deviceID, code), model.Name + " " + deviceID + " " + code);
            }
        }
    }
}
