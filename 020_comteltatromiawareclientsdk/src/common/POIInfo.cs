/*
 * Holds one name/value attribute of a point of interest and converts it to and from the stub
 * POIInfoType. PointOfInterest builds one of these for each entry of a POI attribute list and
 * calls toXLS on each when writing the list back.
 */
namespace com.teltatro.miaware.clientsdk.common
{
	using System;
    using stub = com.teltatro.miaware.clientsdk.stub;

	/// <summary>
	/// Class that contains a name/value attribute of a Point of Interest.
	/// </summary>
    public class POIInfo
    {
        private string poiName;

        public virtual string Name
        {
            get
            {
                return poiName;
            }

            set
            {
                this.poiName = value;
            }
        }

        private string poiValue;

        public virtual string Value
        {
            get
            {
                return poiValue;
            }

            set
            {
                this.poiValue = value;
            }
        }

        public POIInfo() { }

        public POIInfo(System.String name, System.String value)
        {
            this.poiName = name;
            this.poiValue = value;
        }

        /// <summary>
        /// A null name or value in the stub leaves the matching field null. A null poiInfoType
        /// throws NullReferenceException.
        /// </summary>
        public POIInfo(stub.POIInfoType poiInfoType)
        {
            if (poiInfoType.name != null)
                this.Name = poiInfoType.name;
            if (poiInfoType.value != null)
                this.Value = poiInfoType.value;
        }

        /// <summary>
        /// Copies from another POIInfo rather than from a stub. A null argument leaves this object
        /// unchanged.
        /// </summary>
        private void fromXLS(POIInfo poiInfoType)
        {
            if (poiInfoType != null)
            {
                Name = poiInfoType.Name;
                Value = poiInfoType.Value;
            }
        }

        /// <summary>
        /// Returns a new stub on each call, with null fields left unset on it.
        /// </summary>
        public virtual stub.POIInfoType toXLS()
        {
            stub.POIInfoType xlsPoiInfoType = new stub.POIInfoType();
            if (poiName != null)
                xlsPoiInfoType.name = poiName;
            if (poiValue != null)
                xlsPoiInfoType.value = poiValue;

            return xlsPoiInfoType;
        }
    }
}
