/*
 * Event data that carries a native window handle together with its mWindow wrapper. Both are fixed
 * at construction, which only this assembly can perform. The wrapper is exposed only internally;
 * outside code sees just the handle.
 */
using System;

namespace TeltaTro.Mapping
{
    public class HandleChangeEventArgs : EventArgs
    {
        private IntPtr _handle;
        private global::TeltaTro.WindowWrapper.mWindow _pWindow;

        internal HandleChangeEventArgs ( IntPtr handle, global::TeltaTro.WindowWrapper.mWindow pWindow)
        { 
            _handle = handle;
            _pWindow = pWindow;
        }
        
        public IntPtr Handle
        {
            get { return _handle; }
        }

        internal global::TeltaTro.WindowWrapper.mWindow Window 
        { 
            get 
            { 
                return _pWindow; 
            } 
        }
    }
}
