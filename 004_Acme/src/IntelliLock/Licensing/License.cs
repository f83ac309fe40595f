using System.Security;
using System.Management;
using System.Runtime.ConstrainedExecution;

namespace IntelliLock.Licensing
{
    /// <summary>
    /// NotChecked is zero, so a status field that is never assigned reads as not yet checked rather
    /// than as licensed or failed. Values are positional, so inserting members shifts every later
    /// number.
    /// </summary>
    internal enum LicenseStatus
    {
        NotChecked,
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

    internal enum LicenseLocation
    {
        [System.Reflection.Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        Inbuilt,
        [System.Reflection.Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        ExternalAssembly,
        [System.Reflection.Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        HDD
    }
}
