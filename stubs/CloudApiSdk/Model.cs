// Stand-in for the models of the cloud API client SDK that 028's usings name (not served).
// The travel boundary models carry what 028 and 003 read; the other types only fill the
// signatures of the zones interface that 028's spatial-server client implements.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace com.precisely.apis.Model
{
    public class TravelBoundaries
    {
        [JsonProperty("travelBoundary")]
        public TravelBoundary TravelBoundary { get; set; }
    }

    public class TravelBoundary
    {
        [JsonProperty("costs")]
        public List<Cost> Costs { get; set; }
    }

    /// <summary>One band of a travel boundary: its cost value and its region.</summary>
    public class Cost
    {
        [JsonProperty("cost")]
        public double? _Cost { get; set; }

        [JsonProperty("geometry")]
        public Geometry Geometry { get; set; }
    }

    /// <summary>A GeoJSON geometry, kept as it came.</summary>
    public class Geometry
    {
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("coordinates")]
        public object Coordinates { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }

    public class BasicBoundary { }

    public class BasicBoundaryAddress { }

    public class PoiBoundary { }

    public class POIBoundaryResponse { }

    public class POIBoundaryAddressRequest { }

    public class POIBoundaryLocationRequest { }
}
