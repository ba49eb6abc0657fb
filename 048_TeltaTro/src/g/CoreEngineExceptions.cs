/*
 * Declares the exception types of the g namespace and a single ModuleUninitializer that runs
 * registered cleanup handlers when the application domain unloads or the process exits. The static
 * constructor builds the one instance, and its private constructor hooks SingletonDomainUnload to
 * both events. AddHandler pushes handlers onto the stack the class inherits, and the shared lock
 * keeps pushes and the final run from interleaving.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization;

namespace g {
    /// <summary>
    /// The protected SerializationInfo constructor lets the runtime rebuild the exception when it
    /// is deserialized.
    /// </summary>
    [Serializable]
    internal class Exception : System.Exception {
        protected Exception(SerializationInfo info, StreamingContext context) :
            base(info, context) {
        }

        public Exception(string message, System.Exception innerException) :
            base(message, innerException) {
        }

        public Exception(string message) :
            base(message) {
        }
    }

    [Serializable]
    internal class ModuleLoadException : System.Exception {
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        protected ModuleLoadException(SerializationInfo info, StreamingContext context) :
            base(info, context) {
        }

        public ModuleLoadException(string message, System.Exception innerException) :
            base(message, innerException) {
        }

        public ModuleLoadException(string message) :
            base(message) {
        }
    }

    internal class ModuleUninitializer : Stack {
        private static object @lock =
            new object();

        internal static ModuleUninitializer _ModuleUninitializer;

        #region ModuleUninitializer Members
        [System.Security.SecuritySafeCritical]
        internal void AddHandler(EventHandler handler) {
            lock (@lock) {
                // PrepareDelegate compiles the handler ahead of time, so calling it during unload
                // does not need to JIT it then.
                RuntimeHelpers.PrepareDelegate(handler);
                this.Push(handler);
            }
        }
        #endregion

        [System.Security.SecurityCritical]
        static ModuleUninitializer() {
            ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
        }

        [System.Security.SecuritySafeCritical]
        private ModuleUninitializer() {
            EventHandler handler = new EventHandler(SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        [PrePrepareMethod()]
        [System.Security.SecurityCritical()]
        private void SingletonDomainUnload(object source, EventArgs arguments) {
            // Stack enumerates newest first, so handlers run in reverse order of registration. The
            // lock is reentrant, so a handler that calls AddHandler changes the stack
            // mid-enumeration and the enumerator throws InvalidOperationException.
            lock (@lock) 
                foreach (EventHandler handlerCurrent in this) handlerCurrent(source, arguments);
        }
    }

    [Serializable]
    internal class OpenMPWithMultipleAppdomainsException : System.Exception {
        protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context) :
            base(info, context) {
        }

        public OpenMPWithMultipleAppdomainsException() :
            base() {
        }
    }
}
