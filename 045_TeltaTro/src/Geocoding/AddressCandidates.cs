using System;
using System.Text;
using System.Collections;

namespace TeltaTro.Geocoding
{    
	/// <summary>
	/// Array of candidates for an address
	/// </summary>
	public class AddressCandidates : IEnumerable
	{
		private CandidateAddress[] _geocodedRequestAddresses;

		/// <summary>
		/// Indexer to returns the candidate at a specified index.
		/// </summary>
		public CandidateAddress this[int index]
		{
			get
			{
				// There is no bounds check here, so a bad index throws the array's
				// IndexOutOfRangeException.
				return _geocodedRequestAddresses[index];
			}
		}

		/// <summary>
		/// Return the number of candidates for the requested location
		/// </summary>
		public int Length
		{
			get
			{
				// This throws NullReferenceException when the instance was built with a null
				// array, although ToString handles that case.
				return _geocodedRequestAddresses.Length;
			}
		}

		internal AddressCandidates(CandidateAddress[] geocodedRequestAddresses)
		{
			_geocodedRequestAddresses = geocodedRequestAddresses;
		}

		/// <summary> 
		/// Provides an enumerator over the candidates for the requested location. 
		/// </summary> 
		public IEnumerator GetEnumerator()
		{
			return _geocodedRequestAddresses.GetEnumerator();
		}

		/// <summary>  
		/// Overrides Object.ToString(). 
		/// </summary> 
		/// <returns>One string containing all data</returns> 
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			// Print candidates list
			if (_geocodedRequestAddresses != null)
			{
				sb.Append("AddressCandidates=");

				for (int i = 0; i < _geocodedRequestAddresses.Length; i++)
				{
					// Candidates are joined with no separator between them.
					sb.Append(_geocodedRequestAddresses[i].ToString());
				}
			}
			return sb.ToString();
		}

	}
}
