//------------------------------------------------------------------------
//
// A service exception that occurs as a result of a failure to handle
// a Web Feature operation.
//
using System;

namespace TeltaTro.Wfs
{
    /// <summary>
    /// Carries only a message, which describes why a Web Feature operation could not be handled.
    /// </summary>
    public class WfsException : Exception
    {
        // construct an exception that occurs as a result of a failure to handle a WFS operation. 
        public WfsException(string message) : base(message)
        {}
    }
}
