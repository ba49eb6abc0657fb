namespace TeltaTro.Mapping
{
	/// <summary>Defines the interface used to retrieve the label properties</summary>
	public interface ILabelProperties : TeltaTro.Text.ITextProperties
	{
		/// <summary>Gets the reference anchor for the labels.</summary>
		TeltaTro.Text.IReferencePosition ReferencePosition {get;}
		
		/// <summary>Gets or sets the style of the labels.</summary>
		TeltaTro.Styles.TextStyle Style {get; set;}
		
		/// <summary>Gets the visibility properties of the label.</summary>
		ILabelVisibilityConstraint Visibility {get;}
		
		/// <summary>Gets the label priority properties.</summary>
		ILabelPriority Priority {get;}
	}
}
