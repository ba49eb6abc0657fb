/*
 * Models a case statement as a loop whose base Condition holds the selector expression. Case
 * blocks are appended in order and read back as an array copy.
 */
using System;
using System.Collections;
using TeltaTro.MapBasic.Symbols;
namespace TeltaTro.MapBasic.Program
{
	public class DoCase : DoLoop
	{
		private VariableRef _selectorRef;
		private VariableRef _caseRef;
		private ArrayList _cases = new ArrayList();
		public Expression Selector {get {return Condition;}}
		public VariableRef SelectorRef {get {return _selectorRef;}}
		public VariableRef CaseRef {get {return _caseRef;}}
		/// <summary>
		/// Each read builds a new array, so changing the returned array does not change the stored
		/// blocks.
		/// </summary>
		public CaseBlock[] CaseBlocks 
		{ 
			get
			{
				CaseBlock[] ca = new CaseBlock[_cases.Count];
				_cases.CopyTo(ca,0);
				return ca;
			}
		}

		/// <summary>
		/// expr must be non-null, since its Type gives the type of two fresh internal variables
		/// from the callable: one for the selector and one for the case value.
		/// </summary>
		public DoCase(Callable callable,Expression expr):base(expr)
		{
			this._selectorRef = callable.NewInternalVariable(expr.Type); 
			this._caseRef = callable.NewInternalVariable(expr.Type); 
		}
		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}

		public void Add(CaseBlock block)
		{
			this._cases.Add(block);
		}

    }
}
