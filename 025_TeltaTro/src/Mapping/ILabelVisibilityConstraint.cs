namespace TeltaTro.Mapping
{
	/// <summary>Defines the interface used to retrieve the label visibility properties that control whether labels are
	/// allowed to overlap, have duplicates and fall outside the view.</summary>
	public interface ILabelVisibilityConstraint : IVisibilityConstraint
	{
		/// <summary>Gets or sets whether the layer allows labels to overlap each other.</summary>
		///<remarks>By default, <b>AllowOverlap</b> is false, that means overlapping labels are not allowed to stay at the same time.
		/// In this case, the label with a higher <see cref="LabelPriority"/> overrules the lower one.
		/// Setting <b>AllowOverlap</b> to true, means that overlapping labels are allowed. In this case, label priority and
		/// collision detection has no impact at all. 
		/// </remarks>
		bool AllowOverlap { get; set;}

		/// <summary>Gets or sets whether the layer allows duplicate labels.</summary>
		///<remarks>By default, <b>AllowDuplicates</b> is false, that means duplicate labels are not allowed. In this case, 
		/// the label with the higher <see cref="LabelPriority"/> overrules the lower one.
		/// Setting <b>AllowDuplicates</b> to true, means that duplicate labels are allowed. In this case, the label priority
		/// has no impact at all.</remarks>
		bool AllowDuplicates { get; set; }

		/// <summary>Gets or sets whether the layer allows labels to render partially or completely out of view.</summary>
		/// <remarks>By default, <b>AllowOutOfView</b> is false, that means it does not render partially or completely out of view.
		/// The labels are partially rendered when setting <b>AllowOutOfView</b> property to true, that means 
		/// labels are allowed to render partially or completely out of view.</remarks>
		bool AllowOutOfView { get; set;}
	}
}
