namespace com.teltatro.miaware.clientsdk.services.cm
{
	/// <summary>
	/// IFileConnection encapsulates properties and methods for handling file connections.
	/// </summary>
	public interface IFileConnection : IConnection
	{
		/// <summary>
		/// Selects the file format this connection reads; the other settings come from IConnection.
		/// </summary>
		FileTypeConnection FileType
		{
			get;set;
		}
	}
}
