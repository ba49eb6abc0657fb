using System;
using MICoordSys = TeltaTro.Geometry.CoordSys;
using TeltaTro.Geometry;

namespace TeltaTro.Persistence
{
    /// <summary>
    /// This class contains methods that are common to gml 2 and 3 support writing
    /// </summary>
    public sealed class GmlUtilities
    {
        /// <summary>
        /// Default gml namespace prefix
        /// </summary>
        public const string DEFAULT_GML_PREFIX = "gml";

        /// <summary>
        /// Separator between a feature name and its generated id
        /// </summary>
        public const char UnderbarChar = '_';

        /// <summary>
        /// GML namespace, this constant begins with gml, when the gml document root namespace is defined mixed with GML and GML3, still default gml namespace prefix applies to gml
        /// </summary>
        public const string GML_NAMESPACE_URI = "http://www.opengis.net/gml";

        /// <summary>
        /// GML3 namespace, this constant begins with gml, when the gml document root namespace is defined mixed with GML and GML3, still default gml namespace prefix applies to gml
        /// </summary>
        public const string GML_3_2_NAMESPACE_URI = "http://www.opengis.net/gml/3.2";

        /// <summary>
        /// Private constructor so this holder of constants and static helpers is never
        /// instantiated.
        /// </summary>
        private GmlUtilities() { }

        /// <summary>
        /// Builds the srsName attribute value. An EPSG code wins over the coordinate system's own
        /// SRS string, and the flag picks the URN form or the short "EPSG:" form.
        /// </summary>
        internal static string GetSrsName(MICoordSys csys, bool isGML3_2 = false)
        {
            // A null code or "0" means the coordinate system has no EPSG match, so the SRS string
            // is used unchanged. For code 4326 the result is "EPSG:4326", or
            // "urn:ogc:def:crs:EPSG::4326" when isGML3_2 is true.
            string code = csys.Code(CodeSpace.Epsg);
            if (code == null || "0".Equals(code))
                return csys.SrsString;

            return isGML3_2 ? "urn:ogc:def:crs:EPSG::" + code : "EPSG:" + code;
        }
    }
}
