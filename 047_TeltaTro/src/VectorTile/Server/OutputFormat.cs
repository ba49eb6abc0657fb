/*
 * Lists the tile output formats; request handling accepts only MVT.
 */
namespace TeltaTro.VectorTile.Server
{
	internal enum OutputFormat
	{
		MVT,
		Geojson,
		Topojson
	}
}
