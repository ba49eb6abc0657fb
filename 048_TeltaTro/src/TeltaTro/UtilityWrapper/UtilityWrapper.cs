/*
 * Wraps native miDateTime and miTimeSpan pointers in two managed classes built the same way. Each
 * can adopt a given pointer as is, store what a Module1 call returns for that pointer, or build
 * one from a count of hnanoseconds, and each hands its pointer out unchanged. Neither class keeps
 * an ownership flag, so Dispose calls the same cleanup method for every instance, whatever the
 * constructor was given.
 */
namespace TeltaTro.UtilityWrapper
{
    using System;
    using Ixbemex;
    using System.Runtime.ExceptionServices;

    public partial class mmiDateTime : IDisposable
    {
        private unsafe miDateTime* m_pInternal;

        /// <summary>
        /// With bOwn true the pointer is stored as given; with false the wrapper stores what
        /// Module1.jqe returns for it.
        /// </summary>
        public unsafe mmiDateTime(miDateTime* pDateTime, bool bOwn)
        {
            if (bOwn)
            {
                this.m_pInternal = pDateTime;
            }
            else
            {
                this.m_pInternal = Module1.jqe(pDateTime);
            }
        }

        /// <summary>
        /// Builds the native value from the long count through the jqe overload that takes a long.
        /// </summary>
        public unsafe mmiDateTime(long hnanoseconds)
        {
            this.m_pInternal = Module1.jqe(hnanoseconds);
        }

        private void Destroy()
        {
            this.kdl();
        }

        public unsafe void* GetUnManagedDateTimeInternal()
        {
            return this.m_pInternal;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Both branches call kdl, the same method Destroy uses.
            if (disposing)
            {
                this.kdl();
            }
            else
            {
                this.kdl();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public partial class mmiTimeSpan : IDisposable
    {
        private unsafe miTimeSpan* m_pInternal;

        /// <summary>
        /// Same rule as mmiDateTime: bOwn true stores pTimeSpan itself, and false stores what
        /// Module1.jqf returns for it.
        /// </summary>
        public unsafe mmiTimeSpan(miTimeSpan* pTimeSpan, bool bOwn)
        {
            if (bOwn)
            {
                this.m_pInternal = pTimeSpan;
            }
            else
            {
                this.m_pInternal = Module1.jqf(pTimeSpan);
            }
        }

        /// <summary>
        /// Uses the jqf overload that takes a long count.
        /// </summary>
        public unsafe mmiTimeSpan(long hnanoseconds)
        {
            this.m_pInternal = Module1.jqf(hnanoseconds);
        }

        private void Destroy()
        {
            this.kdn();
        }

        public unsafe void* GetUnManagedTimeSpanInternal()
        {
            return this.m_pInternal;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Both branches call kdn, the same method Destroy uses.
            if (disposing)
            {
                this.kdn();
            }
            else
            {
                this.kdn();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
