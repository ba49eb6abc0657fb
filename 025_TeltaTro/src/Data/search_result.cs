using System;

namespace TeltaTro.Data 
{
	/// <summary>
	/// SearchResultProcessor processes the default results of a search.
	/// This is the default and does not need to be specified.
	/// To receive custom search results, derive from this class and override methods
	/// as required.  Alternatively, implement the ISearchResultProcessor interface.
	/// </summary>
	/// <example>
	/// Process search results.
	/// <code>
	/// [C#]
	/// //
	/// class MyProcessor : TeltaTro.Data.ISearchResultProcessor
	/// {
	///		private TeltaTro.Data.MultiResultSetFeatureCollection multiFeatureCollection = null;
	///		
	///		public void SetMatchValue(string matchValue)
	///		{
	///			_matchValue = matchValue;
	///		}
	///		
	///		public void SetMultiResultSetFeatureCollection(MultiResultSetFeatureCollection multi)
	///		{
	///			multiFeatureCollection = multi;
	///		}
	///
	///		public void BeginProcessing()
	///		{
	///			System.Diagnostics.Debug.WriteLine(&quot;My Processor: Starting Processing.&quot;);
	///		}
	///		
	///		public void BeginProcessingTable(IResultSetFeatureCollection fc)
	///		{
	///			System.Diagnostics.Debug.WriteLine(&quot;My Processor: Starting to process rows for Alias: &quot; + fc.Alias);
	///
	///			// build new query definition to add column
	///		}
	///
	///		public bool ProcessRow(MIDataReader reader, IResultSetFeatureCollection features)
	///		{
	///			System.Diagnostics.Debug.WriteLine(&quot;My Processor: Processing Row ...&quot;);
	///		}
	///
	///		public bool EndProcessingTable(IResultSetFeatureCollection features)
	///		{
	///			System.Diagnostics.Debug.WriteLine(&quot;My Processor: Ended processing rows for Alias: &quot; + features.Alias);
	///
	///			// build feature collection based on match criteria.
	///		}
	///
	///		public void EndProcessing()
	///		{
	///			System.Diagnostics.Debug.WriteLine(&quot;My Processor: Ended Processing ...&quot;);
	///		}
	/// }
	/// </code>
	/// </example>
	public class SearchResultProcessor : ISearchResultProcessor
	{
		/// <summary>
		/// The MultiResultSetFeatureCollection instance that results are processed for.
		/// </summary>
		protected MultiResultSetFeatureCollection multiFeatureCollection;

		/// <summary>
		/// Sets the MultiResultSetFeatureCollection instance that this processor
		/// is processing results for.  This method must be called before BeginProcessing.
		/// </summary>
		/// <param name="multiFeatureCollection">MultiResultSetFeatureCollection instance.</param>
		public virtual void SetMultiResultSetFeatureCollection(MultiResultSetFeatureCollection multiFeatureCollection)
		{
			// Stored for derived classes. This base class never reads it.
			this.multiFeatureCollection  = multiFeatureCollection;
		}

		/// <summary>
		/// Is called by the search engine before any processing starts.
		/// </summary>
		public virtual void BeginProcessing()
		{}

		/// <summary>
		/// Is called just before the first table is read.  This gives the consumer a chance
		/// to perform any initialization
		/// </summary>
		/// <param name="features">The corresponding IFeatureCollection.</param>
		public virtual void BeginProcessingTable(IResultSetFeatureCollection features)
		{
		}

		/// <summary>
		/// Is called by the search engine each time a table is read in the query.  Must
		/// return false if not wanting to read any more rows.
		/// </summary>
		/// <param name="reader">The reader.</param>
		/// <param name="features">The corresponding IFeatureCollection.</param>
		/// <returns>Must return false to stop the processing.</returns>
		public virtual bool ProcessRow(MIDataReader reader, IResultSetFeatureCollection features)
		{
			// Every row's key becomes a member. Add throws if the collection is closed or the key
			// is null.
			features.Add(reader.GetKey());
			// Returning true keeps rows coming. A derived class returns false to stop reading.
			return true;
		}

		/// <summary>
		/// Is called by the search engine when a table has finished processing.
		/// </summary>
		/// <param name="features">The corresponding IFeatureCollection.</param>
		/// <returns>Must return false if not wanting to read any more tables.</returns>
		public virtual bool EndProcessingTable(IResultSetFeatureCollection features)
		{
			// Returning true lets the search move on to the next table.
			return true;
		}

		/// <summary>
		/// Is called by the search engine when all processing has been completed.
		/// </summary>
		public virtual void EndProcessing()
		{}
	}

	/// <summary>
	/// Wraps a distance so it can be ordered through IComparable.
	/// </summary>
	internal class SearchDistance : IComparable
	{
		public SearchDistance(double d)
		{
			this.Value = d;
		}

		public int CompareTo(Object obj)
		{
			// Anything that is not a SearchDistance throws ArgumentException, including null.
			if (obj is SearchDistance)
			{
				SearchDistance sd = (SearchDistance) obj;
				// A value less than or equal to the other's gives -1, and a larger value gives 1.
				if (_value <= sd._value)
					return -1;
				else
					return 1;
			}
			else
				throw new System.ArgumentException ("object is not a SearchDistance");
		}

		public double Value
		{
			get{return _value;}
			set{_value = value;}
		}

		/// <summary>
		/// Kept protected so derived classes can read the value directly.
		/// </summary>
		protected double _value;
	}
}
