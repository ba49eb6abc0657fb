// Namespaces that the part's files name in using directives but from which they use no type
// (TeltaTro.Common, .CoreApi, .Utilities, .Windows.Extensions, .Windows.Strings, .Windows.StyleControls,
// .Windows.Framework.FloatingFormLib): declared empty so the directives stand.
namespace TeltaTro.Common { }
namespace TeltaTro.CoreApi { }
namespace TeltaTro.Utilities { }
namespace TeltaTro.Windows.Extensions { }
namespace TeltaTro.Windows.Strings { }
namespace TeltaTro.Windows.StyleControls { }
namespace TeltaTro.Windows.Framework.FloatingFormLib { }
