using System.Collections;

using TeltaTro.Engine;
using TeltaTro.Geometry;
namespace TeltaTro.Engine
{
    /// <summary>
    /// To maintain product configuration related information.
    /// </summary>
    internal class ConfigurationInfo
    {
        /// <summary>
        /// All four fields start null until set; readers must allow for null.
        /// </summary>
        private string[] _appDataPaths;
        /// <summary>
        /// The code lists are untyped ArrayLists, so the element type is not enforced.
        /// </summary>
        private ArrayList _appEPSGCodes;
        private ArrayList _appSRIDCodes;
        private ArrayList _appCRSCodes;

        /// <summary>
        /// Paths managed using this configuration
        /// </summary>
        public string[] ApplicationDataPaths
        {
            get { return _appDataPaths; }
            set { _appDataPaths = value; }
        }

        /// <summary>
        /// Configured EPSG codes
        /// </summary>
        public ArrayList EPSGCodes
        {
            get { return _appEPSGCodes; }
            set { _appEPSGCodes = value; }
        }

        /// <summary>
        /// Configured SRID codes
        /// </summary>
        public ArrayList SRIDCodes
        {
            get { return _appSRIDCodes; }
            set { _appSRIDCodes = value; }
        }

        /// <summary>
        /// Configured CRS codes
        /// </summary>
        public ArrayList CRSCodes
        {
            get { return _appCRSCodes; }
            set { _appCRSCodes = value; }
        }
    }
}
