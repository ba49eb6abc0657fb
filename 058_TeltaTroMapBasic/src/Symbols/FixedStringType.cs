/*
 * Caches one FixedStringType per length in a static table, so calling GetFixedStringType(10) twice
 * returns the same instance. All these types share the name FixedString and differ only by Length.
 */
using System;
using System.Collections;
namespace TeltaTro.MapBasic.Symbols
{
	/**
	<summary>Represents a <b>MapBasic Fixed String</b> in the ParseTree</summary>
	*/
	public class FixedStringType : StringType
	{
		private static System.Collections.Hashtable  fixedStrings = new Hashtable();
		public static FixedStringType GetFixedStringType(short length)
		{
			if (fixedStrings.Contains(length))
				return (FixedStringType) fixedStrings[length];
			FixedStringType fst = new FixedStringType(length);
			fixedStrings.Add(length, fst);
			return fst;
		}

		private short length = 0;

		private FixedStringType(short length) : base("FixedString")
		{
			this.length = length;
		}

		public override short Length { get { return this.length; } }
	}
}
