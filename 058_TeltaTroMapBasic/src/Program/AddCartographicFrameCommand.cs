using System.Collections;

namespace TeltaTro.MapBasic.Program {
/** Node for the MapBasic AddCartographicFrame statement. */
public class AddCartographicFrameCommand : Statement {

    /** Window ID */
    public Expression WindowId {
        get { return _windowId; }
        set { _windowId = value; }
    }

    /** List of FrameFromLayer objects */
    public ArrayList Frames {
        // Holds FrameFromLayer items and is filled only through AddFrame; it is never null.
        get { return _frames;}
    }

    /** true if "Custom" keyword seen. */
    public bool Custom {
        // Defaults to false until the parser sees "Custom".
        get { return _custom; }
        set { _custom = value; }
    }

    /** Default frame caption */
    public StringWithFont DefaultTitle {
        get { return _defaultTitle; }
        set { _defaultTitle = value; }
    }

    /** Default frame subcaption */
    public StringWithFont DefaultSubTitle {
        get { return _defaultSubTitle; }
        set { _defaultSubTitle = value; }
    }

    /** Default frame prebuilt style */
    public StringWithFont DefaultStyle {
        get { return _defaultStyle; }
        set { _defaultStyle = value; }
    }

    /** Default frame border color */
    public Expression DefaultBorder {
        get { return _defaultBorder; }
        set { _defaultBorder = value; }
    }

    public AddCartographicFrameCommand() {
    }

    public override void Gen( TeltaTro.MapBasic.Targets.Target target ) {
        // Double dispatch to the target's overload for this node.
        target.Gen( this );
    }

    public void AddFrame( FrameFromLayer frame ) {
        _frames.Add( frame );
        }

    private Expression _windowId;
    /// <summary>
    /// Created at construction so AddFrame never meets null.
    /// </summary>
    private ArrayList _frames = new ArrayList();
    private bool _custom = false;
    private StringWithFont _defaultTitle;
    private StringWithFont _defaultSubTitle;
    private StringWithFont _defaultStyle;
    private Expression _defaultBorder;

} //end AddCartographicFrame
} //end namespace
