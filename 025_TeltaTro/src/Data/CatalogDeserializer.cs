using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;

using TeltaTro.Engine;

namespace TeltaTro.Data
{
	/// <summary>
	/// Deserializer for <see cref="TeltaTro.Data.Catalog"/> object.
	/// </summary>
	[Serializable]
	internal sealed class CatalogDeserializer : IObjectReference, ISerializable
	{
		// Copy the serialized state over to the catalog of the current session.
		private Catalog _catalog;

		/// <summary>
		/// The deserialization constructor writes the serialized state into the current session's
		/// catalog, so Session.Current must already hold a catalog.
		/// </summary>
		private CatalogDeserializer(SerializationInfo info, StreamingContext context)
		{
			_catalog = Session.Current.Catalog;
			_catalog.SetObjectData(info, context);
		}

		/// <summary>
		/// ISerializable implementation.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Should never be called.
		}

		/// <summary>
		/// Gets the real <see cref="TeltaTro.Data.Catalog"/> object.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		object IObjectReference.GetRealObject(StreamingContext context)
		{
			// Returning the session catalog makes the deserialized graph point at that catalog,
			// not at this wrapper.
			return _catalog;
		}
	}
}
