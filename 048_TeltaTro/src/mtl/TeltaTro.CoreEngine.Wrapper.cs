/*
 * Native-interop value types expose copy and destroy hooks that only forward their pointers to
 * helper routines on Module1. The license provider creates its native licensing handle on the
 * first request, using the caller's data paths. It then tries product features in a fixed order:
 * at runtime, the server or desktop feature depending on whether the caller is web, then the SDK
 * feature, then the trial feature. Engine errors are cleared before each fallback, so a final
 * failure reports only the last attempt's errors. Disposing the provider releases the handle and
 * nulls it, so a second release is skipped.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace mtl
{
    /// <summary>
    /// Size 24 fixes the layout to the native object's byte size. The struct declares no fields, so
    /// its contents are only reached through the pointers handed to the hooks.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct @string
    {
        [SpecialName]
        public unsafe static void MarshalCopy(@string* destination, @string* source)
        {
            // Both pointers are reinterpreted as std.dr pointers and passed to Module1.fxa,
            // destination first.
            Module1.fxa((std.dr*)destination, (std.dr*)source);
        }

        [SpecialName]
        public unsafe static void MarshalDestroy(@string* target)
        {
            // Besides the target, the call passes true and zero as fixed arguments.
            Module1.fxp((std.dr*)target, yes: true, 0u);
        }
    }
}
/// <summary>
/// A 4-byte native value with no managed fields; copying and destruction are delegated to Module1.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct cColor
{
    [SpecialName]
    public unsafe static void MarshalCopy(cColor* destination, cColor* source)
    {
        Module1.lfz(destination, source);
    }

    [SpecialName]
    public unsafe static void MarshalDestroy(cColor* target)
    {
        Module1.lga(target);
    }
}
namespace TeltaTro.Licensing
{
    internal partial class TeltaTroLicenseProvider : LicenseProvider, IDisposable
    {
        /// <summary>
        /// Stays null until the first GetLicense call runs Init, and FreeLicensing sets it back to
        /// null.
        /// </summary>
        private unsafe MILicensing*	m_pMILicensing;

        public unsafe TeltaTroLicenseProvider()
        {
            m_pMILicensing = null;
        }

        private void DestroyLicensing()
        {
            FreeLicensing();
        }

        private unsafe void FreeLicensing()
        {
            // The handle is released only when it is set and is nulled afterwards, so calling
            // Dispose twice calls ggy once.
            if (m_pMILicensing != null)
            {
                Module1.ggy(m_pMILicensing);
            }
            m_pMILicensing = null;
        }

        public override unsafe License GetLicense(LicenseContext context, Type type, object instance, [MarshalAs(UnmanagedType.U1)] bool allowExceptions)
        {
            TeltaTroLicense teltaTroLicense;
            // Any instance that does not implement the callback interface is refused before any
            // native initialisation happens.
            ISessionInternalCallback sessionInternalCallback = instance as ISessionInternalCallback;
            if (sessionInternalCallback == null)
            {
                throw new InvalidProgramException("Illegal License request for non MapXtreme product");
            }
            if (m_pMILicensing == null)
            {
                Init(sessionInternalCallback.AppDataPaths);
            }
            teltaTroLicense = null;
            try
            {
                // With a null context or design-time usage, the server and desktop checks are
                // skipped and the SDK feature is tried first.
                if (context != null && context.UsageMode == LicenseUsageMode.Runtime)
                {
                    if (sessionInternalCallback.IsWeb)
                    {
                        if (TeltaTroGetLicense(MIProductFeatureID.MI_MAPXTREME_SERVER))
                        {
                            teltaTroLicense = new TeltaTroLicense(this, MIProductFeatureID.MI_MAPXTREME_SERVER, -1);
                        }
                    }
                    else if (TeltaTroGetLicense(MIProductFeatureID.MI_MAPXTREME_DESKTOP))
                    {
                        teltaTroLicense = new TeltaTroLicense(this, MIProductFeatureID.MI_MAPXTREME_DESKTOP, -1);
                    }
                }
                if (teltaTroLicense == null)
                {
                    // This clears errors left by the failed earlier attempt, so GetErrors later
                    // reports only the fallback's failure.
                    CallClearErrors();
                    if (TeltaTroGetLicense(MIProductFeatureID.MI_MAPXTREME_SDK))
                    {
                        teltaTroLicense = new TeltaTroLicense(this, MIProductFeatureID.MI_MAPXTREME_SDK, -1);
                    }
                    if (teltaTroLicense == null)
                    {
                        CallClearErrors();
                        if (TeltaTroGetLicense(MIProductFeatureID.MI_MAPXTREME_TRIAL))
                        {
                            // Only the trial license gets a real day count; every other feature
                            // stores -1.
                            teltaTroLicense = new TeltaTroLicense(this, MIProductFeatureID.MI_MAPXTREME_TRIAL, GetNumRemainingDays());
                        }
                    }
                }
                if (teltaTroLicense != null)
                {
                    CallClearErrors();
                }
                else
                {
                    // If the engine reported errors, they become the exception message; otherwise
                    // control falls through to the generic resource message below.
                    string errors = GetErrors();
                    if (!string.IsNullOrEmpty(errors))
                    {
                        throw new LicenseException(type, instance, errors);
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch also catches the LicenseException thrown above and rethrows a new one
                // with the same message, so callers always see a LicenseException.
                string message = ex.Message;
                // The provider is kept reachable until the native calls finish, on both the
                // failure path and the normal path.
                GC.KeepAlive(this);
                throw new LicenseException(type, instance, message);
            }
            GC.KeepAlive(this);
            if (teltaTroLicense == null)
            {
                throw new LicenseException(type, instance, TeltaTro.Engine.CoreEngineException.GetIxbemexResource("IxbemexMILicensingResources", "TeltaTro.Licensing.TeltaTroLicenseProvider.LicenseServerCheckoutErr"));
            }
            return teltaTroLicense;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool ValidateLicenseFixedDateTimeOut()
        {
            DateTime d = new DateTime(2004, 3, 31);
            // Returns true only while the local clock is at or before a fixed cutoff.
            return DateTime.Now <= d;
        }

        private void CallClearErrors()
        {
            Module1.ClearErrors();
        }

        private string GetErrors()
        {
            // Stays null when the engine reports no errors; otherwise it takes the message of a
            // newly constructed CoreEngineException.
            string result = null;
            if (TeltaTro.Engine.CoreEngineException.HaveErrors())
            {
                result = new TeltaTro.Engine.CoreEngineException().Message;
            }
            return result;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches end in FreeLicensing, because DestroyLicensing only forwards to it.
            if (disposing)
            {
                DestroyLicensing();
                return;
            }
            FreeLicensing();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// An immutable record of the granted feature, the provider that granted it, a key string and
    /// the trial days left.
    /// </summary>
    internal class TeltaTroLicense : License, IDisposable
    {
        private TeltaTroLicenseProvider m_pLicenseProvider;

        private string m_pKey;

        private MIProductFeatureID m_ProductId;

        private string m_ProductName;

        private int	m_NumRemainingTrialDays;

        public TeltaTroLicense(TeltaTroLicenseProvider Provider, MIProductFeatureID ProductId, int NumRemainingDays)
        {
            m_pLicenseProvider = Provider;
            m_ProductId = ProductId;
            // Licenses made by the provider always carry the key "Licensed"; the parameterless
            // constructor uses "Not Licensed".
            m_pKey = "Licensed";
            m_NumRemainingTrialDays = NumRemainingDays;
        }

        public TeltaTroLicense()
        {
            m_pLicenseProvider = null;
            m_ProductId = MIProductFeatureID.MI_PRODUCT_NONE;
            m_pKey = "Not Licensed";
            m_NumRemainingTrialDays = -1;
        }

        private void DestroyLicense()
        {
        }

        public override string LicenseKey => m_pKey;

        /// <summary>
        /// This is a numeric cast, so the public value keeps the same number as the internal
        /// feature ID.
        /// </summary>
        public virtual ProductFeatureID ProductID => (ProductFeatureID)m_ProductId;

        /// <summary>
        /// Holds -1 for every non-trial license and for the parameterless constructor.
        /// </summary>
        public virtual int TriaLicenseDaysRemaining => m_NumRemainingTrialDays;

        public virtual TeltaTroLicenseProvider LicenseProvider => m_pLicenseProvider;

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DestroyLicense();
            }
        }

        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    internal partial interface ISessionInternalCallback
    {
        bool IsWeb
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        string AppDataPaths { get; }
    }
    /// <summary>
    /// Values are explicit and not sequential. The last member (37) lies between 35 and 40, so
    /// declaration order differs from numeric order.
    /// </summary>
    public enum ProductFeatureID
    {
        None = 0,
        Any = 1,
        MapXtremeTrial = 5,
        MapXtremeSDK = 10,
        MapXtremeSDKSCP = 15,
        MapXtremeDesktop = 20,
        MapXtremeDesktopSCP = 25,
        MapXtremeWeb = 30,
        MapXtremeWebSCP = 35,
        GrandePreview = 40,
        MapXtremeWebCPULimit = 37
    }
}
