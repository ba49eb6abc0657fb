using System;
using TeltaTro.Mapping;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geometry;

namespace TeltaTro.Persistence
{
	/// <summary>
	/// Static utility methods used with GML2.0 elements.
	/// </summary>
	public sealed class GmlUtilities2_0
	{
		#region "Constants"
		/// <summary>
		/// The default prefix used for the GML namespace.
		/// </summary>
		public const string DEFAULT_GML_PREFIX = "gml";

		/// <summary>
		/// The URI of the GML namespace.
		/// </summary>
		public const string GML_NAMESPACE_URI2_0  = "http://www.opengis.net/gml/3.2";
		/// <summary>
		/// URI of the GML namespace without a version suffix, kept alongside the versioned one
		/// above.
		/// </summary>
		public const string GML_NAMESPACE_URI = "http://www.opengis.net/gml";

		#endregion

		#region "Constructors"

		private GmlUtilities2_0()
		{
		}

		#endregion

		#region "Internal Methods"

        /// <summary>
        /// Returns "EPSG:" plus the code when the coordinate system has a usable EPSG code, for
        /// example "EPSG:4326"; otherwise its own SRS string.
        /// </summary>
        internal static String GetSrsName(CoordSys csys)
        {
            String srsName = csys.Code(CodeSpace.Epsg);
            // A null or "0" code means no EPSG match, so the coordinate system's SRS string is
            // used instead.
            if (srsName == null || "0".Equals(srsName))
                return csys.SrsString;
            else
                return "EPSG:" + srsName;
                    
        }


        #endregion
	}

}
