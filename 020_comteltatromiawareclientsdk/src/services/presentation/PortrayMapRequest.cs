/*
 * Builds the stub for a portray-map request. Header fields from the base Request go into a
 * RequestType, and a PortrayMapRequestType is attached as its _RequestParameters. The extended
 * PortrayMapRequestTypeEx is used only when at least one of the six layer arrays is non-empty;
 * layers are carried only on that type. Outputs, the basemap and overlays are set on either kind.
 * Each array is converted element by element in its own order, and a null or empty array leaves
 * the matching stub field unset.
 */
using System;
using System.Collections;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	
	public class PortrayMapRequest : com.teltatro.miaware.clientsdk.common.Request
	{



		/// <returns>Returns the DynamicLayer[].
		///  </returns>
		public virtual DynamicLayer[] DynamicLayer
		{
			get
			{
				return m_DynamicLayer;
			}
			
			set
			{
				this.m_DynamicLayer = value;
			}
			
		}


		/// <returns>Returns the CMLayer[]
		/// </returns>
		public virtual CMLayer[] CMLayer
		{
			get
			{
				return m_cmLayer;
			}

			set
			{
				m_cmLayer = value;
			}
		}
        private DynamicLayer[] m_DynamicLayer;
        private CMLayer[] m_cmLayer;
		/// <summary> 
		/// Return the NamedLayer[].
		/// </summary>
		public virtual NamedLayer[] NamedLayer
		{
			get
			{
				return namedLayer;
			}
			
			set
			{
				this.namedLayer = value;
			}
		}


		/// <summary> 
		/// Return the Output[].
		/// </summary>
		public virtual Output[] Output
		{
			get
			{
				return output;
			}
			
			set
			{
				this.output = value;
			}
		}



		/// <summary> 
		/// Return the Basemap object.
		/// </summary>
		public virtual Basemap BaseMap
		{
			get
			{
				return baseMap;
			}
			
			set
			{
				this.baseMap = value;
			}
		}
		
		/// <summary> 
		/// Return the Overlay[].
		/// </summary>
		public virtual Overlay[] Overlay
		{
			get
			{
				return overlay;
			}
			
			set
			{
				this.overlay = value;
			}
		}


		/// <returns>
		/// the new chart layer
		/// </returns>

		public virtual BarChartLayer[] BarChartLayer
		{
			get
			{
				return m_barChartLayer;
			}
			
			set
			{
				m_barChartLayer = value;
			}
		}


		/// <returns>
		/// the Pie chart layer
		/// </returns>

		public virtual PieChartLayer[] PieChartLayer
		{
			get
			{
				return m_pieChartLayer;
			}
			
			set
			{
				m_pieChartLayer = value;
			}
		}


		/// <returns>
		/// the Raster layer
		/// </returns>

		public virtual RasterLayer[] RasterLayer
		{
			get
			{
				return m_rasterLayer;
			}
			
			set
			{
				m_rasterLayer = value;
			}
		}


		/// <summary> Default constructor
		/// </summary>
		private NamedLayer[] namedLayer;
		private Output[] output;
		private Basemap baseMap;
		private Overlay[] overlay;
		private BarChartLayer[] m_barChartLayer;
		private PieChartLayer[] m_pieChartLayer;
		private RasterLayer[] m_rasterLayer;

		public PortrayMapRequest()
		{
		}
		/// <summary>  Create a PortrayMapRequest
		/// 
		/// </summary>
		/// <param name="methodName">
		/// The method name for this request.
		/// 
		/// </param>
		/// <param name="version">
		/// The version of the web service definition to use.
		/// 
		/// </param>
		/// <param name="requestId">
		/// String identifier for the request. 
		/// </param>
		public PortrayMapRequest(System.String methodName, System.String version, System.String requestId)
			: base(methodName, version, requestId)
		{
		}
		

		/// <returns>A stub representation.
		/// </returns>
		public override com.teltatro.miaware.clientsdk.stub.RequestType toXLS()
		{
			// The method name, request ID, version and maximum responses come from properties of
			// the base request and are copied as they are.
			com.teltatro.miaware.clientsdk.stub.RequestType xlsType = new com.teltatro.miaware.clientsdk.stub.RequestType();
			xlsType.methodName = MethodName;
			xlsType.requestID = RequestID;
			xlsType.version = Version;
			xlsType.maximumResponses = MaximumResponses;
			com.teltatro.miaware.clientsdk.stub.PortrayMapRequestType portrayMapRequestType = null;
            // When all six layer arrays are null or empty, the plain request type is used. For
            // example, a request with only Output and BaseMap set never creates the Ex type.
            if ((NamedLayer == null || NamedLayer.Length <= 0) && (DynamicLayer == null || DynamicLayer.Length <= 0) && (CMLayer == null || CMLayer.Length <= 0) && (m_barChartLayer == null || m_barChartLayer.Length <= 0) && (m_pieChartLayer == null || m_pieChartLayer.Length <= 0) && (m_rasterLayer == null || m_rasterLayer.Length <= 0))
			{
				portrayMapRequestType = new PortrayMapRequestType();
			}
			else
			{
				portrayMapRequestType = new PortrayMapRequestTypeEx();
				if (NamedLayer != null && NamedLayer.Length > 0)
				{
					NamedLayerType[] xlsNamedLayers = new NamedLayerType[NamedLayer.Length];
					for (int j = 0; (j < NamedLayer.Length); j++)
					{
						// There is no check for null elements. A null entry in this array, or in
						// any layer array below, throws a NullReferenceException when toXLS is
						// called on it.
						xlsNamedLayers[j] = (com.teltatro.miaware.clientsdk.stub.NamedLayerType) NamedLayer[j].toXLS();
					}
					((PortrayMapRequestTypeEx)portrayMapRequestType).NamedLayer = xlsNamedLayers;
				}

                // Dynamic layers and CM layers are merged into one DynamicLayerType list, dynamic
                // layers first. For example, two dynamic layers and one CM layer give three
                // entries, with the CM layer at index 2.
                ArrayList dynamicLayerArrayList = new ArrayList();
                if (DynamicLayer != null && DynamicLayer.Length > 0)
                {
                    for (int i = 0; i < this.DynamicLayer.Length; i++)
                    {
                        dynamicLayerArrayList.Add((DynamicLayerType)this.DynamicLayer[i].toXLS());
                    }
                }
                if (CMLayer != null && CMLayer.Length > 0)
                {
                    for (int i = 0; i < CMLayer.Length; i++)
                    {
                        // Each CMLayer.toXLS result must be a DynamicLayerType or a subtype of it,
                        // or this cast throws an InvalidCastException.
                        dynamicLayerArrayList.Add((DynamicLayerType)this.CMLayer[i].toXLS());
                    }
                }

                // When both sources are empty, the field stays null rather than becoming an empty
                // array.
                if(dynamicLayerArrayList.Count > 0)
				    ((PortrayMapRequestTypeEx)portrayMapRequestType).DynamicLayer = (DynamicLayerType[]) dynamicLayerArrayList.ToArray(typeof(DynamicLayerType));

                
				if (m_barChartLayer != null && m_barChartLayer.Length > 0)
				{
					((PortrayMapRequestTypeEx)portrayMapRequestType).BarChartLayer = new BarChartLayerType[m_barChartLayer.Length];
					for (int i = 0; i < this.m_barChartLayer.Length; i++)
					{
						((PortrayMapRequestTypeEx)portrayMapRequestType).BarChartLayer[i] = m_barChartLayer[i].toXLS();
					}
				}

				if (m_pieChartLayer != null && m_pieChartLayer.Length > 0)
				{
					((PortrayMapRequestTypeEx)portrayMapRequestType).PieChartLayer = new PieChartLayerType[m_pieChartLayer.Length];
					for (int i = 0; i < this.m_pieChartLayer.Length; i++)
					{
						((PortrayMapRequestTypeEx)portrayMapRequestType).PieChartLayer[i] = m_pieChartLayer[i].toXLS();
					}
				}

				if (m_rasterLayer != null && m_rasterLayer.Length > 0)
				{
					((PortrayMapRequestTypeEx)portrayMapRequestType).RasterLayer = new RasterLayerType[m_rasterLayer.Length];
					for (int i = 0; i < this.m_rasterLayer.Length; i++)
					{
						((PortrayMapRequestTypeEx)portrayMapRequestType).RasterLayer[i] = m_rasterLayer[i].toXLS();
					}
				}
			}
			
			// Each Output decides for itself whether it becomes a plain OutputType or an extended
			// one. This array only collects the results in order.
			if (Output != null && Output.Length > 0)
			{
				com.teltatro.miaware.clientsdk.stub.OutputType[] xlsOuts = new com.teltatro.miaware.clientsdk.stub.OutputType[Output.Length];
				for (int j = 0; j < Output.Length; j++)
				{
					xlsOuts[j] = Output[j].toXLS();
				}
				portrayMapRequestType.Output = xlsOuts;
			}

			// BaseMap.toXLS is called again for each check and each assignment, up to five times
			// in all. Its result is assigned only when its runtime type is exactly LayerType or
			// exactly LayerTypeEx. A result of any other type leaves Basemap unset.
			if ((BaseMap != null) && (BaseMap.toXLS()!= null) )
			{
				if (typeof(com.teltatro.miaware.clientsdk.stub.LayerType).Equals(BaseMap.toXLS().GetType()))
				{
					portrayMapRequestType.Basemap = BaseMap.toXLS();
				}
				if (typeof(com.teltatro.miaware.clientsdk.stub.LayerTypeEx).Equals(BaseMap.toXLS().GetType()))
				{
					portrayMapRequestType.Basemap = (com.teltatro.miaware.clientsdk.stub.LayerTypeEx) BaseMap.toXLS();
				}
			}

			Overlay[] ls_Ovrs = this.Overlay;
			if (ls_Ovrs != null && ls_Ovrs.Length > 0)
			{
				com.teltatro.miaware.clientsdk.stub.OverlayType[] overlayTypeArray = new com.teltatro.miaware.clientsdk.stub.OverlayType[ls_Ovrs.Length];
				for (int i = 0; i < ls_Ovrs.Length; i++)
				{
					// Each overlay converts itself through the Overlay interface's toOverlayType,
					// so point-of-interest overlays and other overlay kinds can sit in the same
					// array.
					overlayTypeArray[i] = ls_Ovrs[i].toOverlayType();
				}
				portrayMapRequestType.Overlay = overlayTypeArray;
			}
			// The filled parameter object is attached last, after the outputs, basemap and
			// overlays have been set on it.
			xlsType._RequestParameters = portrayMapRequestType;

			return xlsType;
			
		}
	}
	
}
