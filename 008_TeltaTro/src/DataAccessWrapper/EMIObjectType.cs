using TeltaTro.DataAccessWrapper;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;
namespace TeltaTro.DataAccessWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/DataAccessWrapper/TeltatroDataAccessWrapper.cs
	/// <summary>
	/// Summary description for EmMIObjectType.
	/// </summary>
	public enum EMIObjectType
	{
		/// <summary>
		/// eThemeObjects is 3 although it is listed later. The values are not bit flags, since 5 =
		/// 4 | 1.
		/// </summary>
		eUnknownObjects = 0,
		eMiscObjects = 1,
		ePinObjects = 2,
		ePointObjects = 4,
		eLineObjects = 5,
		eAreaObjects = 6,
		eThemeObjects = 3,
		eRasterObjects = 7
	}
#endif
}
