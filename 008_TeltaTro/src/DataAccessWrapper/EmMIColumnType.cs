using TeltaTro.DataAccessWrapper;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;
namespace TeltaTro.DataAccessWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/DataAccessWrapper/Columns.cs
	/// <summary>
	/// Summary description for EmMIColumnType.
	/// </summary>
	public enum EmMIColumnType
	{
		/// <summary>
		/// Codes shared with native code. Keep the values.
		/// </summary>
		eColTypePHYSICAL = 0,
		eColTypeTEMPORARY_PHYSICAL = 1,
		eColTypeEXPRESSION = 2,
		eColTypePSEUDO = 3
	}
#endif
}
