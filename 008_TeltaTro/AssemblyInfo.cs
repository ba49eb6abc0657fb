using System.Runtime.CompilerServices;

// The engine API (025, assembly TeltaTro.Engine) implements and calls internal wrapper types
// such as TeltaTro.Licensing.ISessionInternalCallback.
[assembly: InternalsVisibleTo("TeltaTro.Engine")]

// The wrapper's own tests check the licence provider, an internal type.
[assembly: InternalsVisibleTo("Wrapper.Tests")]
