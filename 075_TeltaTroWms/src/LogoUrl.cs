/*
 * Describes a logo: width and height, both defaulting to 0 and unchecked, plus a ResourceInfo
 * created eagerly so ResourceInformation is non-null until a setter replaces it.
 */
namespace TeltaTro.Wms
{
	public class LogoUrl
	{
		//image
		private TeltaTro.Wms.ResourceInfo _resourceInfo = new TeltaTro.Wms.ResourceInfo();

		//width
		private int _width;
		//height
		private int _height;
		public int Width
		{
			get
			{
				return _width;
			}
			set
			{
				_width = value;
			}
		}
		public int Height
		{
			get
			{
				return _height;
			}
			set
			{
				_height = value;
			}
		}
	

		public TeltaTro.Wms.ResourceInfo ResourceInformation
		{
			get
			{
				return _resourceInfo;
			}
			set
			{
				_resourceInfo = value;

			}

		}
	}
}
