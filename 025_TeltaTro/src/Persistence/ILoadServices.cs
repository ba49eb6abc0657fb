using TeltaTro.Engine;
using System.Collections;
using System.Xml;

namespace TeltaTro.Persistence
{
	/// <summary>	
	/// Services needed during deserialization of objects
	/// </summary>
	public interface ILoadServices
	{
		/// <summary>
		///		XmlDocument that is currently being loaded.  Services should be retrieved from this document
		/// </summary>
		XmlDocument Document { get; }

		/// <summary>
		///		Dictionary that stores object with specified IDs
		/// </summary>
		IDictionary ObjectDictionary { get; }
	}
}
