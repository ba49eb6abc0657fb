using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program {
	/// <summary>
	/// A menu separator; AddSeen records whether the add keyword appeared.
	/// </summary>
	public class  Separator {
		private bool  _addSeen = false;

		public bool AddSeen {
			get {
				return  _addSeen;
			}

			set {
				_addSeen = value;
			}
		}

		// Constructors
		public Separator() {}

		// Operations

		public virtual void  Gen( Target  target ) {
			target.Gen( this );
		}
	}

	/// <summary>
	/// Calling details such as handler, topic, menu name and the DDE and OLE flags live in the
	/// CallingClause; these properties pass through to it.
	/// </summary>
	public class  MenuItemDef : Separator {
		private Expression  _itemName;
		private Expression  _itemId;
		private Expression  _helpMsg;
		private CallingClause  _calling = new CallingClause();

		public Expression ItemName {
			get {
				return  _itemName;
			}

			set {
				_itemName = value;
			}
		}

		public Expression ItemId {
			get {
				return  _itemId;
			}

			set {
				_itemId = value;
			}
		}

		public Expression Topic {
			get {
				return  _calling.Topic;
			}

			set {
				_calling.Topic = value;
			}
		}

		public bool DdeSeen {
			get {
				return  _calling.DdeSeen;
			}

			set {
				_calling.DdeSeen = value;
			}
		}

		public bool OleSeen {
			get {
				return  _calling.OleSeen;
			}

			set {
				_calling.OleSeen = value;
			}
		}

		public Expression HelpMsg {
			get {
				return  _helpMsg;
			}

			set {
				_helpMsg = value;
			}
		}

		public Expression Handler {
			get {
				return  _calling.Handler;
			}

			set {
				_calling.Handler = value;
			}
		}

		public Expression MenuName {
			get {
				return  _calling.MenuName;
			}

			set {
				_calling.MenuName = value;
			}
		}

		public CallingClause CallingClause {
			get {
				return  _calling;
			}
		}

		// Constructors
		protected MenuItemDef() {}

		public MenuItemDef( Expression  itemName ) {
			_itemName = itemName;
		}

		// Operations

		public override void  Gen( Target  target ) {
			target.Gen( this );
		}
	}

	/// <summary>
	/// A toolbar button. Enable and Disable, and Check and Uncheck, are separate flags, so both of
	/// a pair can be set; nothing here rejects that.
	/// </summary>
	public class  ButtonDef : MenuItemDef {
		private Expression  _buttonId;
		private IconClause  _iconClause;
		private CursorClause  _cursorClause;
		private Expression  _dmCode;
		private bool  _modifierKeysOn = false;
		private bool  _modifierKeysOff = false;
		private bool  _enable = false;
		private bool  _disable = false;
		private bool  _check = false;
		private bool  _uncheck = false;

		public Expression ButtonId {
			get {
				return  _buttonId;
			}

			set {
				_buttonId = value;
			}
		}

		public IconClause IconClause {
			get {
				return  _iconClause;
			}

			set {
				_iconClause = value;
			}
		}

		public CursorClause CursorClause {
			get {
				return  _cursorClause;
			}

			set {
				_cursorClause = value;
			}
		}

		public Expression DmCode {
			get {
				return  _dmCode;
			}

			set {
				_dmCode = value;
			}
		}

		public bool ModifierKeysOn {
			get {
				return  _modifierKeysOn;
			}

			set {
				_modifierKeysOn = value;
			}
		}

		public bool ModifierKeysOff {
			get {
				return  _modifierKeysOff;
			}

			set {
				_modifierKeysOff = value;
			}
		}

		public bool Enable {
			get {
				return  _enable;
			}

			set {
				_enable = value;
			}
		}

		public bool Disable {
			get {
				return  _disable;
			}

			set {
				_disable = value;
			}
		}

		public bool Check {
			get {
				return  _check;
			}

			set {
				_check = value;
			}
		}

		public bool Uncheck {
			get {
				return  _uncheck;
			}

			set {
				_uncheck = value;
			}
		}

		// Constructors
		protected ButtonDef() {}
	}
}
