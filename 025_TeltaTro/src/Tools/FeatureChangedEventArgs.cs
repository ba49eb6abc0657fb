using System.Windows.Forms;
using TeltaTro.Geometry;
using TeltaTro.Data;

namespace TeltaTro.Tools
{
	/// <summary>
	/// FeatureChangedEventArgs provides information about a Feature program event.
	/// </summary>
	public class FeatureChangedEventArgs : ToolUsedEventArgs
	{
		/// <summary>
		/// The mode is fixed at construction; the event always reports ToolStatus.End, so this
		/// value is the only thing telling handlers what kind of feature change finished.
		/// </summary>
		private FeatureChangeMode _featureChangeMode;

		//Constructors
		internal FeatureChangedEventArgs (string toolName, MouseButtons buttonTool, DPoint currentMapCoordinate,
                                          System.Drawing.PointF currentClientCoordinate, bool shiftKey, bool ctrlKey, FeatureChangeMode featureChangeMode) 
		    : base(toolName, buttonTool, ToolStatus.End, currentMapCoordinate, currentClientCoordinate, shiftKey, ctrlKey)
		{
			_featureChangeMode = featureChangeMode;
		}
		
		/// <summary>
		/// Returns the FeatureChangeMode for the tool
		/// </summary>
		public FeatureChangeMode FeatureChangeMode 
		{
			get
			{
				return _featureChangeMode;
			}
		}

		/// <summary>
		/// Provides the current application status with respect to the use of a
		/// tool. Data returned varies depending on the user's application.
		/// </summary>
		public override string ToString()
		{
			// The mode comes first so log lines group by change kind; the rest is whatever the
			// base class reports.
			return _featureChangeMode.ToString() + " " + base.ToString();
		}
	}
}
