using System.Collections;
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program {
/** Node for the MapBasic AlterButtonPad statement. */
public class AlterButtonPadCommand : Statement {

	//The constructor
	public AlterButtonPadCommand(
		Expression buttonPad,
		bool idSeen
		) {
		// idSeen tells whether buttonPad was given as an ID rather than a name.
		_buttonPad = buttonPad;
		_idSeen = idSeen;
		} //end ==
	//End of the constructor


	//Public methods
	public void AddButton( Separator button ) {
		// Adds and removals are kept in separate lists, each in source order.
		_buttonsToAdd.Add( button );
		} //end AddButton

	public void RemoveButtonByHandler( Expression expr ) {
		_removeByHandler.Add( expr );
		} //end RemoveByHandler

	public void RemoveButtonById( Expression expr ) {
		_removeByButtonId.Add( expr );
		} //end RemoveById

	public override void Gen( TeltaTro.MapBasic.Targets.Target target ) {
		target.Gen( this );
		} //end Gen
	//End of public methods


	//Accessors and mutators
	public ArrayList ButtonsToAdd {
		get{ return _buttonsToAdd; }
		} //end ButtonsToAdd

	public Expression ButtonPad {
		get{ return _buttonPad; }
		} //end ButtonPad

	public bool IdSeen {
		get{ return _idSeen; }
		} //end IdSeen

	public Expression NewTitle {
		get{ return _newTitle; }
		set{ _newTitle = value; }
		} //end NewTitle

	public Expression Width {
		get{ return _width; }
		set{ _width = value; }
		} //end Width

	public ArrayList ButtonsToRemoveByHandler {
		get{ return _removeByHandler; }
		} //end ButtonsToRemoveByHandler

	public ArrayList ButtonsToRemoveByButtonId {
		get{ return _removeByButtonId; }
		} //end ButtonsToRemoveByButtonId

	public PositionClause Position {
		get{ return _position; }
		set{ _position = value; }
		} //end Position

	public Expression Row {
		get{ return _row; }
		set{ _row = value; }
		} //end Row

	public Expression Column {
		get{ return _column; }
		set{ _column = value; }
		} //end Column

	/// <summary>
	/// Show, Hide, Fixed, Float and Destroy are independent flags; nothing here rules out
	/// conflicting ones.
	/// </summary>
	public bool Show {
		get{ return _show; }
		set{ _show = value; }
		} //end Show

	public bool Hide {
		get{ return _hide; }
		set{ _hide = value; }
		} //end Hide

	public bool Fixed {
		get{ return _fixed; }
		set{ _fixed = value; }
		} //end Fixed

	public bool Float {
		get{ return _float; }
		set{ _float = value; }
		} //end Float

	public bool Destroy {
		get{ return _destroy; }
		set{ _destroy = value; }
		} //end Destroy
		//End of accessors and mutators

	//Implementation
	private ArrayList _buttonsToAdd = new ArrayList();
	private Expression _buttonPad;
	private bool _idSeen;
	private Expression _newTitle;
	private Expression _width;
	private ArrayList _removeByHandler = new ArrayList();
	private ArrayList _removeByButtonId = new ArrayList();
	private PositionClause _position;
	private Expression _row;
	private Expression _column;
	private bool _show;
	private bool _hide;
	private bool _fixed;
	private bool _float;
	private bool _destroy;
	} //end AlterButtonPad
} //end namespace
