namespace TeltaTro.Licensing
{
	internal interface ISessionInternalCallback
	{
		/// <summary>
		/// Lets the licensing code ask for host details without depending on the host.
		/// </summary>
		bool IsWeb { get; }
		string AppDataPaths { get; }
	}
}
