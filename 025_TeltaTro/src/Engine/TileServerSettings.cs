using System.Xml.Serialization;

namespace TeltaTro.Engine
{
    /// <summary>
    /// The settings for <see cref="TeltaTro.TileServer.TileService"/>
    /// </summary>
    public class TileServerSettings
    {
        private string mKey = "";
        /// <summary>
        /// Both timeouts are in seconds and default to 60; values are stored without range checks.
        /// </summary>
        private int mReadTimeout = 60;
        private int mRequestTimeout = 60;

        /// <summary>
        /// Authorization key
        /// </summary>
        public string Key
        {
            get { return mKey; }
            set { mKey = value; }
        }

        /// <summary>
        /// Maximum HTTP read time in seconds
        /// </summary>
        public int ReadTimeout
        {
            get { return mReadTimeout; }
            set { mReadTimeout = value; }
        }

        /// <summary>
        /// Maximum amount of time in seconds to process a request
        /// </summary>
        public int RequestTimeout
        {
            get { return mRequestTimeout; }
            set { mRequestTimeout = value; }
        }
    }
}
