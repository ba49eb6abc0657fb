/*
 * Administrative levels for a named place, from country subdivision down to municipality
 * subdivision, each serialized by its member name.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public enum NamedPlaceClassification
    {
        
        CountrySubdivision,
        
        CountrySecondarySubdivision,
        
        Municipality,
        
        MunicipalitySubdivision,
    }
}
