namespace IntelliLock.Licensing
{
    /// <summary>
    /// Specifies the status of license
    /// </summary>
    internal enum LicenseStatus
    {
        /// <summary>
        /// Indicates that license have not been checked yet.
        /// </summary>
        NotChecked,

        /// <summary>
        /// Indicates that license is valid.
        /// </summary>
        Licensed,

        /// <summary>
        /// Indicates that the application is running with valid evaluation settings.
        /// </summary>
        EvaluationMode,

        /// <summary>
        /// Indicates that the evaluation settings is not valid anymore. 
        /// </summary>
        EvaluationExpired,

        /// <summary>
        /// Indicates that license file is not found.
        /// </summary>
        LicenseFileNotFound,

        /// <summary>
        /// Indicates that license file is not valid for current machine
        /// </summary>
        HardwareNotMatched,

        /// <summary>
        /// Indicates that license is not passed integrity check
        /// </summary>
        InvalidSignature,

        /// <summary>
        /// Indicates that license server validation is failed
        /// </summary>
        ServerValidationFailed,

        /// <summary>
        /// Indicates that license is deactivated.
        /// </summary>
        Deactivated,

        /// <summary>
        /// Indicates that license is reactivated.
        /// </summary>
        Reactivated,

        /// <summary>
        /// Indicates that license is floating license and current user count is exceeded the limit.
        /// </summary>
        FloatingLicenseUserExceeded,

        /// <summary>
        /// Indicates that license is floating license and unable to validate floating license from license server
        /// </summary>
        FloatingLicenseServerError,

        /// <summary>
        /// Indicates that current product is not valid for given license
        /// </summary>
        FullVersionExpired,

        /// <summary>
        /// Indicates that license is floating license and connection timeout occurs while validating the floating license from license server
        /// </summary>
        FloatingLicenseServerTimeout,
    }
}
