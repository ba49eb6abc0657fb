using System;
using System.Collections;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Conditional block of an if statement.
	/// </summary>
	public class IfBlock: Block
	{
		/// <summary>
		/// The condition is fixed at construction; the statements come from Block.
		/// </summary>
		private Expression condition;

		/// <summary>
		/// Condition of this block.
		/// </summary>
		public Expression Condition{get{return condition;}}

		/// <summary>
		/// Create a new conditional block.
		/// </summary>
		public IfBlock(Expression condition)
		{
			this.condition = condition;
		}

		/// <summary>
		/// Generate this block as a plain block.
		/// </summary>
		/// <param name="target"></param>
		public override void Gen(TeltaTro.MapBasic.Targets.Target target) 
		{
			// The cast makes the target generate this as an ordinary Block; the condition is
			// emitted by the owning IfStatement.
			target.Gen((Block)this);
		}
	}

	/// <summary>
	/// IfStatement
	/// </summary>
	public class IfStatement: Statement
	{
		private IfBlock thenBlock;
		/// <summary>
		/// The else block always exists and is simply empty when no Else was written.
		/// </summary>
		private Block elseBlock = new Block();
		private ArrayList elseIfBlocks = new ArrayList();

		/// <summary>
		/// Primary then block.
		/// </summary>
		public IfBlock ThenBlock{get{return thenBlock;}}
		/// <summary>
		/// Else block.
		/// </summary>
		public Block ElseBlock{get{return elseBlock;}}
		/// <summary>
		/// Number of elseif blocks.
		/// </summary>
		public int ElseIfBlockCount{get{return elseIfBlocks.Count;}}
		/// <summary>
		/// All if else blocks.
		/// </summary>
		public IfBlock[] ElseIfBlocks
		{
			get {
				// Returns a new copy each time, so changing the array does not change the
				// statement; elseif blocks keep the order of Add.
				IfBlock[] ifBlocks = new IfBlock[elseIfBlocks.Count];
				elseIfBlocks.CopyTo(ifBlocks, 0);
				return ifBlocks;
			}
		}

		/// <summary>
		/// Create a new If statement.
		/// </summary>
		public IfStatement(Expression condition)
		{
			// The primary condition is wrapped in the then block, not stored on the statement
			// itself.
			thenBlock = new IfBlock(condition);
		}

		/// <summary>
		/// Generate this statement
		/// </summary>
		/// <param name="target"></param>
		public override void Gen(TeltaTro.MapBasic.Targets.Target target) 
		{
			target.Gen(this);
		}

		/// <summary>
		/// Add an elseif block.
		/// </summary>
		public void Add(IfBlock block)
		{
			elseIfBlocks.Add(block);
		}
	}
} 
