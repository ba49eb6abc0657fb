using TeltaTro.Geometry;
using System;
using System.IO;
using System.Xml;

namespace TeltaTro.Data
{
	/// <summary>
	/// Factory class for <see cref="IFeatureCollection"/> objects.
	/// </summary>
	/// <remarks>
	/// The <see cref="FeatureCollectionFactory"/> provides methods to create
	/// feature collections.
	/// </remarks>
	public class FeatureCollectionFactory
	{
		/// <summary>
		/// Creates a new instance of <see cref="FeatureCollection"/> with the given columns.
		/// </summary>
		/// <param name="columns">Columns.</param>
		/// <returns>New FeatureCollection instance.</returns>
		public static FeatureCollection CreateFeatureCollection(Columns columns)
		{
			return new FeatureCollection(columns);
		}

		/// <summary>
		/// Creates a new instance of <see cref="Data.ResultSetFeatureCollection"/> with the given table name. 
		/// </summary>
		/// <param name="table">The table to create <see cref="ResultSetFeatureCollection"/> from.</param>
        /// <param name="columns">Projected columns to select into the result set. All columns are selected if no value is passed.</param> 
		/// <returns>New ResultSetFeatureCollection instance.</returns>
		public static IResultSetFeatureCollection CreateResultSetFeatureCollection(Table table, Columns columns)
		{
			return new ResultSetFeatureCollection(table, columns);
		}
        /// <summary>
        /// Creates a FeatureCollection instance from a GML file. The file format
        /// must be GML 2.0 compiliant.
        /// </summary>
        /// <param name="file">Fully qualified path to GML formatted file.</param>
        /// <param name="namespaceUri">The namespace to use when reading the GML file.</param>
        /// <returns>IFeatureCollection instance.</returns>
        /// <example>
        /// This sample illustrates how to create a <see cref="FeatureCollection"/> from a gml file.
        /// <code>
        /// IFeatureCollection featureCollection = FeatureCollectionFactory.CreateFeatureCollectionFromGml(@"c:\Gml\states.gml", "http://www.teltatro.com/mxp");
        /// // now have a feature collection, these can be added to tables
        /// if (Session.Current.Catalog.IsValidTableName("states"))
        /// {
        /// TeltaTro.Data.Table table = Session.Current.Catalog.GetTable("states");
        /// table.InsertFeature(featureCollection);
        ///  }
        /// </code></example>
        public static IFeatureCollection CreateFeatureCollectionFromGml(string file,string namespaceUri)
        {
          // FileMode.Open throws if the file does not exist. The file is opened read-only.
          FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read);
          try
          {
            // The stream is closed as soon as this call returns, so the returned collection must
            // not read from it later.
            return GmlHandlerFactory.CreateFeatureCollection(namespaceUri, new XmlTextReader(stream));
          }
          finally
          {
            // A failure while closing is swallowed. It then cannot replace the returned collection
            // or an exception raised while parsing.
            try { stream.Close(); }
            catch (Exception) { }
          }
        }
    }
}
