using TeltaTro.Engine;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// PropertyIsNotEqualTo
	/// </summary>
	public class PropertyIsNotEqualTo : AbstractBinaryExpression
	{
        /// <summary>
        /// PropertyIsNotEqualTo
        /// </summary>
        /// <param name="expression1"></param>
        /// <param name="expression2"></param>
		public PropertyIsNotEqualTo(IFilter expression1, IFilter expression2)
			: base(expression1, expression2)
		{
		}
	
		/// <summary>
		/// FilterType
		/// </summary>
		public override FilterType FilterType
		{
			// This tests Expression1 not equal to Expression2; either side may be any filter node.
			get{return FilterType.PropertyIsNotEqualTo;}
		}
	}
}
