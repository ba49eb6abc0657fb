/*
 * Holds the parsed parts of an AlterCartographicFrame statement: the constructor fixes the window
 * and frame expressions, setters fill the optional clauses, and AddStyle collects text styles in
 * order. Gen passes the finished node to the target, whose Gen overload for this type produces the
 * output.
 */
using System.Collections;

namespace TeltaTro.MapBasic.Program {
/** Node for the MapBasic AlterCartographicFrame statement. */
public class AlterCartographicFrameCommand : Statement {

    /** Window ID */
    public Expression WindowId {
        get { return _windowId; }
        set { _windowId = value; }
    }

    /** Frame ID */
    public Expression FrameId {
        get { return _frameId; }
        set { _frameId = value; }
    }

    /** List of TextStyles to add */
    public ArrayList Styles {
        // Returns the live list, so anything added through it is seen by the target as well.
        get { return _styles;}
    }

    /** Position. */
	public PositionClause Position {
		get{ return _position; }
		set{ _position = value; }
		} //end Position

    /** Title */
    public StringWithFont Title {
        get { return _title; }
        set { _title = value; }
    }

    /** SubTitle */
    public StringWithFont SubTitle {
        get { return _subTitle; }
        set { _subTitle = value; }
    }

    /** Was "Style" keyword given? */
    public bool StyleSeen {
        // Kept apart from StyleFont, so whether the keyword appeared is recorded whatever
        // StyleFont holds.
        get { return _styleSeen;}
        set { _styleSeen = value; }
    }

    /** Prebuilt style */
    public Expression StyleFont {
        get { return _styleFont; }
        set { _styleFont = value; }
    }

    /** Border */
    public Expression Border {
        get { return _border; }
        set { _border = value; }
    }

    public AlterCartographicFrameCommand( Expression windowId, Expression frameId) {
        _windowId = windowId;
        _frameId = frameId;
    }

    /// <summary>
    /// Passing this selects the target's overload for AlterCartographicFrameCommand at compile
    /// time.
    /// </summary>
    public override void Gen( TeltaTro.MapBasic.Targets.Target target ) {
        target.Gen( this );
    }

    /// <summary>
    /// Appends in call order with no null or duplicate check.
    /// </summary>
    public void AddStyle( TextStyle style ) {
        _styles.Add( style );
        }

    private Expression _windowId;
    private Expression _frameId;
    /// <summary>
    /// Created with the node, so Styles is never null and starts empty.
    /// </summary>
    private ArrayList _styles = new ArrayList();
	private PositionClause _position;
    private StringWithFont _title;
    private StringWithFont _subTitle;
    private bool _styleSeen = false;
    private Expression _styleFont;
    private Expression _border;
} // end AlterCartographicFrame
} // end namespace
