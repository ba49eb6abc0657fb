/*
 * Base for expressions that name a variable, optionally followed by a qualifier chain such as a
 * field or element reference. Type, IsUserDefined and IsAnArray defer to the qualifier when one
 * exists and otherwise read the variable. ToString joins the name with the qualifier's text.
 */
using System;
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program
{
	public abstract class VariableRef : Expression
	{
		private Symbols.Variable _var = null;
		private VariableRef _qualifier = null;
		private bool _isByVal = true;

		public override string Name	{ get { return (_var == null) ? "(Null)" : _var.Name; } }

		public TeltaTro.MapBasic.Symbols.Variable Variable	
		{
			set 
			{
				_var = value;
				// Recomputes the stored type so it follows the new variable; a null variable
				// leaves Type null.
				Type = ResultDataType();
			}
			get { return _var; }
		}

		public VariableRef Qualifier	
		{
			set {_qualifier = value;}
			get {return _qualifier;}
		}

		public bool IsByVal {get {return _isByVal;}}
		public bool IsUserDefined
		{
			get 
			{
				if (Qualifier != null)
					return Qualifier.IsUserDefined; 
				if (_var == null)
					return false;
				return _var.IsUserDefined;
			}
		}

		public bool IsAnArray
		{
			get 
			{
				if (Qualifier != null)
					return Qualifier.IsAnArray; 
				if (_var == null)
					return false;
				return _var.IsAnArray;
			}
		}

		public override DataType Type
		{
			get 
			{  
				if (Qualifier != null)
					return Qualifier.Type;  // Because the "Name"."Field" is a ParseTree construct.
				return base.Type; 
			}
			set {base.Type = value;}
		}
		public override bool IsaVariable{get{return true;}}

		public string TypeName
		{
			get
			{
				if (_var == null || _var.Type == null)return ("<UNKNOWN>");
				return _var.Type.Name;
			}
		}

		/// <summary>
		/// Passes null to the base as the type first, then sets Type from the variable once it is
		/// stored.
		/// </summary>
		public VariableRef(Symbols.Variable var, bool isByVal) : base(null)
		{
			_var = var;
			_isByVal = isByVal;
			Type = ResultDataType();
		}

		public override TeltaTro.MapBasic.Symbols.DataType ResultDataType()
		{
			if (_var != null)
			return _var.Type;
			return null;
		}

		/// <summary>
		/// For variable rec qualified by a FieldRef for x this gives rec.x; with no variable the
		/// name part is (Null).
		/// </summary>
		public override string ToString()
		{
			return Name + ((Qualifier != null) ? Qualifier.ToString() : "");
		}
	}
}
