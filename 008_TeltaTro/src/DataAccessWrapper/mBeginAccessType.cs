using TeltaTro.DataAccessWrapper;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.DataAccessWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/DataAccessWrapper/mTable.cs
	/// <summary>
	/// DBMS::mBeginAccessType
	/// </summary>
	public enum mBeginAccessType
	{
		/// <summary>
		/// Codes shared with native code. Keep the values.
		/// </summary>
		mBeginAccessNone		= 0,
		mBeginAccessRead		= 1,
		mBeginAccessWrite		= 2
	}
#endif
}
