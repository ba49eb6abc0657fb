namespace TeltaTro.Layout {
	/// <summary>
	/// Enumeration providing scroll bar state options. 
	/// <para>ShowAsNeeded</para>
	/// <para>ShowAlways</para>
	/// <para>ShowNever</para>
	/// </summary>
	public enum ScrollBarState{ShowAsNeeded,ShowAlways,ShowNever};
}
