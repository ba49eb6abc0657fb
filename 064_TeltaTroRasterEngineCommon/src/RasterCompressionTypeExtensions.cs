/*
 * Provides fixed lists of compression types for MRR and TIFF output, plus membership tests over
 * those lists. GetMrrCompressionTypes narrows the MRR set by field type and by mode. Advanced mode
 * offers NONE and the generic codecs, adding PNG and JPEG for imagery, while the default mode
 * offers the data or image presets. Every method builds a new array or list on each call, so a
 * caller may change a returned array without affecting later calls. The Is methods and
 * AreCompressionLevelsSupported test with Contains against these freshly built lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace TeltaTro.RasterEngine.Common
{
    public static class RasterCompressionTypeExtensions
    {
        /// <summary>
        /// Returns the complete MRR set of 15 types, in the same order as the fallback list of
        /// GetMrrCompressionTypes. IsMrrCompressionType tests against this list.
        /// </summary>
        public static RasterCompressionType[] GetMrrCompression()
        {
            return new[]
                        {
                            RasterCompressionType.NONE,
                            RasterCompressionType.DataBalanced,
                            RasterCompressionType.DataSpace,
                            RasterCompressionType.DataSpeed,
                            RasterCompressionType.ImageBalanced,
                            RasterCompressionType.ImageSpace,
                            RasterCompressionType.ImageSpeed,
                            RasterCompressionType.ImageLossyBalanced,
                            RasterCompressionType.ImageLossySpace,
                            RasterCompressionType.ImageLossySpeed,
                            RasterCompressionType.ZIP,
                            RasterCompressionType.LZMA,
                            RasterCompressionType.LZ4,
                            RasterCompressionType.PNG,
                            RasterCompressionType.JPEG
                        };
        }

        /// <summary>
        /// GetMrrCompressionTypes for a field type as the raster dialogs (067) give it.
        /// </summary>
        public static RasterCompressionType[] GetMrrCompressionTypes(RasterFieldType rasterField, bool IsAdvanced = false)
        {
            // The two field type enums hold the same values.
            return GetMrrCompressionTypes((ServiceContracts.RasterFieldType)rasterField, IsAdvanced);
        }

        /// <summary>
        /// With no arguments, this gives the default-mode list for Continuous fields, which is the
        /// three data presets.
        /// </summary>
        public static RasterCompressionType[] GetMrrCompressionTypes(ServiceContracts.RasterFieldType rasterField = ServiceContracts.RasterFieldType.Continuous, bool IsAdvanced = false)
        {
            if (IsAdvanced)
            {
                // Continuous, Thematic and ImagePalette fields share one list in each mode.
                if (rasterField == ServiceContracts.RasterFieldType.Continuous || rasterField == ServiceContracts.RasterFieldType.Thematic || rasterField == ServiceContracts.RasterFieldType.ImagePalette)
                {
                    // In advanced mode, non-imagery fields get only lossless generic codecs and
                    // NONE, with no image-specific formats.
                    return new[]
                        {
                            RasterCompressionType.NONE,                           
                            RasterCompressionType.ZIP,
                            RasterCompressionType.LZMA,
                            RasterCompressionType.LZ4                           
                        };
                }
                else if (rasterField == ServiceContracts.RasterFieldType.Imagery)
                {
                    // Imagery in advanced mode adds PNG and JPEG to the generic codecs.
                    return new[]
                        {
                            RasterCompressionType.NONE,                           
                            RasterCompressionType.ZIP,
                            RasterCompressionType.LZMA,
                            RasterCompressionType.LZ4 ,
                            RasterCompressionType.PNG,
                            RasterCompressionType.JPEG
                        };
                }
            }
            else
            {
                // In the default mode, NONE is never offered. A caller needing no compression must
                // use advanced mode or the fallback list.
                if (rasterField == ServiceContracts.RasterFieldType.Continuous || rasterField == ServiceContracts.RasterFieldType.Thematic || rasterField == ServiceContracts.RasterFieldType.ImagePalette)
                {
                    // These are the same three presets that GetDataCompressions returns.
                    return new[]
                        {
                            RasterCompressionType.DataBalanced,
                            RasterCompressionType.DataSpace,
                            RasterCompressionType.DataSpeed,                              
                        };
                }
                else if (rasterField == ServiceContracts.RasterFieldType.Imagery)
                {
                    // These are the same six presets that GetImageCompressions returns.
                    return new[]
                        {
                            RasterCompressionType.ImageBalanced,
                            RasterCompressionType.ImageSpace,
                            RasterCompressionType.ImageSpeed,
                            RasterCompressionType.ImageLossyBalanced,
                            RasterCompressionType.ImageLossySpace,
                            RasterCompressionType.ImageLossySpeed
                        };
                }
            }

            // This is reached for any field type not named above, in either mode, and it returns
            // the full MRR set.
            return new[]
                        {
                            RasterCompressionType.NONE,
                            RasterCompressionType.DataBalanced,
                            RasterCompressionType.DataSpace,
                            RasterCompressionType.DataSpeed,
                            RasterCompressionType.ImageBalanced,
                            RasterCompressionType.ImageSpace,
                            RasterCompressionType.ImageSpeed,
                            RasterCompressionType.ImageLossyBalanced,
                            RasterCompressionType.ImageLossySpace,
                            RasterCompressionType.ImageLossySpeed,
                            RasterCompressionType.ZIP,
                            RasterCompressionType.LZMA,
                            RasterCompressionType.LZ4,
                            RasterCompressionType.PNG,
                            RasterCompressionType.JPEG
                        };
        }

        /// <summary>
        /// This is the set IsTiffWriteCompressionType tests against. None of these TIFF types
        /// appear in the MRR lists.
        /// </summary>
        public static RasterCompressionType[] GetTiffWriteCompressionTypes()
        {
            return new[]
                        {
                            RasterCompressionType.TIFF_NONE,                            
                            RasterCompressionType.TIFF_LZW,
                            RasterCompressionType.TIFF_PACKBITS,
                            RasterCompressionType.TIFF_THUNDERSCAN,
                            RasterCompressionType.TIFF_NEXT,
                            RasterCompressionType.TIFF_JPEG,
                            RasterCompressionType.TIFF_CCITTRLE,
                            RasterCompressionType.TIFF_CCITTRLEW,
                            RasterCompressionType.TIFF_CCITTFAX3,
                            RasterCompressionType.TIFF_CCITTFAX4,
                            RasterCompressionType.TIFF_ADOBE_DEFLATE,
                            RasterCompressionType.TIFF_DEFLATE,
                            RasterCompressionType.TIFF_SGILOG,
                            RasterCompressionType.TIFF_SGILOG24,
                            RasterCompressionType.TIFF_PIXARLOG,
                        };
        }

        public static RasterCompressionType[] GetDataCompressions()
        {
            return new[]
                        {                            
                            RasterCompressionType.DataBalanced,
                            RasterCompressionType.DataSpace,
                            RasterCompressionType.DataSpeed,                         
                        };
        }

        public static RasterCompressionType[] GetImageCompressions()
        {
            return new[]
                        {                            
                            RasterCompressionType.ImageBalanced,
                            RasterCompressionType.ImageSpace,
                            RasterCompressionType.ImageSpeed,
                            RasterCompressionType.ImageLossyBalanced,
                            RasterCompressionType.ImageLossySpace,
                            RasterCompressionType.ImageLossySpeed
                        };
        }

        /// <summary>
        /// Returns true only for the eight listed types. LZ4, PNG and every preset return false, as
        /// do TIFF types such as TIFF_PACKBITS.
        /// </summary>
        public static bool AreCompressionLevelsSupported(this RasterCompressionType compressionType)
        {
            List<RasterCompressionType> _lstOfLevelsSupported = new List<RasterCompressionType>()
            {
                RasterCompressionType.ZIP, RasterCompressionType.LZMA, RasterCompressionType.JPEG, RasterCompressionType.TIFF_NONE,
                RasterCompressionType.TIFF_LZW, RasterCompressionType.TIFF_JPEG, RasterCompressionType.TIFF_ADOBE_DEFLATE, RasterCompressionType.TIFF_DEFLATE
            };
            return _lstOfLevelsSupported.Contains(compressionType);
        }

        /// <summary>
        /// For example, TIFF_LZW returns false, because no TIFF type is in the MRR list.
        /// </summary>
        public static bool IsMrrCompressionType(this RasterCompressionType compressionType)
        {
            // Checks against the full MRR list, so presets, NONE and the generic codecs all count.
            return (GetMrrCompression()).Contains(compressionType);
        }

        public static bool IsTiffWriteCompressionType(this RasterCompressionType compressionType)
        {
            return (GetTiffWriteCompressionTypes()).Contains(compressionType);
        }

        /// <summary>
        /// Only the six image presets count. PNG and JPEG return false even though advanced mode
        /// offers them for imagery.
        /// </summary>
        public static bool IsImageCompression(this RasterCompressionType compressionType)
        {
            return GetImageCompressions().Contains(compressionType);
        }
    }
}
