using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TeltaTro.MelsaNex
{
    /// <summary>
    /// One button of a script-built button pad, as the core hands it to
    /// <see cref="ITeltaTroExtensibility.AlterButtonPadAdd"/> and in <see cref="ButtonPadParam.buttonDef"/>.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ButtonDefinition
    {
        public int type;
        public int id;
        public string caption;
        public string message;
        public string toolTip;
        public int iconId;
        public string iconResourceLib;
        public int cursorId;
        public string cursorResourceLib;
        public int drawmode;
        public bool bModifierKeys;
        public bool islarge;
        public bool isextrasmall;
        public bool bEnabled;
        public bool bChecked;
    }

    /// <summary>
    /// One entry of a script-built menu: an item, a separator or a submenu (SubMenu).
    /// </summary>
    public struct ContextMenuStruct
    {
        public int Id;
        public string Name;
        public string Text;
        public string Message;
        public string HelpText;
        public string ToolTip;
        public int IconId;
        public ushort Flags;
        public uint Accelerator;
        public bool Separator;
        public bool Enabled;
        public bool Checked;
        public bool Checkable;
        public int State;
        public int Tag;
        public List<ContextMenuStruct> SubMenu;
    }
}
