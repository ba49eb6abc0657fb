using System.Collections;
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program {
/** Node for the MapBasic AlterMenu statement. */
public class AlterMenuCommand : Statement {

	//Constructor
	public AlterMenuCommand( Expression menuId, bool idSeen ) {
		// idSeen tells whether menuId came from an ID form rather than a name.
		_menuId = menuId;
		_idSeen = idSeen;
		} //end ==
	//End of constructor


	//Public methods
	public void AddMenuItem( MenuItemDef menuItem ) {
		_menuItemsToAdd.Add( menuItem );
		} //end AddMenuItem

	public void RemoveMenuItemByHandler( Expression expr ) {
		_removeByHandler.Add( expr );
		} //end RemoveByHandler

	public void RemoveMenuItemById( Expression expr ) {
		_removeById.Add( expr );
		} //end RemoveById

	public override void Gen( TeltaTro.MapBasic.Targets.Target target ) {
		target.Gen( this );
		} //end Gen
	//End of public methods


	//Accessors and mutators
	public Expression MenuId {
		get{ return _menuId; }
		} //end MenuId

	public bool IdSeen {
		get{ return _idSeen; }
		} //end IdSeen

	public ArrayList MenuItemsToAdd {
		get{ return _menuItemsToAdd; }
		} //end MenuItemsToAdd

	public ArrayList MenuItemsToRemoveByHandler {
		get{ return _removeByHandler; }
		} //end MenuItemsToRemoveByHandler

	public ArrayList MenuItemsToRemoveById {
		get{ return _removeById; }
		} //end MenuItemsToRemoveById
		//End of accessors and mutators

	//Implementation
	private ArrayList _menuItemsToAdd = new ArrayList();
	private Expression _menuId;
	private bool _idSeen;
	private ArrayList _removeByHandler = new ArrayList();
	private ArrayList _removeById = new ArrayList();
	} //end AlterMenu
} //end namespace
