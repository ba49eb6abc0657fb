using System;

namespace MarketplaceContentManagement.Exceptions
{
    /// <summary>
    /// Exception specific to marketplace server response from a specified request.
    /// </summary>
    public class ProductNotFoundException : Exception
    {
        /// <summary>
        /// Exception specific to marketplace server response from a specified request.
        /// </summary>
        /// <param name="exceptionMessage">NotFoundException contextual message</param>
        /// <param name="innerException">optional inner exception</param>
        public ProductNotFoundException(string exceptionMessage, Exception innerException = null) :
            base(exceptionMessage, innerException)
        {
        }
    }
}
