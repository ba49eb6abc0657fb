namespace TeltaTro.RasterWrapper
{
   using System;

   /// <summary>
   /// enum to represent type of raster image. 
   /// <para>Required Namespace: TeltaTro.RasterWrapper</para>
   /// </summary>
   public enum ImageType
   {
      /// <summary>Invalid.</summary>
      IMAGE_TYPE_INVALID,
      /// <summary>Type of image is Palette/Indexed color.  PNG and XBIT are the supported file types.</summary>
      IMAGE_TYPE_PALETTE,
      /// <summary>Type of image is Grayscale. GRC(18bit), J2k(24bit), JPG(24bit), Serial(24bit).</summary>
      IMAGE_TYPE_GRAYSCALE,
      /// <summary>Type of image is RGB.  BMP(24 and 32bit), GIF(24bit), JPG(24bit) </summary>
      IMAGE_TYPE_RGB,
      /// <summary>Type of image is Bilevel.  TIFF bilevel(1 bit)</summary>
      IMAGE_TYPE_BILEVEL
   }
}
