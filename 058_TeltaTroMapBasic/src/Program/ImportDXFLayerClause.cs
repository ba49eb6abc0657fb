using System;
using System.Collections;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// ImportDXFLayerClause
	/// </summary>
	public class ImportDXFLayerClause
	{
		private Expression _layerName;
		private Expression _table;
		/// <summary>
		/// Preserve clauses for this layer only, separate from the ones on the whole import.
		/// </summary>
		private ArrayList _preserves = new ArrayList(2);

		/// <summary>
		/// Layer name expression.
		/// </summary>
		public Expression LayerName {get{return _layerName;}}
		/// <summary>
		/// Table name expression.
		/// </summary>
		public Expression Table{get{return _table;}set{_table=value;}}
		/// <summary>
		/// Array DXF Preserve clauses.
		/// </summary>
		public ArrayList Preserves{get{return _preserves;}set{_preserves=value;}}

		/// <summary>
		/// The layer name is fixed; the table and the preserves can be set later.
		/// </summary>
		public ImportDXFLayerClause(Expression layerName)
		{
			_layerName = layerName;
		}

		/// <summary>
		/// Generate this clause.
		/// </summary>
		/// <param name="target"></param>
		public void Gen(Target target) 
		{ 
			target.Gen(this);
		}

		/// <summary>
		/// Add a DXF preserve clause.
		/// </summary>
		/// <param name="preserve"></param>
		public void AddPreserve(DXFPreserveClause preserve)
		{
			_preserves.Add(preserve);
		}
	}
} 
