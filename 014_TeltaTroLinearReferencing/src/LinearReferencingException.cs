using System;

namespace TeltaTro.LinearReferencing
{
    /// <summary>
    /// Thrown when a linear referencing operation cannot be done on the given geometry or measures.
    /// </summary>
    [Serializable]
    public class LinearReferencingException : Exception
    {
        public LinearReferencingException(string message)
            : base(message)
        {
        }
    }
}
