using TeltaTro.DBMSWrapper;
using TeltaTro.Wrappers;
namespace TeltaTro.DBMSWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/DBMSWrapper/mDBMSTableType.cs
	/// <summary>
	/// Summary for mDBMSTableType.
	/// </summary>
	public enum mDBMSTableType
	{
		/// <summary>
		/// Non-zero values are distinct bits, so they can be combined and still be told apart.
		/// </summary>
		mUNKNOW = 0,
		mTABLE = 1,
		mVIEW = 2,
		mALIAS = 4,
		mSYSTABLE = 8,
		mSYNONYM = 16
	}
#endif
}
