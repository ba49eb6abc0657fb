namespace TeltaTro.Mapping
{
	/// <summary>
	/// <para>Enumeration of the available dithering methods applied when exporting image data.</para>
	/// <para>Pattern dithering is commonly referred to as halftone dithering while false color dithering is also commonly known as error diffusion dithering.</para>
	/// </summary>
	public enum DitherMethod
	{
		/// <summary>Uses pattern dithering (also known as halftone), where a repeating pattern of color values is displayed to mimic a larger number of colors. Exported bitmaps are smaller and render faster.</summary>
		HalfTone = 1,
		/// <summary>Uses false color dithering (also known as error diffusion), best used for preserving true colors with photographic quality images. Exported images have higher color quality though the image file size can be larger than the HalfTone method.</summary>
		ErrorDiffusion = 2
	}
}
