/*
 * References a field of a record type. The field itself serves as the base variable, with IsByVal
 * false.
 */
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program
{
	public class FieldRef : VariableRef
	{
		private Symbols.TypeField _typeField;
		public Symbols.TypeField TypeField {get {return _typeField;}}

		public FieldRef(TeltaTro.MapBasic.Symbols.TypeField typeField) 
			: base(typeField, false)
		{
			_typeField = typeField;
		}

		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}

		/// <summary>
		/// For a field named x with no qualifier this gives .x, which VariableRef.ToString appends
		/// after the name it qualifies.
		/// </summary>
		public override string ToString()
		{
			return "." + this.TypeField.Name + 
				((this.Qualifier != null) ? this.Qualifier.ToString() : "");
		}
	}
}
