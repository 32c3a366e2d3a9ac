/*
 * Declares a licensing service that stores, removes and validates license keys. Validation returns
 * a status, a description and flags for validity and activation.
 */
using System;

namespace RenlaVik.ConX.Model.Licensing
{
    public enum LicenseStatus
    {
        /// <summary>
        /// The members are numbered implicitly, from Permanent at 0 to MachineInvalid at 6.
        /// </summary>
        Permanent,
        Demo,
        Invalid,
        ProductInvalid,
        VersionInvalid,
        Expired,
        MachineInvalid
    }

    public interface IValidationInfo
    {
        string Key { get; }
        string Description { get; }
        LicenseStatus Status { get; }
        bool NeedsActivation { get; }
        bool IsValid { get; }
    }

    public interface ILicensingService : IDisposable
    {
        void StoreLicense(string license);

        void RemoveLicense();

        IValidationInfo Validate(string key);

        IValidationInfo ValidationInfo { get; }
    }
}
