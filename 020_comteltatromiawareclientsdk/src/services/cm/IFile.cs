namespace com.teltatro.miaware.clientsdk.services.cm
{
	/// <summary>
	/// Describes a file held in a directory.
	/// </summary>
	public interface IFile
	{
		/// <summary>
		/// gets the path of this file
		/// </summary>
		string path
		{
			get;
		}
	
		/// <summary>
		/// gets the type of this file
		/// </summary>
		string type
		{
			get;
		}

		/// <summary>
		/// gets the date for the last modification to the file.
		/// </summary>
		string date
		{
			// The date is a string, so no date format or parsing is guaranteed by the type.
			get;
		}
		
		/// <summary>
		/// gets the size of the file in bytes
		/// </summary>
		string size
		{
			// A string holding a byte count; callers must parse it before doing arithmetic.
			get;
		}
	}
}
