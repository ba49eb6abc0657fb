/*
 * Preference levels written by name; declaration order AVOID, HIGH, LOW, MEDIUM sets numeric
 * values 0 to 3, which do not rank the levels.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum PreferencesType
    {
        
        AVOID,
        
        HIGH,
        
        LOW,
        
        MEDIUM,
    }
}
