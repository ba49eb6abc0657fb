using System;

using Stub = com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
    /// <summary>
    /// ContentName is used to define which content you would like to retrieve from PSS GetContents.
    /// It is also used in SaveSpatialContent with the name of Content being saved.
    /// </summary>
    public class ContentName
    {
        /// <summary>
        /// Both flags default to true, so metadata and bounds are requested unless the caller turns
        /// them off.
        /// </summary>
        private bool m_returnMetaData = true;
        private String m_name = null;
        private bool m_returnBounds = true;

        /// <summary>
        /// Used in GetContents
        /// </summary>
        public bool returnMetaData
        {
            set { m_returnMetaData = value; }
            get { return m_returnMetaData; }
        }

        /// <summary>
        /// Specifies the name of Content
        /// </summary>
        public String name
        {
            set { m_name = value; }
            get { return m_name; }
        }

        /// <summary>
        /// Specifies the bounds need to be calculated in Saving
        /// </summary>
        public bool returnBounds
        {
            set { m_returnBounds = value; }
            get { return m_returnBounds; }
        }

        /// <summary>
        /// default constructor
        /// </summary>
        public ContentName()
        {
        }

        /// <summary>
        /// for SaveSpatialContent
        /// </summary>
        public ContentName(String contentName)
        {
            this.m_name = contentName;
        }

        /// <summary>
        /// Copies all three values unconditionally, so a null name is sent as null.
        /// </summary>
        public Stub.ContentNameType toXLS()
        {
            Stub.ContentNameType content = new Stub.ContentNameType();
            content.returnMetaData = this.m_returnMetaData;
            content.name = this.m_name;
            content.returnBounds = this.m_returnBounds;
            return content;
        }


    }
}
