using TeltaTro.Engine;
using TeltaTro.Wfs.Client;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// PropertyIsGreaterThanOrEqualTo
	/// </summary>
	public class PropertyIsGreaterThanOrEqualTo : AbstractBinaryExpression
	{
        /// <summary>
        /// PropertyIsGreaterThanOrEqualTo
        /// </summary>
        /// <param name="expression1"></param>
        /// <param name="expression2"></param>
		public PropertyIsGreaterThanOrEqualTo(IFilter expression1, IFilter expression2)
			: base(expression1, expression2)
		{
		}

		/// <summary>
		/// FilterType
		/// </summary>
		public override FilterType FilterType
		{
			// This tests Expression1 greater than or equal to Expression2, so the order of the
			// operands matters.
			get{return FilterType.PropertyIsGreaterThanOrEqualTo;}
		}		
	}
}
