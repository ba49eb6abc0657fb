// Namespaces that the part's files name in using directives but from which they use no type
// (TeltaTro.Addin, .Application, .CoreTypes, .Services, .Tables, .Windows.ToolManager, .Windows.Controls.Properties):
// declared empty so the directives stand.
namespace TeltaTro.Addin { }
namespace TeltaTro.Application { }
namespace TeltaTro.CoreTypes { }
namespace TeltaTro.Services { }
namespace TeltaTro.Tables { }
namespace TeltaTro.Windows.ToolManager { }
namespace TeltaTro.Windows.Controls.Properties { }
