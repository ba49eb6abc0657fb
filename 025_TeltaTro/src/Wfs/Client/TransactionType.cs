using System.Collections;
namespace TeltaTro.Wfs.Client
{
    /// <summary>
	/// The WFS Transaction element corresponds to TransactionType element in the WFS 1.0/2.0 specification.
    /// This class is in the development stage.
	/// </summary>
    public class TransactionType : AbstractRequestType
	{
        /// <summary>
        /// Constructor.
        /// </summary>
        public TransactionType(System.Collections.IList dcpTypes) : base(dcpTypes)
        { }
	}
}
