/*
 * Node for a status-bar statement. It holds three display booleans, each paired with a companion
 * *Set flag, and an optional message expression. Every flag starts false and the message starts
 * null. Gen passes the node to the target's overload.
 */
namespace TeltaTro.MapBasic.Program
{
    using TeltaTro.MapBasic.Targets;

    public class StatusBarCommand : Statement
    {
        /// <summary>
        /// A display value and its *Set companion are separate fields. A false display value alone
        /// reads the same whether it was assigned false or never assigned.
        /// </summary>
        private bool _bShowStatusBar = false;
        private bool _bShowStatusBarSet = false;
        private bool _bViewDisplayPopup = false;
        private bool _bViewDisplayPopupSet = false;
        private bool _bEditLayerPopup = false;
        private bool _bEditLayerPopupSet = false;
        private Expression _message = null;

        public bool bShowStatusBar
        {
            get {return this._bShowStatusBar;}
            set {_bShowStatusBar = value;}
        }

        public bool bShowStatusBarSet
        {
            get {return _bShowStatusBarSet;}
            set {_bShowStatusBarSet = value;}
        }

        public bool bViewDisplayPopup
        {
            get {return _bViewDisplayPopup;}
            set {_bViewDisplayPopup = value;}
        }

        public bool bViewDisplayPopupSet
        {
            get {return _bViewDisplayPopupSet;}
            set {_bViewDisplayPopupSet = value;}
        }

        public bool bEditLayerPopup
        {
            get {return _bEditLayerPopup;}
            set {_bEditLayerPopup = value;}
        }

        public bool bEditLayerPopupSet
        {
            get {return _bEditLayerPopupSet;}
            set {_bEditLayerPopupSet = value;}
        }

        public Expression Message
        {
            get {return _message;}
            set {_message = value;}
        }

        /// <summary>
        /// Relies on the field initializers: all six flags false and the message null.
        /// </summary>
        public StatusBarCommand()
        {
        }

        public override void Gen(Target target)
        {
            target.Gen(this);
        }
    }
}
