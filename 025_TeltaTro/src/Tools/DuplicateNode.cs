namespace TeltaTro.Tools
{
	/// <summary>
	/// Specifies the conditions under which duplicate/coincident nodes can occur while developing 
	/// new contiguous features.
	/// </summary>
	public enum DuplicateNode
	{
		///<summary>No duplicate nodes allowed - features must not share common nodes.</summary>
		None = 0,
		///<summary>Duplicate nodes allowed within a layer's features - features can share common nodes.</summary>
		SameLayer = 1,
		// Names the desktop controls (006) use.
		Ignore = None,
		Process = SameLayer,
		// The name the script engine (061) uses for the mode that lets features share nodes.
		Prompt = SameLayer
	}
}
