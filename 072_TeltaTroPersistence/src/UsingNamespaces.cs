// Namespaces that the part's files name in using directives but from which they use no type
// (TeltaTro.CoreTypes.MetaData, .CoreTypes.Unit, .Drawing, .Layout.Page, .Windows.Printing): declared empty so the
// directives stand.
namespace TeltaTro.CoreTypes.MetaData { }
namespace TeltaTro.CoreTypes.Unit { }
namespace TeltaTro.Drawing { }
namespace TeltaTro.Layout.Page { }
namespace TeltaTro.Windows.Printing { }
