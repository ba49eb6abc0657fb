/*
 * Stores the parts of a set-redistricter statement: district table and names, a
 * SetRedistricterMode, and pen, brush, symbol and order expressions. Every part is a settable
 * property with no cross-checks, and Gen hands the node to its Target overload.
 */
namespace TeltaTro.MapBasic.Program
{

	/*
	 * Set Redistricter Expression Expression Expression SetRedistricterMode Expression Expression Expression Expression
	 */
	/// <summary>
	/// Summary description for SetRedistricterCommand.
	/// </summary>
	public class SetRedistricterCommand: Statement
	{
		private Expression _districtTable;
		private Expression _districtName;
		private Expression _newDistrictName;
		private SetRedistricterMode _mode;
		private Expression _pen;
		private Expression _brush;
		private Expression _symbol;
		private Expression _order;
		public Expression DistrictTable
		{
			get
			{
				return this._districtTable;
			}
			set
			{
				this._districtTable = value;
			}
		}
		public Expression DistrictName
		{
			get
			{
				return this._districtName;
			}
			set
			{
				this._districtName = value;
			}
		}
		public Expression NewDistrictName
		{
			get
			{
				return this._newDistrictName;
			}
			set
			{
				this._newDistrictName = value;
			}
		}
		/// <summary>
		/// Mode is the one part that is not an expression, and it stays Undefined unless the parser
		/// assigns it.
		/// </summary>
		public SetRedistricterMode Mode
		{
			get
			{
				return this._mode;
			}
			set
			{
				this._mode = value;
			}
		}
		public Expression Pen
		{
			get
			{
				return this._pen;
			}
			set
			{
				this._pen = value;
			}
		}
		public Expression Brush
		{
			get
			{
				return this._brush;
			}
			set
			{
				this._brush = value;
			}
		}
		public Expression Symbol
		{
			get
			{
				return this._symbol;
			}
			set
			{
				this._symbol = value;
			}
		}
		public Expression Order
		{
			get
			{
				return this._order;
			}
			set
			{
				this._order = value;
			}
		}
		/// <summary>
		/// Sets every expression field to null and the mode to SetRedistricterMode.Undefined. The
		/// nulls match C# defaults, while Undefined gives an unset mode a named value.
		/// </summary>
		public SetRedistricterCommand()
		{
			_districtTable = null;
			_districtName = null;
			_newDistrictName = null;
			_mode = SetRedistricterMode.Undefined;
			_pen = null;
			_brush = null;
			_symbol = null;
			_order = null;
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			// Dispatch goes by this concrete type, so the target sees all eight properties exactly
			// as they were set.
			target.Gen(this);
		}

	}
}
