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

// The layout model (054) is a FeatureViewer that builds its native layout document and window
// through the viewer's internal members (InitForLayout, Window).
[assembly: InternalsVisibleTo("TeltaTro.Layout")]
// The script interpreter (059) builds expression packets through MbExpression's internal constructors.
[assembly: InternalsVisibleTo("TeltaTro.MapBasic.Engine")]
// The script engine (061) repaints a layout window through the layout's native window (FeatureViewer.Window).
[assembly: InternalsVisibleTo("TeltaTro.MapBasic.MbEngine")]
// The application's workspace persistence (072) derives its window, layout and browser loaders and writers from
// GenericLoader, GenericPersistence, WorkSpaceLoader and WorkSpacePersistence and calls their internal helpers.
[assembly: InternalsVisibleTo("TeltaTro.Persistence")]
