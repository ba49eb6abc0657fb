namespace com.teltatro.miaware.clientsdk.services.presentation{
	/// <summary>
	///Describes a styled legend.  This is a base class 
	///from which other Content specific Legend classes are extended. See
	///<see cref="CartographicLegendContent">CartographicLegendContent</see>, 
	///<see cref="ThematicLegendContent">ThematicLegendContent</see>,
	///<see cref="ScaleLegendContent">ScaleLegendContent</see>, 
	/// for Content type from which to create this file.
	/// </summary>
	public class Legend 
	{
		#region Public Methods

		/// <summary>
		///Default Constructor
		/// </summary>
		public Legend() {}
		/// <summary>
		/// Creates a Legend using an XLS object
		/// </summary>
		/// <param name="xlsLegend">The miAware stub LegendType used to initialize the legend.</param>
		public Legend(com.teltatro.miaware.clientsdk.stub.LegendType xlsLegend) {
			// A null stub leaves every property at its default: Data content, NoValue geometry
			// and label order, and not transparent.
			if (xlsLegend != null) {
				this.Title = xlsLegend.Title;
				if (xlsLegend.TitleStyle != null)
				{
					this.TitleStyle = new Font(xlsLegend.TitleStyle);
				}
				if (xlsLegend.KeyStyle != null)
				{
					this.KeyStyle = new Font(xlsLegend.KeyStyle);
				}
				if (xlsLegend.width != null) m_width = int.Parse(xlsLegend.width);
				if (xlsLegend.height != null) m_height = int.Parse(xlsLegend.height);
				this.ContentType = xlsLegend.content;
				this.Format = xlsLegend.format;
				this.BGcolor = xlsLegend.BGcolor;
				m_transparent = xlsLegend.transparent;
				// Geometry type and label order are taken only when the stub marks them as
				// specified. Otherwise the NoValue values stay, and InitializeLegendType will not
				// send them back.
				if(xlsLegend.geometryTypeSpecified)
				{
					this.LegendGeometryType = xlsLegend.geometryType;
				}
				if(xlsLegend.labelOrderSpecified)
				{
					this.LegendLabelOrderType =xlsLegend.labelOrder;
				}
			}
		}
		/// <summary>
		/// Creates a new instance of Legend.
		/// </summary>
		/// <param name="format">The format property of the legend.</param>
		/// <param name="title">The title property of the legend.</param>
		/// <param name="content">The content type of the legend.</param>
		public Legend(string format, string title, com.teltatro.miaware.clientsdk.stub.presentationContentType content)
		{
			// Width and height stay unset here, so InitializeLegendType sends neither.
			m_format = format;
			m_title = title;
			m_content = content;
		}

		/// <summary>
		/// Creates a new instance of Media Legend.
		/// </summary>
		/// <param name="width">The width of the legend image.</param>
		/// <param name="height">The height of the legend image</param>
		/// <param name="format">The format (MIME type) of the legend image.</param> 
		/// <param name="title">The title of the legend.</param>
		public Legend(int width, int height, string format, string title)
		{
			legendType = new com.teltatro.miaware.clientsdk.stub.LegendType();
			Width = width;
			Height = height;
			Format = format;
			Title = title;
		}
		/// <summary>
		///Creates a new instance of Legend.
		/// </summary>
		/// <param name="width">The width of the legend image.</param>
		/// <param name="height">The height of the legend image</param>
		/// <param name="format">The format (MIME type) of the legend image.</param> 
		/// <param name="title">The title of the legend.</param>
		/// <param name="content">The content type of the legend.</param>
		public Legend(int width, int height, string format, string title, com.teltatro.miaware.clientsdk.stub.presentationContentType content)
		{
			legendType = new com.teltatro.miaware.clientsdk.stub.LegendType();
			Width = width;
			Height = height;
			Format = format;
			Title = title;
			ContentType = content;
		}


		/// <summary>
		/// Instantiates a new Legend type using the accessor methods.  Call this
		/// method to refresh the Legend miAware type with new information.
		/// </summary>
		/// <param name="legendType">Legend miAware stub object</param>
		public void InitializeLegendType(com.teltatro.miaware.clientsdk.stub.LegendType legendType)
		{
			// Writes into the caller's stub so that subclasses can pass a derived stub type and
			// reuse this code. Width and height are sent only once set, as text; for example, 200
			// becomes "200".
			if (m_width != null) legendType.width = this.Width.ToString();
			if (m_height != null) legendType.height = this.Height.ToString();
			if (this.Format != null) legendType.format = this.Format.ToString();
			if (this.Title != null) legendType.Title = this.Title.ToString(); 
			if (this.BGcolor != null) legendType.BGcolor = this.BGcolor;
			// NoValue means not chosen. The geometry type and its Specified flag are written only
			// for another value.
			if(this.LegendGeometryType != com.teltatro.miaware.clientsdk.stub.LegendGeometryType.NoValue)
			{
				legendType.geometryTypeSpecified = true;
				legendType.geometryType = this.LegendGeometryType;
			}
			
			// content is always sent, and it is Data unless set.
			legendType.content=this.ContentType;

			// Label order follows the same rule as geometry type: it is written only when not
			// NoValue.
			if(this.LegendLabelOrderType != com.teltatro.miaware.clientsdk.stub.LegendLabelOrderType.NoValue)
			{
				legendType.labelOrderSpecified = true;
				legendType.labelOrder = this.LegendLabelOrderType;
			}
			if(this.Title != null)
			{
				legendType.Title = this.Title;
			}
			if(this.KeyStyle != null)
			{
				legendType.KeyStyle = this.KeyStyle.toXLS();
			}
			if(this.TitleStyle !=  null)
			{
				legendType.TitleStyle = this.TitleStyle.toXLS();
			}
			// transparent has no unset state and is always sent, false by default.
			legendType.transparent = m_transparent;
		}
		/// <summary>
		/// Returns the miAware stub object of the Legend type.
		/// </summary>
		/// <returns>XLS Legend object</returns>
		public virtual com.teltatro.miaware.clientsdk.stub.LegendType toXLS()
		{
			// Each call builds a new base LegendType; subclasses override this to build their own
			// stub type.
			com.teltatro.miaware.clientsdk.stub.LegendType xlsLegendType = 
				new com.teltatro.miaware.clientsdk.stub.LegendType();

			this.InitializeLegendType(xlsLegendType);
			return xlsLegendType;
		}
		#endregion

		#region Public Accessors

		#region Generic Legend Accessors
		/// <summary>
		/// The desired width of the legend.
		/// </summary>
		public virtual int Width 
		{
			get 
			{  
				// An unset width reads as 0, so through this getter it cannot be told apart from
				// an explicit 0.
				if(m_width != null)
					return (int)m_width; 
				else
					return 0;
			}
			// Storing the boxed value makes m_width non-null, which is what lets
			// InitializeLegendType send it.
			set{ m_width = value; }
		}
		/// <summary>
		/// Alert the client to render the legend itself with a transparent 
		/// layer rather than sending the legend image back with a transparent color
		/// mask to be interpreted by the client.
		/// </summary>
		public bool transparent 
		{
			get{return m_transparent;}
			set{ m_transparent = value; }
		}

		/// <summary>
		/// The desired height of the legend.
		/// </summary>
		public virtual int Height 
		{
			get 
			{  
				// An unset height reads as 0, the same as the width.
				if(m_height != null)
					return (int)m_height; 
				else
					return 0;
			}
			set{ m_height = value; }
		}
		/// <summary>
		/// The format (or MIME type) of the MediaLegend.
		/// </summary>
		public virtual string Format 
		{
			get{ return m_format; }
			set{ m_format = value; }
		}
		/// <summary>
		/// The title of the legend.
		/// </summary>
		public virtual string Title
		{
			get{ return m_title; }
			set{ m_title = value; }
		}
		/// <summary>
		/// Background color of the legend. This consists of the hex RGB sequence, the XML specification of
		/// 'rgb:', or a standard legend color as specified by the XML specification. If this attribute is not defined,
		/// the legend will use its default color.
		/// </summary>
		public virtual string BGcolor
		{
			get { return m_bgColor; }
			set { m_bgColor = value; }
		}



		/// <summary>
		/// Defines what content this legend should generate (Thematic, Cartographic, or Scale).
		/// </summary>
		public virtual com.teltatro.miaware.clientsdk.stub.presentationContentType ContentType
		{
			get { return m_content; }
			set { m_content = value; }
		}

		/// <summary>
		///Allows you to specify the shape of the legend key generated by the legend. 
		///The values are shape (default), line, fillFloorUniform, fillFloorAll, 
		///fillFloorAmenity, or fillFloorConcep.For localized set of available formats, 
		///see the LegendGeometryType enumeration.
		/// </summary>
		public virtual com.teltatro.miaware.clientsdk.stub.LegendGeometryType LegendGeometryType
		{
			get{return m_legendGeometryType;}
			set{m_legendGeometryType = value;}
		}
		/// <summary>
		/// Specifies the label orientation for the legend key.
		/// Values are: horizontal (default), vertical, or rotated
		/// </summary>
		public virtual com.teltatro.miaware.clientsdk.stub.LegendLabelOrderType LegendLabelOrderType
		{
			get{return m_label;}
			set{ m_label = value;}
		}

		/// <summary>
		/// Allows you to specify the feature style of the title.
		/// </summary>
		public virtual Font TitleStyle 
		{
			get{return m_titleStyle;}
			set{m_titleStyle = value;}
		}
		/// <summary>
		/// Allows you to specify the feature style of the key labels.
		/// </summary>
		public virtual Font KeyStyle 
		{
			get{return m_keyStyle;}
			set{m_keyStyle = value;}
		}


#endregion

		#endregion

		#region Private Accessors

		#region Generic Legend Private Accessors
		/// <summary>
		/// Width and height are held as object so that null can mark them as unset, which a plain
		/// int could not do.
		/// </summary>
		private object m_width;
		private bool m_transparent = false;
		private object m_height;
		private string m_format;
		private string m_title;
		private string m_bgColor;
		/// <summary>
		/// With Data as the default, a legend built without a content type asks for the image
		/// data itself.
		/// </summary>
		private com.teltatro.miaware.clientsdk.stub.presentationContentType 
			m_content = com.teltatro.miaware.clientsdk.stub.presentationContentType.Data;
		private com.teltatro.miaware.clientsdk.stub.LegendGeometryType 
			m_legendGeometryType = com.teltatro.miaware.clientsdk.stub.LegendGeometryType.NoValue;
		private com.teltatro.miaware.clientsdk.stub.LegendLabelOrderType 
			m_label = com.teltatro.miaware.clientsdk.stub.LegendLabelOrderType.NoValue;
		private Font m_titleStyle;
		private Font m_keyStyle;
		#endregion
		
		#endregion

		/// <summary>
		/// Media Legend class - default to Legend miAware stub.
		/// </summary>
		protected internal com.teltatro.miaware.clientsdk.stub.LegendType legendType = null;
	}
}
