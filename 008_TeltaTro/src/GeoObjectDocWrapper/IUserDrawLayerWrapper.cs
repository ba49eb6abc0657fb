using System.Drawing;
using System.Runtime.InteropServices;

using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.GeoObjectDocWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectDocWrapper/IUserDrawLayerWrapper.cs
	/// <summary>
	/// Summary description for IUserDrawLayerWrapper.
	/// </summary>
	internal 		interface 	IUserDrawLayerWrapper
	{
		#region Functions

		/// <summary>
		/// BeginDraw and EndDraw bracket the Draw calls.
		/// </summary>
		void				BeginDraw();
		void				EndDraw();
		/// <summary>
		/// The bounds are integer device coordinates. The printing flag is marshalled as one byte.
		/// </summary>
		void				Draw(Graphics pGraphics, int x1, int y1, int x2, int y2, /* AUTO */ [System.Runtime.InteropServices.MarshalAsAttribute
			(System.Runtime.InteropServices.UnmanagedType.U1)]bool bPrinting);

		#endregion Functions
	}
#endif
}
