using TeltaTro.Data.GeoDictionary;

namespace TeltaTro.Data.GeoDictionary
{
	/// <summary>
	/// A MatchCandidate object represents a candidate for matching when 
	/// performing geocoding with a GeoDictionaryGeocoder object.
	/// </summary>
	/// <remarks>
	/// When performing geocoding with <see cref="GeoDictionaryGeocoder"/> object, 
	/// you attach to the geocoder object the <see cref="GeoDictionaryGeocoder.MatchCandidate"/>  event. 
	/// The geocoder object raises the MatchCandidate event, passing a 
	/// MatchCandidate object as a parameter.
	/// </remarks>
	/// <seealso cref="GeoDictionaryGeocoder.MatchCandidate"/>
	public sealed class MatchCandidate
	{
		#region Members and Properties
		/// <summary>
		/// Constructs a new empty MatchCandidate instance.
		/// </summary>
		public MatchCandidate()
		{
			// do nothing
		}

		/// <summary>
		/// Constructs a new MatchCandidate instance with the specified values
		/// </summary>
		/// <param name="sourceField">
		/// The source field in the geocoding source table.  
		/// </param>
		/// <param name="matchTable">
		/// The Match Table that contains a match candidate.
		/// </param>
		/// <param name="matchField">
		/// The match field in the match table.
		/// </param>
		/// <param name="matchPercentage">
		/// The match percentage of the match candidate.
		/// </param>
		public MatchCandidate(string sourceField,
			MatchTable matchTable,
			MatchField matchField,
			double matchPercentage)
		{
			// set class property values
			_SourceField = sourceField;
			// The refine values are left unset by this constructor: null strings and a zero refine
			// percentage.
			_MatchTable = matchTable;
			_MatchField = matchField;
			_MatchPercentage = matchPercentage;
		}

		/// <summary>
		/// Constructs a new MatchCandidate instance with the specified values.
		/// </summary>
		/// <param name="sourceField">
		/// The source field in the geocoding source table.  
		/// </param>
		/// <param name="refineSourceField">
		/// The refine source field in the geocoding source table.
		/// </param>
		/// <param name="matchTable">
		/// The Match Table that contains the match candidate.
		/// </param>
		/// <param name="matchField">
		/// The match field in the match table.
		/// </param>
		/// <param name="matchPercentage">
		/// The match percentage of the match candidate.
		/// </param>
		/// <param name="refineMatchField">
		/// The refine match field in the Refine Table.
		/// </param>
		/// <param name="refineMatchPercentage">
		/// The match percentage of the refine match.
		/// </param>
		public MatchCandidate(string sourceField,
			string refineSourceField,
			MatchTable matchTable,
			MatchField matchField,
			double matchPercentage,			
			string refineMatchField,
			double refineMatchPercentage)
		{
			_SourceField = sourceField;
			_RefineSourceField = refineSourceField;
			_MatchTable = matchTable;
			_MatchField = matchField;
			_MatchPercentage = matchPercentage;
			_RefineMatchField = refineMatchField;
			_RefineMatchPercentage = refineMatchPercentage;
		}


		/// <summary>
		/// No field is validated, and every property can be set freely after construction.
		/// </summary>
		private string _SourceField;
        private string _RefineSourceField;
        private MatchTable _MatchTable;
		private MatchField _MatchField;
		private double _MatchPercentage;
		private string _RefineMatchField;
		private double _RefineMatchPercentage;


		/// <summary>
		/// Gets or sets the name of the field in the geocoding source table.  
		/// </summary>
		/// <remarks>
		/// The source field
		/// contains the values to be found when performing geocoding.  
		/// </remarks>
		public string SourceField
		{
			get { return _SourceField; }
			set { _SourceField = value; }
		}

		/// <summary>
		/// Gets or sets the name of the refine source field in the geocoding 
		/// source table.
		/// </summary>
		/// <remarks>
		/// A refine source field contains the values to be found when performing 
		/// refine matching. (For big batch query geocoding)  
		/// </remarks>
		public string RefineSourceField
		{
			get { return _RefineSourceField; }
			set { _RefineSourceField = value; }
		}

		/// <summary>
		/// The match field in the match table.
		/// </summary>
		public MatchField MatchField
		{
			get { return _MatchField; }
			set { _MatchField = value; }
		}

		/// <summary>
		/// The Match Table that contains a match candidate.
		/// </summary>
		public MatchTable MatchTable
		{
			get { return _MatchTable; }
			set { _MatchTable = value; }
		}

		/// <summary>
		/// Gets or sets the match percentage of the match candidate.
		/// </summary>
		public double MatchPercentage
		{
			get { return _MatchPercentage; }
			set { _MatchPercentage = value; }
		}

		/// <summary>
		/// Gets or sets the refine match field in the Refine Table.
		/// </summary>
		public string RefineMatchField
		{
			get { return _RefineMatchField; }
			set { _RefineMatchField = value; }
		}

		/// <summary>
		/// Gets or sets the match percentage of the refine match.
		/// </summary>
		public double RefineMatchPercentage
		{
			get { return _RefineMatchPercentage; }
			set { _RefineMatchPercentage = value; }
		}
		#endregion

		#region ToString()

		/// <summary>
		/// Returns a string representation of the
		/// <see cref="TeltaTro.Data.GeoDictionary.MatchCandidate"/> object.
		/// </summary>
		/// <returns>A string representation of the 
		/// <see cref="MatchCandidate"/> object.</returns>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			string format = "{0}={1}; ";
			string format2 = "{0}={1}.";

			// Each pair is printed as name=value with a semicolon; null values print as empty and
			// the last pair ends with a period.
			sb.AppendFormat(format, "SourceField", this.SourceField);
			sb.AppendFormat(format, "MatchTable", this.MatchTable);
			// The table prints as its description and the field as its table path and name, using
			// their own ToString.
			sb.AppendFormat(format, "MatchField", this.MatchField);
			sb.AppendFormat(format, "MatchPercentage", this.MatchPercentage);
			sb.AppendFormat(format, "RefineSourceField", this.RefineSourceField);
			sb.AppendFormat(format, "RefineMatchField", this.RefineMatchField);
			sb.AppendFormat(format2, "RefineMatchPercentage", this.RefineMatchPercentage);

			return sb.ToString();
		}

		#endregion
	}
}
