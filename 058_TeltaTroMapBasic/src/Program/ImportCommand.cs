using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Import statement.
	/// </summary>
	public class ImportCommand: Statement
	{
		/// <summary>
		/// Only the file specification is required; the other parts stay unset until the parser
		/// fills them.
		/// </summary>
		private Expression _fileSpec;
		private Expression _format;
		private Expression _table;
		private bool _overwrite = false;
		private Expression _layerName;
		/// <summary>
		/// Null unless the import has DXF options.
		/// </summary>
		private ImportDXFClause _dxf;

		/// <summary>
		/// File specification expression.
		/// </summary>
		public Expression FileSpec{get{return _fileSpec;}}
		/// <summary>
		/// Data format
		/// </summary>
		public Expression Format{get{return _format;}set{_format=value;}}
		/// <summary>
		/// Target table name.
		/// </summary>
		public Expression Table{get{return _table;}set{_table=value;}}
		/// <summary>
		/// Overwrite flag.
		/// </summary>
		public bool Overwrite{get{return _overwrite;}set{_overwrite=value;}}
		/// <summary>
		/// Layer name expression.
		/// </summary>
		public Expression LayerName{get{return _layerName;}set{_layerName=value;}}
		/// <summary>
		/// Optional DXF clause.
		/// </summary>
		public ImportDXFClause DXF{get{return _dxf;}set{_dxf=value;}}

		/// <summary>
		/// The file specification cannot be replaced after construction.
		/// </summary>
		public ImportCommand (Expression fileSpec)
		{
			_fileSpec = fileSpec;
		}

		/// <summary>
		/// Generate this statement.
		/// </summary>
		/// <param name="target"></param>
		public override void Gen(TeltaTro.MapBasic.Targets.Target target) 
		{ 
			target.Gen(this);
		}
	}
}
