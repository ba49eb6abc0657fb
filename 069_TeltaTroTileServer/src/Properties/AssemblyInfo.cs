using System.Runtime.CompilerServices;

// The engine session (025) sets the tile server settings through the internal TileServerManager
// and listens to TileServerEvents with the internal DownloadTimeoutEventHandler.
[assembly: InternalsVisibleTo("TeltaTro.Engine")]
// The tile server definitions are internal; the tests reach them as the engine does.
[assembly: InternalsVisibleTo("MapServices.Tests")]
