using System;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;

namespace com.teltatro.miaware.clientsdk.services.webfeature {
  /// <summary>
  /// The TeltaTro.miAware.SDK.Services.WebFeature.GetFeatureRequest class specifies a GetFeatureRequest.
  /// </summary>
  public class GetFeatureRequest : Request {
    /// <summary>
    /// Gets or sets the array of queries specified by this request.
    /// </summary>
    public virtual Query[] Querys {
      get { return m_querys; }
      set { m_querys = value; }
    }

    /// <summary>
    /// Gets or sets the maximum number of features to return for this request.
    /// </summary>
    public virtual int MaxFeaturesReturned {
      get { return m_maxFeatures; }
      // Setting any value, even -1, marks maxFeatures as specified, so it is then sent with the
      // request.
      set { 
        m_maxFeatures = value; 
        isMaxFeatureSpecified = true;
      }
    }

    /// <summary>
    /// Gets or sets the handle.
    /// </summary>
    public virtual string Handle {
      get { return m_handle; }
      set { if ( !( value == null || value.Equals( "" ) ) ) m_handle = value; }
    }

    /// <summary>
    /// Gets or sets the value of the service with which it is possible to pipe this request.
    /// </summary>
    public virtual string Service {
      get { return m_service; }
      set { if (!(value==null || value.Equals(""))) m_service = value; }
    }

    /// <summary>
    /// Gets or sets the version of the service.
    /// </summary>
    public virtual string ServiceVersion {
      get { return m_version; }
      set { if (!(value == null || value.Equals(""))) m_version = value; }
    }

    /// <summary>
    /// Gets or sets the format of the output response.
    /// </summary>
    public virtual string OutputFormat {
      get { return m_outputFormat; }
      set { m_outputFormat = value; }
    }
    
    private bool isMaxFeatureSpecified = false;
    private string m_service = "WFS";
    private string m_version = "1.0.0";
    private string m_outputFormat = "GML3";
    private string m_handle = null;
    /// <summary>
    /// While -1 is never set through the property, isMaxFeatureSpecified stays false and
    /// maxFeatures is left off the request.
    /// </summary>
    private int m_maxFeatures = -1;
    private Query[] m_querys = null;

    /// <summary>
    /// Constructs an empty GetFeatureRequest.
    /// </summary>
    public GetFeatureRequest() { }

    /// <summary>
    /// Constructs a GetFeatureRequest with the specified queries and for the given number of features.
    /// </summary>
    /// <param name="querys">the queries of this request</param>
    /// <param name="maxFeatures">the maximum number of features to return</param>
    public GetFeatureRequest(Query[] querys, int maxFeatures) {
      m_querys = querys;
      MaxFeaturesReturned = maxFeatures;
    }

    /// <summary>
    /// Returns an XLS RequestType for this GetFeatureRequest
    /// </summary>
    /// <returns>XLS RequestType</returns>
    public override RequestType toXLS() {
      RequestType req = new RequestType();
      req.methodName = MethodName;
      req.requestID = RequestID;
      req.version = Version;
      req.maximumResponses = MaximumResponses;

      GetFeatureRequestType defaultReq = new GetFeatureRequestType();

		  GetFeatureType wfsGetFeatureRequest = new GetFeatureType();   
      wfsGetFeatureRequest.handle = this.Handle;
      // maxFeatures is sent as a string; for example, 50 is sent as "50".
      if (isMaxFeatureSpecified) 
        wfsGetFeatureRequest.maxFeatures = Convert.ToString(MaxFeaturesReturned);
      wfsGetFeatureRequest.outputFormat = OutputFormat;
						
      Query[] qas = Querys;
      if (qas != null && qas.Length > 0) {
        int num = qas.Length;
        QueryType[] qts = new QueryType[num];
        for (int i = 0; i < num; i++) {
          qts[i] = new QueryType();
          qts[i].typeName = qas[i].TypeName;
          qts[i].returnGeometry = qas[i].ReturnGeometry;
          if (qas[i].Properties != null && qas[i].Properties.Length > 0) {
            string[] pps = new string[qas[i].Properties.Length];
            for (int j=0; j<pps.Length; j++)
              pps[j] = qas[i].Properties[j].Name;
            qts[i].PropertyName = pps;
          }
          else if (qas[i].Columns != null && qas[i].Columns.Length > 0)
            qts[i].PropertyName = qas[i].Columns;

          Filter filter = qas[i].Filter;
          if (filter != null) {
            FilterType ft = new FilterType();
            // Each query carries exactly one operator kind; a filter of any other subclass
            // produces an empty FilterType.
            if ( filter is AttributeFilter ) {
              AttributeFilter aft = (AttributeFilter)filter;
              ft.comparisonOps = aft.ComparisonOps;
            }
            else if ( filter is SpatialFilter ) {
              SpatialFilter sft = (SpatialFilter)filter;
              ft.spatialOps = sft.SpatialOps;
            }
            else if ( filter is LogicFilter ) {
              LogicFilter lft = (LogicFilter)filter;
              ft.logicOps = lft.LogicOps;
            }            
            qts[i].Filter = ft;
          }
          Property[] rps = qas[i].runtimeProperties;
          if (rps != null && rps.Length > 0) {
            qts[i].RuntimePropertyList = new RuntimePropertyType[rps.Length];
            for (int j=0; j<rps.Length; j++) {
              // A null runtime property leaves a null slot at the same index, so the array keeps
              // its length and order.
              if (rps[j] != null) {
                qts[i].RuntimePropertyList[j] = new RuntimePropertyType();
                qts[i].RuntimePropertyList[j].name = rps[j].Name;
                qts[i].RuntimePropertyList[j].value = rps[j].Value;
              }
            }
          }
        }
        wfsGetFeatureRequest.Query = qts;
      }  
		
			wfsGetFeatureRequest.service =  this.Service;
			wfsGetFeatureRequest.version = ServiceVersion;
			
      defaultReq.GetFeature = wfsGetFeatureRequest;

      req._RequestParameters = defaultReq;
      return req;
    }   // end toXLS
  }   // end GetFeatureRequest
}
