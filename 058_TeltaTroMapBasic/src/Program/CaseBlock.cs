using System;
using System.Collections;

using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{

	/// <summary>
	/// This class represents block following a case statement.  
	/// It has all statements between a Case and the next Case (or then end of the Select Case).
	/// </summary>
	public class CaseBlock : Block
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="expr">The relational expression case filter.</param>
		public CaseBlock(Expression expr)
		{
			// The first case filter comes from the constructor, so a block always has at least one
			// entry in its case list.
			Add(expr);
		}

		/// <summary>
		/// Returns the number of cases
		/// </summary>
		public int CaseCount
		{
			get {return cases.Count;}
		}

		/// <summary>
		/// Returns the list of cases
		/// </summary>
		public Expression[] Cases
		{
			// Returns a copy, so changing the returned array leaves the block's own case list
			// untouched.
			get
			{
				Expression[] caseArray = new Expression[cases.Count];
				cases.CopyTo(caseArray, 0);
				return caseArray;
			}
		}

		/// <summary>
		/// Generate
		/// </summary>
		/// <param name="target">The target.</param>
		public override void Gen(Target target)
		{
			// The cast makes the target use its Block overload, so a case block is generated as an
			// ordinary block and the filters in Cases are not written here.
			target.Gen((Block)this);
		}

		/// <summary>
		/// Adds a condition to the when clause
		/// </summary>
		/// <param name="expr">The when condition to add.</param>
		public void Add(Expression expr)
		{
			cases.Add(expr);
		}

		/// <summary>
		/// Filters are kept in the order they were added, which is the order they appear after
		/// Case.
		/// </summary>
		private ArrayList cases = new ArrayList();
}
}
