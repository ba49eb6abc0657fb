using System.Runtime.InteropServices;

using TeltaTro.Geometry;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.GeoObjectDocWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectDocWrapper/mGeoObjectPointWrapper.cs
	/// <summary>
	/// Callback interface to be able to hook into a ViewLayer. This is only a subset of the ViewLayerCallback
	/// includes only the methods relevant for TeltaTro .NET IL wrappered MiObj. mVeiwLayer = VeiwLayer
	/// </summary>
	public interface IViewLayerCallback
	{
		/// <summary>
		/// Determines if a layer is visible or not
		/// </summary>
		/// <returns></returns>
		/* AUTO */ [return: MarshalAs(UnmanagedType.U1)]
		bool IsVisible();
		/// <summary>
		/// Enable or Disable the layer
		/// </summary>
		/// <param name="bNewValue"></param>
		/// <returns></returns>
		/* AUTO */ [return: MarshalAs(UnmanagedType.U1)]
		bool Enabled(/* AUTO */ [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bNewValue);
		/// <summary>
		/// Determine if a layer is enabled or not.
		/// </summary>
		/// <returns></returns>
		/* AUTO */ [return: MarshalAs(UnmanagedType.U1)]
		bool Enabled();
		/// <summary>
		/// Enabled/disable the layers zoom in range parameters.
		/// </summary>
		/// <param name="bNewValue"></param>
		/// <returns></returns>
		/* AUTO */ [return: MarshalAs(UnmanagedType.U1)]
		bool ZoomLayered(/* AUTO */ [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bNewValue);
		/// <summary>
		/// For a layer to be zoom layered
		/// </summary>
		/// <returns></returns>
		/* AUTO */ [return: MarshalAs(UnmanagedType.U1)]
		bool ZoomLayered();
		/// <summary>
		/// Set the minimum zoom in range for a layer
		/// </summary>
		/// <param name="dNewValue"></param>
		/// <returns></returns>
		double ZoomMin(double dNewValue);
		/// <summary>
		/// Get the minimum zoom in range for a layer
		/// </summary>
		/// <returns></returns>
		double ZoomMin();
		/// <summary>
		/// Set the min zoom out range for a layer.
		/// </summary>
		/// <param name="dNewValue"></param>
		/// <returns></returns>
		double ZoomMax(double dNewValue);
		/// <summary>
		/// Get the min zoom out range for a layer.
		/// </summary>
		/// <returns></returns>
		double ZoomMax();
		/// <summary>
		/// Set the distance unit of this zoom in zoom out ranges.
		/// </summary>
		/// <param name="unitNewValue"></param>
		/// <returns></returns>
		DistanceUnit ZoomUnits(DistanceUnit unitNewValue);
		/// <summary>
		/// Get the distance unit of this zoom in zoom out ranges.
		/// </summary>
		/// <returns></returns>
		DistanceUnit ZoomUnits();
		/// <summary>
		/// Return back store state.
		/// </summary>
		/// <returns></returns>
		emBackingStoreState BackingStoreState();
	}
#endif
}
