using System.Collections;

namespace TeltaTro.Data.Find 
{
	/// <summary>
	/// Represents a Find result.
	/// </summary>
	/// <remarks>
	/// All reult codes are defined in <see cref="TeltaTro.Data.Find.FindNameCode"/>,
	/// <see cref="TeltaTro.Data.Find.FindAddressCode"/> and <see cref="TeltaTro.Data.Find.FindBoundaryCode"/>.
	/// </remarks> 
	public sealed class FindResult
	{
		internal FindResult(Find findObject)
		{
			// Both lists always exist, even when the result is positive, so the enumerators
			// returned below never see null; they are only filled on the non-positive branch.
			_aCloseMatches = new ArrayList();
			_aAddressRanges = new ArrayList();

			// Every value is read once here from the wrapped find object, so later changes to that
			// object are not reflected in this result.
			TeltaTro.FindWrapper.mFind fOb = findObject.Internal;
			
			_lResultCode = fOb.ReturnCode;
			_NameCode = (FindNameCode)fOb.NameReturnCode;
			_AddressCode = (FindAddressCode)fOb.AddressReturnCode;
			_BoundaryCode = (FindBoundaryCode)fOb.BoundaryReturnCode;
			_bExactMatch = fOb.IsExact;
			_bMultipleMatches = fOb.MultipleMatches;
			_bAddressOutOfRange = fOb.AddressOutOfRange;
			_bIntersectionNotFound = fOb.IntersectionNotFound;
			_bUseSubstitution = fOb.UseSubstitution;

			TeltaTro.Geometry.CoordSys cs;

			// A positive overall code is the only case that sets FoundKey and FoundPoint; on zero
			// or negative codes both stay null, and only then are close matches and address ranges
			// collected.
			if (_lResultCode > 0)
			{
				// this is a clear result, set up character values
				cs = new TeltaTro.Geometry.CoordSys( fOb.GetTable().GetCSys() );
				_FoundKey = new Key(fOb.FoundObjectKey);
				_FoundPoint = new TeltaTro.Geometry.Point(cs, fOb.FoundObjectLocation);
			}
			else
			{
				string pName = "";
				string bName = "";
				int score = 0;
				// These locals are passed by ref and overwritten on each call; a fresh Key is
				// wrapped around each returned key before it is stored.
				TeltaTro.AllTypeWrapper.mMIDataKey key = null;

				// get close matches
				while(fOb.GetNextMatch(ref pName, ref key, ref score, ref bName))
				{
					Key nKey = new Key(key); 
					FindCloseMatch match = new FindCloseMatch(pName, nKey, score, bName);
					_aCloseMatches.Add(match);
				}

				// get the list of possible address ranges
				int bRange = 0, eRange = 0;
				while(fOb.GetNextAddressRange(ref bRange, ref eRange))
				{
					FindAddressRange range = new FindAddressRange(bRange, eRange);
					_aAddressRanges.Add(range);
				}
			}
		}

		#region Private Member Variables
		private int _lResultCode;
		private FindNameCode _NameCode;
		private FindAddressCode _AddressCode;
		private FindBoundaryCode _BoundaryCode;
		private TeltaTro.Geometry.Point _FoundPoint;
		private Key _FoundKey;
		private bool _bExactMatch;
		private bool _bMultipleMatches;
		private bool _bAddressOutOfRange;
		private bool _bIntersectionNotFound;
		private bool _bUseSubstitution;
		private ArrayList _aCloseMatches;
		private ArrayList _aAddressRanges;
		#endregion

		/// <summary>
		/// Returns the overall result code.
		/// </summary>
		/// <returns>
		/// If the result found is an exact match, it will return the row index from the Find object. 
		/// If either part name, address, or boundary name was not found , this value will be the negative of FindNameCode.NotFound, FindAddressCode.NotFound, or FindBoundaryCode.NotFound as appropriate.
		/// If the result has close matches, it will return the number of close matches which will be negative number.
		/// </returns>
		public int ResultCode { get { return _lResultCode; }}

		/// <summary>
		/// Value showing the results of the part locating. 
		/// </summary>
		/// <returns>
		/// Result code from <see cref="TeltaTro.Data.Find.FindNameCode"/>.
		/// Will not be less than 0 when an object of this class is returned from the <see cref="TeltaTro.Data.Find.Find.Execute"/> method.
		/// </returns>
		public FindNameCode NameResultCode { get { return _NameCode; }}

