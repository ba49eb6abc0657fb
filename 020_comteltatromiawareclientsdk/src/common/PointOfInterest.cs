/*
 * Models a point of interest as a Location: ID, name, phone number, description, point, address,
 * and an attribute list. That list holds name/value POIInfo entries and classification codes. The
 * stub constructor copies each non-null field and maps each reference-system entry to NACE, NAICS
 * or SIC by its runtime stub type. toXLS reverses this and emits a POIAttributeList only when
 * there are attributes or codes. The indexed get/set methods work on the arrays in place, so the
 * arrays must exist and the index must be in range.
 */
namespace com.teltatro.miaware.clientsdk.common
{
    using System;
    using stub=com.teltatro.miaware.clientsdk.stub;
    using com.teltatro.miaware.clientsdk.common.geometry;

    /// <summary>
    /// Class that contains the Point of Interest details.
    /// </summary>
    public class PointOfInterest : Location
    {
        private string id = null;
        virtual public string ID
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        private string poiName = null;
        virtual public string POIName
        {
            get
            {
                return poiName;
            }

            set
            {
                poiName = value;
            }

        }

        private string phoneNumber = null;
        virtual public string PhoneNumber
        {
            get
            {
                return phoneNumber;
            }

            set
            {
                phoneNumber = value;
            }
        }

        private string description = null;
        virtual public string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        private Point point = null;
        virtual public Point Point
        {
            get
            {
                return point;
            }

            set
            {
                point = value;
            }
        }

        private Address address = null;
        virtual public Address Address
        {
            get
            {
                return address;
            }

            set
            {
                address = value;
            }
        }

        private NamedReferenceSystem[] namedRefSys = null;
        virtual public NamedReferenceSystem[] ReferenceSystem
        {
            get
            {
                return namedRefSys;
            }

            set
            {
                namedRefSys = value;
            }
        }

        private POIInfo[] poiInfo = null;
        virtual public POIInfo[] POIInfoList
        {
            get
            {
                return poiInfo;
            }

            set
            {
                poiInfo = value;
            }
        }

        /// <summary>
        /// Throws NullReferenceException while ReferenceSystem is null, and
        /// IndexOutOfRangeException for an index outside the array. The array is never grown.
        /// </summary>
        public virtual NamedReferenceSystem getReferenceSystem(int i)
        {
            return namedRefSys[i];
        }

        public virtual void setReferenceSystem(int i, NamedReferenceSystem referenceSystem)
        {
            namedRefSys[i] = referenceSystem;
        }

        //------------------------------------------
        //-- Getter/setter methods for POIInfo 
        //------------------------------------------
        public virtual POIInfo getPOIInfo(int i)
        {
            return poiInfo[i];
        }

        /// <summary>
        /// The parameter has the same name as the field, which is why the this qualifier is needed.
        /// </summary>
        public virtual void setPOIInfo(int i, POIInfo poiInfo)
        {
            this.poiInfo[i] = poiInfo;
        }

        public PointOfInterest() { }

        public PointOfInterest(System.String id)
        {
            this.id = id;
        }

        /// <summary>
        /// Requires a non-null poiType. Each field is copied only when present, so missing ones
        /// stay null.
        /// </summary>
        public PointOfInterest(stub.PointOfInterestType poiType)
        {
            if (poiType.ID != null)
            {
                this.ID = poiType.ID;
            }
            if (poiType.description != null)
            {
                this.Description = poiType.description;
            }
            if (poiType.phoneNumber != null)
            {
                this.PhoneNumber = poiType.phoneNumber;
            }
            if (poiType.Point != null)
            {
                this.Point = new Point(poiType.Point);
            }
            if (poiType.Address != null)
            {
                this.Address = new Address(poiType.Address);
            }
            if (poiType.POIName != null)
            {
                this.POIName = poiType.POIName;
            }
			
            // Empty attribute arrays leave POIInfoList and ReferenceSystem null rather than
            // zero-length. toXLS treats null and empty the same way.
            if (poiType.POIAttributeList != null)
            {
                stub.POIInfoType[] poiInfoArray = poiType.POIAttributeList.POIInfoList;
                if (poiInfoArray != null && poiInfoArray.Length > 0)
                {
                    POIInfoList = new POIInfo[poiInfoArray.Length];
                    for (int i = 0; i < POIInfoList.Length; i++)
                    {
                        POIInfoList[i] = new POIInfo(poiInfoArray[i]);
                    }
                }

                stub.AbstractNamedReferenceSystem[] abstractNamedRefSysArr = poiType.POIAttributeList.ReferenceSystem;
                if (abstractNamedRefSysArr != null && abstractNamedRefSysArr.Length > 0)
                {
                    this.ReferenceSystem = new NamedReferenceSystem[abstractNamedRefSysArr.Length];
                    //copy code reference code from service specific ReferenceSytem to the common
                    for (int i = 0; i < ReferenceSystem.Length; i++)
                    {

                        // Entries are matched by runtime stub type. An entry that is none of the
                        // three types leaves its slot null.
                        if (abstractNamedRefSysArr[i] is stub.NACEType)
                            this.ReferenceSystem[i] = new NACE((stub.NACEType)abstractNamedRefSysArr[i]);
                        if (abstractNamedRefSysArr[i] is stub.NAICSType)
                            this.ReferenceSystem[i] = new NAICS((stub.NAICSType)abstractNamedRefSysArr[i]);
                        if (abstractNamedRefSysArr[i] is stub.SICType)
                            this.ReferenceSystem[i] = new SIC((stub.SICType)abstractNamedRefSysArr[i]);
                    }
                }

            }

        }

