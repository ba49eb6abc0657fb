using System;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary>
	/// Summary description for ScaleBarContent.
	/// </summary>
	[Serializable]
	public class ScaleBarContent
	{
		
        /// <summary>
        /// return the data in the scalebar
        /// </summary>
		virtual public byte[] Data
		{ 
			get
			{
				return m_data;
			}
			set
			{
				this.m_data = value;
			}
			
		}
        /// <summary>
        /// return the URL where the scalebar data is saved
        /// </summary>
		virtual public string URL
		{ 
			get
			{
				return m_url;
			}
			set
			{
				this.m_url = value;
			}
			
		}
        /// <summary>
        /// return the data format
        /// </summary>
		virtual public string Format
		{ 
			get
			{
				return m_format;
			}
			set
			{
				this.m_format = value;
			}
			
		}
        /// <summary>
        /// return the width of the scalebar in pixel
        /// </summary>
		virtual public int Width
		{ 
			get
			{
				return m_width;
			}
			set
			{
				this.m_width = value;
			}
			
		}
        /// <summary>
        /// return the height of the scalebar in pixel
        /// </summary>
		virtual public int Height
		{ 
			get
			{
				return m_height;
			}
			set
			{
				this.m_height = value;
			}
			
		}
		private string m_url = null;
		private byte[] m_data = null;
		private string m_format = null;
		private int m_width;
		private int m_height;

		/// <summary>
		/// Leaves every field at its default, with Width and Height 0.
		/// </summary>
		protected internal ScaleBarContent() : base()
		{
		}
		/// <summary>
		///  constructor of ScaleBarContent object using URL as a member.
		/// </summary>
		/// <param name="width"> the width dimension of the scalebar</param>
		/// <param name="height"> the height dimension of the scalebar</param>
		/// <param name="format"> the format type of the scalebar</param>
		/// <param name="url"> the URL where the scalebar is saved</param>
		public ScaleBarContent( int width, int height, string format, string url )
		{
			this.URL			  = url;
			this.Format 		  = format;
			this.Width  		  = width;
			this.Height 		  = height;
		}
		///<summary>
		/// constructor of ScaleBarContent object using data as a member.
		/// </summary>
		/// <param name="width"> the width dimension of the scalebar</param>
		/// <param name="height"> the height dimension of the scalebar</param>
		/// <param name="format"> the format type of the scalebar</param>
		/// <param name="data"> the scalebar data in byte[] is represented in base64 encodings</param>
		public ScaleBarContent( int width, int height, string format, byte[] data )
		{
			this.Data			  = data;
			this.Format 		  = format;
			this.Width  		  = width;
			this.Height 		  = height;
		}

		/// <summary>
		/// A null contentType gives the same defaults as the parameterless constructor.
		/// </summary>
		public ScaleBarContent( ContentType contentType)
		{
			if ( contentType != null)
			{
				fromXLS( contentType );
			}
		}

		/// <summary>
		/// Reads the content back from a message object. Data arrives Base64-encoded and is decoded
		/// to raw bytes. Width and height arrive as strings, so a non-numeric value makes
		/// Int32.Parse throw FormatException.
		/// </summary>
		protected internal virtual void fromXLS(ContentType contentType)
		{
			if (contentType != null) 
			{
				if (contentType.Data != null) 
				{
					this.Data = System.Convert.FromBase64String(contentType.Data);
				}
				this.URL = contentType.URL;
			}
			if (contentType.format != null) 
			{
				this.Format = contentType.format;
			}
			if (contentType.height != null) 
			{
				this.Height = Int32.Parse(contentType.height);
			}
			if (contentType.width != null) 
			{
				this.Width = Int32.Parse(contentType.width);
			}
		}


		/// <summary>
		/// Builds an XLS ContentType object.
		/// </summary>
		virtual public ContentType toXLS()
		{
			ContentType contentType = new ContentType();	
			initContentType(contentType);
			return contentType;
		}

		/// <summary>
		/// Also used by subclasses through toXLS, so anything set here must hold for every content
		/// type.
		/// </summary>
		protected internal virtual void initContentType(ContentType contentType)
		{
			if(contentType!=null)
			{

				if(Format!=null)
				{
					contentType.format = Format;
				}

				if(Height!=null)
				{
					contentType.height = Height.ToString();
				}

				if(Width!=null)
				{
					contentType.width = Width.ToString();
				}

				// URL takes precedence: when both are set, only the URL is sent and Data is
				// dropped.
				if(URL != null)
				{
					contentType.URL = URL;
				}
				else
				{
					if(Data!=null)
					{
						// Base64 makes the payload a third larger, e.g. 300 bytes become 400
						// characters.
						contentType.Data = System.Convert.ToBase64String(Data);
					}
				}
			}
		}
	}
}
