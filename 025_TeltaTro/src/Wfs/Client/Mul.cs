using TeltaTro.Engine;
using TeltaTro.Wfs.Client;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// Mul
	/// </summary>
	public class Mul : AbstractBinaryExpression
	{
        /// <summary>
        /// Mul
        /// </summary>
        /// <param name="expression1"></param>
        /// <param name="expression2"></param>
		public Mul(IFilter expression1, IFilter expression2)
			: base(expression1, expression2)
		{
		}
		
		/// <summary>
		/// FilterType
		/// </summary>
		public override FilterType FilterType
		{
			// Expression1 multiplied by Expression2, tagged for the serializer.
			get{return FilterType.Mul;}
		}
	}
}
