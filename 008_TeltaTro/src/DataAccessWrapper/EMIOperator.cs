using TeltaTro.DataAccessWrapper;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.DataAccessWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/DataAccessWrapper/mTable.cs
	/// <summary>
	/// Summary description for EMIOperator.
	/// </summary>
	public enum EMIOperator
	{
		/// <summary>
		/// Codes shared with native code. Keep the values.
		/// </summary>
		miEqual = 0,
		miWithin = 1,
		miContains = 2,
		miIntersects = 3,
		miCentroidWithin = 4,
		miContainsCentroid = 5,
		miEnvelopesIntersect = 6
	}
#endif
}
