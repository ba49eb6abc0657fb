using TeltaTro.Engine;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// PropertyIsEqualTo
	/// </summary>
	public class PropertyIsEqualTo : AbstractBinaryExpression
	{
        /// <summary>
        /// PropertyIsEqualTo
        /// </summary>
        /// <param name="expression1"></param>
        /// <param name="expression2"></param>
		public PropertyIsEqualTo(IFilter expression1, IFilter expression2)
			: base(expression1, expression2)
		{
		}
		
		/// <summary>
		/// FilterType
		/// </summary>
		public override FilterType FilterType
		{
			// This tests Expression1 equal to Expression2; either side may be any filter node.
			get{return FilterType.PropertyIsEqualTo;}
		}
	}
}
