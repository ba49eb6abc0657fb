/*
 * Search request bounded by an administrative boundary and selection criteria, with optional
 * sorting.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class FindLocationRequestType : AbstractRequestParametersType {
        
        public AdministrativeBoundaryType AdministrativeBoundary;
        
        /// <summary>
        /// Placed in the opengis namespace explicitly, while the other elements of this class fall
        /// in the teltatro namespace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/xls")]
        public AbstractPOISelectionCriteriaType _POISelectionCriteria;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SortCriteriaType sortCriteria;
        
        /// <summary>
        /// sortCriteria is written only when this is true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sortCriteriaSpecified;
        
        /// <summary>
        /// DefaultValue matches the initializer, so Ascending is omitted from the output and
        /// assumed when the attribute is absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(SortDirectionType.Ascending)]
        public SortDirectionType sortDirection = SortDirectionType.Ascending;
    }
}
