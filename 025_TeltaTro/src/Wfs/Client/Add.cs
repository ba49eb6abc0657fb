using TeltaTro.Wfs.Client;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// Add
	/// </summary>
	public class Add : AbstractBinaryExpression
	{
        /// <summary>
        /// Add
        /// </summary>
        /// <param name="expression1"></param>
        /// <param name="expression2"></param>
		public Add(IFilter expression1, IFilter expression2)
			: base(expression1, expression2)
		{
		}

		/// <summary>
		/// FilterType
		/// </summary>
		public override FilterType FilterType
		{
			// Expression1 plus Expression2, tagged for the serializer.
			get{return FilterType.Add;}
		}
	}
}
