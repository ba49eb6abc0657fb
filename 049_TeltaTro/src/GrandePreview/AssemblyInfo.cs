using System.Reflection;

// The program's description and version, which Help > About shows (HelpAboutCommand reads them from the entry
// assembly); the version is joined from AssemblyVersionInfo's parts.
[assembly: AssemblyDescription("Grande Preview")]
[assembly: AssemblyVersion(TeltaTro.GrandePreview.AssemblyVersionInfo.MajorVersion + "." + TeltaTro.GrandePreview.AssemblyVersionInfo.MinorVersion + "." + TeltaTro.GrandePreview.AssemblyVersionInfo.BuildNumber + "." + TeltaTro.GrandePreview.AssemblyVersionInfo.Revision)]
