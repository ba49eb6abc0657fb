using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Xml;
using System.Xml.Schema;
using TeltaTro.Geometry;
using TeltaTro.Persistence;

namespace TeltaTro.Data.Provider
{
	/// <summary>
	/// A data provider of the extensible data provider model: it opens data sources and tables.
	/// </summary>
	public interface IDataProvider
	{
		string Name { get; }
		IDataSource OpenDataSource(IDataSourceDefinition definition, IEnumerator<IDataProviderCallback> callbacks);
		ITable OpenTable(IDataSource dataSource, ITableDefinition definition, IEnumerator<IDataProviderCallback> callbacks);
		ITable OpenTable(ITableDefinition definition, IEnumerator<IDataProviderCallback> callbacks);
		void ReAssociate(ITable table, IDataSource dataSource);
	}

	/// <summary>
	/// A callback that the catalog hands to a data provider when it opens a data source or a table.
	/// </summary>
	public interface IDataProviderCallback
	{
	}

	/// <summary>
	/// Information that a data provider gives to a callback.
	/// </summary>
	public interface IDataProviderCallbackInfo
	{
	}

	/// <summary>
	/// Describes a data source: enough to open it again.
	/// </summary>
	public interface IDataSourceDefinition
	{
		IDataProvider DataProvider { get; }
		StringDictionary CustomMetadata { get; }
	}

	/// <summary>
	/// An open data source, e.g. a database connection or a file.
	/// </summary>
	public interface IDataSource
	{
		IDataSourceDefinition Definition { get; }
		void Close();
		bool IsClosed { get; }
		string PreferredName { get; }
		event CancelEventHandler DataSourceCloseRequestedEvent;
		event ClosingEventHandler DataSourceClosingEvent;
		event ClosedEventHandler DataSourceClosedEvent;
	}

	/// <summary>
	/// What a data source holds: schemas and named tables.
	/// </summary>
	public interface IDataSourceMetadata
	{
		IEnumerable<string> GetSchemas();
		IEnumerable<string> GetSupportedTableTypes();
		IEnumerable<IDataSourceNamedTable> GetSchemaNamedTables(string schemaName, string[] tableTypes);
	}

	/// <summary>
	/// A table of a data source, named by schema and table name.
	/// </summary>
	public interface IDataSourceNamedTable
	{
		string SchemaName { get; }
		string TableName { get; }
	}

	/// <summary>
	/// Describes a table: enough to open it again.
	/// </summary>
	public interface ITableDefinition
	{
		IDataProvider DataProvider { get; }
		IDataSourceDefinition DataSourceDefinition { get; set; }
		StringDictionary CustomMetadata { get; }
	}

	/// <summary>
	/// An open table of a data provider.
	/// </summary>
	public interface ITable
	{
		ITableMetadata Metadata { get; }
		IDataSource DataSource { get; }
		ITableDefinition Definition { get; }
		TableAccessMode CurrentAccessMode { get; }
		bool IsClosed { get; }
		bool ReadOnly { get; }
		void BeginAccess(TableAccessMode mode);
		void EndAccess();
		IKey CreateKey(string persistedKey);
		ICursor SearchAll(params string[] projectionList);
		IFeatureAccessor SearchByKey(params string[] projectionList);
		ICursor SearchByEnvelope(Envelope areaOfInterest, params string[] projectionList);
		ITableModifyProcessor CreateModifyProcessor(ModifyOperations modifyOperations, IColumns featureColumns);
		void ReAssociate(IDataSource dataSource);
		void Close();
	}

	/// <summary>
	/// The structure and extent of a provider table.
	/// </summary>
	public interface ITableMetadata
	{
		IColumns Columns { get; }
		string Description { get; }
		StringDictionary ExtendedMetadata { get; }
		IGeometryColumn DefaultGeometryColumn { get; }
		KeyType PrimaryKeyType { get; }
		StringCollection PrimaryKeyDefinition { get; }
		bool IsCountKnown { get; }
		long Count { get; }
		CharSet GetCharSet(string attributeName);
		Envelope GetEnvelope(string geometryAttributeName);
		Envelope GetDefaultView(string geometryAttributeName);
		bool IsPredominantGeometryTypeKnown(string geometryAttributeName);
		GeometryType GetPredominantGeometryType(string geometryAttributeName);
		bool? HasPointGeometries(string geometryAttributeName);
		bool? HasLineGeometries(string geometryAttributeName);
		bool? HasAreaGeometries(string geometryAttributeName);
		bool? HasTextGeometries(string geometryAttributeName);
		bool SupportsInsert { get; }
		bool SupportsUpdate { get; }
		bool SupportsDelete { get; }
	}

	/// <summary>
	/// The operations a table modify processor is opened for.
	/// </summary>
	[Flags]
	public enum ModifyOperations
	{
		Insert = 1,
		Update = 2
	}

	/// <summary>
	/// Inserts, updates and deletes the features of a provider table.
	/// </summary>
	public interface ITableModifyProcessor
	{
		ModifyOperations ModifyOperations { get; }
		void InsertFeature(IFeature feature, ref IKey key);
		void InsertFeature(IFeature feature);
		void UpdateFeature(IFeature feature, ref IKey key);
		void UpdateFeature(IFeature feature);
		void DeleteFeature(IKey featureKey);
		void Close();
		bool IsClosed { get; }
	}

	/// <summary>
	/// Saves and restores the definitions of a data provider's sources and tables.
	/// </summary>
	public interface IPersistenceProvider
	{
		bool SupportsDataProvider(IDataProvider dataProvider);
	}

	/// <summary>
	/// Saves and restores data source and table definitions in workspace (.mws) XML.
	/// </summary>
	public interface IMxpPersistenceProvider : IPersistenceProvider
	{
		IDataSourceDefinition ReadDataSourceDefinition(XmlElement node);
		XmlElement WriteDataSourceDefinition(IDataSourceDefinition datasourceDefinition, XmlDocument xmlDocument);
		ITableDefinition ReadTableDefinition(XmlElement node, IDataSourceDefinition dataSourceDefinition, IMxpLoadServices services);
		XmlElement WriteTableDefinition(ITableDefinition tableDefinition, IMxpPersistenceServices services);
		bool SupportsSchemaNamespace(string namespaceUri);
		bool SupportsEntityName(string entityName);
		XmlSchema Schema(string namespaceUri);
	}
}
