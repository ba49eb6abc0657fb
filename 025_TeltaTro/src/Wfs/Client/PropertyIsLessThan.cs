using TeltaTro.Engine;
using TeltaTro.Wfs.Client;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// PropertyIsLessThan
	/// </summary>
	public class PropertyIsLessThan : AbstractBinaryExpression
	{
        /// <summary>
        /// PropertyIsLessThan
        /// </summary>
        /// <param name="expression1"></param>
        /// <param name="expression2"></param>
		public PropertyIsLessThan(IFilter expression1, IFilter expression2)
			: base(expression1, expression2)
		{
		}

		/// <summary>
		/// FilterType
		/// </summary>
		public override FilterType FilterType
		{
			// This tests Expression1 less than Expression2, so the order of the operands matters.
			get{return FilterType.PropertyIsLessThan;}
		}				
	}
}
