/*
 * Data contracts for a spatial server's capabilities JSON; Databases holds raw entries that the
 * capabilities service later replaces with described Database objects where it can.
 */
using System.Runtime.Serialization;
using RestSharp;
using System.Collections.Generic;
using RestSharp.Serializers;
using RestSharp.Deserializers;

namespace DriveTimeApi.CapabilitiesModel
{
    public partial class Capabilities
    {
        [DataMember(Name = "capabilitiesMetadata", EmitDefaultValue = false)]
        public CapabilitiesMetadata CapabilitiesMetadata { get; set; }

        /// <summary>
        /// Gets or Sets Databases
        /// </summary>
        [DataMember(Name = "databases", EmitDefaultValue = false)]
        public List<object> Databases { get; set; }
    }

    [DataContract]
    public class CapabilitiesMetadata
    {
        [DataMember(Name = "responseCache", EmitDefaultValue = false)]
        public ResponseCache ResponseCache { get; set; }
    }

    [DataContract]
    public class ResponseCache
    {
        [DataMember(Name = "cachedResponse", EmitDefaultValue = false)]
        public bool CachedResponse { get; set; }

        /// <summary>
        /// Nullable so a missing timeout stays null instead of 0; with EmitDefaultValue false, null
        /// or false values are left out when serializing.
        /// </summary>
        [DataMember(Name = "cachedResponseTimeout", EmitDefaultValue = false)]
        public int? CachedResponseTimeout { get; set; }
    }


}
