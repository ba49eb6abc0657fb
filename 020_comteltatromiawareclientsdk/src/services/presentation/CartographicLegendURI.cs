namespace com.teltatro.miaware.clientsdk.services.presentation{
	/// <summary>
	/// The URL pointing to the legend to be used as the CartographicLegend.
	/// </summary>
	/// <seealso cref="CartographicLegend"/>
	public class CartographicLegendURI
	{
		/// <summary>
		/// Constructs a new instance of <t>CartographicLegendURI</t>.
		/// </summary>
		public CartographicLegendURI()
		{}
		/// <summary>
		/// Constructs a new instance of <t>CartographicLegendURI</t>.
		/// </summary>
		/// <param name="url">The url of the legend</param>
		/// <param name="title">The title of the legend</param>
		/// <param name="width">The width of the legend</param>
		/// <param name="height">The height of the legend</param>
		/// <param name="format">The format(MIME type) of the legend.</param>
		public CartographicLegendURI(string url, string title, int width, int height, string format)
		{
			this.Title = title;
			this.Width = width;
			this.Height = height;
			this.Format = format;
			this.URL = url;
		}
		/// <summary>
		/// Get or set the format(MIME type) of the <t>CartographicLegendURI</t>.
		/// </summary>
		public virtual string Format 
		{
			get {return m_format;}
			set{ m_format = value;}
		}


		/// <summary>
		/// Get or set the url of the <t>CartographicLegendURI</t>.
		/// </summary>
		public virtual string URL 
		{
			get {return m_uri;}
			set{ m_uri = value;}
		}
		/// <summary>
		/// Get or set the width of the <t>CartographicLegendURI</t>.
		/// </summary>
		public virtual int Width 
		{
			get{ return m_width;}

			set { m_width = value; }
		}
		/// <summary>
		/// Get or set the height of the <t>CartographicLegendURI</t>.
		/// </summary>
		public virtual int Height 
		{
			get{ return m_height;	}
			set { m_height = value; }
		}
		/// <summary>
		/// Get or set the title of the <t>CartographicLegendURI</t>.
		/// </summary>
		public virtual string Title 
		{
			get{ return m_title; }
			set{ m_title = value; }
		}

		/// <summary>
		/// Convert to miAware's stub.
		/// </summary>
		/// <returns>miAware's LegendURIType stub.</returns>
		public virtual com.teltatro.miaware.clientsdk.stub.LegendURIType toXLS() 
		{
			// A new stub is built on each call. String properties that are still null are left off
			// it.
			com.teltatro.miaware.clientsdk.stub.LegendURIType legendURI = new com.teltatro.miaware.clientsdk.stub.LegendURIType();
			if (this.Format != null) legendURI.format = this.Format;
			if (this.Width != null) legendURI.width = this.Width.ToString();
			if (this.Height != null) legendURI.height =this.Height.ToString();
			if(this.Title != null) legendURI.title = this.Title;
			// The URL is carried in the stub's Value member rather than in a named field.
			if(this.URL != null) legendURI.Value = this.URL;
			return legendURI;
		}

		private string m_format = null;
		/// <summary>
		/// Width and height are 0 when the parameterless constructor is used.
		/// </summary>
		private int m_width;
		private int m_height;
		private string m_title = null;
		private string m_uri = null;
	}
}