		/// <summary>
		/// Value showing the results of the address locating. 
		/// </summary>
		/// <returns>
		/// Result code from <see cref="TeltaTro.Data.Find.FindAddressCode"/>.
		/// Will not be less than 0 when an object of this class is returned from the <see cref="TeltaTro.Data.Find.Find.Execute"/> method.
		/// This method value will always be <c>FindAddressCode.NoAddress</c> when the Find object has no address related settings.
		/// When there is no  match the value will be <c>FindAddressCode.NotFound</c> or <c>FindAddressCode.POBox</c>.
		/// </returns>
		public FindAddressCode AddressResultCode { get { return _AddressCode; }}

		/// <summary>
		/// Value showing results of boundary name and qualifier locating.
		/// </summary>
		/// <returns>
		/// Result code from <see cref="TeltaTro.Data.Find.FindBoundaryCode"/>.
		/// Will not be less than 0 when an object of this class is returned from the <see cref="TeltaTro.Data.Find.Find.Execute"/> method.
		/// This method value will always be <c>FindAddressCode.NoAddress</c> when the Find object has no address related settings.
		/// The value be <c>FindAddressCode.NotFound</c> when there is no  match .
		/// </returns>
		public FindBoundaryCode BoundaryResultCode { get { return _BoundaryCode; }}
	
		/// <summary>
		/// This method returns the coordinates of the located feature.
		/// </summary>
		/// <returns>
		/// The coordinates of the located feature.
		/// If there is no feature found this method value will be <c>null</c>.
		/// </returns>
		public TeltaTro.Geometry.Point FoundPoint { get { return _FoundPoint; }}

		/// <summary>
		/// Unique key of the feature being found.
		/// </summary>
		/// <returns>
		/// The key of the row found in the candidate tables.
		/// If there is no feature found this method value will be <c>null</c>.
		/// </returns>
		public Key FoundKey { get { return _FoundKey; }}
	
		/// <summary>
		/// Shows whether there is a exact feature located.
		/// </summary>
		/// <returns>
		/// <c>True</c> means there is a exact matching feature found.
		/// <c>False</c> means there is no exact matching feature found.
		/// If there is no feature found, this method value will be <c>False</c>. 
		/// </returns>
		public bool ExactMatch { get { return _bExactMatch; }}

		/// <summary>
		/// Indicates whether multiple matches are found.
		/// </summary>  
		/// <returns>
		/// <c>True</c> means there are two or more objects found matching the address.
		/// <c>False</c> means there is one object  found matching the address.
		/// If there is no feature found, this method value will be <c>False</c>.
		/// </returns>
		public bool MultipleMatches { get { return _bMultipleMatches; }}

		/// <summary>
		/// Indicates whether the specified address is outside of the range.
		/// </summary>  
		/// <returns>
		/// <c>True</c> means the input address cannot be found because it is out of range.
		/// <c>False</c> means the address has one matching.
		/// If there is no feature found, this method value will be <c>False</c>. 
		/// </returns>
		public bool AddressOutOfRange { get { return _bAddressOutOfRange; }}

		/// <summary>
		/// Indicates whether an intersection was not found.
		/// </summary>  
		/// <returns>
		/// <c>True</c> means the intersection is NOT found.
		/// <c>False</c> means the intersection is found.
		/// If no feature is found, this method value will be <c>False</c>.
		/// </returns>
		public bool IntersectionNotFound { get { return _bIntersectionNotFound; }}

		/// <summary>
		/// Indicates whether the results are in the secondary lookup columns in the candidate tables.
		/// </summary>  
		/// <returns>
		/// <c>True</c> means the lookup columns are used.
		/// <c>False</c> means the lookup columns are NOT used.
		/// If there is no feature found, this method value will be <c>False</c>. 
		/// </returns>
		public bool UseSubstitution { get { return _bUseSubstitution; }}
		
		/// <summary>
		/// Gets a enumerator for iterating over the a list of close matches..
		/// </summary>
		/// <returns>The enumerator of the close match collection.</returns>
		/// <remarks><see cref="TeltaTro.Data.Find.FindCloseMatchEnumerator"/></remarks>
		public FindCloseMatchEnumerator GetCloseMatchEnumerator()
		{
			// The enumerator shares this result's list rather than a copy, and each call starts a
			// new cursor before the first element.
			return new FindCloseMatchEnumerator(_aCloseMatches);
		}
	
		/// <summary>
		/// Gets a enumerator for iterating over the address range list.
		/// </summary>
		/// <returns>The enumerator of the address range collection.</returns>
		/// <remarks><see cref="TeltaTro.Data.Find.FindAddressRangeEnumerator"/></remarks>
		public FindAddressRangeEnumerator GetAddressRangeEnumerator()
		{
			// Like the close match enumerator, this shares the stored list and each call returns
			// an independent cursor.
			return new FindAddressRangeEnumerator(_aAddressRanges);
		}

	}
}
