/*
 * Float literal node typed as the shared FloatType instance. Name and ToString both use
 * double.ToString, so the text follows the current culture; for example, 2.5 may print as 2,5.
 */
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program
{
	public class FloatConst : Expression
	{
		private double floatValue = 0.0d;
		public double Value { get { return floatValue;} }
		public override string Name { get {return floatValue.ToString();}}

		public FloatConst(double floatValue) : base(Symbols.FloatType.Ref)
		{
			this.floatValue = floatValue;
		}
		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}

		public override DataType ResultDataType()
		{
			return FloatType.Ref;
		}

		public override string ToString()
		{
			return floatValue.ToString();
		}
	}
}
