namespace TeltaTro.Persistence
{
	/// <summary>
	/// Defines a delegate for errors raised while processing a workspace.
	/// </summary>
	public delegate void WorkSpaceErrorEventHandler(object sender, WorkSpaceErrorEventArgs e);
}
