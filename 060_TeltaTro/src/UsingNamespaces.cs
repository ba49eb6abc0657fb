// Namespaces that the part's files name in using directives but from which they use no type
// (TeltaTro.AppFramework, .Windows.Printing): declared empty so the directives stand. The directives naming
// TeltaTro.Windows.MapTools and .Windows.Cursors are dropped: namespaces of those names would hide the types
// TeltaTro.Tools.MapTools and System.Windows.Forms.Cursors.
namespace TeltaTro.AppFramework { }
namespace TeltaTro.Windows.Printing { }
