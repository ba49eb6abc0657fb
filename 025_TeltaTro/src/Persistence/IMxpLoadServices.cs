namespace TeltaTro.Persistence
{
	/// <summary>
	/// Services available while loading a workspace.
	/// </summary>
	public interface IMxpLoadServices
	{
		/// <summary>Loads a style from the given node.</summary>
		TeltaTro.Styles.Style LoadStyle(System.Xml.XmlNode node);

		/// <summary>Returns the object registered under the given id.</summary>
		object LookupObject(string id);
	}

	/// <summary>
	/// Internal load services giving access to the document being loaded.
	/// </summary>
	public interface IMxpInternalLoadServices : IMxpLoadServices
	{
		/// <summary>
		/// The XML document being loaded.
		/// </summary>
		System.Xml.XmlDocument Document {get;}
	}
}
