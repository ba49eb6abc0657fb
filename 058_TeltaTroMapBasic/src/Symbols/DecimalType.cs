/*
 * Numeric Decimal type that carries width and places expressions. Ref returns a shared default
 * with width 10 and places 0, while the public constructor makes other instances with their own
 * sizes.
 */
using System;
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Program;

namespace TeltaTro.MapBasic.Symbols
{
	public class DecimalType : DataType
	{
		private static DecimalType only;

		public static DecimalType Ref
		{
			get
			{
				return only;
			}
		}
		
		private Expression _width, _places;

		public Expression Width
		{
			get
			{
				return _width;
			}
		}

		public Expression Places
		{
			get
			{
				return _places;
			}
		}

		static DecimalType()
		{
			only = new DecimalType(new IntegerConst(10), new IntegerConst(0));
		}

		public DecimalType(Expression width, Expression places) : base("Decimal")
		{
			_width = width;
			_places = places;
			// Setting the base numeric flag makes CanAccept and CanBecome treat one Decimal as
			// compatible with another.
			isNumeric = true;
		}

		public override bool CanAccept(DataType type)
		{
			return (type.IsNumeric || type is IdentifierType);
		}

		public override bool CanBecome(DataType newType)
		{
			return newType.IsNumeric;
		}
	}
} 
