using TeltaTro.Data;
using TeltaTro.Engine;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace TeltaTro.Data
{
    /// <summary>
    /// Represents a collection of <see cref="ResultSetFeatureCollection"/> objects.
    /// </summary>
    [Serializable()]
    public class MultiResultSetFeatureCollection : MultiFeatureCollection
    {
        #region construction

        /// <summary>
        /// Constructs a new instance of the <see cref="MultiResultSetFeatureCollection"/> class.
        /// </summary>
        public MultiResultSetFeatureCollection()
        {
        }

        #endregion

        #region properties

        /// <summary>
        /// Returns an <see cref="IResultSetFeatureCollection"/> Object at the given array index.
        /// </summary>
        /// <param name="index">Zero-based index of collection element to return.</param>
        /// <returns>An <see cref="IResultSetFeatureCollection"/> Object item held in the <see cref="MultiResultSetFeatureCollection"/> object.</returns>

        public virtual IResultSetFeatureCollection this[int index]
        {
            // This indexer hides the base indexer rather than overriding it. Code holding a
            // MultiFeatureCollection reference still gets IFeatureCollection.
            get { return ((IResultSetFeatureCollection)(List[index])); }
            set { List[index] = value; }
        }

        /// <summary>
        /// Adds an <see cref="IResultSetFeatureCollection"/> Object to the end of the <see cref="MultiResultSetFeatureCollection"/> object.
        /// </summary>
        /// <param name="value">An <see cref="IResultSetFeatureCollection"/> Object instance to add to the collection.</param>
        /// <returns>The zero-based array index for the inserted instance.</returns>
        public virtual int Add(IResultSetFeatureCollection value)
        {
            // The base Add(IFeatureCollection) remains callable, but the overridden OnValidate
            // rejects anything that is not an IResultSetFeatureCollection.
            return (List.Add(value));
        }

        /// <summary>
        /// Returns the zero-based index of the first occurrence of an <see cref="IResultSetFeatureCollection"/> object.
        /// </summary>
        /// <param name="value">The <see cref="IResultSetFeatureCollection"/> Object to locate.</param>
        /// <returns>A zero-based array index of the value parameter if found; otherwise, -1.</returns>
        public int IndexOf(IResultSetFeatureCollection value)
        {
            // Returns -1 when the value is absent. With duplicates, only the first position is
            // reported.
            return (List.IndexOf(value));
        }

        /// <summary>
        /// Inserts an <see cref="IResultSetFeatureCollection"/> Object into the specified zero-based array position.
        /// </summary>
        /// <param name="index">The 0-based array position to insert the instance.</param>
        /// <param name="value">The <see cref="IResultSetFeatureCollection"/> Object instance to insert.</param>
        public void Insert(int index, IResultSetFeatureCollection value)
        {
            // An index equal to Count appends. Any other index outside 0..Count throws
            // ArgumentOutOfRangeException.
            List.Insert(index, value);
        }

        /// <summary>
        /// Removes a specific <see cref="IResultSetFeatureCollection"/> Object from the <see cref="MultiResultSetFeatureCollection"/> object.
        /// </summary>
        /// <param name="value">The <see cref="IResultSetFeatureCollection"/> Object instance to remove from the collection.</param>
        public virtual void Remove(IResultSetFeatureCollection value)
        {
            // CollectionBase throws ArgumentException when the value is not in the list.
            List.Remove(value);
        }

        /// <summary>
        /// Returns whether the <see cref="MultiResultSetFeatureCollection"/> object contains a specified <see cref="IResultSetFeatureCollection"/>.
        /// </summary>
        /// <param name="value">The <see cref="IResultSetFeatureCollection"/> Object instance to find within the collection.</param>
        /// <returns>Whether the collection contains the specified value.</returns>
        public bool Contains(IResultSetFeatureCollection value)
        {
            return (List.Contains(value));
        }

        /// <summary>
        /// Perform additional custom processes when inserting a new <see cref="IResultSetFeatureCollection"/> Object into the <see cref="MultiResultSetFeatureCollection"/> instance.
        /// </summary>
        /// <param name="index">The 0-based array position to insert the new instance within the collection.</param>
        /// <param name="value">The <see cref="IResultSetFeatureCollection"/> Object instance to insert.</param>
        protected override void OnInsert(int index, object value)
        {
            // These overrides replace the base checks, so every mutation through either Add
            // overload is held to the narrower type.
            if (!(value is IResultSetFeatureCollection))
            {
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.Feature.WrongTypeRSFC"), "value");
            }
        }

        /// <summary>
        /// Perform additional custom processes when removing a new <see cref="IResultSetFeatureCollection"/> instance from the <see cref="MultiResultSetFeatureCollection"/> instance.
        /// </summary>
        /// <param name="index">The 0-based array position to insert the new instance within the collection.</param>
        /// <param name="value">The <see cref="IResultSetFeatureCollection"/> Object instance to insert.</param>
        protected override void OnRemove(int index, object value)
        {
            if (!(value is IResultSetFeatureCollection))
            {
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.Feature.WrongTypeRSFC"), "value");
            }
        }

        /// <summary>
        /// Perform additional custom processes when updating an existing <see cref="IResultSetFeatureCollection"/> instance within the <see cref="MultiResultSetFeatureCollection"/> instance.
        /// </summary>
        /// <param name="index">The 0-based array position to insert the new instance within the collection.</param>
        /// <param name="oldValue">The <see cref="IResultSetFeatureCollection"/> Object instance to remove.</param>
        /// <param name="newValue">The IFeatureCollection Object instance to insert.</param>
        protected override void OnSet(int index, object oldValue, object newValue)
        {
            // Both the replaced item and the new item must be result-set collections.
            if (!(oldValue is IResultSetFeatureCollection))
            {
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.Feature.WrongTypeRSFC"), "oldValue");
            }
            if (!(newValue is IResultSetFeatureCollection))
            {
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.Feature.WrongTypeRSFC"), "newValue");
            }
        }

        /// <summary>
        /// Perform additional custom processes to validate data when inserting or updating an IResultSetFeatureCollection instance within the <see cref="MultiResultSetFeatureCollection"/> instance.
        /// </summary>
        /// <param name="value">The IResultSetFeatureCollection Object instance to insert.</param>
        protected override void OnValidate(object value)
        {
            // Runs before every insert, set and remove. Null is rejected here, before the type
            // check.
            if (value == null)
            {
                throw new ArgumentNullException();
            }
            if (!(value is IResultSetFeatureCollection))
            {
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.Feature.WrongTypeRSFC"), "value");
            }
        }

        /// <summary>
        /// Returns the <see cref="IResultSetFeatureCollection"/> for the specified object.
        /// </summary>
        /// <value>The <see cref="IResultSetFeatureCollection"/> (such as a FeatureCollection or ResultSetFeatureCollection.  Returns NULL
        /// if no collection is based on the table.</value>
        /// <param name="table">The base table of the collection to return.</param>
        public IResultSetFeatureCollection this[Table table]
        {
            get
            {
                // Returns the first member whose BaseTable equals the argument. Members built from
                // a spatial or selection query report a null BaseTable, so passing null finds the
                // first of those. For a ResultSetFeatureCollection member whose table is closed,
                // BaseTable throws before later members are checked.
                foreach (IResultSetFeatureCollection fc in this)
                    if (fc.BaseTable == table)
                        return fc;
                return null;
            }
        }

        /// <summary>
        /// Used to determine the total count of all ResultSetFeatureCollection objects.
        /// </summary>
        /// <returns>Returns the total count or total number of feature members.</returns>
        /// <example>
        /// This sample illustrates how TotalCount returns the total rows for multiple result set feature collections.
        /// <code>
        /// // first, execute two different queries
        /// MIConnection connection = new MIConnection();
        /// GalveTec command = connection.CreateCommand();
        /// connection.Open();
        /// try
        /// {
        /// 	command.CommandText = &quot;Select * from counties where state = 'TX'&quot;;
        /// 	Table table1 = command.CreateResultSet(command.Connection.Catalog.GetValidTableName(null, &quot;counties&quot;), CreateResultSetFlags.ForAnalysis);
        /// 	// now the second query
        /// 	command.CommandText = &quot;Select * from counties where state ='NM'&quot;;
        /// 	Table table2 = command.CreateResultSet(command.Connection.Catalog.GetValidTableName(null, &quot;counties&quot;), CreateResultSetFlags.ForAnalysis);
        /// 	// the next step is to create two result set feature collections
        /// 	ResultSetFeatureCollection fc1 = new ResultSetFeatureCollection(table1);
        /// 	ResultSetFeatureCollection fc2 = new ResultSetFeatureCollection(table2);
        /// 	// add them to the collection of MultiResultSetFeatureCollections
        /// 	MultiResultSetFeatureCollection multiResultSetFeatureCollection = new MultiResultSetFeatureCollection();
        /// 	multiResultSetFeatureCollection.Add(fc1);
        /// 	multiResultSetFeatureCollection.Add(fc2);
        /// 	// the feature count for each search might be different for these two searches.
        /// 	// however, the total count will always be the count for the first plus the
        /// 	//count of the second.
        /// 	int fcOneCount = fc1.Count;
        /// 	int fcTwoCount = fc2.Count;
        /// 	int totalCount = multiResultSetFeatureCollection.TotalCount;
        /// 	// this next line always evaluates to true regardless of the actual values of
        /// 	//the features in each because total count is always the sum of the count for each
        /// 	System.Diagnostics.Debug.Assert(fcOneCount + fcTwoCount == totalCount);
        /// }
        /// finally
        /// {
        /// 	command.Dispose();
        /// 	connection.Close();
        /// }
        /// </code></example>
        public int TotalCount
        {
            // The sum of every member's Count, and 0 when empty. For example, members with 3 and 5
            // features give 8. A closed ResultSetFeatureCollection member throws from Count.
            get
            {
                int result = 0;
                foreach (IResultSetFeatureCollection fc in this)
                    result += fc.Count;
                return result;
            }
        }

        /// <summary>
        /// A method used by the runtime engine to serialize the collection.
        /// </summary>
        /// <param name="info">A SerializationInfo object.</param>
        /// <param name="context">A StreamingContext object.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Uses the same value names and layout as the base class. Only the deserializer type
            // differs, so both readers stay compatible with their own writer.
            info.AddValue("Alias", ((Alias != null) ? Alias : ""));

            int fcCount = List.Count;
            info.AddValue("FeatureCollectionCount", fcCount);
            if (fcCount > 0)
            {
                IResultSetFeatureCollection aFC = null;
                MemoryStream fcInfo = null;
                BinaryFormatter fcFormatter = new BinaryFormatter();

                for (int i = 0; i < fcCount; i++)
                {
                    // The cast cannot fail for items stored through this class, because OnValidate
                    // admits only IResultSetFeatureCollection.
                    aFC = (IResultSetFeatureCollection)List[i];

                    //Use a binary serializer to serialize the collection into a stream
                    //that is passed into the info object.

                    fcInfo = new MemoryStream();
                    // Each member stream is left at its end. The reader rewinds it before
                    // deserializing.
                    fcFormatter.Serialize(fcInfo, aFC);
                    info.AddValue("FeatureCollection" + i, fcInfo);
                }
            }

            info.AddValue("CustomProperties", CustomProperties);

            // Makes the formatter rebuild a MultiResultSetFeatureCollection rather than a plain
            // MultiFeatureCollection.
            info.SetType(typeof(MultiResultSetFeatureCollectionDeserializer));
        }

        #endregion
    }

    /// <summary>
    /// Helper class to deserialize MultiResultSetFeatureCollection objects.
    /// </summary>
    [Serializable()]
    internal sealed class MultiResultSetFeatureCollectionDeserializer : IObjectReference, ISerializable
    {
        /// <summary>
        /// Holds the rebuilt collection. GetRealObject returns it in place of this helper.
        /// </summary>
        private MultiResultSetFeatureCollection _multiResultSetFeatureCollection;

        private MultiResultSetFeatureCollectionDeserializer(SerializationInfo info, StreamingContext context)
        {
            _multiResultSetFeatureCollection = new MultiResultSetFeatureCollection();

            string alias = (string)info.GetValue("Alias", typeof(string));
            _multiResultSetFeatureCollection.Alias = alias;

            int fcCount = (int)info.GetValue("FeatureCollectionCount", typeof(int));
            if (fcCount > 0)
            {
                MemoryStream fcInfo = null;
                BinaryFormatter fcFormatter = new BinaryFormatter();
                IResultSetFeatureCollection aFC = null;

                for (int i = 0; i < fcCount; i++)
                {
                    fcInfo = (MemoryStream)info.GetValue("FeatureCollection" + i, typeof(MemoryStream));
                    // Rewinds the stream, which was saved positioned at its end.
                    fcInfo.Position = 0;

                    // Throws InvalidCastException if the stored member is not a result-set
                    // collection.
                    aFC = (IResultSetFeatureCollection)fcFormatter.Deserialize(fcInfo);

                    // Add runs OnValidate, so a null member throws here.
                    _multiResultSetFeatureCollection.Add(aFC);
                }
            }

            _multiResultSetFeatureCollection.CustomProperties = (CustomProperties)info.GetValue("CustomProperties", typeof(CustomProperties));
        }

        public object GetRealObject(StreamingContext context)
        {
            return _multiResultSetFeatureCollection;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
    }
}
