namespace TeltaTro.Tools
{
	/// <summary>
	/// PrePanEventHandler is called just before the pan is about to occur. This provides the user the opportunity to
	/// do something before the new area is panned to.
	/// </summary>
	public delegate void PrePanEventHandler(object sender,PrePanEventArgs e);
}
