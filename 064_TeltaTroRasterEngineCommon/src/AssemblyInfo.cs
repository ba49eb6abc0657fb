using System.Runtime.CompilerServices;

// NativeMethods, MIRasterError, the marshalling structs and the GetMarshalData methods are
// internal to this assembly and called from the IO and Operations assemblies; the raster view
// models (UI) use the internal LidarClassificationCode.
[assembly: InternalsVisibleTo("TeltaTro.RasterEngine.IO")]
[assembly: InternalsVisibleTo("TeltaTro.RasterEngine.Operations")]
[assembly: InternalsVisibleTo("TeltaTro.RasterEngine.UI")]
