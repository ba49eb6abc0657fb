using System;
using System.IO;
using System.Xml;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Diagnostics.CodeAnalysis;

using TeltaTro.Engine;

namespace TeltaTro.Geometry
{
	/// <summary>
	/// Summary description for CoordSysFactoryDeserializer.
	/// </summary>
	[SerializableAttribute()]
	[SuppressMessage("Microsoft.Usage", "CA2245:DoNotAssignPropertyToItself", Justification = "Required for Serialization and updated to existing code warned 2nd time.")]
	sealed internal class CoordSysFactoryDeserializer : IObjectReference, ISerializable
	{
		private CoordSysFactory _factory=null;

		/// <summary>
		/// Rebuilds the factory from a stream written elsewhere; GetObjectData here writes nothing,
		/// so this class only ever reads.
		/// </summary>
		private CoordSysFactoryDeserializer(SerializationInfo info, StreamingContext context)
		{
			// A session factory is not recreated: the live session factory is reused and the saved
			// data is applied onto it.
			if ( info.GetBoolean("SessionFactory") )
			{
				_factory = Session.Current.CoordSysFactory;

				// this option is here to fix bug 2023, where the session coordsysfactory is dropped and regenerated, at this point in the code the default session factory is coorupted so we need to add directories
				_factory.SetObjectData(info , context);
			}
			else
			{
				MemoryStream m;

				// The XML document travels as a memory stream; rewinding is needed because it may
				// not be positioned at the start.
				m = (MemoryStream) info.GetValue("Doc", typeof(MemoryStream));
				m.Position = 0;

				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.Load(m);
				_factory = new CoordSysFactory( xmlDoc );
			}
		}

        /// <summary>
        /// The serializer swaps this helper for the factory, so callers never see a
        /// CoordSysFactoryDeserializer.
        /// </summary>
        object IObjectReference.GetRealObject(StreamingContext context)
		{
			return _factory;
		}

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
    }
}
