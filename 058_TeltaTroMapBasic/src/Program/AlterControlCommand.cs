using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program {
/** Node for the MapBasic AlterControl statement. */
public class AlterControlCommand : Statement {

	//Constructor
	public AlterControlCommand(
		Expression idNum
		) {
		_idNum = idNum;
		} //end ==
	//End of constructor

	//Public methods
	public override void Gen( Target target ) {
		target.Gen( this );
		} //end Gen
	//End of public methods


	//Accessors and mutators
	public Expression IdNum {
		get{ return _idNum; }
		} //end IdNum

	/// <summary>
	/// Title and TitleVariable are separate alternatives; nothing here stops both being set.
	/// </summary>
	public Expression Title {
		get{ return _title; }
		set{ _title = value; }
		} //end Title

	public Expression TitleVariable {
		get{ return _titleVariable; }
		set{ _titleVariable = value; }
		} //end TitleVariable

	public Expression Value {
		get{ return _value; }
		set{ _value = value; }
		} //end Value


	/// <summary>
	/// Show/Hide and Enable/Disable pairs are independent flags.
	/// </summary>
	public bool Show {
		get{ return _show; }
		set{ _show = value; }
		} //end Show

	public bool Hide {
		get{ return _hide; }
		set{ _hide = value; }
		} //end Hide

	public bool Enable {
		get{ return _enable; }
		set{ _enable = value; }
		} //end Enable

	public bool Disable {
		get{ return _disable; }
		set{ _disable = value; }
		} //end Disable

	public bool Active {
		get{ return _active; }
		set{ _active = value; }
		} //end Active
		//End of accessors and mutators

	//Implementation
	/** Control ID, from clause "For Control n". */
	private Expression _idNum;

	/** Title headings.  non-null if "Title" directive was given. */
	private Expression _title;

	/** Title as a string variable.  Non-null if "Title Variable" directive was given. */
	private Expression _titleVariable;
	private Expression _value;
	private bool _show;
	private bool _hide;
	private bool _enable;
	private bool _disable;
	private bool _active;
	} //end AlterControl
} //end namespace
