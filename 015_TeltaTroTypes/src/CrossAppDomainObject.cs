/*
 * Gives proxy objects used across application domains a shared disposal pattern. The lifetime
 * lease is disabled, so a proxy stays reachable until Dispose disconnects it. Subclasses call
 * CheckIfDisposed to refuse work after that, and DisposeCollection passes the parent's ToRemove
 * flag to child proxies before disposing them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting;
using Properties = TeltaTro.Types.Properties;

namespace TeltaTro.Types
{
    /// <summary>
    /// Base class for .NET proxy objects intended to be used across application 
    /// domains, where Remoting is used to marshal the calls.
    /// </summary>
    public abstract class CrossAppDomainObject : MarshalByRefObject, IDisposable
    {
        protected CrossAppDomainObject()
        {
            ToRemove = false;
        }

        public bool ToRemove { get; set; }

        private bool _disposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~CrossAppDomainObject()
        {
            Dispose(false);
        }

        /// <summary>
        /// Holds the result of RemotingServices.Disconnect, which is false when the object had no
        /// remoting identity, so a successful disconnect is never repeated.
        /// </summary>
        private bool _disconnected;
        private void Disconnect()
        {
            try
            {
                if (!_disconnected)
                {
                    _disconnected = RemotingServices.Disconnect(this);
                }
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
            // Returning null leaves the object without a lease, so a lease timeout never reclaims
            // it; only Disconnect ends its remoting lifetime.
            return null;
        }

        /// <summary>
        /// The finalizer path skips Disconnect and only marks the object disposed; any call after
        /// the first returns at once.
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
        /// Once Dispose has run, throws InvalidOperationException with the resource message
        /// Error_ObjectDisposed.
        /// </summary>
        protected virtual void CheckIfDisposed()
        {
            if (_disposed)
                throw new InvalidOperationException(Properties.Resources.Error_ObjectDisposed);
        }

        /// <summary>
        /// Null lists are skipped and non-proxy items are ignored; each proxy gets this object's
        /// ToRemove value before its Dispose runs.
        /// </summary>
        protected void DisposeCollection(IEnumerable enmrList, IEnumerable proxyObjectList)
        {
            if (enmrList != null)
            {
                foreach (Object tmp in enmrList)
                {
                    var disposable = tmp as CrossAppDomainObject;
                    if (disposable != null)
                    {
                        disposable.ToRemove = ToRemove;
                        disposable.Dispose();
                    }
                }
            }
            if (proxyObjectList != null)
            {
                foreach (Object tmp in proxyObjectList)
                {
                    var disposable = tmp as CrossAppDomainObject;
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
