/*
 * Plain classes that Newtonsoft.Json fills from a capabilities JSON document: Capabilities holds
 * the service title and a list of operations, and each operation's Dcp and Http objects carry its
 * GET, POST and DELETE strings.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DriveTimeApi.CapabilitiesModel {
    public class ServiceIdentification {
        [JsonProperty("title")]
        public String Title { get; set; }
    }

    public class Http {
        /// <summary>
        /// These JSON keys are upper case, unlike the lower camel-case keys used elsewhere, so
        /// renaming a property is harmless but the attribute string must match the document.
        /// </summary>
        [JsonProperty("GET")]
        public String Get { get; set; }

        [JsonProperty("POST")]
        public String Post { get; set; }

        [JsonProperty("DELETE")]
        public String Delete { get; set; }
    }

    public class Dcp {
        [JsonProperty("HTTP")]
        public Http Http { get; set; }
    }

    public class OperationsMetadata {
        [JsonProperty("name")]
        public String Name { get; set; }

        [JsonProperty("DCP")]
        public Dcp Dcp { get; set; }
    }

    public class Ext {
        [JsonProperty("type")]
        public String Type { get; set; }
    }

    public partial class DataSet {
        [JsonProperty("ext")]
        public Ext Ext { get; set; }
    }

    public partial class Database {
        [JsonProperty("name")]
        public String Name { get; set; }
    }

    public partial class Capabilities {
        [JsonProperty("serviceIdentification")]
        public ServiceIdentification ServiceIdentification { get; set; }

        /// <summary>
        /// Left unset when the key is absent from the JSON.
        /// </summary>
        [JsonProperty("operationsMetadata")]
        public List<OperationsMetadata> OperationsMetadata { get; set; }
    }
}
