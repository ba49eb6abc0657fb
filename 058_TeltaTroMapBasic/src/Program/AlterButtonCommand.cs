namespace TeltaTro.MapBasic.Program {
/** Node for the MapBasic AlterButton statement. */
public class AlterButtonCommand : Statement {

	//The constructor
	public AlterButtonCommand(
		Expression handler,
		Expression buttonId
		) {
		_handler = handler;
		_buttonId = buttonId;
		} //end ==
	//End of the constructor


	//Public methods
	public override void Gen( TeltaTro.MapBasic.Targets.Target target ) {
		target.Gen( this );
		} //end Gen
	//End of public methods


	//Accessors and mutators
	public Expression Handler {
		get{ return _handler; }
		} //end Handler

	public Expression ButtonId {
		get{ return _buttonId; }
		} //end ButtonId

	/// <summary>
	/// Enable/Disable and Check/Uncheck are not exclusive here.
	/// </summary>
	public bool Enable {
		get{ return _enable; }
		set{ _enable = value; }
		} //end Enable

	public bool Disable {
		get{ return _disable; }
		set{ _disable = value; }
		} //end Disable

	public bool Check {
		get{ return _check; }
		set{ _check = value; }
		} //end Check

	public bool Uncheck {
		get{ return _uncheck; }
		set{ _uncheck = value; }
		} //end Uncheck
		//End of accessors and mutators

	//Implementation
	private Expression _handler;
	private Expression _buttonId;
	private bool _enable;
	private bool _disable;
	private bool _check;
	private bool _uncheck;
	} //end AlterButton
} //end namespace
