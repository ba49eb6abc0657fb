/*
 * Contract for the main MDI host form: on top of the common form members it exposes its MDI
 * children, owned forms, status bar, MDI layout and the child-activation event.
 */
using System;
using System.Windows.Forms;

namespace TeltaTro.Windows.Framework {
    public interface IApplicationForm : IBaseForm, IWin32Window {


        Form ActiveMdiChild { get; }
        Form[] MdiChildren { get; }
        Form[] OwnedForms { get; }
        System.Windows.Forms.FormStartPosition StartPosition { get; set; }
        IStatusBar StatusBar { get; set; }
                                     
        void LayoutMdi(MdiLayout value);

        event EventHandler MdiChildActivate;

    }

}
