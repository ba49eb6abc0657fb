/*
 * Exposes Geopackage support as one provider object, created lazily through Instance. Enumerating
 * it reconciles a local, name-keyed list of GeopackageDataSource wrappers with the data sources
 * the native engine currently reports as open. Wrappers whose name and database path no longer
 * match are closed and dropped, and each new native source gets a definition and a wrapper that
 * adds a reference to it. OpenDataSource opens a source in the engine from a
 * GeopackageDataSourceDefinition's connection string, while OpenTable checks its arguments and
 * then always throws NotImplementedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace TeltaTro.Data.Provider.Ogc {
using TeltaTro.Data;
using TeltaTro.Engine;
using System.Drawing.Design;

/// <summary>
/// This sealed class is a singleton class.  Use <see cref="Instance"/> to retrieve a <see cref="GeopackageDataProvider"/> instance.
/// </summary>
public sealed class GeopackageDataProvider : AbstractDataProvider, IEnumerable
{
    /// <summary>
    /// Wrappers created during enumeration, keyed by names made unique by getUniquePreferredName;
    /// the list persists between enumerations so sources already known are not wrapped again.
    /// </summary>
    private SortedList<string, GeopackageDataSource> _openDataSources = new SortedList<string, GeopackageDataSource>();
    #region data provider name
    private static string PROVIDER_NAME = "OGC Geopackage Data Provider for MapXtreme";
    #endregion

    #region construction

    private GeopackageDataProvider(string name) : base(name)
    {
    }
    /// <summary>
    /// Appends _2, _3 and so on until the key is free, e.g. with "roads" and "roads_2" taken it
    /// returns "roads_3".
    /// </summary>
    private string getUniquePreferredName(string preferredName)
    {
		string tryValue = preferredName;
		int suffix = 2;
		while(_openDataSources.ContainsKey(tryValue) == true)
		{
			tryValue = preferredName + "_" + suffix++;
		}
		return tryValue;
    }

    #endregion // construction

    #region IEnumerable

    /// <summary>
    /// Two passes over the engine's list: the first drops stale entries and the second adds missing
    /// ones, so afterwards the local list matches the engine's open sources by name and path.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator()
    {

        //Now Deal with the DataSources
        List<TeltaTro.DataAccessWrapper.mGeopackageDatasource> openDS 
            = TeltaTro.Engine.Session.Current.Catalog.Engine.GeopackageDataProvider().getOpenDatasources();

        //look at existing and see what needs to be deleted
        for (int i = 0; i < _openDataSources.Count; i++)
        {
            GeopackageDataSource eds = _openDataSources.Values[i];
            bool found = false;
            foreach (TeltaTro.DataAccessWrapper.mGeopackageDatasource ds in openDS)
            {
                // A wrapper matches when both the preferred name and the database path equal the
                // native source's; the definition's ConnectionString holds that path.
                if (ds.getPreferredDatasourceName() == eds.PreferredName &&
                    (ds.getGeopackageDatasourceDefinition().getDatabasePath()
                    == ((GeopackageDataSourceDefinition)eds.Definition).ConnectionString))
                    found = true;
            }

            if (!found)
            {
                // Closed before removal so the wrapper gives up its native source before it leaves
                // the list.
                eds.Close();
                _openDataSources.RemoveAt(i);
                // RemoveAt shifts the later entries down one place, so i steps back to examine the
                // same index again.
                i--;
            }
        }

        //now find all the new ones
        foreach (TeltaTro.DataAccessWrapper.mGeopackageDatasource ds in openDS)
        {
            bool found = false;
            for (int i = 0; i < _openDataSources.Count; i++)
            {
                GeopackageDataSource eds = _openDataSources.Values[i];
                if (ds.getPreferredDatasourceName() == eds.PreferredName &&
                    (ds.getGeopackageDatasourceDefinition().getDatabasePath()
                    == ((GeopackageDataSourceDefinition)eds.Definition).ConnectionString))
                    found = true;
            }

            if (!found)
            {
                GeopackageDataSourceDefinition datasourceDefinition = new GeopackageDataSourceDefinition(ds);
                // Passing true makes the wrapper add a reference to the native source, which its
                // OnClose removes again.
                GeopackageDataSource gds = new GeopackageDataSource(ds, datasourceDefinition, true);
                _openDataSources.Add(getUniquePreferredName(gds.PreferredName), gds);
            }
        }

        return _openDataSources.Values.GetEnumerator();
    }
    #endregion // IEnumerable

    /// <summary>
    /// Returns the instance of this singleton class.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "syncobj")]
    public static GeopackageDataProvider Instance
    {
        get
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both passed the outer test from each creating
            // one.
            if (m_singleton == null)
            {
                lock (syncRoot)
                {
                    if (m_singleton == null)
                        m_singleton = new GeopackageDataProvider(PROVIDER_NAME);
                }
            }

            return m_singleton;
        }
    }
    private static object syncRoot = new Object();
    /// <summary>
    /// Volatile so that a thread reading it outside the lock sees a fully published instance.
    /// </summary>
    private volatile static GeopackageDataProvider m_singleton;

    public override IDataSource OpenDataSource(IDataSourceDefinition definition, IEnumerator<IDataProviderCallback> callbacks)
    {
        if (definition == null)
            throw new ArgumentNullException("definition");

        // Reference comparison: the definition must name this singleton as its provider.
        if (definition.DataProvider != this)
            throw new InvalidOperationException("Inconsistent usage of IDataSourceDefinition.DataProvider and OpenDataSource");

        GeopackageDataSourceDefinition dataSourceDef = definition as GeopackageDataSourceDefinition;
        if (dataSourceDef == null)
            throw new InvalidCastException("GeopackageDataProvider::OpenDataSource(IDataSourceDefinition,...) IDataSourceDefinition not of type GeopackageDataSourceDefinition");

        // The native definition is built from the connection string; the wrapper returned below
        // gets addReference false, so it neither takes nor releases a reference of its own.
        TeltaTro.DataAccessWrapper.mGeopackageDatasourceDefinition mDataSourceDef = new TeltaTro.DataAccessWrapper.mGeopackageDatasourceDefinition(dataSourceDef.ConnectionString, 0, 0);
        return new GeopackageDataSource(TeltaTro.Engine.Session.Current.Catalog.Engine.GeopackageDataProvider().OpenDatasource(mDataSourceDef), 
            dataSourceDef, false);
    }

    /// <summary>
    /// Not supported for generic Geopackage tables, use TableInfoGeopackage.
    /// </summary>
    /// <exception cref="System.NotImplementedException">Thrown for any valid arguments.</exception>
    public override ITable OpenTable(IDataSource dataSource, ITableDefinition definition, IEnumerator<IDataProviderCallback> callbacks)
    {
        // null exceptions
        if (dataSource == null)
            throw new ArgumentNullException("dataSource");
        // Checks run in order, so a wrong data source type is reported before a null definition,
        // and valid arguments still end in the exception below.
        if (!(dataSource is GeopackageDataSource))
            throw new InvalidCastException("datasource is not of type GeopackageDataSource");
        if (definition == null)
            throw new ArgumentNullException("definition");

        throw new System.NotImplementedException("This provider does not support opening tables this way, use TableInfoGeopackage.");

    }
   
}
}
