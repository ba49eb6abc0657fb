/*
 * Shared String type reached through Ref; the protected constructor lets subtypes such as
 * FixedStringType reuse it. Because the checks use is, any string subtype or identifier is
 * accepted both ways.
 */
using System;

namespace TeltaTro.MapBasic.Symbols
{
	public class StringType : DataType
	{
		protected StringType(string name) : base(name){}
		override public bool CanAccept(DataType type)
		{
			return 	type is StringType ||
					type is IdentifierType;
		}
		override public bool CanBecome(DataType newType)
		{
			return 	newType is StringType ||
					newType is IdentifierType;
		}
		private static StringType only;
		public static StringType Ref{get {return only;}}

		static StringType()
		{
			only = new StringType("String");
		}
	}
}
