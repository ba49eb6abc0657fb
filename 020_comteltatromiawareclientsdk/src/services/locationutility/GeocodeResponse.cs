/*
 * Wraps a geocode reply from the stub GeocodeResponseType by converting each stub response list
 * into a GeocodeResponseList, in the same order. A null or empty list leaves GeocodeResponseList
 * null.
 */
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.services.locationutility
{
    public class GeocodeResponse : Response
    {
        private GeocodeResponseList[] m_GeocodeResponseList;

        /// <summary>
        /// grT must be non-null, because its member is read without a check.
        /// </summary>
        internal GeocodeResponse(GeocodeResponseType grT)
        {
            if( grT.GeocodeResponseList!=null &&
                grT.GeocodeResponseList.Length>0)
            {
                this.GeocodeResponseList = new GeocodeResponseList[grT.GeocodeResponseList.Length];
                for(int i=0;i<this.GeocodeResponseList.Length;i++)
                {
                    this.GeocodeResponseList[i] = new GeocodeResponseList(grT.GeocodeResponseList[i]);
                }
            }
        }

        public virtual GeocodeResponseList[] GeocodeResponseList
        {
            get
            {
                return this.m_GeocodeResponseList;
            }
            set
            {
                this.m_GeocodeResponseList = value;
            }
        }
    }
}
