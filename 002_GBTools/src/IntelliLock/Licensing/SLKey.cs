using System.Reflection;
using IntelliLock.Licensing;

namespace IntelliLock.Licensing
{
    internal enum LicenseLocation
    {
        [Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        Inbuilt,
        [Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        ExternalAssembly,
        [Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        HDD,
    }

    /// <summary>
    /// Members are numbered implicitly in order, so reordering or inserting one shifts every later
    /// value.
    /// </summary>
    internal enum LicenseStatus
    {
        /// <summary>
        /// Zero, so an unset status reads as NotChecked.
        /// </summary>
        NotChecked = 0,
        Licensed,
        EvaluationMode,
        EvaluationExpired,
        LicenseFileNotFound,
        HardwareNotMatched,
        InvalidSignature,
        ServerValidationFailed,
        Deactivated,
        Reactivated,
        FloatingLicenseUserExceeded,
        FloatingLicenseServerError,
        FullVersionExpired,
        FloatingLicenseServerTimeout
    }
}
