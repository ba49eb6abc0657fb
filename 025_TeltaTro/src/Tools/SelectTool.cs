using Microsoft.Win32;
using System.Windows.Forms;
using System.Security.Permissions;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Engine;
using TeltaTroStyles = TeltaTro.Styles;

using TeltaTro.Data;

namespace TeltaTro.Tools
{
}
