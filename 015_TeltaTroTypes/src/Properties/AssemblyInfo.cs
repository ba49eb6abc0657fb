using System.Runtime.CompilerServices;

// The host application object (033), the add-in event library and the host's example reach the
// API's host-side types (control proxies, command controller, the ITeltaTroPro implementation).
[assembly: InternalsVisibleTo("TeltaTro.Application")]
[assembly: InternalsVisibleTo("TeltaTro.Events")]
[assembly: InternalsVisibleTo("TeltaTroProHost")]
