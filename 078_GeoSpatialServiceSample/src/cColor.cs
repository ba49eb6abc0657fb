/*
 * Declares a four-byte sequential struct whose pointer-based copy and destruction both forward to
 * Module1 routines.
 */
using System.Runtime.InteropServices;

namespace GeoSpatialServiceSample
{
  [StructLayout(LayoutKind.Sequential, Size=4)]
  internal unsafe struct cColor
  {
    public static void CopyConstruct(cColor* a, cColor* b)
    {
      Module1.blf(a, b);
    }
    public static void Destruct(cColor* a)
    {
      Module1.blg(a);
    }
  }
}
