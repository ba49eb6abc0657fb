/*
 * Converts one stub response list into a count and an array of GeocodedAddress objects, each built
 * from the stub entry at the same index.
 */
using com.teltatro.miaware.clientsdk.common;
using System;
using System.Xml.Serialization;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.locationutility
{
    public class GeocodeResponseList
    {
        private GeocodedAddress[] m_GeocodedAddress;

        private int m_NumberOfAddresses;


        internal GeocodeResponseList(com.teltatro.miaware.clientsdk.stub.GeocodeResponseListType grL)
        {
            // numberOfAddresses arrives as a string. Int32.Parse throws FormatException for
            // non-numeric text and OverflowException beyond the int range, while a missing value
            // leaves the count at 0. The count is taken as sent and is not compared with the
            // number of addresses.
            if(grL.numberOfAddresses != null)
            {
                this.NumberOfAddresses = System.Int32.Parse(grL.numberOfAddresses);
            }
            com.teltatro.miaware.clientsdk.stub.GeocodedAddressType[] gat = grL.GeocodedAddress;
            // A null or empty address array leaves GeocodedAddress null rather than empty.
            if(gat!=null && gat.Length>0)
            {
                this.GeocodedAddress = new GeocodedAddress[gat.Length];
                for(int i=0;i<gat.Length;i++)
                {
                    this.GeocodedAddress[i] = new GeocodedAddress(gat[i]);
                }
            }
        }


        public virtual GeocodedAddress[] GeocodedAddress
        {
            get
            {
                return this.m_GeocodedAddress;
            }
            set
            {
                this.m_GeocodedAddress = value;
            }
        }

        public virtual int NumberOfAddresses
        {
            get
            {
                return this.m_NumberOfAddresses;
            }
            set
            {
                this.m_NumberOfAddresses = value;
            }
        }
    }
}
