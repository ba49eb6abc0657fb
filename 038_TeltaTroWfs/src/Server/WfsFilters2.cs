/*
 * Provides a query filter made of a where-clause string plus named parameters, and a row processor
 * that caps how many rows of each table are added to a feature collection.
 */
using System.Collections;

using TeltaTro.Data;

namespace TeltaTro.Wfs.Server
{
	public class SqlExpressionFilter2 : IQueryFilter
	{
		private string _WhereClause;
		private Hashtable _Params;

		public SqlExpressionFilter2(string whereClause)
			: this(whereClause, null)
		{
		}

		public SqlExpressionFilter2(string whereClause, Hashtable Params)
		{
			_WhereClause = whereClause;
			_Params = Params;
		}

		/// <summary>
		/// Copies each key and value onto the command's parameter list. A null table leaves the
		/// command untouched.
		/// </summary>
		public void SetParams(GalveTec cmd)
		{
			if (_Params == null)
				return;
			foreach (DictionaryEntry de in _Params)
			{
				cmd.Parameters.Add((string) de.Key, de.Value);
			}
		}
		#region IQueryFilter Members

		public string GetSqlExpression()
		{
			return _WhereClause;
		}

		#endregion
	}

	public class MaxFeaturesSearchResultProcessor : TeltaTro.Data.SearchResultProcessor
	{
		int _MaxFeatures;
		int _Count;

		public MaxFeaturesSearchResultProcessor(int maxFeatures) 
		{
			_MaxFeatures = maxFeatures;
		}
		
		/// <summary>
		/// A limit of 0 adds every row and never stops. With a limit of 2, rows one and two are
		/// added, and the second call returns false to stop.
		/// </summary>
		public override bool ProcessRow(MIDataReader reader, IResultSetFeatureCollection features)
		{
			if (_MaxFeatures == 0 || _Count < _MaxFeatures)
				features.Add(reader.Current);
			_Count++;
			if (_MaxFeatures > 0 && _Count >= _MaxFeatures) 
				return false;		// stop processing
			return true;			// continue processing
		}

		/// <summary>
		/// Resetting the count here gives each table its own limit.
		/// </summary>
		public override void BeginProcessingTable(IResultSetFeatureCollection features)
		{
			_Count = 0;
		}
	}
}
