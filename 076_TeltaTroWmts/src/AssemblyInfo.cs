using System.Runtime.CompilerServices;

// The tile server library (069) reads capabilities and builds tile URLs through the internal
// WmtsClientUtilities and WmtsCapabilities.
[assembly: InternalsVisibleTo("TeltaTro.TileServer")]
