using System.Reflection;

namespace IntelliLock.Licensing
{
	enum LicenseStatus
	{
		/// <summary>
		/// NotChecked comes first, so a default status reads as not yet checked.
		/// </summary>
		NotChecked, Licensed, EvaluationMode, EvaluationExpired, LicenseFileNotFound, HardwareNotMatched, InvalidSignature, ServerValidationFailed, Deactivated, Reactivated,
		FloatingLicenseUserExceeded, FloatingLicenseServerError, FullVersionExpired, FloatingLicenseServerTimeout
	}

	/// <summary>
	/// Where the licence is stored: built in, in another assembly, or on disk.
	/// </summary>
	enum LicenseLocation
	{
		[Obfuscation(Exclude = true, StripAfterObfuscation = false)]
		Inbuilt,
		[Obfuscation(Exclude = true, StripAfterObfuscation = false)]
		ExternalAssembly,
		[Obfuscation(Exclude = true, StripAfterObfuscation = false)]
		HDD
	}
}
