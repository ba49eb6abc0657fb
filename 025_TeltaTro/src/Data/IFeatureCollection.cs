using System;
using System.Collections;
using System.Collections.Generic;
using TeltaTro.Engine;
using TeltaTro.Geometry;

namespace TeltaTro.Data
{
	/// <summary>
	/// A collection of features that share one set of columns: a table, a result set, a
	/// memory collection or a GML feature collection.
	/// </summary>
	public interface IFeatureCollection : IEnumerable
	{
		/// <summary>Name by which the collection is known.</summary>
		string Alias { get; set; }

		/// <summary>Bounds of the features, in the coordinate system of the geometry column.</summary>
		Envelope Envelope { get; }

		/// <summary>Columns of every feature in the collection.</summary>
		Columns Columns { get; }

		/// <summary>Custom properties of the collection.</summary>
		CustomProperties CustomProperties { get; set; }

		bool Contains(Feature feature);
		void Add(Feature feature);
		void Add(IFeatureCollection features);
		void Remove(Feature feature);
		void Remove(IFeatureCollection features);
		void Clear();

		/// <summary>Returns an enumerator over the features of the collection.</summary>
		IFeatureEnumerator GetFeatureEnumerator();
	}

	/// <summary>
	/// A feature collection whose features belong to one table and are found by their key.
	/// </summary>
	public interface ITableFeatureCollection : IFeatureCollection
	{
		/// <summary>Table the features belong to.</summary>
		Table Table { get; }

		Feature this[Key key] { get; }
		void Add(Key featureKey);
		bool Contains(Key featureKey);
		void Remove(Key featureKey);
	}

	/// <summary>
	/// The features a query or a selection gives: a set of keys of one base table.
	/// </summary>
	public interface IResultSetFeatureCollection : ITableFeatureCollection, IDynamicFeatureCollection
	{
		/// <summary>Table the result set was taken from.</summary>
		Table BaseTable { get; }

		/// <summary>Closes the result set and the table that holds it.</summary>
		void Close();
	}

	/// <summary>
	/// Enumerates the features of a feature collection.
	/// </summary>
	public interface IFeatureEnumerator : IEnumerator, IEnumerable, IDisposable
	{
		new Feature Current { get; }
	}

	/// <summary>
	/// Enumerates tables, e.g. the open tables of the catalog that pass a filter.
	/// </summary>
	public interface ITableEnumerator : IEnumerator, IEnumerable
	{
		new Table Current { get; }
		new bool MoveNext();
		new void Reset();
	}

	/// <summary>
	/// Decides which tables a table enumeration includes.
	/// </summary>
	public interface ITableFilter
	{
		bool IncludeTable(Table table);
	}

	/// <summary>
	/// A filter that becomes the where clause of a query.
	/// </summary>
	public interface IQueryFilter
	{
		/// <summary>Sets the parameters that the expression names on the command.</summary>
		void SetParams(GalveTec cmd);

		/// <summary>Returns the where clause, or null when there is none.</summary>
		string GetSqlExpression();
	}

	/// <summary>
	/// A primary key of a feature.
	/// </summary>
	public interface IKey : ICloneable
	{
		/// <summary>The key as a string.</summary>
		string Value { get; }

		new IKey Clone();
	}

	/// <summary>
	/// A set of feature keys.
	/// </summary>
	public interface IKeySet : ICollection
	{
		bool IsEmpty { get; }
		bool Contains(IKey key);
		bool ContainsAll(IKeySet keys);
		bool ContainsAny(IKeySet keys);
		void Add(IKey key);
		void AddAll(IKeySet keys);
		void Clear();
		void Remove(IKey key);
		void RemoveAll(IKeySet keys);
		new IEnumerator<IKey> GetEnumerator();
	}

	/// <summary>
	/// The columns and the primary key definition of a feature.
	/// </summary>
	public interface IFeatureMetadata
	{
		IColumns Columns { get; }
		KeyType PrimaryKeyType { get; }
		System.Collections.Specialized.StringCollection PrimaryKeyDefinition { get; }
	}

	/// <summary>
	/// A column that holds geometry.
	/// </summary>
	public interface IGeometryColumn : IColumn
	{
		CoordSys CoordSys { get; }
		DRect Bounds { get; }
		GeometryType PredominantGeometryType { get; }
	}

	/// <summary>
	/// Receives the rows that a search finds, table by table.
	/// </summary>
	public interface ISearchResultProcessor
	{
		void SetMultiResultSetFeatureCollection(MultiResultSetFeatureCollection multiFeatureCollection);
		void BeginProcessing();
		void BeginProcessingTable(IResultSetFeatureCollection features);
		bool ProcessRow(MIDataReader reader, IResultSetFeatureCollection features);
		bool EndProcessingTable(IResultSetFeatureCollection features);
		void EndProcessing();
	}

	/// <summary>
	/// Reads a GML feature collection.
	/// </summary>
	public interface IGmlFeatureCollectionFactory
	{
		IFeatureCollection CreateFeatureCollection(System.Xml.XmlReader reader);
	}

	/// <summary>
	/// Writes feature collections as GML.
	/// </summary>
	public interface IGmlFeatureCollectionPublisher
	{
		void PublishFeatureCollection(System.Xml.XmlWriter writer, IFeatureCollection featureCollection);
	}
}
