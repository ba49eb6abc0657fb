using System.Runtime.CompilerServices;

// The host's example (stubs/TeltaTroProHost) builds the catalog and query definitions as the host
// application object does.
[assembly: InternalsVisibleTo("TeltaTroProHost")]
