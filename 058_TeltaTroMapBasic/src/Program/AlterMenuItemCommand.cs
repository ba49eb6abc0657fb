namespace TeltaTro.MapBasic.Program {
/** Node for the MapBasic AlterMenuItem statement. */
public class AlterMenuItemCommand : Statement {

	//Constructor
	public AlterMenuItemCommand() {
		} //end ==
	//End of constructor

	//Public methods
	public override void Gen( TeltaTro.MapBasic.Targets.Target target ) {
		target.Gen( this );
		} //end Gen
	//End of public methods


	//Accessors and mutators
	public HandlerClause Handler {
		// Has no setter; callers fill in the HandlerClause created with the node.
		get{ return _handler; }
		} //end Handler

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

	public Expression ItemText {
		get{ return _itemText; }
		set{ _itemText = value; }
		} //end ItemText

	public CallingClause CallingClause {
		get{ return _calling; }
		} //end CallingClause
		//End of accessors and mutators

	//Implementation
	private HandlerClause _handler = new HandlerClause();
	private bool _enable = false;
	private bool _disable = false;
	private bool _check = false;
	private bool _uncheck = false;
	/// <summary>
	/// Created up front so CallingClause is never null.
	/// </summary>
	private CallingClause _calling = new CallingClause();
	private Expression _itemText = null;
	} //end AlterMenuItem
} //end namespace
