using System;
using System.Security.Permissions;
using Ixbemex;

namespace TeltaTro.UtilityWrapper
{
    public partial class mmiTime :IDisposable
    {
        private unsafe Ixbemex.miTime*  m_pInternal;

        /// <summary>
        /// Note the inverted flag: bOwn true adopts pTime as it is, while false makes a native
        /// copy, so the caller's pointer must stay valid only while the copy is being made.
        /// </summary>
        public unsafe mmiTime(Ixbemex.miTime* pTime,bool bOwn)
        {
            if (bOwn == true)
            {
                m_pInternal = pTime;
            }
            else
            {
                m_pInternal = Module1.miTime_New(pTime);
            }
        }
        /// <summary>
        /// The value is taken as a count of hundreds of nanoseconds, as the parameter name says.
        /// </summary>
        public unsafe mmiTime(long hnanoseconds)
        {
            m_pInternal = Module1.miTime_New(hnanoseconds);
        }

        void _Dispose()
        {
            ReleaseInternal();
        }

	    /// <summary>
	    /// Valid only until this wrapper is disposed or finalized.
	    /// </summary>
	    public unsafe void* GetUnManagedTimeInternal()
	    {
		    return m_pInternal;
	    }


        /// <summary>
        ///  Called by the destructor and from Dispose
        /// </summary>
        /// <param name="A_0"></param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool A_0)
        {
            if (A_0)
            {
                ReleaseInternal();
            }
            else
            {
                ReleaseInternal();
            }
        }

        /// <summary>
        /// Standard IDisposable pattern implementation the client code calls
        /// </summary>
        public void Dispose()
        {
            // Do not change this code.  Put cleanup code in Dispose(bool A_0) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}
