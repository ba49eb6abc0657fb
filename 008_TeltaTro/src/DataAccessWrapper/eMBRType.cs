using TeltaTro.DataAccessWrapper;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.DataAccessWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/DataAccessWrapper/mTable.cs
	public 		enum 	eMBRType
	{
		/// <summary>
		/// Numbering starts at 1, so zero is not a valid MBR type.
		/// </summary>
		MBR_ALTERNATE = 1,
		MBR_DEFAULT = 2,
		MBR_ENTIRE = 3
	}
#endif
}
