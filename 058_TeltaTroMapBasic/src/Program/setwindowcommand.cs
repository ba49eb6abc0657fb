/*
 * Gathers every part of a set-window statement into one node that a code-generating target reads.
 * Parts that are expressions or clauses are null when absent. Keyword-only options are bools that
 * start false. The window name is an enum that starts at Undefined. Nothing here checks that the
 * options fit together; for example, Min, Max and Restore can all be true at once. Callers set
 * what the statement contains, then Gen passes the node to the target's overload for this type.
 */
namespace TeltaTro.MapBasic.Program
{
    using TeltaTro.MapBasic.Targets;

    public class SetWindowCommand : Statement
    {
        /// <summary>
        /// Expression naming the window the statement applies to; left null by the constructor like
        /// the other expressions.
        /// </summary>
        private Expression _window_id;

        /// <summary>
        /// Not reset in the constructor, so it keeps the C# default of null until Position is
        /// assigned.
        /// </summary>
        private PositionClause _position;

        /// <summary>
        /// Width and height each come in two forms: a plain size and a paper-units expression,
        /// exposed as Width/WidthUnits and Height/HeightUnits.
        /// </summary>
        private Expression _win_width;
        private Expression _win_height;
        private Expression _width_paper_units;
        private Expression _height_paper_units;

        /// <summary>
        /// Also untouched by the constructor; it starts null from the field default.
        /// </summary>
        private Expression _font;

        /// <summary>
        /// Min, Max, Restore and Front are independent flags with no cross-checks, so a target has
        /// to decide what to do if more than one is true.
        /// </summary>
        private bool _min;
        private bool _max;
        private bool _restore;
        private bool _front;
        /// <summary>
        /// DefaultTitle is a flag and NewTitle an expression; the two are stored separately and not
        /// kept exclusive here.
        /// </summary>
        private bool _defaultTitle;
        private Expression _new_Title;
        /// <summary>
        /// The help-related state mixes flags (default file, off, permanent, contents) with two
        /// expressions (file, context id); all start false or null.
        /// </summary>
        private bool _defaultHelpFile;
        private Expression _help_File;
        private bool _helpOff;
        private bool _helpPermanent;
        private bool _helpContents;
        private Expression _helpContextID;
        private bool _show;
        private bool _hide;
        /// <summary>
        /// Because this is an enum, "not given" is Undefined rather than null, and the constructor
        /// leaves this initializer value in place.
        /// </summary>
        private MIWindowName _windowName = MIWindowName.Undefined;
        /// <summary>
        /// Not assigned in the constructor, so it stays null until Printer is set.
        /// </summary>
        private PrinterClause _printer;
        private ExportClause _export;
        private OnOffClause _scrollBars;
        private OnOffClause _autoscroll;
        private Expression _parent;
        /// <summary>
        /// ReadOnly and DefaultAccess are separate flags with no rule tying them together here.
        /// </summary>
        private bool _readOnly;
        private bool _defaultAccess;
        private Expression _tableName;
        private Expression _recordNumber;
        private OnOffClause _smartPan;
        private OnOffClause _sysMenuClose;

        /// <summary>
        /// Snap is a bare flag while SnapMode is an on/off clause; the pixel tolerance likewise
        /// pairs a default flag with an optional expression.
        /// </summary>
        private bool _snap;
        private OnOffClause _snapMode;
        private bool _defaultPixelTolerance;
        private Expression _pixelTolerance;

        public Expression WindowID
        {
            get { return _window_id; }
            set { _window_id = value; }
        }

        public PositionClause Position
        {
            get { return _position; }
            set { _position = value; }
        }

        public Expression Width
        {
            get { return _win_width; }
            set { _win_width = value; }
        }

        /// <summary>
        /// Backs onto _width_paper_units, not _win_width; Width is the other half of the pair.
        /// </summary>
        public Expression WidthUnits
        {
            get { return _width_paper_units; }
            set { _width_paper_units = value; }
        }

        public Expression Height
        {
            get { return _win_height; }
            set { _win_height = value; }
        }

        public Expression HeightUnits
        {
            get { return _height_paper_units; }
            set { _height_paper_units = value; }
        }

        public Expression Font
        {
            get { return _font; }
            set { _font = value; }
        }

