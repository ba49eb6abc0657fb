// Stand-in for the desktop host program's dialog models (TeltaTro.Controls.Models).
using System.Collections.Generic;

namespace TeltaTro.Controls.Models
{
    /// <summary>
    /// One value of a host input dialog and its display properties.
    /// </summary>
    public class InputDialogVariable
    {
        public object Value { get; set; }

        public Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();
    }
}
