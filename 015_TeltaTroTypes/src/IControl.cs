/*
 * The basic control contract, covering names, tooltip, visibility, enabled state, whether a user
 * added the control, an owner handle and its ControlType. Only the tooltip, visibility and enabled
 * state can be set.
 */
using System;

namespace TeltaTro.Types
{
    public interface IControl
    {
        string Name { get; }
        string FullName { get; }
        IRibbonToolTip ToolTip { get;set; }
        bool Visible { get; set; }
        bool Enabled { get; set; }
        bool IsUserAdded { get;}
        UIntPtr OwnerHandle { get; }
        ControlType ControlType { get; }
    }
}
