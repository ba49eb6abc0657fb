using TeltaTro.DataAccessWrapper;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.DataAccessWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/DataAccessWrapper/mTable.cs
	internal 	enum eModifyMask
	{
		/// <summary>
		/// Single bits. eModifyAll = 1 | 2 | 4 = 7 selects all three operations.
		/// </summary>
		eModifyInsert = 1,
		eModifyUpdate = 2,
		eModifyDelete = 4,
		eModifyAll = 7
	}
#endif
}
