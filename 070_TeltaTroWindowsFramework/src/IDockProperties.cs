/*
 * Docking state and actions for a dockable control: auto-hide and close-button settings, minimum
 * size, floating or docked state, docking to a side with a size or into a floating form's
 * container, floating to given bounds, MDI-child mode, and events for activation, visibility,
 * dock-state and auto-hide changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Tools;

namespace TeltaTro.Windows.Framework {

    public interface IDockProperties {

        bool AutoHideButtonVisible { get; set; }
        bool AutoHidden { get; set; }
        bool CloseButtonVisible { get; set; }
        Size MinimumSize { get; set; }
        Icon Icon { get; set; }
        string Text { get; set; }
        bool Visible { get; set; }
        bool FloatOnly { get; set; }
        bool Floating { get; }
        bool Docked { get; }

        void Activate();
        void Dock(DockingStyle dockStyle, int size);
        void Dock(DockingStyle dockStyle, int size, IFloatingForm container);
        void Float(Rectangle bounds);
        void SetAsMdiChild(bool isMdiChild);
        void Dispose();

        event EventHandler Activated;
        event EventHandler Deactivated;
        event EventHandler VisibleChanged;
        event EventHandler DockStateChanged;
        event EventHandler AutoHideStart;
        event EventHandler AutoHideStop;

    }

}
