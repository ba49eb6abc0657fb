/*
 * Request parameters for catalog and category operations, with one field per operation. Each
 * non-null field is written as its own element in the cmcws namespace, and null ones are skipped.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class CatalogRequestType : AbstractRequestParametersType {
        
        /// <summary>
        /// Element names follow the field names, so several fields can share a type such as
        /// NameType and still stay distinguishable.
        /// </summary>
        public ListCatalogRequestType ListCatalogRequest;
        
        public NameType AddCatalogRequest;
        
        public NameType RemoveCatalogRequest;
        
        public NameChangeType RenameCatalogRequest;
        
        public NameType UpdateCatalogRequest;
        
        public AddCategoryRequestType AddCategoryRequest;
        
        public NameType RemoveCategoryRequest;
        
        public NameChangeType RenameCategoryRequest;
        
        public AddCategoryRequestType UpdateCategoryRequest;
        
        public AccessRequestType CatalogAccessRequest;
    }
}
