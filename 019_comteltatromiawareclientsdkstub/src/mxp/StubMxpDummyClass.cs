/*
 * Declares an empty internal class whose only member is an internal constructor.
 */
namespace com.teltatro.miaware.clientsdk.stub.mxp {
    using System.Xml.Serialization;
    
    internal class StubMxpDummyClass {
        internal StubMxpDummyClass() {
        }
    }
}
