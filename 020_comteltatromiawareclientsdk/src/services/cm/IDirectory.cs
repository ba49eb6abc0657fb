namespace com.teltatro.miaware.clientsdk.services.cm
{
	/// <summary>
	/// A CMCWS directory is a logical group of files--and sub-directories
	/// </summary>
	public interface IDirectory
	{
		/// <summary>
		/// gets/sets the enterprise name this directory relates to
		/// </summary>
		string enterpriseName
		{
			// Lower-case member names here differ from the other interfaces; callers must use them
			// as written.
			get;set;
		}
		/// <summary>
		/// gets/sets the name of this directory
		/// </summary>
		string directoryName
		{
			get;set;
		}

		/// <summary>
		/// gets the list of files withing this directory.
		/// </summary>
		IFile[] files
		{
			// Read-only; files are not added or removed through this interface.
			get;
		}

		/// <summary>
		/// this method gets a list of subdirectories withing this directory
		/// </summary>
		IDirectory[] GetDirecotries(string directoryName);

		/// <summary>
		/// this method creates a new directory (only if user doesn't have the 
		/// enterprise manager role)
		/// </summary>
		void CreateDirectory(string directoryName);

		/// <summary>
		/// this method removes a directory (only if the user does not have the 
		/// enterprise manager role)
		/// </summary>
		void RemoveDirectory(string directoryName);

		/// <summary>
		/// This method renames a directory (only if the user does not have 
		/// enterprise manager role)
		/// </summary>
		void RenameDirectory(string directoryName, string newDirectoryName);
	}
}
