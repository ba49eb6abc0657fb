/*
 * Holds an attribution: a title string plus an online resource and a logo URL object, the latter
 * two created eagerly so their getters return non-null until a setter replaces them.
 */
namespace TeltaTro.Wms
{
	public class Attribution
	{
		//online resource
		private TeltaTro.Wms.OnlineResource _url = new TeltaTro.Wms.OnlineResource();

		//title 
		private string _title;

		//logo url
		private TeltaTro.Wms.LogoUrl _logoUrl = new TeltaTro.Wms.LogoUrl();

		public string Title
		{
			get
			{
				return _title;
			}
			set
			{
				_title = value;

			}
		}
		public TeltaTro.Wms.OnlineResource URL
		{
			get
			{
				return _url;
			}
			set
			{
				_url = value;

			}

		}
			public TeltaTro.Wms.LogoUrl UrlLogo
		{
			get
			{
				return _logoUrl;
			}
			set
			{
				_logoUrl = value;

			}

		}
	}
}
