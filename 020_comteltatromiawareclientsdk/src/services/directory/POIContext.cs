/*
 * Pairs a point of interest with its distance and converts between this form and the
 * POIWithDistanceType stub in both directions; DirectoryResponse builds one per returned entry.
 */
namespace com.teltatro.miaware.clientsdk.services.directory
{
	using System.Web.Services;
	using System.Xml.Serialization;

	using com.teltatro.miaware.clientsdk.common;
	using com.teltatro.miaware.clientsdk.stub;
	using com.teltatro.miaware.clientsdk.uom;

	public class POIContext
	{
		private Distance m_Distance;
		private PointOfInterest m_POI;

		public POIContext()
			: base()
		{
		}

		/// <summary>
		/// pdt must not be null; a missing Distance or POI in it leaves that property null.
		/// </summary>
		public POIContext(POIWithDistanceType pdt)
		{
			if (pdt.Distance != null)
			{
				Distance = new Distance(pdt.Distance);
			}
			if (pdt.POI != null) POI = new PointOfInterest(pdt.POI);
		}

		/// <summary>
		/// Null properties are left out of the stub, so a round trip keeps absent values absent.
		/// </summary>
		public POIWithDistanceType toXLS()
		{
			POIWithDistanceType xlsPOIWithDist = new POIWithDistanceType();

			if (Distance != null) xlsPOIWithDist.Distance = (DistanceType)this.Distance.toXLS();
			if (POI != null) xlsPOIWithDist.POI = (PointOfInterestType)this.POI.toXLS();

			return xlsPOIWithDist;
		}

		public virtual Distance Distance
		{
			get
			{
				return m_Distance;
			}
			set
			{
				m_Distance = value;
			}
		}

		public virtual PointOfInterest POI
		{
			get
			{
				return m_POI;
			}
			set
			{
				m_POI = value;
			}
		}
	}
}
