using System.Reflection;

namespace IntelliLock.Licensing
{
    /// <summary>
    /// License location
    /// </summary>
    internal enum LicenseLocation
    {
        /// <summary>
        /// Inbuilt
        /// </summary>
        [Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        Inbuilt,

        /// <summary>
        /// External Assembly
        /// </summary>
        [Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        ExternalAssembly,

        /// <summary>
        /// HDD
        /// </summary>
        [Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        HDD
    }
}
