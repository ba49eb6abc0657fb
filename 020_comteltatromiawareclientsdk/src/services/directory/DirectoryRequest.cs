namespace com.teltatro.miaware.clientsdk.services.directory
{
	using System;
	using System.Web.Services;
	using System.Xml.Serialization;

	using com.teltatro.miaware.clientsdk.common;
	using com.teltatro.miaware.clientsdk.stub;
	using com.teltatro.miaware.clientsdk.uom;

  using com.teltatro.miaware.clientsdk.common.geometry;
  using com.teltatro.miaware.clientsdk.dac.expr;
  using com.teltatro.miaware.clientsdk.dac.expr.impl;
  
	public class DirectoryRequest : Request
	{
		private POIProperty[] m_POIProperty;
		private Address m_Address;
		private Position m_NearestPosition;
		private Address m_NearestAddress;
		private PointOfInterest m_NearestPointOfInterest;
		private NearestCriterionType m_NearestCriterionType;
		private Position m_WithinDistancePosition;
		private NearestCriterionTypeEx m_WithinDistanceCriterionType;
		/// <summary>
		/// Sent only while isNearestCriterionTypeExtension is true.
		/// </summary>
		private NearestCriterionTypeEx m_ExtendedWithinDistanceCriterionType;
		private Address m_WithinDistanceAddress;
		private PointOfInterest m_WithinDistancePointOfInterest;
		private Distance m_MinimumDistance;
		private Distance m_MaximumDistance;
		private AreaOfInterest m_WithinBoundary;
		private String m_DirectoryType;
		private Point m_UserReferencePoint;
		private String m_SortCriteriaType = null;
		private SortDirectionType m_SortDirectionType = SortDirectionType.Ascending;
		private FilterCriteria[] m_FilterCriteria;
		private RequestInfo[] m_RequestInfo;
		private bool m_isNearestCriterionTypeExtension = false;
		private FilterQuery m_filterQuery = null;
		private Property[] m_runtimePropertyList = null;
		private DistanceUnit m_distanceUnit=DistanceUnit.M;
		public Distance[] m_searchDistance;

		public DirectoryRequest()
			: base()
		{
		}

		public DirectoryRequest(String methodName, String version, String requestId)
			: base(methodName, version, requestId)
		{
		}

    /// <summary>
    /// Get or set the criteria by which the POIs are sorted in response.
    /// </summary>
		public String SortCriteria
		{
			get
			{
        return m_SortCriteriaType;				
			}
			set
			{
        m_SortCriteriaType = value;
			}
		}

    /// <summary>
    /// Get or set the criteria by which the POIs are sorted in response.
    /// </summary>
		[Obsolete("Property SortCriteriaType is deprecated and repalced by SortCriteria property. The value will not only limited to be SortCriteriaType type. It could be any other POI property name that is returned in the response")]
		public SortCriteriaType SortCriteriaType
		{
			get
			{
			  // Any string other than the three known names, including null, reads back as
			  // Distance.
			  SortCriteriaType result = SortCriteriaType.Distance;

			  if( m_SortCriteriaType == "Distance")
			  {
			    result = SortCriteriaType.Distance;
			  }
			  else if( m_SortCriteriaType == "Name")
			  {
			    result = SortCriteriaType.Name;
			  }
			  else if( m_SortCriteriaType == "Type")
			  {
			    result = SortCriteriaType.Type;
			  }

			  return result;
			}
			set
			{
			  if( value == SortCriteriaType.Distance)
			  {
			    m_SortCriteriaType = "Distance";
			  }
			  else if( value == SortCriteriaType.Name)
			  {
			    m_SortCriteriaType = "Name";
			  }
			  else if( value == SortCriteriaType.Type)
			  {
			    m_SortCriteriaType = "Type";
			  }
			}
		}

    /// <summary>
    /// Get or set the sort direction by which the POIs are sorted in response.
    /// </summary>
    public SortDirectionType SortDirectionType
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

    /// <summary>
    /// Get or set the Name-Value pair that contains the search crieteria.
    /// </summary>
    public POIProperty[] SearchCriteria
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

    /// <summary>
    /// Get or set the address of the search location.
    /// </summary>
		public virtual Address Address
		{
			get
			{
				return m_Address;
			}
			set
			{
				m_Address = value;
			}
		}

    /// <summary>
    /// Get or set the position of search location from which the distance of POIs has to be calculated.
    /// </summary>
		public virtual Position NearestPosition
		{
			get
			{
				return m_NearestPosition;
			}
			set
			{
				m_NearestPosition = value;
			}
		}

    /// <summary>
    /// Get or set the Address of search location from which the distance of POIs has to be calculated.
    /// </summary>
		public virtual Address NearestAddress
		{
			get
			{
				return m_NearestAddress;
			}
			set
			{
				m_NearestAddress = value;
			}
		}

    /// <summary>
    /// Get or set the point of interest of search location from which the distance of POIs has to be calculated.
    /// </summary>
		public virtual PointOfInterest NearestPointOfInterest
		{
			get
			{
				return m_NearestPointOfInterest;
			}
			set
			{
				m_NearestPointOfInterest = value;
			}
		}

    /// <summary>
    /// Get or set the criterion type(fixed) at the time of searching the nearest locations.
    /// </summary>
		public NearestCriterionType NearestCriterionType
		{
			get
			{
				return m_NearestCriterionType;
			}
			set
			{
				m_NearestCriterionType = value;
			}
		}

    /// <summary>
    /// Get or set the position of search location for which the POIs falling within the specified distance has to be calculated.
    /// </summary>
		public Position WithinDistancePosition
		{
			get
			{
				return m_WithinDistancePosition;
			}
			set
			{
				m_WithinDistancePosition = value;
			}
		}

    /// <summary>
    /// Get or set the criterion type(fixed) at the time of searching the nearest locations within the distance.
    /// </summary>
		public NearestCriterionTypeEx WithinDistanceCriterionType
		{
			get
			{
				return m_WithinDistanceCriterionType;
			}
			set
			{
				m_WithinDistanceCriterionType = value;
			}
		}

    /// <summary>
    /// Get or set the criterion type(runtime changable) at the time of searching the nearest locations.
    /// </summary>
    public NearestCriterionTypeEx ExtendedWithinDistanceCriterionType
		{
      get
      {
			  return m_ExtendedWithinDistanceCriterionType;
      }
      set
      {
				m_ExtendedWithinDistanceCriterionType = value;
        // Setting this property always raises the extension flag, and only manually clearing
        // isNearestCriterionTypeExtension lowers it again.
        isNearestCriterionTypeExtension = true;
      }
		}

    /// <summary>
    /// Get or set the Address of search location in order to search for the POIs falling within the region of the specified distance.
    /// </summary>
		public virtual Address WithinDistanceAddress
		{
			get
			{
				return m_WithinDistanceAddress;
			}
			set
			{
				m_WithinDistanceAddress = value;
			}
		}

    /// <summary>
    /// Get or set the POI of the search location for which the POIs falling within the specified distance has to be calculated.
    /// </summary>
		public virtual PointOfInterest WithinDistancePointOfInterest
		{
			get
			{
				return m_WithinDistancePointOfInterest;
			}
			set
			{
				m_WithinDistancePointOfInterest = value;
			}
		}

    /// <summary>
    /// Get or set the minimum distance to search the POIs falling within the region.
    /// </summary>
		public Distance MinimumDistance
		{
			get
			{
				return m_MinimumDistance;
			}
			set
			{
				m_MinimumDistance = value;
			}
		}

    /// <summary>
    /// Get or set the maximum distance to search the POIs falling within the region.
    /// </summary>
		public Distance MaximumDistance
		{
			get
			{
				return m_MaximumDistance;
			}
			set
			{
				m_MaximumDistance = value;
			}
		}

    /// <summary>
    /// Get or set the boundary region within which the POIs has to be searched upon.
    /// </summary>
		public virtual AreaOfInterest WithinBoundary
		{
			get
			{
				return m_WithinBoundary;
			}
			set
			{
				m_WithinBoundary = value;
			}
		}

    /// <summary>
    /// Get or set the type of data directory in which the POI search has to be performed.
    /// </summary>
		public virtual String DirectoryType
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

    /// <summary>
    /// Get or set the user reference point to search for POIs falling within the boundary region of specified distance.
    /// </summary>
		public virtual Point UserReferencePoint
		{
			get
			{
				return m_UserReferencePoint;
			}
			set
			{
				m_UserReferencePoint = value;
			}
		}

    /// <summary>
    /// Get or set the FilterCriteria list under Directory Request. One or more FilterCriteria can be added to Directory Request.
    /// </summary>
    public virtual FilterCriteria[] FilterCriteria
    {
      get
      {
        return m_FilterCriteria;
      }
      set
      {
        m_FilterCriteria = value;
      }
    }

    /// <summary>
    /// Get or set the RequestInfo List under Directory Request. RequestInfo represents alias name and new name of the query
    /// that has to be inserted. One or more RequestInfo can be added to Directory Request.
    /// </summary>
    public virtual RequestInfo[] RequestInfoList
    {
      get
      {
        return m_RequestInfo;
      }
      set
      {
        m_RequestInfo = value;
      }
    }

    /// <summary>
    /// Get or set the flag to check whether the query is nearest extension query.
    /// This flag is checked true internally when ExtendedWithinDistanceCriterionType is set.
    /// </summary>
    public bool isNearestCriterionTypeExtension
    {
      get
      {
        return m_isNearestCriterionTypeExtension;
      }
      set
      {
        m_isNearestCriterionTypeExtension = value;
      }
    }

    /// <summary>
    /// Get or sets the FilterQuery under Directory Request.
    /// </summary>
    public virtual FilterQuery FilterQuery
    {
      get
      {
        return m_filterQuery;
      }
      set
      {
        m_filterQuery = value;
      }
    }

    /// <summary>
    /// Get or set list of properties being specified to override.
    /// </summary>
    public virtual Property[] RuntimePropertyList
    {
      get
      {
        return m_runtimePropertyList;
      }
      set
      {
        m_runtimePropertyList = value;
      }
    }

    /// <summary>
    /// Get or set the unit of a distance.
    /// </summary>
    public virtual DistanceUnit distanceUnit
    {
      get
      {
        return m_distanceUnit;
      }
      set
      {
        m_distanceUnit = value;
      }
    }

    public virtual Distance[] SearchDistance 
	 {
      get
		{
			return m_searchDistance;
		}
      set
		{
			m_searchDistance=value;
		}
    }

    /// <summary>
    /// Builds the service request from this object. The base request fields are copied first, then
    /// one POILocation mode, then the selection criteria, sort, filters and units.
    /// </summary>
    public override RequestType toXLS()
    {
      RequestType request = new RequestType();

      request.methodName = this.MethodName;
      request.requestID = this.RequestID;
      request.version = this.Version;
      request.maximumResponses = this.MaximumResponses;

      com.teltatro.miaware.clientsdk.stub.DirectoryRequestType directoryRequest = null;

      //To support GetAddresses
      if( FilterCriteria != null || RequestInfoList != null || m_filterQuery != null || m_runtimePropertyList != null )
      {
        directoryRequest = new DirectoryRequestTypeEx();
      }
      else
      {
        directoryRequest = new com.teltatro.miaware.clientsdk.stub.DirectoryRequestType();
      }

      com.teltatro.miaware.clientsdk.stub.POILocationType POILocation = new com.teltatro.miaware.clientsdk.stub.POILocationType();

      // Nothing goes into POILocation unless at least one location input is set, so a request with
      // only search criteria or filters has no POILocation at all.
      if ( !(Address == null && NearestAddress == null && NearestPointOfInterest == null && NearestPosition == null
         && WithinDistanceAddress == null && WithinDistancePointOfInterest == null && WithinDistancePosition == null
         && WithinBoundary == null && (m_searchDistance==null || m_searchDistance.Length<=0)) )
      {
        // Only one location mode is sent. Address wins, then within-distance, then nearest (which
        // includes SearchDistance), then WithinBoundary. Setting several inputs quietly drops
        // every one after the first in that order.
        if (Address != null)
        {
          com.teltatro.miaware.clientsdk.stub.AddressType address = (com.teltatro.miaware.clientsdk.stub.AddressType)this.Address.toXLS();
          POILocation.Address = address;
        }
        else if (WithinDistanceAddress != null || WithinDistancePointOfInterest != null || WithinDistancePosition != null)
        {
          com.teltatro.miaware.clientsdk.stub.WithinDistanceType withinDist = null;
          // The extended within-distance element is used only when the flag is true. Setting
          // ExtendedWithinDistanceCriterionType sets the flag, so the extended criterion is sent
          // only after that setter has run.
          if(isNearestCriterionTypeExtension)
          {
            withinDist = new com.teltatro.miaware.clientsdk.stub.WithinDistanceTypeEx();
            ((com.teltatro.miaware.clientsdk.stub.WithinDistanceTypeEx)withinDist).nearestCriterion = ExtendedWithinDistanceCriterionType;
          }
          else
          {
            withinDist = new com.teltatro.miaware.clientsdk.stub.WithinDistanceType();
          }

          // Address, then POI, then Position. Only the first non-null one is sent as the
          // within-distance location.
          if (WithinDistanceAddress != null)
          {
            withinDist._Location = (com.teltatro.miaware.clientsdk.stub.AddressType)this.WithinDistanceAddress.toXLS();
          }
          else if (WithinDistancePointOfInterest != null)
          {
            withinDist._Location = (com.teltatro.miaware.clientsdk.stub.PointOfInterestType)this.WithinDistancePointOfInterest.toXLS();
          }
          else if (WithinDistancePosition != null)
          {
            withinDist._Location = (com.teltatro.miaware.clientsdk.stub.PositionType)this.WithinDistancePosition.toXLS();
          }

          // Either distance bound may be left out. Each one is sent only when it is set.
          if (MaximumDistance != null) withinDist.MaximumDistance = (com.teltatro.miaware.clientsdk.stub.DistanceType)this.MaximumDistance.toXLS();
          if (MinimumDistance != null) withinDist.MinimumDistance = (com.teltatro.miaware.clientsdk.stub.DistanceType)this.MinimumDistance.toXLS();

          POILocation.WithinDistance = withinDist;
        }
        else if (NearestAddress != null || NearestPointOfInterest != null || NearestPosition != null || (m_searchDistance!=null && m_searchDistance.Length>0))
        {
          com.teltatro.miaware.clientsdk.stub.NearestType nearest = null;
          // A non-empty SearchDistance turns the nearest element into the extended form and copies
          // each distance in order. It is still sent when no nearest location is set, and then
          // _Location stays unset.
          if(m_searchDistance != null && m_searchDistance.Length > 0)
          {
            nearest = new com.teltatro.miaware.clientsdk.stub.NearestTypeEx();
            ((com.teltatro.miaware.clientsdk.stub.NearestTypeEx)nearest).SearchDistance = new com.teltatro.miaware.clientsdk.stub.DistanceType[m_searchDistance.Length];

            for(int nDistances = 0; nDistances < m_searchDistance.Length; ++nDistances)
            {
              ((com.teltatro.miaware.clientsdk.stub.NearestTypeEx)nearest).SearchDistance[nDistances] = m_searchDistance[nDistances].toXLS();
            }
		  }
          else
          {
            nearest = new com.teltatro.miaware.clientsdk.stub.NearestType();
          }
          if (NearestAddress != null)
          {
            // The location is wrapped in a one-element array. If more than one nearest input is
            // set, only the first in the order Address, POI, Position is used.
            nearest._Location = new com.teltatro.miaware.clientsdk.stub.AddressType[1];
            nearest._Location[0] = (com.teltatro.miaware.clientsdk.stub.AddressType)this.NearestAddress.toXLS();
          }
          else if (NearestPointOfInterest != null)
          {
            nearest._Location = new com.teltatro.miaware.clientsdk.stub.PointOfInterestType[1];
            nearest._Location[0] = (com.teltatro.miaware.clientsdk.stub.PointOfInterestType)this.NearestPointOfInterest.toXLS();
          }
          else if (NearestPosition != null)
          {
            nearest._Location = new com.teltatro.miaware.clientsdk.stub.PositionType[1];
            nearest._Location[0] = (com.teltatro.miaware.clientsdk.stub.PositionType)this.NearestPosition.toXLS();
          }
          // The fixed nearest criterion is always sent in nearest mode, even when it has never
          // been set.
          nearest.nearestCriterion = NearestCriterionType;

          POILocation.Nearest = nearest;
        }
        else if (WithinBoundary != null)
        {
          com.teltatro.miaware.clientsdk.stub.WithinBoundaryType withinBound = null;
          // A reference point makes this the extended boundary element, which carries
          // WithinDistanceCriterionType as its criterion. Without one, only the AOI is sent.
          if (UserReferencePoint != null)
          {
            if (UserReferencePoint != null)
            {
              withinBound = new com.teltatro.miaware.clientsdk.stub.WithinBoundaryTypeEx();
              ((com.teltatro.miaware.clientsdk.stub.WithinBoundaryTypeEx)withinBound).UserRefPt = UserReferencePoint.toXLS();
              ((com.teltatro.miaware.clientsdk.stub.WithinBoundaryTypeEx)withinBound).nearestCriterion = WithinDistanceCriterionType;
            }
            else
            {
              withinBound = new com.teltatro.miaware.clientsdk.stub.WithinBoundaryType();
            }
          }
          else
          {
            withinBound = new com.teltatro.miaware.clientsdk.stub.WithinBoundaryType();
          }

          withinBound.AOI = (com.teltatro.miaware.clientsdk.stub.AreaOfInterestType)this.WithinBoundary.toXLS();
          POILocation.WithinBoundary = withinBound;
        }

        directoryRequest.POILocation = POILocation;
      }

      if (SearchCriteria != null && SearchCriteria.Length > 0)
      {
        com.teltatro.miaware.clientsdk.stub.POIPropertiesType POISelectionCriteria = new com.teltatro.miaware.clientsdk.stub.POIPropertiesType();
        com.teltatro.miaware.clientsdk.stub.POIPropertyType[] POIPropertyArray = new com.teltatro.miaware.clientsdk.stub.POIPropertyType[SearchCriteria.Length];

        for (int index = 0; index < POIPropertyArray.Length; index++)
        {
          POIPropertyArray[index] = SearchCriteria[index].toXSL();
        }

        POISelectionCriteria._POIProperty = POIPropertyArray;

        if (DirectoryType != null)
        {
          POISelectionCriteria.directoryType = DirectoryType;
        }
        directoryRequest._POISelectionCriteria = POISelectionCriteria;
      }

      // Sort criteria are sent even when null, so any POI property name set through SortCriteria
      // goes to the service unchanged.
      directoryRequest.sortCriteria = m_SortCriteriaType;

      //To support GetAddress
      if( this.FilterCriteria != null && this.FilterCriteria.Length > 0 )
      {
        com.teltatro.miaware.clientsdk.stub.FilterCriteriaType[] arrFilter = new com.teltatro.miaware.clientsdk.stub.FilterCriteriaType[this.FilterCriteria.Length];
        for( int i = 0; i < this.FilterCriteria.Length; i++ )
        {
          arrFilter[i] = this.FilterCriteria[i].toXLS();
          ((com.teltatro.miaware.clientsdk.stub.DirectoryRequestTypeEx)directoryRequest).FilterCriteria = arrFilter;
        }
      }
      if( RequestInfoList != null && RequestInfoList.Length > 0 )
      {
        RequestInfoType[] arrRequestInfo = new RequestInfoType[this.RequestInfoList.Length];
        for( int i = 0; i < this.RequestInfoList.Length; i++ )
        {
          arrRequestInfo[i] = new RequestInfoType();
          arrRequestInfo[i].alias = RequestInfoList[i].Alias;
          arrRequestInfo[i].newName = RequestInfoList[i].NewValue;
        }
        ((com.teltatro.miaware.clientsdk.stub.DirectoryRequestTypeEx)directoryRequest).RequestInfoList = arrRequestInfo;
      }

      if(m_filterQuery != null)
      {
        ((DirectoryRequestTypeEx)directoryRequest).FilterQuery = m_filterQuery.toXLS();
      }

      if( m_runtimePropertyList != null && m_runtimePropertyList.Length > 0)
      {
        RuntimePropertyType[] propertyArray = new RuntimePropertyType[m_runtimePropertyList.Length];
        // Null entries leave a null slot at the same index, so the output array always has the
        // same length as the input.
        for(int index=0; index<m_runtimePropertyList.Length; index++)
        {
          if(m_runtimePropertyList[index] != null)
          {
            propertyArray[index] = new RuntimePropertyType();
            propertyArray[index].name = m_runtimePropertyList[index].Name;
            propertyArray[index].value = m_runtimePropertyList[index].Value;
          }
        }
        ((com.teltatro.miaware.clientsdk.stub.DirectoryRequestTypeEx)directoryRequest).RuntimePropertyList = propertyArray;
      }


      // The unit defaults to metres when it is never set.
      directoryRequest.distanceUnit = (com.teltatro.miaware.clientsdk.stub.DistanceUnitType)this.m_distanceUnit.toXLS();
      directoryRequest.sortDirection = m_SortDirectionType;

      request._RequestParameters = directoryRequest;
      return request;
    }
  }
}
