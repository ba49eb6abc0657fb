using TeltaTro.DataAccessWrapper;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.DataAccessWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/DataAccessWrapper/mTable.cs
	public enum mETablePackType
	{
		/// <summary>
		/// Bit flags. All = 21 = 16 + 4 + 1, meaning RemoveDeletedRecords, PackIndex and
		/// PackGraphics. It does not include CompactDB, RebuildIndex or RebuildGraphics.
		/// </summary>
		meTablePackTypeAll = 21,
		meTablePackTypeCompactDB = 32,
		meTablePackTypeRemoveDeletedRecords = 16,
		meTablePackTypeRebuildIndex         = 8,
		meTablePackTypePackIndex            = 4,
		meTablePackTypeRebuildGraphics      = 2,
		meTablePackTypePackGraphics         = 1
	}
#endif
}
