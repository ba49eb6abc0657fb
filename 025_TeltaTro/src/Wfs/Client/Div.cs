using TeltaTro.Wfs.Client;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// Div
	/// </summary>
	public class Div : AbstractBinaryExpression
	{
        /// <summary>
        /// Div
        /// </summary>
        /// <param name="expression1"></param>
        /// <param name="expression2"></param>
		public Div(IFilter expression1, IFilter expression2)
			: base(expression1, expression2)
		{
		}
		
		/// <summary>
		/// FilterType
		/// </summary>
		public override FilterType FilterType
		{
			// Expression1 divided by Expression2, tagged for the serializer.
			get{return FilterType.Div;}
		}
	}
}
