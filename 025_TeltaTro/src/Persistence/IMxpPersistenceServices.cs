namespace TeltaTro.Persistence
{
	/// <summary>
	/// Services available while saving a workspace.
	/// </summary>
	public interface IMxpPersistenceServices
	{
		/// <summary>Gets the document being written.</summary>
		System.Xml.XmlDocument Document {get;}

		/// <summary>Returns the next free id.</summary>
		string GetNextID();

		/// <summary>Saves the given style and returns its node.</summary>
		System.Xml.XmlNode SaveStyle(TeltaTro.Styles.Style style);

		/// <summary>Returns the id registered for the given object.</summary>
		string LookupID(object obj);
	}

	/// <summary>
	/// Internal persistence services.
	/// </summary>
	public interface IMxpInternalPersistenceServices : IMxpPersistenceServices
	{
		/// <summary>
		/// Source of object ids used while saving.
		/// </summary>
		IDFactory IDFactory {get;}

		/// <summary>
		/// Default path used when saving.
		/// </summary>
		string DefaultPath {get;}

		/// <summary>
		/// Whether named connections are written.
		/// </summary>
		NamedConnectionPreference NamedConnectionPreference {get; set;}

		/// <summary>
		/// Dictionary of ids registered while saving.
		/// </summary>
		IdDictionary Dictionary {get;}
	}
}
