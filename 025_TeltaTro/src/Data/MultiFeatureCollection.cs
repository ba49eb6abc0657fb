using TeltaTro.Data;
using TeltaTro.Engine;
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace TeltaTro.Data
{
    /// <summary>
    /// Base class used to represent a collection of either <see cref="FeatureCollection"/> or <see cref="ResultSetFeatureCollection"/>.
    /// This class implements <see cref="System.Collections.CollectionBase"/>, which is a strongly-typed collection container that 
    /// implements the IList, ICollection, and IEnumerable interfaces.  
    /// </summary>
    [Serializable()]
    public class MultiFeatureCollection : CollectionBase
    {
        #region members

        /// <summary>
        /// The label for this object.
        /// </summary>
        private string _alias;

        /// <summary>
        /// Implements collection of custom properties.
        /// </summary>
        private CustomProperties _customProperties;
        #endregion

        #region construction

        /// <summary>
        /// Constructs a new instance of the MultiFeatureCollection class.
        /// </summary>
        public MultiFeatureCollection()
        {
        }

        #endregion

        #region properties


        /// <summary>
        /// Returns an <see cref="IFeatureCollection"/> Object at the given array index.
        /// </summary>
        /// <param name="index">Zero-based index of collection element to return.</param>
        /// <returns>An <see cref="IFeatureCollection"/> Object item held in the MultiFeatureCollection object.</returns>

        public virtual IFeatureCollection this[int index]
        {
            // The cast cannot fail for items stored through this class, because OnValidate rejects
            // anything that is not an IFeatureCollection.
            get { return ((IFeatureCollection)(List[index])); }
            set { List[index] = value; }
        }

        /// <summary>
        /// Adds an <see cref="IFeatureCollection"/> Object to the end of the MultiFeatureCollection object.
        /// </summary>
        /// <param name="value">An <see cref="IFeatureCollection"/> Object instance to add to the collection.</param>
        /// <returns>The zero-based array index for the inserted instance.</returns>
        public virtual int Add(IFeatureCollection value)
        {
            // Duplicates are not rejected, so the same collection can appear more than once.
            return (List.Add(value));
        }

        /// <summary>
        /// Returns the zero-based index of the first occurrence of an <see cref="IFeatureCollection"/> object.
        /// </summary>
        /// <param name="value">The <see cref="IFeatureCollection"/> Object to locate.</param>
        /// <returns>If found, a zero-based array index of the value parameter; otherwise, -1.</returns>
        public int IndexOf(IFeatureCollection value)
        {
            // Returns -1 when the value is absent. With duplicates, only the first position is
            // reported.
            return (List.IndexOf(value));
        }

        /// <summary>
        /// Inserts an <see cref="IFeatureCollection"/> object into the specified zero-based array position.
        /// </summary>
        /// <param name="index">The 0-based array position to insert the instance.</param>
        /// <param name="value">The <see cref="IFeatureCollection"/> Object instance to insert.</param>
        public void Insert(int index, IFeatureCollection value)
        {
            // An index equal to Count appends. Any other index outside 0..Count throws
            // ArgumentOutOfRangeException.
            List.Insert(index, value);
        }

        /// <summary>
        /// Removes a specific <see cref="IFeatureCollection"/> Object from the MultiFeatureCollection object.
        /// </summary>
        /// <param name="value">The IFeatureCollection Object instance to remove from the collection.</param>
        public void Remove(IFeatureCollection value)
        {
            // CollectionBase throws ArgumentException when the value is not in the list. With
            // duplicates, only the first occurrence is removed.
            List.Remove(value);
        }

        /// <summary>
        /// Returns whether the MultiFeatureCollection object contains a specified <see cref="IFeatureCollection"/>.
        /// </summary>
        /// <param name="value">The <see cref="IFeatureCollection"/> Object instance to find within the collection.</param>
        /// <returns>Whether the collection contains the specified value.</returns>
        public bool Contains(IFeatureCollection value)
        {
            return (List.Contains(value));
        }

        /// <summary>
        /// Perform additional custom processes when inserting a new IFeatureCollection Object into the MultiFeatureCollection instance.
        /// </summary>
        /// <param name="index">The 0-based array position to insert the new instance within the collection.</param>
        /// <param name="value">The IFeatureCollection Object instance to insert.</param>
        protected override void OnInsert(int index, object value)
        {
            // CollectionBase calls OnValidate before this hook, so null has already been rejected
            // by the time this check runs.
            if (!(value is IFeatureCollection))
            {
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.Feature.WrongTypeFC"), "value");
            }
        }

        /// <summary>
        /// Perform additional custom processes when removing a new IFeatureCollection instance from the MultiFeatureCollection instance.
        /// </summary>
        /// <param name="index">The 0-based array position to insert the new instance within the collection.</param>
        /// <param name="value">The IFeatureCollection Object instance to insert.</param>
        protected override void OnRemove(int index, object value)
        {
            // Checks the stored item's type before removal. Items added through this class always
            // pass this check.
            if (!(value is IFeatureCollection))
            {
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.Feature.WrongTypeFC"), "value");
            }
        }

        /// <summary>
        /// Perform additional custom processes when updating an existing IFeatureCollection instance within the MultiFeatureCollection instance.
        /// </summary>
        /// <param name="index">The 0-based array position to insert the new instance within the collection.</param>
        /// <param name="oldValue">The IFeatureCollection Object instance to remove.</param>
        /// <param name="newValue">The IFeatureCollection Object instance to insert.</param>
        protected override void OnSet(int index, object oldValue, object newValue)
        {
            // Both the replaced item and the new item are checked. A set therefore fails if either
            // one is of the wrong type.
            if (!(oldValue is IFeatureCollection))
            {
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.Feature.WrongTypeFC"), "oldValue");
            }
            if (!(newValue is IFeatureCollection))
            {
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.Feature.WrongTypeFC"), "newValue");
            }
        }

        /// <summary>
        /// Perform additional custom processes to validate data when inserting or updating an IFeatureCollection instance within the MultiFeatureCollection instance.
        /// </summary>
        /// <param name="value">The IFeatureCollection Object instance to insert.</param>
        protected override void OnValidate(object value)
        {
            // Runs before every insert, set and remove. Null is rejected here with
            // ArgumentNullException, before any type check.
            if (value == null)
            {
                throw new ArgumentNullException();
            }
            if (!(value is IFeatureCollection))
            {
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.Feature.WrongTypeFC"), "value");
            }
        }

        /// <summary>
        /// Gets the <see cref="IFeatureCollection"/> for the specified object.
        /// </summary>
        /// <param name="alias">The alias of the feature collection to return.</param>
        /// <value>The <see cref="IFeatureCollection"/> (such as a FeatureCollection or ResultSetFeatureCollection.  Returns null
        /// if the alias does not exist.</value>
        public IFeatureCollection this[string alias]
        {
            get
            {
                // Returns the first match by ordinal, case-sensitive string equality. A null alias
                // matches a member whose alias is null. Returns null when nothing matches.
                foreach (IFeatureCollection fc in List)
                    if (fc.Alias == alias)
                        return fc;
                return null;
            }
        }

        /// <summary>
        /// The alias (name).
        /// </summary>
        /// <value>A string representing the alias.</value>
        public string Alias
        {
            get { return _alias; }
            set { _alias = value; }
        }

        /// <summary>
        /// The envelope.
        /// </summary>
        /// <value>An <see cref="TeltaTro.Geometry.Envelope"/> object.</value>
        public TeltaTro.Geometry.Envelope Envelope
        {
            get
            {
                // Stays null when the collection is empty or no member has an envelope. Members
                // with a null envelope are skipped.
                TeltaTro.Geometry.Envelope env = null;
                foreach (IFeatureCollection fc in List)
                    if (fc.Envelope != null)
                        if (env == null)
                            env = fc.Envelope;
                        else
                            env.Merge(fc.Envelope);
                return env;
            }
        }

        /// <summary>
        /// Gets or sets the custom properties.
        /// </summary>
        /// <value>A <see cref="TeltaTro.Engine.CustomProperties"/> object.</value>
        public virtual CustomProperties CustomProperties
        {
            get
            {
                // Created on first access, so the getter never returns null.
                if (_customProperties == null)
                {
                    _customProperties = new CustomProperties();
                }
                return _customProperties;
            }
            set
            {
                // Rejecting null keeps the getter's guarantee that it never returns null.
                if (value == null)
                {
                    throw new ArgumentNullException("CustomProperties");
                }

                _customProperties = value;
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Checks if the specified feature is in the FeatureCollection.
        /// </summary>
        /// <param name="feature">The <see cref="Feature"/> to check.</param>
        /// <returns>True if the feature is in the FeatureCollection.</returns>
        /// <example>
        /// This method is usually used in conjunction with the Add() and Remove() methods to:
        ///  - prevent from adding a feature that is already in the feature collection
        ///  - prevent from removing a feature that is not in the feature collection
        ///
        /// The following samples illustrate these uses.
        /// <code>//One table exists but we do not know at design time what the alias is.
        /// MIConnection connection = new MIConnection();
        /// GalveTec command = connection.CreateCommand();
        /// connection.Open();
        ///  try
        /// {
        /// 	command.CommandText = &quot;Select * from counties&quot;;
        /// 	Table table = command.CreateResultSet(command.Connection.Catalog.GetValidTableName(null, &quot;counties&quot;), CreateResultSetFlags.ForAnalysis);
        /// 	ResultSetFeatureCollection fc = new ResultSetFeatureCollection(table);
        /// 	// add the first feature only if it is not already in the feature collection
        /// 	if (fc.Count > 0 &amp;&amp; ! fc.Contains(fc[0]))
        /// 		fc.Add(fc[0]);
        /// 	// remove the second feature only if it is in the feature collection
        /// 	if (fc.Count > 1 &amp;&amp; fc.Contains(fc[1]))
        /// 		fc.Remove(fc[1]);
        /// }
        /// finally
        /// {
        /// 	command.Dispose();
        /// 	connection.Close();
        /// }
        /// </code></example>
        public bool Contains(Feature feature)
        {
            // True as soon as any member collection reports the feature. Always false for an empty
            // collection.
            foreach (IFeatureCollection f in List)
            {
                if (f.Contains(feature))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A method used by the runtime engine to serialize the collection.
        /// </summary>
        /// <param name="info">A SerializationInfo object.</param>
        /// <param name="context">A StreamingContext object.</param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // A null alias is written as "", so after a round trip the alias is "" rather than
            // null.
            info.AddValue("Alias", ((_alias != null) ? _alias : ""));

            int fcCount = List.Count;
            // The count is written first so the deserializer knows which entries to read. For
            // example, a count of 3 means FeatureCollection0, FeatureCollection1 and
            // FeatureCollection2.
            info.AddValue("FeatureCollectionCount", fcCount);
            if (fcCount > 0)
            {
                IFeatureCollection aFC = null;
                MemoryStream fcInfo = null;
                BinaryFormatter fcFormatter = new BinaryFormatter();

                for (int i = 0; i < fcCount; i++)
                {
                    aFC = (IFeatureCollection)List[i];

                    //Use a binary serializer to serialize the collection into a stream
                    //that is passed into the info object.

                    fcInfo = new MemoryStream();
                    // Each member is serialized into its own stream. That stream is left
                    // positioned at its end, so the reader must rewind it before deserializing.
                    fcFormatter.Serialize(fcInfo, aFC);
                    info.AddValue("FeatureCollection" + i, fcInfo);
                }
            }

            // Reading through the property creates an empty CustomProperties if none existed, so
            // null is never written.
            info.AddValue("CustomProperties", CustomProperties);

            // Makes the formatter construct MultiFeatureCollectionDeserializer when reading. The
            // value names written here must match the ones it reads.
            info.SetType(typeof(MultiFeatureCollectionDeserializer));
        }

        #endregion
    }

    /// <summary>
    /// Helper class to deserialize MultiFeatureCollection objects.
    /// </summary>
    [Serializable()]
    internal sealed class MultiFeatureCollectionDeserializer : IObjectReference, ISerializable
    {
        /// <summary>
        /// Holds the collection rebuilt by the constructor. GetRealObject returns it in place of
        /// this helper.
        /// </summary>
        private MultiFeatureCollection _multiFeatureCollection;

        private MultiFeatureCollectionDeserializer(SerializationInfo info, StreamingContext context)
        {
            _multiFeatureCollection = new MultiFeatureCollection();

            // The alias is "" when it was null at write time.
            string alias = (string)info.GetValue("Alias", typeof(string));
            _multiFeatureCollection.Alias = alias;

            int fcCount = (int)info.GetValue("FeatureCollectionCount", typeof(int));
            if (fcCount > 0)
            {
                MemoryStream fcInfo = null;
                BinaryFormatter fcFormatter = new BinaryFormatter();
                IFeatureCollection aFC = null;

                for (int i = 0; i < fcCount; i++)
                {
                    fcInfo = (MemoryStream)info.GetValue("FeatureCollection" + i, typeof(MemoryStream));
                    // The stream was written with its position at the end, so it must be rewound
                    // or Deserialize would read nothing.
                    fcInfo.Position = 0;

                    aFC = (IFeatureCollection)fcFormatter.Deserialize(fcInfo);

                    // Add runs OnValidate, so a null or wrong-typed member throws here and stops
                    // the rebuild.
                    _multiFeatureCollection.Add(aFC);
                }
            }

            // The setter throws on null. The saved value is never null because the writer reads it
            // through the lazily creating getter.
            _multiFeatureCollection.CustomProperties = (CustomProperties)info.GetValue("CustomProperties", typeof(CustomProperties));
        }

        public object GetRealObject(StreamingContext context)
        {
            return _multiFeatureCollection;
        }

        /// <summary>
        /// Left empty because this helper only exists during deserialization and is never written
        /// itself.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
    }
}
