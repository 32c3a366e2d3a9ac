// Stand-in for the licence server that validates the program's licence keys (ILicensingService,
// which nothing in ConX implements), a server that can't be had here (see README, "Stand-ins").
// It refuses every key: validation ends in LicenseStatus.Invalid with a description, and no key
// is ever stored as a licence.
using RenlaVik.ConX.Model.Licensing;

namespace LicenseServerStandIn
{
    public sealed class LicensingService : ILicensingService
    {
        private volatile IValidationInfo _validationInfo = new Refusal(null);

        /// <summary>The result of the last validation; before any, the refusal of no key.</summary>
        public IValidationInfo ValidationInfo
        {
            get { return _validationInfo; }
        }

        public IValidationInfo Validate(string key)
        {
            var result = new Refusal(key);
            _validationInfo = result;
            return result;
        }

        /// <summary>Only a valid key is kept, so nothing is.</summary>
        public void StoreLicense(string license)
        {
            Validate(license);
        }

        public void RemoveLicense()
        {
            _validationInfo = new Refusal(null);
        }

        public void Dispose()
        {
        }

        private sealed class Refusal : IValidationInfo
        {
            public Refusal(string key)
            {
                Key = key;
                Description = string.IsNullOrEmpty(key)
                    ? "No licence key has been entered."
                    : "The licence key was refused: no licence server can validate it.";
            }

            public string Key { get; private set; }
            public string Description { get; private set; }
            public LicenseStatus Status { get { return LicenseStatus.Invalid; } }
            public bool NeedsActivation { get { return false; } }
            public bool IsValid { get { return false; } }
        }
    }
}
