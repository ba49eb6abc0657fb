/*
 * An Exception subtype that carries only a message and is marked serializable.
 */
using System;

namespace TeltaTro.Wfs.Server
{
    [Serializable] public class FilterException : Exception
    {
        public FilterException(string message)
            : base(message)
        {
        }
    }
}