        /// <summary>
        /// Builds a new PointOfInterestType on each call, with null fields left unset on it.
        /// </summary>
        public override stub.AbstractLocationType toXLS()
        {
            stub.PointOfInterestType poiType = new stub.PointOfInterestType();
            if (ID != null)
            {
                poiType.ID = ID;
            }
            if (POIName != null)
            {
                poiType.POIName = POIName;
            }
            if (PhoneNumber != null)
            {
                poiType.phoneNumber = PhoneNumber;
            }
            if (Description != null)
            {
                poiType.description = Description;
            }
            if (Point != null)
                poiType.Point = (Point.toXLS());

            // The result of Address.toXLS is cast to AddressType, so it must be that stub type.
            if (this.Address != null)
                poiType.Address = ((stub.AddressType)Address.toXLS());

            // The attribute list is created only when at least one of the two arrays has entries.
            // Otherwise POIAttributeList stays unset.
            if ((POIInfoList != null && POIInfoList.Length > 0) ||
                (this.ReferenceSystem != null && ReferenceSystem.Length > 0))
            {
                stub.POIAttributeListType xlsPOIAttributeListType = new stub.POIAttributeListType();
                if (POIInfoList != null && POIInfoList.Length > 0)
                {
                    stub.POIInfoType[] xlsPOIInfoList = new stub.POIInfoType[POIInfoList.Length];
                    for (int i = 0; i < xlsPOIInfoList.Length; i++)
                    {
                        xlsPOIInfoList[i] = POIInfoList[i].toXLS();
                    }
                    xlsPOIAttributeListType.POIInfoList = xlsPOIInfoList;
                }

                if (this.ReferenceSystem != null && ReferenceSystem.Length > 0)
                {
                    stub.AbstractNamedReferenceSystem[] xlsNamedReferenceSystemArray = null;
                    // The array's element type comes from the first entry. Array covariance means
                    // storing a different stub type throws ArrayTypeMismatchException, so mixed
                    // entries use the base element type. The first entry must also be NACE, NAICS or
                    // SIC, or the array stays null.
                    if (ReferenceSystem[0] is NACE)
                        xlsNamedReferenceSystemArray = new stub.NACEType[ReferenceSystem.Length];
                    else if (ReferenceSystem[0] is NAICS)
                        xlsNamedReferenceSystemArray = new stub.NAICSType[ReferenceSystem.Length];
                    else if (ReferenceSystem[0] is SIC)
                        xlsNamedReferenceSystemArray = new stub.SICType[ReferenceSystem.Length];

                    // Example: [NACE, NACE] keeps a NACEType[2]. [NACE, SIC] switches to
                    // AbstractNamedReferenceSystem[2] at i = 1, so the SICType can be stored.
                    // GetType compares exact classes, so a subclass of NACE counts as a different
                    // type.
                    for (int i = 1; i < ReferenceSystem.Length && xlsNamedReferenceSystemArray != null; i++)
                    {
                        if (ReferenceSystem[i].GetType() != ReferenceSystem[0].GetType())
                        {
                            xlsNamedReferenceSystemArray = new stub.AbstractNamedReferenceSystem[ReferenceSystem.Length];
                            break;
                        }
                    }

                    for (int i = 0; i < xlsNamedReferenceSystemArray.Length; i++)
                    {
                        // Each entry converts itself through its own toXLS override, so every
                        // entry must be non-null.
                        xlsNamedReferenceSystemArray[i] = ReferenceSystem[i].toXLS();
                    }
                    xlsPOIAttributeListType.ReferenceSystem = xlsNamedReferenceSystemArray;
                }

                poiType.POIAttributeList = xlsPOIAttributeListType;
            }
            return poiType;
        }
    }
}
