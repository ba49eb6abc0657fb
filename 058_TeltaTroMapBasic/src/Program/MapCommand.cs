/*
 * Statement that holds a list of table expressions and an optional layout clause. The constructor
 * adds the first table, and AddTable appends more in order.
 */
using System.Collections;

namespace TeltaTro.MapBasic.Program
{
	public class MapCommand : Statement
	{
		public MapCommand(Expression table)
		{
			_tables.Add(table);
		}

		/// <summary>
		/// Initialized at declaration so the list exists before the constructor body adds to it.
		/// </summary>
		private System.Collections.ArrayList _tables = new ArrayList();
		public System.Collections.ArrayList Tables
		{
			get{return _tables;}
			set{_tables = value;}
		}
		private LayoutClause _layout;
		public LayoutClause Layout
		{
			get{return _layout;}
			set{_layout = value;}
		}
		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
		public void AddTable(Expression table)
		{
			_tables.Add(table);
		}
	}
}
