using System;
using TeltaTro.Geometry;

namespace TeltaTro.Tools
{
	/// <summary>Delegate signature for event handlers for <see cref="TeltaTro.Tools.MapTool.DistanceToolEvent"/> event.</summary>
	public delegate void DistanceComputedEventHandler(object sender, DistanceToolEventArgs e);
}
