using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.positionrefine
{
	/// <summary>
	/// This interface describes the response to a position refine service
	/// </summary>
	public class PositionRefineResponse : com.teltatro.miaware.clientsdk.common.Response
	{
		private PositionSummary[] m_PositionSummary;
		
		/// <summary>
		/// Constructs a positionrefine response from XLS.
		/// </summary>
		public PositionRefineResponse(PositionRefineResponseType pr)
		{
			// An absent or empty summary list leaves PositionSummary null, not a zero-length
			// array, so callers must check for null before reading Length.
			PositionSummaryType[] psType = pr.PositionSummary;
			if(psType != null && psType.Length > 0) 
			{
				PositionSummary = new PositionSummary[psType.Length];
				// Each stub summary maps to exactly one wrapper at the same index, so order
				// follows the server reply.
				for (int i=0; i<PositionSummary.Length;i++)
				{
					PositionSummary[i] = new PositionSummary(psType[i]);
				}
			}

		}

		/// <summary>
		/// A PositionSummary that describes a RefinedPosition and its point of interest.
		/// </summary>
		public virtual PositionSummary[] PositionSummary
		{
			get
			{
				return m_PositionSummary;
			}
			set
			{
				m_PositionSummary = value;
			}
		}

		/// <summary>
		/// Get a particular position summary given the index, from 0 to <c>PositionSummary.Length - 1</c>
		/// </summary>
		/// <param name="i">the index of the position summary to retrieve</param>
		/// <returns>the position summary</returns>
		public virtual PositionSummary getPositionSummary(int i)
		{
			// Throws NullReferenceException when the reply had no summaries, and
			// IndexOutOfRangeException outside 0 to Length - 1.
			return this.PositionSummary[i];
		}
	}
}