        public bool Min
        {
            get { return _min; }
            set { _min = value; }
        }

        public bool Max
        {
            get { return _max; }
            set { _max = value; }
        }

        public bool Restore
        {
            get { return _restore; }
            set { _restore = value; }
        }

        public bool Front
        {
            get { return _front; }
            set { _front = value; }
        }

        public bool DefaultTitle
        {
            get {return _defaultTitle;}
            set {_defaultTitle = value;}
        }

        public Expression NewTitle
        {
            get
            {
                return _new_Title;
            }
            set
            {
                _new_Title = value;
            }
        }

        public bool DefaultHelpFile
        {
            get {return _defaultHelpFile;}
            set {_defaultHelpFile = value;}
        }

        public Expression HelpFile
        {
            get { return _help_File; }
            set { _help_File = value; }
        }

        public bool HelpOff
        {
            get {return _helpOff;}
            set {_helpOff = value;}
        }

        public bool HelpPermanent
        {
            get {return _helpPermanent;}
            set {_helpPermanent = value;}
        }

        public bool HelpContents
        {
            get { return _helpContents; }
            set { _helpContents = value; }
        }

        public Expression HelpContextID
        {
            get {return _helpContextID;}
            set { _helpContextID = value; }
        }

        public PrinterClause Printer
        {
            get { return _printer; }
            set { _printer = value; }
        }

        public bool Show
        {
            get { return _show; }
            set { _show = value; }
        }

        public bool Hide
        {
            get { return _hide; }
            set { _hide = value; }

        }

        public MIWindowName WindowName
        {
            get { return _windowName; }
            set { _windowName = value; }
        }

        public ExportClause Export
        {
            get { return _export; }
            set { _export = value; }
        }

        public OnOffClause ScrollBars
        {
            get { return _scrollBars; }
            set { _scrollBars = value; }
        }

        public OnOffClause Autoscroll
        {
            get { return _autoscroll; }
            set { _autoscroll = value; }
        }

        public Expression Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public bool ReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; }
        }

        public bool DefaultAccess
        {
            get { return _defaultAccess; }
            set { _defaultAccess = value; }
        }

        public Expression TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        public Expression RecordNumber
        {
            get { return _recordNumber; }
            set { _recordNumber = value; }
        }

        public OnOffClause SmartPan
        {
            get { return _smartPan;}
            set {_smartPan = value;}
        }

        public OnOffClause SysMenuClose
        {
            get {return _sysMenuClose;}
            set {_sysMenuClose = value;}
        }

        public bool Snap
        {
            get {return _snap;}
            set {_snap = value;}
        }

        public OnOffClause SnapMode
        {
            get {return _snapMode;}
            set {_snapMode = value;}
        }

        public bool DefaultPixelTolerance
        {
            get {return _defaultPixelTolerance;}
            set {_defaultPixelTolerance = value;}
        }

        public Expression PixelTolerance
        {
            get {return _pixelTolerance;}
            set {_pixelTolerance = value;}
        }

        /// <summary>
        /// Resets every field except _position, _font, _printer and _windowName, which keep their
        /// field defaults (null, and Undefined for the enum).
        /// </summary>
        public SetWindowCommand()
        {
            _window_id = null;
            _win_width = null;
            _win_height = null;
            _width_paper_units = null;
            _height_paper_units = null;
            _min = false;
            _max = false;
            _restore = false;
            _front = false;
            _defaultTitle = false;
            _new_Title = null;
            _defaultHelpFile = false;
            _help_File = null;
            _helpOff = false;
            _helpPermanent = false;
            _helpContents = false;
            _show = false;
            _hide = false;
            _export = null;
            _scrollBars = null;
            _autoscroll = null;
            _parent = null;
            _readOnly = false;
            _defaultAccess = false;
            _tableName = null;
            _recordNumber = null;
            _smartPan = null;
            _sysMenuClose = null;
            _snap = false;
            _snapMode = null;
            _defaultPixelTolerance = false;
            _pixelTolerance = null;
        }

        /// <summary>
        /// Binds to the target's SetWindowCommand overload, so generation logic lives in the
        /// target, not in this node.
        /// </summary>
        public override void Gen(Target target)
        {
            target.Gen(this);
        }
    }
}
