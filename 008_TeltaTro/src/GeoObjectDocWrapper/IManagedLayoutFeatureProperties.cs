using System.Drawing;
using System.Runtime.InteropServices;

using TeltaTro.Geometry;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.GeoObjectDocWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectDocWrapper/mGeoObjectPointWrapper.cs
	/// <summary>
	/// Summary description for IManagedLayoutFeatureProperties.
	/// </summary>
	public			interface IManagedLayoutFeatureProperties
	{
		#region Properties
		/* AUTO */ [return: MarshalAs(UnmanagedType.U1)]
		bool HasDropShadow(string strKey);
		/// <summary>
		/// Offsets are integers in client units for the port with this key.
		/// </summary>
		int DropShadowHorizontalOffset( string strKey );
		int DropShadowVerticalOffset( string strKey );
		/// <summary>
		/// The rectangle is passed by reference, so the implementer may adjust it.
		/// </summary>
		void RepositionPort(string strKey, ref LRect plrectClient);
		void RemovePort(string strKey);
		/// <summary>
		/// The printing flag is marshalled as one byte, so the attribute must stay.
		/// </summary>
		void DrawInactiveView(string strKey, Graphics gr, ref LRect lrectClient, /* AUTO */ [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool printing);
		void ScrollRulers(int xDisplacement, int yDisplacement);

		#endregion
	}
#endif
}
