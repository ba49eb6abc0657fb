/*
 * Converts DriverID enum members into the fixed identifier strings the raster engine uses for
 * drivers. It also defines RasterDriver, a read-only record that pairs a driver's numeric index
 * with its ID string and its capability set.
 */
using System;

namespace TeltaTro.RasterEngine.IO
{
    public static class DriverIDExtensions
    {
        /// <summary>
        /// Each listed member maps to one constant string. For example, DriverID.TIF returns
        /// "MI_GeoTiff_IMG" and DriverID.XML returns "MI_MVR".
        /// </summary>
        public static string GetString(this DriverID driverID)
        {
            switch (driverID)
            {
                case DriverID.MRR:
                    return "MI_MRR";
                case DriverID.VMGRD:
                    return "MI_VerticalMapper_GRD";
                case DriverID.GRC:
                    return "MI_VerticalMapper_GRC";
                case DriverID.SurferGRD:
                    return "MI_Surfer_Binary_GRD";
                case DriverID.TIF:
                    return "MI_GeoTiff_IMG";
                case DriverID.ERS:
                    return "MI_ERMapper_ERS_GRD";
                case DriverID.ADF:
                    return "MI_ESRI_GRD";
                case DriverID.EncomGRD:
                    return "MI_Encom_Float_GRD";
                case DriverID.FLT:
                    return "MI_ESRI_Float_GRD";
                case DriverID.BIL:
                    return "MI_BandInterleaved_BIL";
                case DriverID.BIP:
                    return "MI_BandInterleaved_BIP";
                case DriverID.BSQ:
                    return "MI_BandInterleaved_BSQ";
                case DriverID.ASC:
                    return "MI_ESRI_ASCII_GRD";
                case DriverID.GeosoftGRD:
                    return "MI_Geosoft_GRD";
                case DriverID.SurferASCIIGRD:
                    return "MI_Surfer_ASCII_GRD";
                case DriverID.XML:
                    return "MI_MVR";
                // A value with no case throws a plain Exception, including an integer cast to
                // DriverID that is not a defined member.
                default:
                    throw new Exception("Invalid DriverID.");
            }
        }
    }

    public class RasterDriver
    {
        public UInt32 Index { get; private  set; }
        public string ID { get; private set; }
        public IRasterCapabilities Capabilities { get; private set; }
        
        /// <summary>
        /// The constructor is internal, so only this assembly can create drivers. After that, the
        /// properties are read-only from outside.
        /// </summary>
        internal RasterDriver(uint index, string id, IRasterCapabilities capabilities)
        {
            this.Index = index;
            this.ID = id;
            this.Capabilities = capabilities;
        }
    }
}
