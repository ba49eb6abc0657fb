/*
 * Search request giving a POILocation and selection criteria, with sorting and distance unit
 * attributes. DirectoryRequestTypeEx extends it and is sent through xsi:type.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DirectoryRequestTypeEx))]    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class DirectoryRequestType : AbstractRequestParametersType {
        
        public POILocationType POILocation;
        
        public AbstractPOISelectionCriteriaType _POISelectionCriteria;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sortCriteria;
        
        /// <summary>
        /// Both initial values lack DefaultValue, so Ascending and M are written on every request.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SortDirectionType sortDirection = SortDirectionType.Ascending;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DistanceUnitType distanceUnit = DistanceUnitType.M;
    }
}
