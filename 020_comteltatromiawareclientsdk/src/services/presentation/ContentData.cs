using System;
using stub = com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
    /// <summary>
    /// deprecated.
    /// </summary>
    [Obsolete("ContentData is no long supported.")]
    public class ContentData
    {
        private String m_contentPath;
        private String m_geometryAttribute;
        private String m_value;
        /// <summary>
        /// path of the content to be used 
        /// </summary>
        public virtual String ContentPath
        {
            get { return m_contentPath; }
            set { m_contentPath = value; }
        }
        /// <summary>
        /// this value is no longer needed.  Geometry attributes are part of the Feature Collection.
        /// </summary>
        [Obsolete("Users don't have to set any GeometryAttribute any longer.")]
        public virtual String GeometryAttribute
        {
            get { return m_geometryAttribute; }
            set { m_geometryAttribute = value; }
        }
        /// <summary>
        /// attribute value used to match features in the content and the featurecollection
        /// </summary>
        public virtual String Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// constructor: for dynamic layer use only.
        /// see send(Content source) or send(Content source, FeatureCollection[] fca) in DynamicPresentationService
        /// </summary>
        public ContentData()
        {

        }
        /// <summary>
        /// constructor: for dynamic layer use only.
        /// see send(Content source) or send(Content source, FeatureCollection[] fca) in DynamicPresentationService
        /// </summary>
        [Obsolete("Users don't have to set any GeometryAttribute any longer.")]
        public ContentData(String contentPath, String geometryAttribute, String value)
        {
            // Null arguments are skipped, which leaves the field at its default of null.
            if (contentPath != null)
                this.ContentPath = contentPath;
            if (geometryAttribute != null)
                this.GeometryAttribute = geometryAttribute;
            if (value != null)
                this.Value = value;
        }

        /// <summary>
        /// constructor: for dynamic layer use only.
        /// see send(Content source) or send(Content source, FeatureCollection[] fca) in DynamicPresentationService
        /// </summary>
        public ContentData(String contentPath, String value)
        {
            if (contentPath != null)
                this.ContentPath = contentPath;
            if (value != null)
                this.Value = value;
        }

        /// <summary>
        /// internal method for dynamic layer xml generation. Won't be needed in new XSD.
        /// </summary>
        public virtual stub.ContentLayerType toXLS()
        {
            stub.ContentLayerType xlsContentLayer = new stub.ContentLayerType();

            if (this.ContentPath != null)
            {
                xlsContentLayer.contentPath = ContentPath;
            }

            if (Value != null)
            {
                xlsContentLayer.Value = Value;
            }

            return xlsContentLayer;
        }
    }
}
