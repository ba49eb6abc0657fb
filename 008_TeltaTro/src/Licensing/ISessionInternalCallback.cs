namespace TeltaTro.Licensing
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/mtl/TeltaTro.CoreEngine.Wrapper.cs
	internal interface ISessionInternalCallback
	{
		/// <summary>
		/// Lets the licensing code ask for host details without depending on the host.
		/// </summary>
		bool IsWeb { get; }
		string AppDataPaths { get; }
	}
#endif
}
