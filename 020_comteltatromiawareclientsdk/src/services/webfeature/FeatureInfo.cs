using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.webfeature {
  /// <summary>
  /// Encapsulates information about a feature
  /// </summary>
  public class FeatureInfo {
    /// <summary>
    /// Returns the name of the feature
    /// </summary>
    public virtual string Name { 
      get { 
        return m_name; 
      } 
    }
    
    /// <summary>
    /// Returns the title of the feature
    /// </summary>
    public virtual string Title { 
      get { 
        return m_title; 
      } 
    }
    
    /// <summary>
    /// Returns the abstract of the feature
    /// </summary>
    public virtual string Abstract { 
      get { 
        return m_abstract; 
      } 
    }
    
    /// <summary>
    /// Returns the keywords of the feature
    /// </summary>
    public virtual string Keywords { 
      get { 
        return m_keywords; 
      } 
    }
    
    /// <summary>
    /// Returns the spatial reference system of the feature
    /// </summary>
    public virtual string SRS { 
      get { 
        return m_srs; 
      } 
    }
    
    /// <summary>
    /// Returns the list of operations applicable to the feature
    /// </summary>
    public virtual string[] Operations { 
      get { 
        return m_operations; 
      } 
    }
    
    /// <summary>
    /// Returns the lat-long bounding box of the feature
    /// </summary>
    public virtual com.teltatro.miaware.clientsdk.common.geometry.Envelope[] LatLongBoundingBox {
      get {
        return m_LatLongBoundingBox;
      }
    }

    private string m_name = null;
    private string m_title = null;
    private string m_abstract = null;
    private string m_keywords = null;
    private string m_srs = "epsg:4326";
    private string[] m_operations = null;
    private com.teltatro.miaware.clientsdk.common.geometry.Envelope[] m_LatLongBoundingBox = null;
    
    /// <summary>
    /// The constructor is an internal method as it is not intended to be called directly by clients
    /// as instances of it are returned by the Describe Feature capabilities method. 
    /// </summary>
    /// <param name="ftt">a FeatureTypeType defining the feature</param>
    internal FeatureInfo(FeatureTypeType ftt) {
      if (ftt!=null) {
        // ftt.Name is dereferenced without a null check, so a feature type with no name throws
        // here.
        m_name = ftt.Name.ToString();
        m_title =ftt.Title;
        m_abstract = ftt.Abstract;
        m_keywords = ftt.Keywords;
        // A null or empty SRS in the reply leaves the "epsg:4326" default in place.
        if ( !((ftt.SRS == null) || (ftt.SRS.Equals(""))) )
          m_srs = ftt.SRS;
        OperationsType[] ots = ftt.Operations;
        if (ots!=null && ots.Length>0) {
          int count = ots.Length;
          m_operations = new string[count];
          for (int i=0; i<ots.Length; i++)
            m_operations[i] = ots[i].ToString();
        }
        if (ftt.LatLongBoundingBox != null && ftt.LatLongBoundingBox.Length > 0) {
          // Each box is stored as a two-point envelope: index 0 holds (minx, miny) and index 1
          // holds (maxx, maxy).
          m_LatLongBoundingBox = new com.teltatro.miaware.clientsdk.common.geometry.Envelope[ ftt.LatLongBoundingBox.Length ];
          for (int i = 0; i < ftt.LatLongBoundingBox.Length; i++) {
            m_LatLongBoundingBox[i] = new com.teltatro.miaware.clientsdk.common.geometry.Envelope();
            m_LatLongBoundingBox[i].DirectPosition = new 
              com.teltatro.miaware.clientsdk.common.geometry.DirectPosition[ 2 ];            
            //lower left
            m_LatLongBoundingBox[i].DirectPosition[ 0 ] = new 
              com.teltatro.miaware.clientsdk.common.geometry.DirectPosition( double.Parse( ftt.LatLongBoundingBox[ i ].minx, System.Globalization.CultureInfo.InvariantCulture ), double.Parse( ftt.LatLongBoundingBox[ i ].miny, System.Globalization.CultureInfo.InvariantCulture ) );
            //upper right
            m_LatLongBoundingBox[i].DirectPosition[ 1 ] = new 
              com.teltatro.miaware.clientsdk.common.geometry.DirectPosition( double.Parse( ftt.LatLongBoundingBox[ i ].maxx, System.Globalization.CultureInfo.InvariantCulture ), double.Parse( ftt.LatLongBoundingBox[ i ].maxy, System.Globalization.CultureInfo.InvariantCulture ) );
          }
        }
      }
    }
  }    // end FeatureInfo
}
