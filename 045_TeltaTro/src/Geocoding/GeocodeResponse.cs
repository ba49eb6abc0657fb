using System.Collections;


namespace TeltaTro.Geocoding
{ 
	/// <summary>
	/// response for a list of geocode requests 
	/// </summary>
	public class GeocodeResponse : IEnumerable
	{
		private AddressCandidates[] _responseList;

		/// <summary>
		/// Provides indexed access to the collection of
		/// candidates for each requested location.
		/// </summary>
		public AddressCandidates this[int index]
		{
			get
			{
				// There is no bounds check here, so a bad index throws the array's own
				// IndexOutOfRangeException.
				return _responseList[index];
			}
		}

		/// <summary>
		/// Returns the number of requested locations.
		/// </summary>
		public int Length
		{
			get
			{
				return _responseList.Length;
			}
		}

		/// <summary>
		/// Only code in this assembly builds responses, and the array is kept by reference.
		/// </summary>
		internal GeocodeResponse(AddressCandidates[] responseList)
		{
			_responseList = responseList;
		}

		/// <summary> 
		/// Provides an enumerator over the candidates of each requested location. 
		/// </summary> 
		/// <returns>An <c>IEnumerator</c> instance for the candidates lists</returns> 
		public IEnumerator GetEnumerator()
		{
			return _responseList.GetEnumerator();
		}
	}
}
