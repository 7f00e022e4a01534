using System;

namespace CommonUtils.OsSystem
{
    /// <summary>
    /// https://learn.microsoft.com/en-us/windows/win32/api/wintrust/nf-wintrust-winverifytrust
    /// </summary>
    public enum WinVerifyTrustResult : uint
    {
        /// <summary>
        /// The action completed successfully.
        /// </summary>
        Success = 0,

        /// <summary>
        /// The trust verification action specified is not supported by the specified trust provider.
        /// </summary>
        ProviderUnknown = 0x800b0001,

        /// <summary>
        /// The trust verification action specified is not supported by the specified trust provider.
        /// </summary>
        ActionUnknown = 0x800b0002,

        /// <summary>
        /// The form specified for the subject is not one supported or known by the specified trust provider.
        /// </summary>
        SubjectFormUnknown = 0x800b0003,

        /// <summary>
        /// The subject failed the specified verification action.
        /// </summary>
        SubjectNotTrusted = 0x800b0004,

        /// <summary>
        /// The file is not signed.
        /// </summary>
        FileNotSigned = 0x800B0100,

        /// <summary>
        /// The signer's certificate was explicitly distrusted by the administration.
        /// </summary>
        SubjectExplicitlyDistrusted = 0x800B0111,

        /// <summary>
        /// The message encoded for signing is not encoded correctly.
        /// </summary>
        SignatureOrFileCorrupt = 0x80096010,

        /// <summary>
        /// A certificate in the chain has expired or is not yet valid.
        /// </summary>
        SubjectCertExpired = 0x800B0101,

        /// <summary>
        /// A certificate was explicitly revoked by its issuer.
        /// </summary>
        SubjectCertificateRevoked = 0x800B010C,

        /// <summary>
        /// The root certificate is not trusted for this policy action.
        /// </summary>
        UntrustedRoot = 0x800B0109
    }

    /// <summary>
    /// Values must equal the native WINTRUST_DATA union-choice constants, because the enum is
    /// passed as a DWORD.
    /// </summary>
    internal enum WinTrustDataChoice : uint
    {
        File = 1,
        Catalog = 2,
        Blob = 3,
        Signer = 4,
        Certificate = 5
    }

    /// <summary>
    /// Native UI-choice constants; None suppresses all verification dialogs.
    /// </summary>
    internal enum WinTrustDataUIChoice : uint
    {
        All = 1,
        None = 2,
        NoBad = 3,
        NoGood = 4
    }

    /// <summary>
    /// None adds no revocation checking beyond the provider's own policy. WholeChain checks every
    /// certificate in the chain.
    /// </summary>
    internal enum WinTrustDataRevocationChecks : uint
    {
        None = 0,
        WholeChain = 1
    }

    /// <summary>
    /// Verify opens verification state that a later call with Close must release. Ignore performs
    /// no state handling.
    /// </summary>
    internal enum WinTrustDataStateAction : uint
    {
        Ignore = 0,
        Verify = 1,
        Close = 2,
        AutoCache = 3,
        AutoCacheFlush = 4
    }

    internal enum WinTrustDataUIContext : uint
    {
        Execute = 0,
        Install = 1
    }

    /// <summary>
    /// Bits combine with '|', for example RevocationCheckChain | CacheOnlyUrlRetrieval = 0x1040.
    /// Every bit must equal the native provider flag.
    /// </summary>
    [Flags]
    internal enum WinTrustDataProvFlags : uint
    {
        UseIe4TrustFlag = 0x1,
        NoIe4ChainFlag = 0x2,
        NoPolicyUsageFlag = 0x4,
        RevocationCheckNone = 0x10,
        RevocationCheckEndCert = 0x20,
        RevocationCheckChain = 0x40,
        RevocationCheckChainExcludeRoot = 0x80,
        SaferFlag = 0x100,
        HashOnlyFlag = 0x200,
        UseDefaultOsverCheck = 0x400,
        LifetimeSigningFlag = 0x800,
        CacheOnlyUrlRetrieval = 0x1000,
        DisableMD2andMD4 = 0x2000
    }
}
