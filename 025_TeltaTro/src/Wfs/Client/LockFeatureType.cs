using System.Collections;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// LockFeatureType
	/// </summary>
    public class LockFeatureType : AbstractRequestType
	{
        /// <summary>
        /// Accepts a list of supported operations
        /// </summary>
        /// <param name="dcpTypes"></param>
		public LockFeatureType(IList dcpTypes) : base(dcpTypes) { }
	}
}
