using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.webfeature {
  /// <summary>
  /// Encapsulates the Filter Capabilities of the WFS.
  /// </summary>
  public class FilterCapabilities  {
    /// <summary>
    /// Gets the list of spatial filters supported by the service, and specified by the OGC Simple Feature
    /// Specification.
    /// </summary>
    public virtual string[] SpatialFilters {
      get { return m_spatialFilters; }
      set { m_spatialFilters = value; }
    }
    
    private string[] m_spatialFilters = null;
    private bool m_supportLogicalOperators = false;
    private bool m_supportSimpleArithmaticOperators = false;
    private bool m_supportFunctions = false;
    private bool m_supportSimpleComparisonOperators = false;
    private bool m_supportIsLike = false;
    private bool m_supportIsBetween = false;
    private bool m_supportIsNull = false;

    /// <summary>
    /// This constructor is an internal method as it is not intended to be called directly by clients
    /// as instances of it are returned by the GetCapabilities method. 
    /// </summary>
    /// <param name="fct">The Filter Capabilities interface.</param>
    internal FilterCapabilities( Filter_CapabilitiesType fct) {
      // fct is dereferenced with no null check, so a reply without filter capabilities throws
      // here.
      if ( fct.Spatial_Capabilities != null ) {
        string[] fcs = fct.Spatial_Capabilities;
        if ( fcs != null && fcs.Length > 0 ) {
          int count = fcs.Length;
          // The spatial operator names are copied through the property, so SpatialFilters stays
          // null when none are advertised.
          SpatialFilters = new string[ count ];
          for ( int i = 0; i < count; i++ )
            SpatialFilters[ i ] =  fct.Spatial_Capabilities[ i ];
        }
      }
      
      if ( fct.Scalar_Capabilities != null ) {
        Logical_OperatorsType[] loft = fct.Scalar_Capabilities.Logical_Operators;
        if ( loft != null && loft.Length > 0 )
          m_supportLogicalOperators = true;
         
        Comparison_OperatorsType[] costa = fct.Scalar_Capabilities.Comparison_Operators;
        if ( costa != null ) {
          // Each flag turns on if any comparison-operator entry lists that kind, and once set it
          // is never cleared in this loop.
          for ( int i = 0; i < costa.Length; i++ ) {
            if ( costa[ i ].Simple_Comparisons != null  && costa[ i ].Simple_Comparisons.Length > 0 )
              m_supportSimpleComparisonOperators = true; 
            if ( costa[ i ].Like != null  && costa[ i ].Like.Length > 0 )
              m_supportIsLike = true;
	          if ( costa[ i ].Between != null  && costa[ i ].Between.Length > 0 )
              m_supportIsBetween = true;	                  
            if ( costa[ i ].NullCheck != null  && costa[ i ].NullCheck.Length > 0 )
              m_supportIsNull = true;
          }  
        }                
                
        Arithmetic_OperatorsType[] aoft = fct.Scalar_Capabilities.Arithmetic_Operators; 
	      // Arithmetic support counts as present as soon as any arithmetic entry exists, even an
	      // empty one.
	      if ( aoft != null  && aoft.Length > 0 ) {
          m_supportSimpleArithmaticOperators = true;
          // Only the first arithmetic entry is checked for functions; functions listed on later
          // entries are not seen.
          if ( aoft[ 0 ].Functions != null )
	          m_supportFunctions = true;
        }        
      }
    }  

    /// <summary>
    /// Returns True if the service supports logical operators.
    /// </summary>
    /// <returns>True if the service supports logical operators.</returns>
    public virtual bool supportLogicalOperators() {
      return m_supportLogicalOperators;
    }
    
    /// <summary>
    /// Returns True if the service supports simple arithmetic operators. 
    /// </summary>
    /// <returns>True if the service supports simple arithmetic operators.</returns>
    public virtual bool supportSimpleArithmaticOperators() {
      return m_supportSimpleArithmaticOperators;
    }
    
    /// <summary>
    /// Returns True if the service supports functions. 
    /// </summary>
    /// <returns>True if the service supports functions.</returns>
    public virtual bool supportFunctions() {
      return m_supportFunctions;
    }
    
    /// <summary>
    /// Retruns True if the service supports simple comparison operators. 
    /// </summary>
    /// <returns>True if the service supports simple comparison operators.</returns>
    public virtual bool supportSimpleComparisonOperators() {
      return m_supportSimpleComparisonOperators;
    }
    
    /// <summary>
    /// Returns True if the service supports and like filter.
    /// </summary>
    /// <returns>True if the service supports and like filter.</returns>
    public virtual bool supportIsLike() {
      return m_supportIsLike;
    }
    
    /// <summary>
    /// Returns True if the service supports between filter
    /// </summary>
    /// <returns>True if the service supports between filter.</returns>
    public virtual bool supportIsBetween() {
      return m_supportIsBetween;
    }
    
    /// <summary>
    /// Returns True if the service supports the null check filter.
    /// </summary>
    /// <returns>True if the service supports the null check filter.</returns>
    public virtual bool supportIsNull() {
      return m_supportIsNull;
    }   
  }
}
