/*
 * Serves as a disposable base for frames that other application domains reach through .NET
 * Remoting. Its lifetime lease is switched off, so an instance stays published until Dispose
 * disconnects it. DisposeCollection lets a subclass pass its ToRemove flag down to child frames as
 * it disposes them.
 */
using System;
using System.Runtime.Remoting;
using System.Xml.Serialization;

namespace TeltaTro.Types
{
    [Serializable]
    public abstract class CrossAppDomainCustomFrame : MarshalByRefObject, IDisposable
    {
        protected bool _disposed;

        protected CrossAppDomainCustomFrame()
        {
            ToRemove = false;
        }

        /// <summary>
        /// XmlIgnore keeps this flag out of XmlSerializer output.
        /// </summary>
        [XmlIgnore]
        public bool ToRemove { get; set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~CrossAppDomainCustomFrame()
        {
            Dispose(false);
        }

        /// <summary>
        /// Any exception from ending the remoting identity is swallowed, so disposal still
        /// completes.
        /// </summary>
        private void Disconnect()
        {
            try
            {
                RemotingServices.Disconnect(this);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The Remoting system calls InitializeLifetimeService()after creating a Remoting object. 
        /// Therefore you should not create, nor dispose, any Remoting objects inside this method.
        /// </summary>
        /// <returns>null</returns>
        public sealed override Object InitializeLifetimeService()
        {
            // Null means no lease, so lease expiry never reclaims the object; only Disconnect ends
            // its remoting lifetime.
            return null;
        }

        /// <summary>
        /// Only an explicit Dispose disconnects; the finalizer path just sets the flag, and repeat
        /// calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;
            if (disposing)
            {
                Disconnect();
            }
            _disposed = true;
        }

        /// <summary>
        /// Either list may be null and is then skipped. Items that are not frames are ignored, and
        /// each frame receives this object's ToRemove value before it is disposed.
        /// </summary>
        protected void DisposeCollection(System.Collections.IEnumerable enmrList, System.Collections.IEnumerable proxyObjectList)
        {
            if (enmrList != null)
            {
                foreach (object tmp in enmrList)
                {
                    CrossAppDomainCustomFrame disposable = tmp as CrossAppDomainCustomFrame;
                    if (disposable != null)
                    {
                        disposable.ToRemove = ToRemove;
                        disposable.Dispose();
                    }
                }
            }
            if (proxyObjectList != null)
            {
                foreach (object tmp in proxyObjectList)
                {
                    CrossAppDomainCustomFrame disposable = tmp as CrossAppDomainCustomFrame;
                    if (disposable != null)
                    {
                        disposable.ToRemove = ToRemove;
                        disposable.Dispose();
                    }
                }
            }
        }
    }
}
