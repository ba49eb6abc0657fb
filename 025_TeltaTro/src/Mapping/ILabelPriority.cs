namespace TeltaTro.Mapping
{
	/// <summary>Defines object that provides label priority properties.</summary>
	public interface ILabelPriority
	{
		/// <summary>Gets/sets an expression that determines the minor label-priority.</summary>
		/// <exception cref="ArgumentException">Thrown when an invalid priority is given.</exception>
		/// <remarks>Only applicable when the label priority property, <see cref="ILabelProperties.Priority"/>, is <see cref="LabelPriority.Standard"/>.
		/// The value of this property is assumed to be a valid expression, so any attempt to set an invalid expression is not validated
		/// and any layer using this label property will have undefined results.</remarks>
		string Minor{get; set;}

		/// <summary>Gets/sets an expression that determines the major label-priority.</summary>
		/// <exception cref="ArgumentException">Thrown when an invalid priority is given.</exception>
		/// <remarks>Only applicable when the label priority property, <see cref="ILabelProperties.Priority"/>, is <see cref="LabelPriority.Standard"/>.
		/// The value of this property is assumed to be a valid expression, so any attempt to set an invalid expression is not validated
		/// and any layer using this label property will have undefined results.</remarks>
		string Major{get; set;}
	}
}
