/*
 * Collects graduated-symbol settings through setters and lazily created symbol builders, then
 * Execute builds the theme on the table's expression and adds it to the map as a new layer. Each
 * optional numeric or text setting has a flag set by its setter, so unset options leave the
 * theme's own defaults untouched.
 */
using TeltaTro.Data;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Thematics;

namespace TeltaTro.MapBasic.Engine
{
	public class CreateGraduatedThemeTask : ICreateGraduatedThemeTask
	{
		private Table			_table;
		private Map				_map;
		private string			_expression;
		private string 			_alias;
		private CreatePointStyle _symbol;
		private CreatePointStyle _inflectSymbol;
		private bool			_ignoreValueSet;
		private double			_ignoreValue;
		private string			_varySizeBy;
		private bool			_varySizeBySet;
		private bool			_maxValueSet;
		private double			_maxValue;

		public CreateGraduatedThemeTask(Map map, Table table)
		{
			_table	= table;
			_map		= map;
		}
		/// <summary>
		/// Change events are held off while the options are applied and restored just before the
		/// layer is added; the alias is passed as both of the layer's first two arguments.
		/// </summary>
		public void Execute()
		{
			GraduatedSymbolTheme t = new GraduatedSymbolTheme( _table,_expression);
			t.SuppressThemeChangedEvents = true;
			if(_maxValueSet)
				t.DataValueAtSize = _maxValue;
			if(_ignoreValueSet)
			{
				t.NumericNull = _ignoreValue;
				t.HasNumericNull = true;
			}
			if(_symbol != null)
				t.PositiveSymbol = _symbol.CreateStyle();
			// Supplying an inflect symbol is what turns on the negative symbol.
			if(_inflectSymbol != null)
			{
				t.ShowNegativeSymbol = true;
				t.NegativeSymbol = _inflectSymbol.CreateStyle();
			}
			if(_varySizeBySet)
			{
				// The match ignores case, so sqrt and Sqrt work too; any other text leaves the
				// size method unchanged.
				if(string.Compare(_varySizeBy,"SQRT",true) == 0)
					t.GraduateSizeBy = GraduateSizeBy.SquareRoot;
				else if(string.Compare(_varySizeBy,"LOG",true) == 0)
					t.GraduateSizeBy = GraduateSizeBy.Logarithmic;
				else if(string.Compare(_varySizeBy,"CONST",true) == 0)
					t.GraduateSizeBy = GraduateSizeBy.Constant;
					
			}
			t.SuppressThemeChangedEvents = false;
			_map.Layers.Add(new ObjectThemeLayer(_alias, _alias, t));
		}
		public string Expression
		{
			set {_expression = value;}
		}
		public string Alias
		{
			set {_alias = value;}
		}
		public ICreateSymbolTask Symbol
		{
			get 
			{
				if(_symbol == null)
					_symbol = new CreatePointStyle();
				return _symbol;
			}
		}
		public double MaxValue
		{
			set 
			{
				_maxValueSet = true;
				_maxValue = value;
			}
		}
		public ICreateSymbolTask InflectSymbol
		{
			get 
			{
				if(_inflectSymbol == null)
					_inflectSymbol = new CreatePointStyle();
				return _inflectSymbol;
			}
		}
		public string VarySizeBy
		{
			set 
			{
				_varySizeBySet = true;
				_varySizeBy = value;
			}
		}
		public double IgnoreValue
		{
			set 
			{
				_ignoreValueSet = true;
				_ignoreValue = value;
			}
		}
	}
}
