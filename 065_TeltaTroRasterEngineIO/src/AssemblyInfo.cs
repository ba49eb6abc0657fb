using System.Runtime.CompilerServices;

// RasterInfo's info handle and Fill are internal to this assembly and used by the Operations assembly.
[assembly: InternalsVisibleTo("TeltaTro.RasterEngine.Operations")]
