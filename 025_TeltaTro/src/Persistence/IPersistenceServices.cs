using System.Xml;
using TeltaTro.Engine;

namespace TeltaTro.Persistence
{
	/// <summary>
	/// Services used by persistence objects when serializing persisted objects.
	/// </summary>
	public interface IPersistenceServices
	{
		/// <summary>
		/// Referemce to the XmlDocument being saved.
		/// </summary>
		XmlDocument doc { get; }

		/// <summary>
		/// Gets the next ID that should be used when creating an XmlElement.
		/// </summary>
		/// <returns>The next ID.</returns>
		string GetNextID();

		/// <summary>
		/// Gets the class that keeps track of IDs.
		/// </summary>
		IDFactory IDFactory { get; }

		/// <summary>
		/// Gets the default directory path.
		/// </summary>
		string DefaultPath { get; }

		/// <summary>
		/// Should be <see cref="NamedConnectionPreference.Factory"/> or
		/// <see cref="NamedConnectionPreference.Catalog"/> if the
		/// <see cref="ConnectionProperties"/> are saved using a named connection.
		/// </summary>
		NamedConnectionPreference NamedConnectionPreference { get; set;}

		/// <summary>
		///		Dictionary that stores objects with specified IDs
		/// </summary>
		IdDictionary Dictionary { get; }
	}
}
