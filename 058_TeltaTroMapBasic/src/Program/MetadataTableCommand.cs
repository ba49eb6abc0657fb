/*
 * Statement for a metadata operation on a table. The constructor used fixes the action as DropKey,
 * SetKey or SetTraverse.
 */
using System;

namespace TeltaTro.MapBasic.Program
{
	public class MetadataTableCommand : Statement
	{
		/// <summary>
		/// Each overload sets only its own fields: KeyValue is filled only for SetKey, TraverseVar
		/// only for SetTraverse, and Hierarchical stays false for SetKey.
		/// </summary>
		public MetadataTableCommand(Expression table, Expression keyName, bool hierarchical)
		{
			_table = table;
			_keyName = keyName;
			_hierarchical = hierarchical;
			_action = MetadataAction.DropKey;
		}
		public MetadataTableCommand(Expression table, Expression keyName, Expression keyValue)
		{
			_table = table;
			_keyName = keyName;
			_keyValue = keyValue;
			_action = MetadataAction.SetKey;
		}
		public MetadataTableCommand(Expression table, Expression keyName, bool hierarchical, VariableRef traverseVar) 
		{
			_table = table;
			_keyName = keyName;
			_traverseVar = traverseVar;
			_hierarchical = hierarchical;
			_action = MetadataAction.SetTraverse;
		}
		private Expression _table;
		public Expression Table
		{
			get{return _table;}
		}
		private Expression _keyName;
		public Expression KeyName
		{
			get{return _keyName;}
		}
		private Expression _keyValue;
		public Expression KeyValue
		{
			get{return _keyValue;}
		}
		private VariableRef _traverseVar;
		public VariableRef TraverseVar
		{
			get{return _traverseVar;}
		}

		/// <summary>
		/// The Undefined initializer runs first, but every constructor overwrites it, so a built
		/// command never reports Undefined.
		/// </summary>
		private MetadataAction _action = MetadataAction.Undefined;
		public MetadataAction Action
		{
			get{return _action;}
		}
		private bool _hierarchical = false;
		public bool Hierarchical
		{
			get{return _hierarchical;}
		}
		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
