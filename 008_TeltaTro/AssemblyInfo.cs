using System.Runtime.CompilerServices;

// The engine API (025, assembly TeltaTro.Engine) implements and calls internal wrapper types
// such as TeltaTro.Licensing.ISessionInternalCallback.
[assembly: InternalsVisibleTo("TeltaTro.Engine")]

// The layout model (054) implements IManagedLayoutFeatureProperties and drives the layout document (mLayoutDoc).
[assembly: InternalsVisibleTo("TeltaTro.Layout")]

// The wrapper's own tests check the licence provider, an internal type.
[assembly: InternalsVisibleTo("Wrapper.Tests")]
