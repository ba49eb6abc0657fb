using System.Runtime.InteropServices;

using TeltaTro.AllTypeWrapper;
using TeltaTro.CoordSysWrapper;
using TeltaTro.DataAccessWrapper;
using TeltaTro.GeoObjectWrapper;
using TeltaTro.RasterWrapper;
using TeltaTro.Runtime;
using TeltaTro.StylesWrapper;
using TeltaTro.Wrappers;

namespace TeltaTro.DataAccessWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/DataAccessWrapper/IInternalObjectHandler.cs
	public interface IInternalObjectHandler
	{
		#region Functions

		/// <summary>
		/// Native code calls these accessors to read the wrapped object.
		/// </summary>
		mGeoObject			Get_mGeoObject();
		mCoordSys			Get_mCoordSys();
		mAllStyle			Get_mAllStyle();
		string				Get_KeyString();
		EmMIDbType			Get_MIDbType();
		int					Get_Precision();
		mRasterImageInfo	Get_mRasterInfo();
		mGridImageInfo		Get_mGridInfo();
		mWMSImageInfo		Get_mWMSInfo();
		/* AUTO */ [return: MarshalAsAttribute(UnmanagedType.U1)]
		bool				Get_IsLegacyLine();

		#endregion Functions
	}
#endif
}
