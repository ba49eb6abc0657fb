/*
 * An exception that carries an HTTP status code with its message; the tile generator throws it on
 * setup failures.
 */
using System;
using System.Net;

namespace TeltaTro.VectorTiling
{
    public class VTException : Exception
    {
        public HttpStatusCode Code { get; set; }

        public VTException(HttpStatusCode code, string message) : 
            base(message)
        {
            Code = code;
        }
    }
}
