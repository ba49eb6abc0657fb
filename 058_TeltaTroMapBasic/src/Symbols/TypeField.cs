/*
 * Field of a user type: a Variable with a short Index that is referenced like a local and prints
 * as one aligned line.
 */
using System;
using TeltaTro.MapBasic.Program;

namespace TeltaTro.MapBasic.Symbols
{
	public class TypeField : Variable
	{
		private short _index;
        public short Index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }
		
		public TypeField(string name) : base(name)
		{
		}

        public TypeField(short index) : base("")
		{
			_index = index;
		}

		/// <summary>
		/// Return a new reference to me
		/// </summary>
		public override VariableRef NewReference() 
		{
			return new LocalVarRef(this, IsByVal);
		}

		/// <summary>
		/// ToString override for TypeField
		/// </summary>
		public override string ToString()
		{
			if (Type is FixedStringType) 
			{
				// {1,3} right-aligns Dimension in three columns and {2,2} right-aligns Order in
				// two. For example, name Code, dimension 1, order 0 and length 10 give "   Code(
				// 1)  0 String*10".
				return string.Format("   {0}({1,3}) {2,2} String*{3}", Name, Dimension, Order, Type.Length);
			} 
			else 
			{
				string typename = Type != null ? Type.Name : "(untyped)";
				return string.Format("   {0}({1,3}) {2,2} {3}", Name, Dimension, Order, typename);
			}
		}
	}
}
