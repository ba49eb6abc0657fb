using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.common.geometry;

namespace com.teltatro.miaware.clientsdk.services.webfeature {
  /// <summary>
  /// Encapsulates a response object from an WFS GetCapabilities request.
  /// </summary>
  public class GetCapabilitiesResponse : Response {
    /// <summary>
    ///  A Capabilities object advertising the WFS's service.
    /// </summary>
    public virtual Service Service {
      get { return m_service; }
    }
    /// <summary>
    /// Returns an array of DCP types for the GetCapabilities method.
    /// </summary>
    public virtual DCPType[] GetCapabilitiesDCPTypes {
      get { 
        DCPType[] dtt = null;

        // Capabilities is null when the reply had no WFS_Capabilities element, and then this
        // getter returns null.
        if (Capabilities != null)
          dtt = Capabilities.CapabilitiesDCPTypes;

        return dtt; 
      }
    }

    /// <summary>
    /// Returns an array of DCP types for the DescribeFeature method.
    /// </summary>
    public virtual DCPType[] DescribeFeatureDCPTypes {
      get { 
        DCPType[] dtt = null;

        if (Capabilities != null)
          dtt = Capabilities.DescribeFeatureDCPTypes;

        return dtt; 
      }
    }

    /// <summary>
    /// Returns an array of DCP types for the GetFeature method.
    /// </summary>
    public virtual DCPType[] GetFeatureDCPTypes {
      get { 
        // Capabilities is not null-checked here, unlike the two getters above, so this getter
        // throws when the reply had no WFS_Capabilities.
        m_GetFeatureDCPTypes = Capabilities.FeatureDCPTypes;
        return m_GetFeatureDCPTypes;
      }
    }

    /// <summary>
    /// Returns a list of operations.
    /// </summary>
    public virtual string[] Operations {
      get { return m_operations; }
    }

    /// <summary>
    /// Returns the basic set of constraints this service supports on client queries and how
    /// filters may be composed.
    /// </summary>
    public virtual FilterCapabilities FilterCapabilities {
      get { return m_filterCapabilities; }
      set { m_filterCapabilities = value; }
    }

		/// <summary>
		/// Return the Capabilities object for this Get Capabilities response. 
		/// </summary>
		public WFSCapabilities Capabilities {
			get {
				return m_Capabilities;
			}
			set {
				m_Capabilities = value;
			}
		}

		/// <summary>
		/// Return and array of FeatureInfo representing all the feature types this WFS has. 
		/// </summary>
		public FeatureInfo[] FeatureInfo {
			get {
				return m_FeatureInfo;
			}
			set {
				m_FeatureInfo = value;
			}
		}

		public int UpdateSequence {
			get {
				return m_updateSequence;
			}
		}


		#region Fields
		public Service m_service = null;
    private string[] m_operations = null;
		private int m_updateSequence = 0;
    private DCPType[] m_GetFeatureDCPTypes;
    private FilterCapabilities m_filterCapabilities;
		private WFSCapabilities m_Capabilities;
		private FeatureInfo[] m_FeatureInfo;
		#endregion

		#region Constructor
		/// <summary>
		/// Constructs a GetCapabilitiesResponse from an XLS GetCapabilitiesResponseT object
		/// </summary>
		/// <param name="gcR">the specified GetCapabilitiesResponseT object from which to construct</param>
		public GetCapabilitiesResponse(GetCapabilitiesResponseType gcR) {
			fromXLS(gcR);
		}
		#endregion	

		#region fromXLS method
		/// <summary>
		/// Constructs a GetCapabilitiesResponse from an XLS GetCapabilitiesResponseT object
		/// </summary>
		/// <param name="res">the specified GetCapabilitiesResponseT object from which to construct</param>
		private void fromXLS(GetCapabilitiesResponseType res) {
			if (res!=null) {
				WFS_CapabilitiesType mapper = res.WFS_Capabilities;
				if (mapper!=null) {
					// updateSequence stays 0 when it is missing or not an integer.
					int.TryParse(mapper.updateSequence, out m_updateSequence);
					m_service = new Service(mapper.Service);

					FeatureTypeListType ft_list = mapper.FeatureTypeList;
					if (ft_list!=null) {
						OperationsType[] ots = ft_list.Operations;
						if (ots!=null && ots.Length>0) {
							int count = ots.Length;
							m_operations = new string[count];
							for (int i=0; i<count; i++)
								m_operations[i] = ots[i].ToString();
						}

						FeatureTypeType[] ftts = ft_list.FeatureType;
            if (ftts!=null && ftts.Length>0) {
              int count = ftts.Length;
              m_FeatureInfo = new FeatureInfo[count];
              for (int i=0; i<count; i++)
                m_FeatureInfo[i] = new FeatureInfo(ftts[i]);
            }
					}

					// FilterCapabilities and WFSCapabilities are built only when WFS_Capabilities
					// is present; otherwise both stay null.
					this.m_filterCapabilities = new FilterCapabilities(mapper.Filter_Capabilities);
					this.m_Capabilities = new WFSCapabilities(mapper.Capability);
				}
			}
		}


		public class WFSCapabilities {
			private DCPType[] m_CapabilitiesDCPTypes;
			private DCPType[] m_DescribeFeatureDCPTypes;
			private DCPType[] m_FeatureDCPTypes;

			public DCPType[] CapabilitiesDCPTypes {
				get {
					return m_CapabilitiesDCPTypes;
				}
				set { 
					m_CapabilitiesDCPTypes = value;
				}
			}

			public DCPType[] DescribeFeatureDCPTypes {
				get {
					return m_DescribeFeatureDCPTypes;
				}
				set { 
					m_DescribeFeatureDCPTypes = value;
				}
			}

			public DCPType[] FeatureDCPTypes {
				get {
					return m_FeatureDCPTypes;
				}
				set { 
					m_FeatureDCPTypes = value;
				}
			}

			public WFSCapabilities(com.teltatro.miaware.clientsdk.stub.CapabilityType cap) {
				if (cap!=null && cap.Request!=null) {
					WFSRequestType mapper = cap.Request;                                          
					if (mapper != null) {
						if (mapper.GetCapabilities!=null) {
							// Only the first DCP entry of each operation is kept; any further
							// entries in the reply are dropped.
							this.CapabilitiesDCPTypes = new DCPType[] { new DCPType(mapper.GetCapabilities[0]) };
						}

						if (mapper.DescribeFeatureType!=null) {
							this.DescribeFeatureDCPTypes = new DCPType[] { new DCPType(mapper.DescribeFeatureType.DCPType[0]) };
							// The output formats are fixed here as "XMLSCHEMA" and "GML3" instead
							// of being read from the reply, matching the defaults of
							// DescribeFeatureTypeRequest and GetFeatureRequest.
							this.DescribeFeatureDCPTypes[0].XMLSCHEMA = "XMLSCHEMA";
						}

						if (mapper.GetFeature !=null) {
							this.FeatureDCPTypes = new DCPType[] { new DCPType(mapper.GetFeature.DCPType[0]) };
							this.FeatureDCPTypes[0].ResultFormat = "GML3";
						}
					}
				}
			}
		}

		#endregion
	}   // end GetCapabilitiesResponse
}
