using System.Reflection;
using System.Security;
using System.EnterpriseServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: ApplicationName("TeltaTro.CoreEngine.Wrapper")]
[assembly: Description("TeltaTro Engine in .Net")]
[assembly: ApplicationActivation(ActivationOption.Library)]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCulture("")]
[assembly: ComVisible(false)]
