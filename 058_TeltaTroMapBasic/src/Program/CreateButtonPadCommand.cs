using System.Collections;
using TeltaTro.MapBasic.Targets;
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Statement used to create a new buttonpad.
	/// </summary>
	public class CreateButtonPadCommand : Statement
	{
		private Expression _buttonPad;
		/// <summary>
		/// Records whether the id keyword form was used, so the target can write the command back
		/// the same way.
		/// </summary>
		private bool       _idSeen;

		private Expression _title;
		private Expression _width;
		private PositionClause _position;
		private Expression _toolbarRow;
		private Expression _toolbarColumn;
		/// <summary>
		/// Show/Hide and Fixed/Float are separate flags. Nothing stops both of a pair from being
		/// set.
		/// </summary>
		private bool _show;
		private bool _hide;
		private bool _fixed;
		private bool _float;
		

		/// <summary>
		/// Created with the instance, so ButtonsToAdd is never null.
		/// </summary>
		ArrayList _buttonsToAdd = new ArrayList();

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="buttonPad">The buttonpad id expression.</param>
		public CreateButtonPadCommand(Expression buttonPad, bool idSeen)
		{
			_buttonPad = buttonPad;
			_idSeen = idSeen;
		}

		/// <summary>
		/// Gets the buttonpad id expression.
		/// </summary>
		/// <value>An edxpression.</value>
		public Expression ButtonPad {get {return _buttonPad;}}
		/// <summary>
		/// The is for the IdSeen
		/// </summary>
		public bool IdSeen {get {return _idSeen;}}

		/// <summary>
		/// The title property
		/// </summary>
		public Expression Title {get {return _title;} set{_title = value;}}
		/// <summary>
		/// The width of the buttonpad
		/// </summary>
		public Expression Width {get {return _width;} set{_width = value;}}
		/// <summary>
		/// The postion clause
		/// </summary>
		public PositionClause Position {get {return _position;} set{_position = value;}}
		/// <summary>
		/// The toolbar row
		/// </summary>
		public Expression ToolbarRow {get {return _toolbarRow;} set{_toolbarRow = value;}}
		/// <summary>
		/// The toolbar column.
		/// </summary>
		public Expression ToolbarColumn {get {return _toolbarColumn;} set{_toolbarColumn = value;}}
		/// <summary>
		/// The show property
		/// </summary>
		public bool Show {get {return _show;} set{_show = value;}}
		/// <summary>
		/// The hide property
		/// </summary>
		public bool Hide {get {return _hide;} set{_hide = value;}}
		/// <summary>
		/// The fixed property
		/// </summary>
		public bool Fixed {get {return _fixed;} set{_fixed = value;}}
		/// <summary>
		/// The float property
		/// </summary>
		public bool Float {get {return _float;} set{_float = value;}}

		/// <summary>
		/// Returns the live list, so callers can change it directly.
		/// </summary>
		public ArrayList ButtonsToAdd
		{
			get
			{
				return _buttonsToAdd;
			}
		}

		/// <summary>
		/// Gens the call.
		/// </summary>
		/// <param name="target">The target.</param>
		public override void Gen(Target target)
		{
			target.Gen(this);
		}

		/// <summary>
		/// Only Separator is typed here, so other button kinds must share that base to be added.
		/// </summary>
		public void AddButton(Separator button)
		{
			_buttonsToAdd.Add(button);
		}

	}
}
