using System;

namespace TeltaTro.MapBasic.Symbols {
	/** Describes one MapBasic data type, for either a variable or a parameter list.
	This is a base class.  It gets extended, typically by the data types built into MapBasic,
	and by user-defined types.
	*/
	public abstract class DataType : ISymbol, IComparable {

		/** This is the default data type if no "As ..." clause is given in a Dim
		or function parameter list.
		*/
		public static DataType Default{
			get{ return defaultType; }
			} //end Default

		///<summary>length in bytes; applies to String type</summary>
		public virtual short Length {
			// 0 for every type except those that override it.
			get{ return 0; }
		}
		
		public int Order{
			get{ return order; }
			set{ order = value; }
			} //end Order

		/** How this data type is to be written in MapBasic source
		*/
		public string Name{
			get{ return name; }
			} //end Name

		public bool IsNumeric{
			get{ return isNumeric; }
			} //end IsNumeric

		public bool IsUserDefined{
			get{ return ( this is UserType ); }
			} //end get

		//Implementation
		protected bool isNumeric;
		private string name;
		private int order;
		/// <summary>
		/// Undeclared variables and parameters get AnyType.
		/// </summary>
		private static DataType defaultType = AnyType.Ref;

		public DataType( string name ) {
			this.name = name;
			isNumeric = false;
			} //end ==

		///<summary>Sort order for sorting candidate method signatures.</summary>
		public int CompareTo( object obj ) {
			string n = ((ISymbol)obj).Name;
			return name.CompareTo( n );
		} //end CompareTo

		///<summary>Tells whether a value of type "type" can be used for
		///a symbol (typically a parameter) of a Describes type.</summary>
		///<returns>Returns true if type of (type == this).</returns>
		public virtual bool CanAccept( DataType type ) {
			// Uses reference equality, so it relies on each built-in type being a single shared
			// instance.
			return ( this == type );
			} //end CanAccept

		///<summary>Tells wither a symbol of this type can be used as
		///a symbol of newType.  This means this == newType.</summary>
		public virtual bool CanBecome( DataType newType ) {
			return ( this == newType );
			} //end CanBecome
		} //end DataType
} //end namespace
