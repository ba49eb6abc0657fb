using System.Xml.Serialization;

using System.Xml.Schema;

namespace TeltaTro.Wfs.Client
{
    #region RequestMethod

    /// <summary>
    /// WFS Vertion
    /// </summary>
    public struct wfsversion
    {
        /// <summary>
        /// wfs version: 1.0.0 Draft
        /// </summary>
        public const string ver1_0 = "1.0.0";
        /// <summary>
        /// wfs version: 1.1.0 Draft
        /// </summary>
        public const string ver1_1 = "1.1.0";
        /// <summary>
        /// wfs version: 2.0.0 Actual
        /// </summary>
        public const string ver2_0 = "2.0.0";
    }

    /// <summary>
    /// HTTP request method types
    /// </summary>
    public enum RequestMethod
    {
        /// <summary>
        /// Get
        /// </summary>
        GET,
        /// <summary>
        /// POST
        /// </summary>
        POST
    }
    #endregion /// RequestMethod
}
