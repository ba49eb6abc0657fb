using TeltaTro.Engine;
using TeltaTro.Wfs.Client;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// Sub
	/// </summary>
	public class Sub : AbstractBinaryExpression
	{
        /// <summary>
        /// Sub
        /// </summary>
        /// <param name="expression1"></param>
        /// <param name="expression2"></param>
		public Sub(IFilter expression1, IFilter expression2)
			: base(expression1, expression2)
		{
		}
		
		/// <summary>
		/// FilterType
		/// </summary>
		public override FilterType FilterType
		{
			// Expression1 minus Expression2, tagged for the serializer.
			get{return FilterType.Sub;}
		}
	}
}
