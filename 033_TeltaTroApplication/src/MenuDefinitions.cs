using System.Collections.Generic;
using TeltaTro.Types;

namespace TeltaTro.Application
{
    /// <summary>
    /// A context menu as the host's dynamic resource file defines it: its name (a ContextMenuId)
    /// and its items.
    /// </summary>
    public class TeltaTroProContextMenu
    {
        public string Name { get; set; }

        public List<ContextMenuItem> MenuItems { get; set; }
    }

    /// <summary>
    /// An item of a context menu: a separator, a submenu, or a command by its id.
    /// </summary>
    public class ContextMenuItem
    {
        public string Name { get; set; }

        public int CommandId { get; set; }

        public bool IsSeparator { get; set; }

        public bool Checkable { get; set; }

        public bool Checked { get; set; }

        public List<ContextMenuItem> SubMenuItems { get; set; }
    }

    /// <summary>
    /// A single-key shortcut of a kind of window, as the host's dynamic resource file defines it.
    /// </summary>
    public class TeltaTroProKeyShortcut
    {
        public WindowType WindowType { get; set; }

        public char CharCode { get; set; }

        public int CommandId { get; set; }

        public bool Control { get; set; }

        public bool Shift { get; set; }
    }

    /// <summary>
    /// A command as the host's dynamic resource file defines it.
    /// </summary>
    public class TeltaTroProCommand
    {
    }
}
