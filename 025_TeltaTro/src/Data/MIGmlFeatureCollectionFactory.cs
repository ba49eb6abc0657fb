namespace TeltaTro.Data
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Xml;
    using System.Runtime.Serialization;	

	/// <summary>
	/// <para>The GmlHandlerFactory class is a utility class for managing GmlFeatureCollection parser and publisher. It list all GmlFeatureCollectionParsers and Publishers available and their namespaces.</para>
	/// <para><i>Namespace: </i>teltatro.mxp.<br/></para>
	/// </summary>
	public sealed class GmlHandlerFactory
	{
		/// <summary>
		/// A hash table holding parsers identified by namespace.
		/// </summary>
		static private Hashtable _parserMap = new Hashtable();
		/// <summary>
		/// A hash table hold publishers identified by namespace.
		/// </summary>
		static private Hashtable _publisherMap = new Hashtable();

		/// <summary>
		/// Static constructor. Register the MIGmlFeatureCollection factory.
		/// </summary>
		static GmlHandlerFactory()
		{
			// The built-in namespace is registered once per process before any lookup, so a later
			// RegisterGmlSchema call with this same URI throws from Hashtable.Add.
			RegisterGmlSchema("http://www.teltatro.com/mxp", typeof(MIGmlFeatureCollectionFactory), typeof(MIGmlFeatureCollectionPublisher));
		}
	
		/// <summary>
		/// Private constructor for GmlHandlerFactory class.
		/// </summary>
		private GmlHandlerFactory()
		{
		}
	
		/// <summary>
		/// Registers a new GML namespace.
		/// </summary>
		/// <param name="namespaceUri">Namespace uri.</param>
        /// <param name="gmlFeatureCollectionFactoryType">IGmlFeatureCollectionFactory interface type.
        ///     This class is responsible for parsing a stream of XML data to a feature collection.</param>
        /// <param name="gmlFeatureCollectionPublisherType">IGmlFeatureCollectionPublisher interface type.
        ///     This class is responsible for publishing a feature collection to XML data.</param>
        static public void RegisterGmlSchema(string namespaceUri, Type gmlFeatureCollectionFactoryType, Type gmlFeatureCollectionPublisherType)
        {
            // A null type skips that side, so a namespace may register only a parser or only a
            // publisher.
            if (gmlFeatureCollectionFactoryType != null)
            {
                lock (_parserMap.SyncRoot)
                {
                    // Only the parameterless constructor is stored. GetConstructor returns null
                    // when there is none, and a null entry is later reported as an unsupported
                    // namespace. Add throws on a duplicate URI and on a null URI.
                    _parserMap.Add(namespaceUri, gmlFeatureCollectionFactoryType.GetConstructor(new Type[] { }));
                }
            }

            if (gmlFeatureCollectionPublisherType != null)
            {
                lock (_publisherMap.SyncRoot)
                {
                    _publisherMap.Add(namespaceUri, gmlFeatureCollectionPublisherType.GetConstructor(new Type[] { }));
                }
            }
        }
	
		/// <summary>
		/// Creates a GML feature collection object.
		/// </summary>
		/// <param name="namespaceUri">Namespace uri.</param>
		/// <param name="reader">An XML data reader.</param>
		/// <returns>A GML feature collection object.</returns>
		/// <exception cref="System.Runtime.Serialization.SerializationException">Throws if the namespace uri is not supported.</exception>
		static public IFeatureCollection CreateFeatureCollection(string namespaceUri, XmlReader reader)
		{
			lock(_parserMap.SyncRoot)
			{	
				ConstructorInfo constructor = (ConstructorInfo)_parserMap[namespaceUri];
				if(constructor == null)
					throw new SerializationException();

				// A new parser instance is built for every call, so parsers keep no state between
				// collections.
				IGmlFeatureCollectionFactory parser = (IGmlFeatureCollectionFactory)constructor.Invoke(null);
				// The lock is held while the parser reads the collection metadata, so concurrent
				// creations are serialized.
				return parser.CreateFeatureCollection(reader);
			}
		}
	
		/// <summary>
		/// Publishes a given feature colleciton object. The feature collection is "pushed" into an XML data writer.
		/// </summary>
		/// <param name="namespaceUri">Namespace uri.</param>
		/// <param name="writer">XML data writer.</param>
		/// <param name="featureCollection">Feature collection object.</param>
		static public void PublishFeatureCollection(string namespaceUri, XmlWriter writer, IFeatureCollection featureCollection)
		{
			lock(_publisherMap.SyncRoot)
			{					
				// A missing or unregistered URI yields null here, and null is turned into a
				// SerializationException.
				ConstructorInfo constructor = (ConstructorInfo)_publisherMap[namespaceUri];
				if(constructor == null)
					throw new SerializationException();
			
				IGmlFeatureCollectionPublisher publisher = (IGmlFeatureCollectionPublisher)constructor.Invoke(null);
				// Publishing runs inside the lock, so only one collection is written at a time
				// across all namespaces.
				publisher.PublishFeatureCollection(writer, featureCollection);
			}
		}
	}

	/// <summary>
	/// TeltaTro GML feature collection parser. The MIGmlFeatureCollectionFactory class provides services to create a feature collection object
	/// from a TeltaTro vlml data reader.
	/// </summary>
	internal class MIGmlFeatureCollectionFactory :IGmlFeatureCollectionFactory
	{
		/// <summary>
		/// Create a feature collection object from a GML schema reader.
		/// </summary>
		/// <param name="reader">Source data stream, GML Schema.</param>
		/// <returns>An GML feature collection object.</returns>
		public IFeatureCollection CreateFeatureCollection(XmlReader reader)
		{
            // The constructor consumes the metadata header from the reader immediately. Features
            // are read later, lazily, from the same reader.
            return new MIGmlFeatureCollection(reader);
		}
	}
}
