/*
 * Holds defaults: server version "1.0.0", KVP service mode, coordinate-order override off, EPSG
 * code 4326 for WGS 84, and request timeout 5.
 */
using System.Net.Sockets;

namespace TeltaTro.Wmts
{
	internal class WmtsConstants
	{
		public const string kDefaultWmtsServerVersion = "1.0.0";
		public const WmtsServiceMode kDefaultServiceMode = WmtsServiceMode.Kvp;
		public const WmtsOverrideCoordinateOrderSetting kDefaultOverrideCoordinateOrderSetting = WmtsOverrideCoordinateOrderSetting.Off;
		public const int kEpsgCodeForWgs84 = 4326;
		public const int kDefaultRequestTimeout = 5;
	}
}
