namespace TeltaTro.StringResources
{
    /// <summary>Determines application type used to instruct MapBasic precompiler.</summary>
    public enum ApplicationTypeCompilerDef : int
    {
        /// <summary>TeltaTro Pro</summary>
        TeltaTroPro = 0,
        /// <summary>MapBasic Standalone</summary>
        MapBasic   = 1
    }
}
