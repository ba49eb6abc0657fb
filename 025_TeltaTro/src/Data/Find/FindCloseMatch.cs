namespace TeltaTro.Data.Find
{
	/// <summary>
	/// Represents a feature that could possibly be a match for the search.
	/// </summary> 
	/// <remarks>
	/// If the text being searched for does not match exactly, it is possible that it has 
	/// close matches nearby.  Each feature will be scored with a percentage value between 
	/// zero and 100.  If no exact match was found, this class will contain the close matches 
	/// found, their name, and the boundary name that they belong with if they are in 
	/// hierarchical relationship.
	/// </remarks>
	public sealed class FindCloseMatch
	{
		/// <summary>
		/// Constructor to used to initialize class
		/// </summary>
		/// <param name="name">The name of the thing found</param>
		/// <param name="key">The key of the thing found</param>
		/// <param name="score">The acuracy of the soundex</param>
		/// <param name="boundaryName">The name it was found in</param>
		internal FindCloseMatch(string name, Key key, int score, string boundaryName)
		{
			// Values are stored as given; name and boundary name may be null here, replacing the
			// empty-string defaults.
			_strName = name;
			_Key = key;
			_lScore = score;
			_strBoundaryName = boundaryName;
		}
		#region Private Member Variables
		private string _strName=string.Empty;
		private Key _Key;
		private int _lScore;
		private string _strBoundaryName=string.Empty;
		#endregion

		/// <summary>
		/// Returns the name of this close match.
		/// </summary>
		/// <returns>The name assigned to this close match.</returns>
		public string Name { get { return _strName; }}

		/// <summary>
		/// Returns a string representation of this object.
		/// </summary>
		/// <returns>A string representation of this object.</returns>
		public override string ToString()
		{
			// ToString returns only the name, so two matches with the same name in different
			// boundaries print identically.
			return Name;
		}

		/// <summary>
		/// Unique key for this match.
		/// </summary>
		/// <returns>Unique key of the close match.</returns>
		public Key Key { get { return _Key; }}
		
		/// <summary>
		/// Score is composed of three numbers: initial match, number of repeats, and number of leftovers
		/// </summary>
		/// <returns>Soundex Score</returns>
		public int Score { get { return _lScore; }}

		/// <summary>
		/// Name of boundary in which match was found.
		/// </summary>
		/// <returns>
		/// This value will display the boundary name from the name with qualifier  
		/// input to the close match.  The boundary name and the input qualifier  
		/// together are used to do the smallest boundary selection along with 
		/// boundary hierarchy if it exists.
		/// If no name qualifier combination was input, this will be the name of 
		/// the default boundary.
		/// </returns>
		public string BoundaryName { get { return _strBoundaryName; }}
	}
}
