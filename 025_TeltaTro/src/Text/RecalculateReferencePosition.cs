namespace TeltaTro.Text
{
	/// <summary>
	/// Represents the refinements made to reference geometry.
	/// </summary>
	public enum RecalculateReferencePosition
	{
        ///<summary>Default behavior. Recalculate the anchor for each object, each time the map is drawn.</summary>
        Always = 0,
        ///<summary>Not applicable.<para>TeltaTro suggests not using. Default behavior is not to recalculate the anchor if it falls out of the view.</para></summary>
        OutOfView = 1,
        ///<summary>Not applicable.<para>TeltaTro suggests not using. Reference  geometry determines the reference position for rendering.</para></summary>
        Never = 2,
        // Names the script engine (061) uses.
        OnDraw = Always
	}
}
