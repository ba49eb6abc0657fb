using System.Runtime.CompilerServices;

// The host's example (stubs/TeltaTroProHost) builds the catalog, query definitions and events as the host
// application object does.
[assembly: InternalsVisibleTo("TeltaTroProHost")]
