using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{

	/// <summary>
	/// One image output of a map request. toXLS sends a plain OutputType when only the basic
	/// settings are used, and an OutputTypeEx when any extended setting is set.
	/// </summary>
	public class Output
	{
		/// <summary> Default Constructor
		/// </summary>
		
		private com.teltatro.miaware.clientsdk.common.CenterContext centerContext;
		private com.teltatro.miaware.clientsdk.common.geometry.Envelope bBoxContext;
		private int width;
		private int height;
		private string format;
		private int bgcolor;
		private string m_Bgcolor;
		private bool transparent = false;
		private string contentURL;
		private com.teltatro.miaware.clientsdk.stub.presentationContentType m_ContentType;
		private com.teltatro.miaware.clientsdk.common.geometry.Envelope screenBBoxContext;
		private ScreenContext screenCenterContext;
		private CartographicLegendContent[] m_legendContent;
		private ScreenCenterContext _screenCenterContext;
		private ScaleBar m_scaleBar;
		private CartographicLegendURI m_legendURI;
		/// <summary>
		/// Default leaves antialiasing unset in the request. Only Quality or Speed turn it on or
		/// off.
		/// </summary>
		private RenderingPreference m_rendering = RenderingPreference.Default;
		private com.teltatro.miaware.clientsdk.stub.VRMLSpecType m_vrmlContext = VRMLSpecType.VRML97;
		private string m_imageFormat = "image/gif";
		private ViewPoint m_viewPoint;
		private ContentData m_contentData;
		private ElevationGrid m_elevationGrid;
		private bool _containsVRMLContext = false;
		private bool m_isContentTypeSpecified = false;
		/// <summary>
		/// Held as object so that null means "never set". This lets ZoomRadiusType report a default
		/// while the request still omits it.
		/// </summary>
		private object m_ZoomRadiusType = null;
		private string m_returnZoomLevel = null;
		private bool _ZoomRadiusType = false;
		private bool m_ZoomLevelType = false;
		WBMPContext m_WBMPContext = null;
		com.teltatro.miaware.clientsdk.uom.DistanceUnit m_zoomLevelUnit = null;
		public Output()
		{
		}
		
		/// <summary>
		/// Format stays null here, so no format attribute is sent unless one is set later.
		/// </summary>
		public Output(int width, int height)
		{
			Width = width;
			Height = height;
		}
		
		public Output(int width, int height, string imageFormat)
		{
			Width = width;
			Height = height;
			format = imageFormat;
		}
		
		/// <summary>
		/// Sets only the center context. A bounding box set later takes precedence in toXLS.
		/// </summary>
		public Output(com.teltatro.miaware.clientsdk.common.CenterContext ctrCtx, int width, int height, string imageFormat)
		{
			CenterContext = ctrCtx;
			Width = width;
			Height = height;
			format = imageFormat;
		}
		
		/// <summary>
		/// When a bounding box is given, toXLS sends it and ignores any center context.
		/// </summary>
		public Output(com.teltatro.miaware.clientsdk.common.geometry.Envelope bBoxCtx, int width, int height, string imageFormat)
		{
			BBoxContext = bBoxCtx;
			Width = width;
			Height = height;
			format = imageFormat;
		}
		
		public virtual RenderingPreference RenderingPreference
		{
			get
			{
				return m_rendering;
			}
			
			set
			{
				m_rendering = value;
			}
		}


		/// <returns>the envelope used to define the portrayed image bounds.
		/// 
		/// </returns>
		/// <summary> returns true if the map span is specified in the BoundingBox Context
		/// </summary>

		public virtual com.teltatro.miaware.clientsdk.common.geometry.Envelope BBoxContext
		{
			get
			{
				return bBoxContext;
			}
			
			set
			{
				bBoxContext = value;
			}
		}



		/// <returns>the information about the output center context used to define the portrayed image bounds.
		/// 
		/// </returns>
		/// <summary> returns true if the elements are specified in the Center Context and not the Bounding Box Context.
		/// </summary>

		public virtual com.teltatro.miaware.clientsdk.common.CenterContext CenterContext
		{
			get
			{
				return centerContext;
			}
			
			set
			{
				centerContext = value;
			}
		}


		/// <returns> the ScreenContext information
		/// </returns>
		/// <summary> set ScreenContext infomation
		/// </summary>
		[Obsolete("Property ScreenContext is deprecated. ScreenBBoxContext and ScreenCenterContext can be set instead.")]
		public virtual ScreenContext ScreenContext
		{
			get
			{
				return screenCenterContext;
			}
			
			set
			{
				screenCenterContext = value;
			}
		}


		/// <returns>the image's width
		/// 
		/// </returns>
		/// <summary> sets the image's width
		/// </summary>

		public virtual int Width
		{
			get
			{
				return width;
			}
			
			set
			{
				width = value;
			}
		}


		/// <returns>the image's height
		/// 
		/// </returns>
		/// <summary> sets the image's height
		/// </summary>

		public virtual int Height
		{
			get
			{
				return height;
			}
			
			set
			{
				height = value;
			}
		}


		/// <returns>the MIME type used for rendering
		/// 
		/// </returns>
		/// <summary> sets the MIME type used for rendering
		/// </summary>

		public virtual string Format
		{
			get
			{
				return format;
			}
			
			set
			{
				format = value;
			}
		}

		/// <summary>
		/// background color in RGB format
		/// </summary>
		public virtual int RGBBgcolor
		{
			get
			{
				return bgcolor;
			}
			set
			{
				this.bgcolor = value;
			}
		}

		/// <returns>the image background color, represented as Hexadecimal RGB
		/// 
		/// </returns>
		/// <summary> sets image background color, represented as Hexadecimal RGB.  Format is 0xRRGGBB.<br>
		/// </br>
		/// <br>
		/// Hex Examples: solid black=0x000000, solid white=0xffffff.
		/// 
		/// </br>
		/// </summary>

		public virtual string Bgcolor
		{
			get
			{
				return m_Bgcolor;
			}
			
			set
			{
				m_Bgcolor = value;
			}
		}


		/// <returns>the image's transparent setting
		/// 
		/// </returns>
		/// <summary> specifies whether the image has a transparent background
		/// </summary>

		public virtual bool Transparent
		{
			get
			{
				return transparent;
			}
			
			set
			{
				transparent = value;
			}
		}

		public virtual string ContentURL
		{
			
			get
			{
				return this.contentURL;
			}

			set
			{
				this.contentURL = value;
			}	
		}



		/// <returns>
		/// Get the content type for the response.
		/// </returns>

		/// <summary>
		/// Specifies the content type to be returned in the response.ImageFile -The content will be 
		/// an image in a suitable format for web clients.ContentRef - The content will be a reference 
		/// to an image.TeltaTro Language (MapBasic) - The content is in the Teltatro Language.Second 
		/// defined below is Actual XML - the default.
		/// </summary>

		public presentationContentType ContentType
		{
			get
			{
				return m_ContentType;
			}

			// Marks the content type as chosen. Without this mark, the enum's default value is
			// indistinguishable from "not set", and toXLS omits the content attribute.
			set
			{
				this.isContentTypeSpecified = true;
				m_ContentType = value;
			}	
		}


		/// <returns>the envelope used to define the portrayed image bounds.
		/// 
		/// </returns>
		/// <summary> returns true if the map span is specified in the ScreenBBox Context
		/// </summary>
				
		public virtual com.teltatro.miaware.clientsdk.common.geometry.Envelope ScreenBBoxContext
		{
			get
			{
				return screenBBoxContext;
			}
			
			set
			{
				screenBBoxContext = value;
			}
		}

		/// <returns>
		/// the URI describing the location of legend portrayal results.
		/// </returns>

		public virtual CartographicLegendURI LegendURI
		{
			get
			{
				return m_legendURI;
			}
			
			set
			{
				this.m_legendURI = value;
			}
		}
		
		/// <returns>
		/// the result of a legend portrayal request.
		/// </returns>

		public virtual CartographicLegendContent[] LegendContent
		{
			get
			{
				return this.m_legendContent;
			}
			
			set
			{
				this.m_legendContent = value;
			}
		}


		/// <returns>
		/// returns data specifying the scale bar
		/// </returns>

		public virtual ScaleBar ScaleBar
		{
			get
			{
				return this.m_scaleBar;
			}
			
			set
			{		
				m_scaleBar = value;
			}
		}
  

		/// <returns>
		/// the version of the VRML specification.
		/// </returns>

		[Obsolete("VRMLSpec is no long supported.")]
		public virtual com.teltatro.miaware.clientsdk.stub.VRMLSpecType VRMLSpec
		{
			get
			{
				return m_vrmlContext;
			}

			set
			{
				this.m_vrmlContext = value;
			}
		}


		/// <returns>
		/// the MIME-type of images used to texture the scene.
		/// </returns>

		public virtual string VRMLImageFormat
		{
			get
			{
				return m_imageFormat;
			}

			set
			{
				m_imageFormat = value;
			}
		}


		/// <returns>
		/// data specifying the viewpoint in a VRML scene.
		/// </returns>

		public virtual ViewPoint VRMLViewPoint
		{
			get
			{
				return this.m_viewPoint;
			}

			set
			{
				this.m_viewPoint = value;
			}
		}


		/// <returns>
		/// data specifying the geometry overlay of a VRML scene.
		/// </returns>

		[Obsolete("VRMLGeometryOverlap is no long supported.")]
		public virtual ContentData VRMLGeometryOverlay
		{
			get
			{
				return m_contentData;
			}

			set
			{
				m_contentData = value;
			}
		}


		/// <returns>
		/// data specifying the layout of the VRML scene.
		/// </returns>
	
		public virtual ElevationGrid VRMLElevation
		{
			get
			{
				return this.m_elevationGrid;
			}

			set
			{
				this.m_elevationGrid = value;
			}
		}

		///<summary>Returns the ScreenCenterContext used if one has been set.</summary>
		
		public virtual ScreenCenterContext ScreenCenterContext
		{
			get
			{
				return this._screenCenterContext;
			}
			
			set
			{
				this._screenCenterContext = value;
			}
		}

		///<summary>Returns true if hasVRMLContext is set; otherwise false.</summary>
		public bool hasVRMLContext
		{
			get
			{
				return _containsVRMLContext;
			}
			
			set
			{
				this._containsVRMLContext = value;
			}
		}
		
		public com.teltatro.miaware.clientsdk.stub.ZoomRadiusType ZoomRadiusType
		{
			get
			{
				// Reports Inner while no radius type has been set. isZoomRadiusSpecified stays
				// false until the setter runs, so the default itself is never sent.
				return m_ZoomRadiusType != null ? (com.teltatro.miaware.clientsdk.stub.ZoomRadiusType)m_ZoomRadiusType : com.teltatro.miaware.clientsdk.stub.ZoomRadiusType.Inner; 
			}
			
			set
			{
				m_ZoomRadiusType = value;
				this.isZoomRadiusSpecified = true;
			}
		}
		
		public virtual System.String returnZoomLevel
		{
            get
            {
                return m_returnZoomLevel;
            }

            set
            {
                m_returnZoomLevel = value;
                // Null or "" leaves the flag as it was. Once the flag is true, this setter never
                // clears it.
                if (value != null && value.Length > 0)
                    isZoomLevelSpecified = true;
            }
		}

		private bool isContentTypeSpecified
		{
			get
			{
				return m_isContentTypeSpecified;
			}
			
			set
			{
				this.m_isContentTypeSpecified = value;
			}
		}

		public bool isZoomRadiusSpecified
		{
			get
			{
				return _ZoomRadiusType;
			}
			
			set
			{
				this._ZoomRadiusType = value;
			}
		}
		
		public bool isZoomLevelSpecified
		{
			get
			{
				return m_ZoomLevelType;
			}
			
			set
			{
				this.m_ZoomLevelType = value;
			}
		}
		
		public WBMPContext WBMPContext
		{
			get
			{
				return m_WBMPContext;
			}

			set
			{
				m_WBMPContext = value;
			}
		}
		
		public com.teltatro.miaware.clientsdk.uom.DistanceUnit zoomLevelUnit
		{
			get
			{
				return m_zoomLevelUnit;
			}

			set
			{
				m_zoomLevelUnit = value;
			}
		}

		/// <summary>
		/// Convert the object to its equivelant stub Output Type.
		/// </summary>
		/// <returns></returns>
		public com.teltatro.miaware.clientsdk.stub.OutputType toXLS()
		{
			com.teltatro.miaware.clientsdk.stub.OutputType xlsType = new com.teltatro.miaware.clientsdk.stub.OutputType();
			com.teltatro.miaware.clientsdk.stub.ScreenContextType xlsScreenContextType;
			com.teltatro.miaware.clientsdk.stub.ScaleBarType xlsScaleBarType;
			com.teltatro.miaware.clientsdk.stub.CartographicLegendType xlsLegendType;
			com.teltatro.miaware.clientsdk.stub.MultiRowContentType[] ls_MultiRowContentTypeArray;
			uint counter;
			com.teltatro.miaware.clientsdk.stub.VRMLContextType xlsVRMLContextType;
			com.teltatro.miaware.clientsdk.stub.GeometryOverlayType geoOverlayType;
			// True only when no extended field is set. Every check here must match a branch below,
			// or a set value would be dropped with the plain type.
			bool ignore = (!hasVRMLContext) && (ScreenBBoxContext == null) && (this.ScreenCenterContext == null) && (this.ScaleBar == null) && (LegendURI == null) && (this.LegendContent == null) && (returnZoomLevel == null) && (m_ZoomRadiusType == null) && m_WBMPContext == null && m_zoomLevelUnit == null && m_rendering == RenderingPreference.Default ;
			
			if (!ignore)
			{
				// Every cast to OutputTypeEx in this branch relies on this assignment.
				xlsType = new com.teltatro.miaware.clientsdk.stub.OutputTypeEx();

				// Quality sends antialiasing=true and Speed sends false. Any other non-default
				// value marks antialiasing as not specified.
				if (m_rendering != RenderingPreference.Default)
				{
					if(m_rendering == RenderingPreference.Quality)
					{
						((com.teltatro.miaware.clientsdk.stub.OutputTypeEx) xlsType).antialiasingSpecified = true;
						((com.teltatro.miaware.clientsdk.stub.OutputTypeEx) xlsType).antialiasing = true;
					}
					else if (m_rendering == RenderingPreference.Speed)
					{
						((com.teltatro.miaware.clientsdk.stub.OutputTypeEx) xlsType).antialiasingSpecified = true;
						((com.teltatro.miaware.clientsdk.stub.OutputTypeEx) xlsType).antialiasing = false;
					}
					else
					{
						((com.teltatro.miaware.clientsdk.stub.OutputTypeEx) xlsType).antialiasingSpecified = false;
					}
				}


				if(isZoomLevelSpecified)
				{
					((com.teltatro.miaware.clientsdk.stub.OutputTypeEx) xlsType).zoomLevelUnitSpecified = isZoomLevelSpecified;
					((com.teltatro.miaware.clientsdk.stub.OutputTypeEx)xlsType).returnZoomLevel = this.returnZoomLevel;
				}
				if (isZoomRadiusSpecified)
				{
					((com.teltatro.miaware.clientsdk.stub.OutputTypeEx)xlsType).radiusType = ZoomRadiusType;
				}

				// The screen bounding box wins over the screen center context. Only one of them is
				// ever sent.
				if (this.ScreenBBoxContext != null || this.ScreenCenterContext !=null)			
				{
					xlsScreenContextType = new com.teltatro.miaware.clientsdk.stub.ScreenContextType();
					if (this.ScreenBBoxContext != null)
					{
						xlsScreenContextType.BBoxContext = ScreenBBoxContext.toXLS();
						((com.teltatro.miaware.clientsdk.stub.OutputTypeEx)xlsType).ScreenContext = xlsScreenContextType;
					}
					else if (this.ScreenCenterContext != null)
					{
						xlsScreenContextType.ScreenCenterContext = this.ScreenCenterContext.toXLS();
						((com.teltatro.miaware.clientsdk.stub.OutputTypeEx)xlsType).ScreenContext = xlsScreenContextType;
					}
				}
				if (this.ScaleBar != null)		
				{
					xlsScaleBarType = new com.teltatro.miaware.clientsdk.stub.ScaleBarType();
					((com.teltatro.miaware.clientsdk.stub.OutputTypeEx) xlsType).ScaleBar =this.ScaleBar.toXLS();
				}
				// The legend URI wins over inline legend content. An empty LegendContent array
				// sends no legend at all.
				if (LegendURI != null || this.LegendContent != null)
				{
					xlsLegendType = new com.teltatro.miaware.clientsdk.stub.CartographicLegendType();
					if (LegendURI != null)
					{
						xlsLegendType.LegendURI = LegendURI.toXLS();
						((com.teltatro.miaware.clientsdk.stub.OutputTypeEx)xlsType).CartographicLegend = xlsLegendType;
					}
					else if (this.LegendContent != null && this.LegendContent.Length > 0)
					{
						ls_MultiRowContentTypeArray = new com.teltatro.miaware.clientsdk.stub.MultiRowContentType[LegendContent.Length];
						for (counter = 0; counter < this.LegendContent.Length; counter++)
						{
							// Each legend entry's stub must be a MultiRowContentType, or this cast
							// throws InvalidCastException.
							ls_MultiRowContentTypeArray[counter] = (com.teltatro.miaware.clientsdk.stub.MultiRowContentType) this.LegendContent[counter].toXLS();
						}
						xlsLegendType.LegendContent = ls_MultiRowContentTypeArray;
                        ((com.teltatro.miaware.clientsdk.stub.OutputTypeEx)xlsType).CartographicLegend = xlsLegendType;
					}
				}
				// The VRML settings below are read only when hasVRMLContext is true. Otherwise
				// they are ignored even when set.
				if (hasVRMLContext)
				{
					xlsVRMLContextType = new com.teltatro.miaware.clientsdk.stub.VRMLContextType();
					// The spec is always sent in a VRML context, VRML97 unless changed.
					xlsVRMLContextType.spec = VRMLSpec;
					if (this.VRMLImageFormat != null)
					{
						xlsVRMLContextType.imageTextureFormat = this.VRMLImageFormat;
					}
					if (this.VRMLViewPoint != null)
					{
						xlsVRMLContextType.ViewPoint = this.VRMLViewPoint.toXLS();
					}
					// The overlay element is attached only when content data exists. A bare
					// overlay is never sent.
					geoOverlayType = new com.teltatro.miaware.clientsdk.stub.GeometryOverlayType();
					if (this.VRMLGeometryOverlay != null)
					{
						geoOverlayType.ContentData = this.VRMLGeometryOverlay.toXLS();
						xlsVRMLContextType.GeometryOverlay = geoOverlayType;
					}
					if (this.VRMLElevation != null)
					{
						xlsVRMLContextType.ElevationGrid = this.VRMLElevation.toXLS();
					}
					((com.teltatro.miaware.clientsdk.stub.OutputTypeEx) xlsType).VRMLContext = xlsVRMLContextType;
				}

				if (m_WBMPContext != null)
				{
					((com.teltatro.miaware.clientsdk.stub.OutputTypeEx)xlsType).WBMPContext = m_WBMPContext.toXLS();
				}

				if (m_zoomLevelUnit != null)
				{
					((com.teltatro.miaware.clientsdk.stub.OutputTypeEx)xlsType).zoomLevelUnit = m_zoomLevelUnit.toXLS();
				}

			}
			else
			{
				xlsType = new com.teltatro.miaware.clientsdk.stub.OutputType();
			}

			// These fields are written in both branches. A bounding box wins over a center
			// context.
			if (BBoxContext != null)
			{
				xlsType.BBoxContext = BBoxContext.toXLS();
			}
			else if (CenterContext != null)
			{
				xlsType.CenterContext = CenterContext.toXLS();
			}
			// Width and height are always sent as decimal strings, even when zero: 640 becomes
			// "640".
			xlsType.height = Height.ToString();
			xlsType.width = Width.ToString();
			if (Format != null) xlsType.format = Format;
			if (Bgcolor != null) xlsType.BGcolor = Bgcolor; 
			// Transparency is always sent and marked as specified, so false is stated explicitly
			// and not left to the service default.
			xlsType.transparent = this.transparent;
			xlsType.transparentSpecified = true;
			// Sent only after the ContentType setter has run at least once.
			if (this.isContentTypeSpecified)
			{
				xlsType.content = this.ContentType;
			}

			return xlsType;
		}
	}
}
