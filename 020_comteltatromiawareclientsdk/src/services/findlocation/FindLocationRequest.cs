/*
 * Builds the stub RequestType for a find-location request. The header values come from the base
 * Request. The body is a FindLocationRequestType assembled from an administrative boundary,
 * point-of-interest search criteria and sort settings. Callers set the properties and then call
 * toXLS, which reads them all once and creates new stub objects on each call. Assigning
 * SortCriteriaType also marks the sort criteria as specified, and toXLS reports that through
 * sortCriteriaSpecified.
 */
using System;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.services.directory;

namespace com.teltatro.miaware.clientsdk.services.findlocation
{
	public class FindLocationRequest:Request
	{
        public override RequestType toXLS()
        {
            RequestType request = new RequestType();

            request.methodName = MethodName;
            request.requestID = RequestID;
            request.version = Version;
            request.maximumResponses = MaximumResponses;

            FindLocationRequestType floc_r = new FindLocationRequestType();

			floc_r.sortCriteria = SortCriteriaType;
			floc_r.sortDirection = SortDirectionType;

            // The boundary is created when any one of postal code, country code or named places is
            // set. For example, setting only CountryCode gives a boundary that holds just
            // countryCode. A non-null but empty NamedPlace array still creates the boundary but
            // adds no Place.
            if ((PostalCode != null) || (CountryCode != null) || (NamedPlace != null)) {
                AdministrativeBoundaryType ab = new AdministrativeBoundaryType();
                if (PostalCode != null)
                    ab.PostalCode = PostalCode;
                if (CountryCode != null)
                    ab.countryCode = CountryCode;
                if ((NamedPlace != null) && NamedPlace.Length > 0) {
                    // Each named place is converted by its own toXLS into the slot with the same
                    // index.
                    NamedPlaceType[] npt = new NamedPlaceType[NamedPlace.Length];
                    for (int cntr = 0; cntr<NamedPlace.Length; cntr++)
                        npt[cntr] = NamedPlace[cntr].toXLS();
                    ab.Place = npt;
                }
                floc_r.AdministrativeBoundary = ab;
            }

            // The POI selection is added only for a non-empty criteria array. Each criterion is
            // converted with its toXSL method, and the directory type is copied along with the
            // criteria.
            if ((POISearchCriteria != null) && POISearchCriteria.Length > 0) {
                POIPropertiesType poi = new POIPropertiesType();
                if(DirectoryType != null)
                    poi.directoryType = DirectoryType;
                POIPropertyType[] pips = new POIPropertyType[POISearchCriteria.Length];
                for(int cntr = 0; cntr < pips.Length; cntr++)
                    pips[cntr] = POISearchCriteria[cntr].toXSL();
                poi._POIProperty = pips;
				poi.directoryType = DirectoryType;
                floc_r._POISelectionCriteria = poi;
            }

            // sortCriteriaSpecified becomes true only after SortCriteriaType has been assigned at
            // least once. The flag is never cleared, so assigning the default value later still
            // counts as specified.
            if(SortCriteriaSpecified) {
				floc_r.sortCriteria = SortCriteriaType;
                floc_r.sortCriteriaSpecified = true;
			}

            floc_r.sortDirection = SortDirectionType;

            request._RequestParameters = floc_r;

            return request;
        }
		
		public virtual System.String DirectoryType
		{
			get
			{
				return m_DirectoryType;
			}
			
			set
			{
				m_DirectoryType = value;
			}
			
		}
		
		private bool m_SortCriteriaSpecified = false;
		/// <summary>
		/// This private flag is set only by the SortCriteriaType setter.
		/// </summary>
		private bool SortCriteriaSpecified
		{
			get
			{
				return m_SortCriteriaSpecified;
			}
			
			set
			{
				m_SortCriteriaSpecified = value;
			}
		}
		
		public SortCriteriaType SortCriteriaType
		{
			get
			{
				return m_SortCriteriaType;
			}
		  
			set
			{
				m_SortCriteriaType = value;
				m_SortCriteriaSpecified = true;
			}
		}
		
		public com.teltatro.miaware.clientsdk.services.directory.POIProperty[] POISearchCriteria
		{
			get
			{
				return m_POIProperty;
			}
			set
			{
				m_POIProperty = value;
			}
		}
		
		public com.teltatro.miaware.clientsdk.common.NamedPlace[] NamedPlace
		{
			get
			{
				return m_NamedPlace;
			}
			set
			{
				m_NamedPlace = value;
			}
		}
		
		public virtual System.String PostalCode
		{
			get
			{
				return m_PostalCode;
			}
			
			set
			{
				m_PostalCode = value;
			}
		}
		
		
		public virtual SortDirectionType SortDirectionType
		{
			get
			{
				return m_SortDirectionType;
			}
			
			set
			{
				m_SortDirectionType = value;
			}
		}
		
		
		public virtual System.String CountryCode
		{
			get
			{
				return m_CountryCode;
			}
			
			set
			{
				m_CountryCode = value;
			}
		}
		
		
		private System.String m_DirectoryType;    
        private SortCriteriaType m_SortCriteriaType;
		private com.teltatro.miaware.clientsdk.services.directory.POIProperty[] m_POIProperty;
		private com.teltatro.miaware.clientsdk.common.NamedPlace[] m_NamedPlace;
		private System.String m_PostalCode;
		private SortDirectionType m_SortDirectionType;
		private System.String m_CountryCode;
}
}
