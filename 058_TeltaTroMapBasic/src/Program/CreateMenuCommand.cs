/*
 * Statement node for a menu with a fixed name expression, an optional ID, a default-seen flag and
 * an ordered list of item definitions. AddMenuItem builds up the list before Gen hands the node to
 * the Target.
 */
using System.Collections;

namespace TeltaTro.MapBasic.Program
{
	public class CreateMenuCommand : Statement 
	{
		Expression _menuName, _menuID;
		bool _defaultSeen;
		ArrayList _menuItems = new ArrayList();

		public Expression MenuName
		{
			get
			{
				return _menuName;
			}
		}

		public Expression MenuID
		{
			get
			{
				return _menuID;
			}
			set
			{
				_menuID = value;
			}
		}

		/// <summary>
		/// Returns the field itself, not a copy, so callers can change the items the Target will
		/// see.
		/// </summary>
		public ArrayList MenuItems
		{
			get
			{
				return _menuItems;
			}
		}		
	
		public bool DefaultSeen
		{
			get
			{
				return _defaultSeen;
			}
			set
			{
				_defaultSeen = value;
			}
		}		
	
	
		public CreateMenuCommand(Expression menuName)
		{
			_menuName = menuName;		
		}

		public override void Gen( TeltaTro.MapBasic.Targets.Target target )
		{
			target.Gen( this );
		}

		public void AddMenuItem(MenuItemDef menuItem)
		{
			_menuItems.Add(menuItem);
		}
	}
}
