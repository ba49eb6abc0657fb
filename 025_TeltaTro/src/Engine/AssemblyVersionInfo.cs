using System;


namespace TeltaTro.Engine
{
    /// <summary>
    /// This class is used to retrieve version information. It is intended for use inside this assembly.
    /// It is located in a separate file for ease of updating. 
    /// </summary>
    class AssemblyVersionInfo
    {
        /// <summary>
        /// These values duplicate those in ProductInfo, so both classes must be changed together.
        /// </summary>
        public const string MajorVersion = "9";
        public const string MinorVersion = "3";
        public const string BuildNumber = "0";
       public const string Revision = "93";
    }    
    
    /// <summary>
    /// This class is used to retrieve product information.
    /// It is located in a separate file for ease of updating.  
    /// </summary>
    public static class ProductInfo
    {
        /// <summary>
        /// Company that produces MapXtreme for .NET.
        /// </summary>
        public const string CompanyName = "TeltaTro";

        /// <summary>
        /// Name of MapXtreme for .NET product.
        /// </summary>
        public const string ProductName = "MapXtreme";
       
        /// <summary>
        /// Major version of this build.
        /// </summary>
        public const string MajorVersion = "9";

        /// <summary>
        /// Minor version of this build.
        /// </summary>
        public const string MinorVersion = "3";

        /// <summary>
        /// Build number of this build.
        /// </summary>
        public const string BuildNumber = "0";

        /// <summary>
        /// Revision of this build.
        /// </summary>
       public const string Revision = "93";

        /// <summary>
        /// Location of RasterGridHandlers in various configuration.
        /// </summary>
        public const string RasterGridHandlerLoc = "RasterGridHandlers";

        /// <summary>
        /// Location of SessionEventHandlers
        /// </summary>
        public const string SessionEventHandlerLoc = "SessionEventHandlers";

        /// <summary>
        /// String representation of the architecture on which the product is running.
        /// </summary>
        public static string Architecture {get; internal set;}

        /// <summary>
        /// Set the static Architecture value as a side-effect of static initialization.
        /// </summary>
        static ProductInfo()
        {
            // Pointer size tells which architecture the process runs as: 8 bytes means 64-bit and
            // 4 bytes means 32-bit. A 32-bit process on a 64-bit OS still reports x86.
            if (IntPtr.Size == 8)
            {
                Architecture = "x64";
            }
            else
                if (IntPtr.Size == 4)
            {
                Architecture = "x86";
            }
            else
            {
                // This fallback is for any other pointer size, which is not expected on the
                // Framework.
                Architecture = "??";
            }
        }
    }
}
