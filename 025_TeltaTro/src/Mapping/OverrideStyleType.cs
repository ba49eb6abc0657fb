namespace TeltaTro.Mapping
{
	/// <summary>
	/// <para>Defines the style override type for Mapping.Style.Override.</para>
	/// </summary>
	public enum OverrideStyleType
	{
		/// <summary>
		/// <para>Mapping.OverrideStyleType.Apply will apply the Override style directly on the Source style. If the Source style does not contains an Override style type, then the behavior is
		/// treated like AddNew.</para>
		/// </summary>
		Apply = 0,

		/// <summary>
		/// <para>Mapping.OverrideStyleType.AddNew will add the Override style type to the Source style.</para>
		/// </summary>
		AddNew = 1,
		// Names the desktop controls (006) use.
		Replace = Apply,
		Merge = AddNew
	}
}
