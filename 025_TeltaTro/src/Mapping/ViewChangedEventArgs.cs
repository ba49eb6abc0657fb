using System;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// Arguments of a FeatureViewer's ViewChanged event: what changed besides the center and zoom.
	/// </summary>
	public class ViewChangedEventArgs : EventArgs
	{
		public ViewChangedEventArgs()
		{
		}

		/// <summary>The size of the view changed.</summary>
		public bool SizeChange { get; set; }

		/// <summary>The rotation of the view changed.</summary>
		public bool RotationChange { get; set; }

		/// <summary>The location of the viewer in its window changed.</summary>
		public bool LocationChange { get; set; }
	}
}
