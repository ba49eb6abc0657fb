using System;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk;
namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary>
	/// Summary description for LegendContent.
	/// </summary>
	[Serializable]
	public class LegendContent:ScaleBarContent
	{		
		private string m_title;
		/// <summary>
		/// return the Title of the LegendContent object
		/// </summary>
		virtual public string Title
		{
			get
			{
				return m_title;
			}
			set
			{
				this.m_title=value;
			}
		}
		/// <summary>
		///  constructor of LegendContent object using URL as a member.
		/// </summary>
		/// <param name="width"> the width dimension of the scalebar</param>
		/// <param name="height"> the height dimension of the scalebar</param>
		/// <param name="format"> the format type of the scalebar</param>
		/// <param name="url"> the URL where the scalebar is saved</param>
		/// <param name="title"> the title of the LegendContent object</param>

		public LegendContent(int width, int height,string format,string url, string title): base (width,height,format,url)
		{
			this.Title = title;
		}
		/// <summary>
		///  constructor of LegendContent object using data as a member.
		/// </summary>
		/// <param name="width"> the width dimension of the scalebar</param>
		/// <param name="height"> the height dimension of the scalebar</param>
		/// <param name="format"> the format type of the scalebar</param>
		/// <param name="data"> the scalebar data in byte[] is represented in base64 encodings</param>
		/// <param name="title"> the title of the LegendContent object</param>
		public LegendContent(int width, int height, string format, byte[] data, string title) : base(width, height, format, data)
		{
			this.Title = title;
		}
		/// <summary>
		/// A null legendType leaves Title and the inherited fields at their defaults.
		/// </summary>
		public LegendContent(LegendContentType legendType)
		{
			if(legendType != null)
			{
				fromXLS(legendType);
			}
		}

		/// <summary>
		/// The base part runs first, so the shared fields are filled before the title. A null title
		/// keeps the current one.
		/// </summary>
		protected internal virtual void fromXLS(LegendContentType legendType)
		{
			base.fromXLS(legendType);
			if(legendType.title != null)
			{
				Title = legendType.title;
			}
		}

		
		/// <summary>
		/// Returns a LegendContentType so the title can be carried, even to callers holding only a
		/// ContentType.
		/// </summary>
		public override ContentType toXLS()
		{
			LegendContentType legendType = new LegendContentType();
			initContentType( legendType );
			return legendType;
		}

		
		/// <summary>
		/// This overloads rather than overrides the base method, so it runs only when the argument
		/// is statically a LegendContentType, as in toXLS above. Title is written even when null.
		/// </summary>
		protected internal virtual void initContentType(LegendContentType legendType)
		{
			base.initContentType(legendType);
			legendType.title = Title;
		}
	}
}
