using System.Collections;

namespace TeltaTro.MapBasic.Program {
/** Node for the MapBasic AlterMenuBar statement. */
public class AlterMenuBarCommand : Statement {

	//The constructor
	public AlterMenuBarCommand() {
		} //end ==
	//End of the constructor


	//Public methods
	public override void Gen( TeltaTro.MapBasic.Targets.Target target ) {
		target.Gen( this );
		} //end Gen

	public void AddMenuByName( Expression name ) {
		_menusByName.Add( name );
		} //end AddMenuByName

	public void AddMenuById( Expression id ) {
		_menusById.Add( id );
		} //end AddMenuById
	//End of public methods

	//Accessors and mutators
	public bool AddSeen {
		// AddSeen and RemoveSeen say which action applies to the listed menus.
		get{ return _addSeen; }
		set{ _addSeen = value; }
		} //end AddSeen

	public bool RemoveSeen {
		get{ return _removeSeen; }
		set{ _removeSeen = value; }
		} //end RemoveSeen

	public ArrayList MenusByName {
		get{ return _menusByName; }
		} //end MenusByName

	public ArrayList MenusById {
		get{ return _menusById; }
		} //end MenusById
		//End of accessors and mutators

	//Implementation
	private bool _addSeen = false;
	private bool _removeSeen = false;
	/// <summary>
	/// Names and IDs are kept in separate lists, so their relative order is lost.
	/// </summary>
	private ArrayList _menusByName = new ArrayList();
	private ArrayList _menusById = new ArrayList();
	} //end AlterMenuBar
} //end namespace
