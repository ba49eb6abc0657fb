using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.DataAccessWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/DataAccessWrapper/TeltatroDataAccessWrapper.cs
	/// <summary>
	/// Summary description for EMIBindType.
	/// </summary>
	public enum EMIBindType
	{
		/// <summary>
		/// Numbering starts at 1, so zero is not a valid bind type.
		/// </summary>
		miBindTypeStatic = 1,
		miBindTypeDynamicCopy = 2,
		miBindTypeDynamic = 3
	}
#endif
}
