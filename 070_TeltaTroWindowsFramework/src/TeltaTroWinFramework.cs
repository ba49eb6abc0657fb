using System.Reflection;

[assembly:AssemblyAlgorithmId(System.Configuration.Assemblies.AssemblyHashAlgorithm.SHA1)]
