/*
 * Exposes a geocode client through MEF and supplies the relative paths for its geocode and
 * capability requests.
 */
using System.ComponentModel.Composition;
using TeltaTro.MelsaNex.MiGeocode;

namespace TeltaTro.MelsaNex.MIGGAClient
{
    /// <summary>
    /// MEF importers of IGeocodeClient can select this client by its Service metadata value.
    /// </summary>
    [Export(typeof(IGeocodeClient))]
    [ExportMetadata("Service", "Precisely Global Geocoder")]
    public class LiApiGgaClient : GeocodeClient
    {
        public LiApiGgaClient()
        {

        }

        public override string RequestedUri => "/geocode";

        public override string RequestedCapability => "/capabilities";
    }
}
