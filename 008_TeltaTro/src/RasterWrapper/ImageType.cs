namespace TeltaTro.RasterWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/RasterWrapper/ImageType.cs
	// Created by COMtoDotNet v3.1

	/// <summary>
	/// Summary description for ImageType.
	/// </summary>
	public enum ImageType
	{
		/// <summary>
		/// Zero marks an invalid image, so a default value is never a usable type.
		/// </summary>
		IMAGE_TYPE_INVALID = 0,
		IMAGE_TYPE_PALETTE = 1,
		IMAGE_TYPE_GRAYSCALE = 2,
		IMAGE_TYPE_RGB = 3,
		IMAGE_TYPE_BILEVEL = 4
	}
#endif
}
