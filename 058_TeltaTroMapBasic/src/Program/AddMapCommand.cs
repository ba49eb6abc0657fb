using System.Collections;

namespace TeltaTro.MapBasic.Program {
///<summary>Node for an AddMap command.</summary>
public class AddMapCommand : Statement {
	//Constructors
	public AddMapCommand(
		Expression windowId,
		bool autoFlag
		) {
		// Tables start empty and are appended in source order by AddTable.
		_windowId = windowId;
		_autoFlag = autoFlag;
		} //end ==
	//End of constructors

	//Public methods
	public override void Gen( TeltaTro.MapBasic.Targets.Target target ) {
		target.Gen( this );
		} //end Gen

	public void AddTable( Expression table ) {
		_tables.Add( table );
		} //end AddTable
	//End of public methods


	//Accessors and mutators
	public Expression WindowId {
		get{ return _windowId; }
		} //end WindowId

	public bool Auto {
		get{ return _autoFlag; }
		} //end Auto

	public ArrayList Tables {
		get{ return _tables; }
		} //end Tables

	public bool Animate {
		get{ return _animate; }
		set{ _animate = value; }
		} //end Animate
	//End of accessors and mutators


	//Implementation
    private Expression _windowId;
    private ArrayList _tables = new ArrayList();
    private bool _autoFlag;
    private bool _animate;
	} //end AddMapCommand
} //end namespace
