/*
 * Describes how a temporary column is bound to other tables: a target table alias, a bind type, a
 * source table with its match column and join operator, and an optional refine table with its own
 * match columns and operator. Every field is set through internal properties after construction. A
 * Column copies the reference to this object when cloned, and a Columns collection treats any
 * column holding one as temporary.
 */
using System;
using System.Collections;

namespace TeltaTro.Data
{
	internal class TemporaryColumnInfo 
	{
		#region Fields
		/// <summary>
		/// Starts null; TempColumns replaces the whole list rather than adding to it.
		/// </summary>
		private ArrayList columns;
		private string targetTableAlias;
		private BindType bindType;
		private string sourceTableAlias;					
		private string sourceMatchColumnAlias; 
		private Operator sourceTableJoinOperator;
		private string tableMatchColumnAlias;
		private string refineTableAlias;
		private string sourceRefineColumnAlias;
		private Operator sourceRefineJoinOperator;
		private string refineMatchColumnAlias;
			
		#endregion

		#region ctor
		/// <summary>
		/// Only the target alias is set here; the other strings stay null and the bind type and
		/// operators keep their enum defaults until assigned.
		/// </summary>
		internal TemporaryColumnInfo(string tableAlias)
		{
			targetTableAlias =tableAlias;
		}
		#endregion
		#region Object methods
		/// <summary>
		/// Concatenates the aliases, and a null alias appends nothing, so targetTableAlias "T",
		/// sourceTableAlias null and sourceMatchColumnAlias "id" hash the same as "T" followed by
		/// "id". Bind type and operators do not enter the hash.
		/// </summary>
		public override int GetHashCode() 
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(targetTableAlias);
			sb.Append(sourceTableAlias);
			sb.Append(sourceMatchColumnAlias);
			sb.Append(tableMatchColumnAlias);
			sb.Append(refineTableAlias);
			sb.Append(sourceRefineColumnAlias);
			sb.Append(refineMatchColumnAlias);			
			return sb.ToString().GetHashCode();
		}
		/// <summary>
		/// Compares strings with ==, which is ordinal and case-sensitive, so "Id" and "ID" make two
		/// infos unequal.
		/// </summary>
		public bool Equals(TemporaryColumnInfo info)
		{
			if(this.bindType!=info.ColumnBindType)
				return false;
			if(this.sourceTableAlias!=info.SourceTableAlias)
				return false;
			if(this.sourceMatchColumnAlias!=info.SourceMatchColumnAlias)
				return false;
			if(this.sourceTableJoinOperator!=info.SourceTableJoinOperator)
				return false;
			if(this.tableMatchColumnAlias!=info.TableMatchColumnAlias)
				return false;
			if(this.refineTableAlias!=info.RefineTableAlias)
				return false;
			if(this.sourceRefineColumnAlias!=info.SourceRefineColumnAlias)
				return false;
			if(this.sourceRefineJoinOperator!=info.SourceRefineJoinOperator)
				return false;
			if(this.refineMatchColumnAlias!=info.RefineMatchColumnAlias)
				return false;



			return true;
		}
		#endregion
        internal ArrayList TempColumns
		{
			get { return columns; }
			set { columns =value; }		
		}
		internal BindType ColumnBindType 
		{
			get { return bindType; }
			set { bindType = value; }
		}

		#region SourceTable
		internal string SourceTableAlias 
		{
			get { return sourceTableAlias; }
			set { sourceTableAlias = value; }
		}						
	
		internal string SourceMatchColumnAlias 
		{
			get { return sourceMatchColumnAlias; }
			set { sourceMatchColumnAlias = value; }
		} 
		
		internal Operator SourceTableJoinOperator 
		{
			get { return sourceTableJoinOperator; }
			set { sourceTableJoinOperator = value; }
		}
		internal string TableMatchColumnAlias 
		{
			get { return tableMatchColumnAlias; }
			set { tableMatchColumnAlias = value; }
		}
		#endregion
		#region Refine

		/// <summary>
		/// When we bind this col to another tabble we end up in 2 tables
		/// sourcetable and this refine table 
		/// </summary>
		internal string RefineTableAlias 
		{
			get { return refineTableAlias; }
			set { refineTableAlias = value; }
		}
		internal string SourceRefineColumnAlias 
		{
			get { return sourceRefineColumnAlias; }
			set { sourceRefineColumnAlias = value; }
		}
		
		
		internal Operator SourceRefineJoinOperator 
		{
			get { return sourceRefineJoinOperator; }
			set { sourceRefineJoinOperator = value; }
		}

		internal string RefineMatchColumnAlias 
		{
			get { return refineMatchColumnAlias; }
			set { refineMatchColumnAlias = value; }
		}
		#endregion		
	}
}
