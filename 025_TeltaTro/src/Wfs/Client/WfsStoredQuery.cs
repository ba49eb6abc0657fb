using System.Collections;
using TeltaTro.Engine;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// WFS Stored Query
	/// </summary>
	public class WfsStoredQuery
	{
		#region Private Members
		/// <summary>
		/// Both the id and the parameter list are required; the list may be empty and is held by
		/// reference.
		/// </summary>
		IList _storedQueryParameters;
		string _storedQueryID;
		#endregion

		#region Constructors

		/// <summary>
		/// WFS StoredQuery
		/// </summary>
		/// <param name="storedQueryID"></param>
		/// <param name="storedQueryParameters"></param>
		public WfsStoredQuery(string storedQueryID, IList storedQueryParameters)
		{
			// The id is checked before the parameters, so when both are null the error names
			// StoredQueryID.
			if(storedQueryID == null)
				throw new System.ArgumentNullException("StoredQueryID", Session.Current.Resources.GetString("ArgumentNullException", "StoredQueryID"));
			if(storedQueryParameters == null)
				throw new System.ArgumentNullException("StoredQueryParameters", Session.Current.Resources.GetString("ArgumentNullException", "StoredQueryParameters"));
			_storedQueryID = storedQueryID;
			_storedQueryParameters = storedQueryParameters;
		}

		/// <summary>
		/// Stored Query ID
		/// </summary>
		public string StoredQueryID
		{
			get{return _storedQueryID;}
		}

		/// <summary>
		/// Stored Query Parameters
		/// </summary>
		public IList StoredQueryParameters
		{
			get{ return _storedQueryParameters;}
		}
	}
	#endregion
}
