/*
 * Wraps a service DirectoryResponseType, turning each POIWithDistanceType entry it carries into a
 * POIContext that pairs a distance with a point of interest.
 */
namespace com.teltatro.miaware.clientsdk.services.directory
{
	using System.Web.Services;
	using System.Xml.Serialization;

	using com.teltatro.miaware.clientsdk.common;
	using com.teltatro.miaware.clientsdk.stub;

	public class DirectoryResponse : Response
	{
		private POIContext[] m_POIContext;

		public DirectoryResponse(DirectoryResponseType drt)
		{
			POIWithDistanceType[] poiContext = drt.POIContext;

			// With no entries, POIContext stays null rather than an empty array, so callers must
			// check for null.
			if (poiContext != null && poiContext.Length > 0)
			{
				POIContext = new POIContext[poiContext.Length];

				for (int index = 0; index < POIContext.Length; index++)
				{
					POIContext[index] = new POIContext(poiContext[index]);
				}
			}
		}

		public virtual POIContext[] POIContext
		{
			get
			{
				return m_POIContext;
			}
			set
			{
				m_POIContext = value;
			}
		}
	}
}
