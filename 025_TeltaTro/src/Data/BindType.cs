namespace TeltaTro.Data
{
	///	<remarks>
	///	An enum for the permanence options that exist for processing server data sources (tables and/or views). 
	///	Use <c>BindType.Static</c> (default) to make a copy of features from the server table locally on your 
	///	device. This option does not permit continuous updates to occur. Use the <c>BindType.Dynamic</c> option 
	///	to cause edits to be made on the server. Use the <c>BindType.DynamicCopy</c> option to make a copy on the 
	///	device and post revisions to the server source (web operations).
	/// </remarks>
	public enum BindType
	{
		/// <summary>
		/// Static is the default. DynamicCopy keeps a copy on the device and posts changes back.
		/// Dynamic makes edits on the server.
		/// </summary>
		Static,
		DynamicCopy,
		Dynamic
	}
}
