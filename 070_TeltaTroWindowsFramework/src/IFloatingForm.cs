/*
 * A form hosting one control, with docking properties attached by WindowManager.
 */
using System.Windows.Forms;

namespace TeltaTro.Windows.Framework {

    public interface IFloatingForm : IBaseForm, IWin32Window {

        Control Control { get; }
        IDockProperties DockProperties { get; set; }

    }

}
