/*
 * Holds one parsed metadata traverse statement and passes it to a target through Gen. The two
 * constructors are exclusive forms: one records the traverse handle and the destroy flag and
 * leaves KeyName and KeyValue null, the other records the handle with two variable references and
 * leaves Destroy false.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for MetadataTraverseCommand.
	/// </summary>
	public class MetadataTraverseCommand : Statement
	{

		private Expression _traverseID;
		public Expression TraverseID { get { return _traverseID; } }

		private VariableRef _keyName;
		public VariableRef KeyName { get { return _keyName; } }

		private VariableRef _keyValue;
		public VariableRef KeyValue { get { return _keyValue; } }

		private bool _destroy=false;
		public bool Destroy { get { return _destroy; } }

		public MetadataTraverseCommand(Expression traverseID, bool destroy)
		{
			_traverseID = traverseID;
			_destroy = destroy;
		}
		
		public MetadataTraverseCommand(Expression traverseID, VariableRef keyName,
			VariableRef keyValue)
		{
			_traverseID = traverseID;
			_keyName = keyName;
			_keyValue = keyValue;
		}

		public override void Gen(Target target) { target.Gen(this); }
	}
}
