/*
 * Declares getters that hand out one held value as each of several wrapper types: geoobject,
 * coordinate system, style, key string, raster, grid and WMS image info, time and date, plus its
 * EmMIDbType and precision.
 */
namespace TeltaTro.DataAccessWrapper 
{
    using System.Runtime.InteropServices;

    using TeltaTro.CoordSysWrapper;
    using TeltaTro.GeoObjectWrapper;
    using TeltaTro.StylesWrapper;

    using TeltaTro.RasterWrapper;
    using TeltaTro.UtilityWrapper;
    
    /// <summary>
    /// InternalObjectHandler interface to Get the Various controls within a table
    /// </summary>
    public partial interface IInternalObjectHandler
    {
        TeltaTro.GeoObjectWrapper.mGeoObject Get_mGeoObject();

        TeltaTro.CoordSysWrapper.mCoordSys Get_mCoordSys();

        TeltaTro.StylesWrapper.mAllStyle Get_mAllStyle();

        string Get_KeyString();

        /// <summary>
        /// EmMIDbType has a member for each kind the other getters return, such as
        /// miDbTypeGeoObject, miDbTypeMIKey and miDbTypeTime.
        /// </summary>
        TeltaTro.DataAccessWrapper.EmMIDbType Get_MIDbType();

        int Get_Precision();

        TeltaTro.RasterWrapper.mRasterImageInfo Get_mRasterInfo();
        
        TeltaTro.RasterWrapper.mGridImageInfo Get_mGridInfo();

        TeltaTro.RasterWrapper.mWMSImageInfo Get_mWMSInfo();

        [return: MarshalAs(UnmanagedType.U1)]
        bool Get_IsLegacyLine();

        TeltaTro.UtilityWrapper.mmiTime Get_mTime();

        TeltaTro.UtilityWrapper.mmiDATE Get_mDate();
    }
}
