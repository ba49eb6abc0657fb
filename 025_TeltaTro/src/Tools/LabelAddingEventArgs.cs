using System.Windows.Forms;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Mapping;

namespace TeltaTro.Tools
{
	/// <summary>
	/// LabelAddingEventArgs provides information about the end of a label add.
	/// </summary>
	public class LabelAddingEventArgs : ToolEndingEventArgs
	{
		/// <summary>
		/// Both fields are writable through public setters, so a handler of the ending event can
		/// swap the feature or label properties before the add completes.
		/// </summary>
		private Feature _feature;
		private LabelProperties _properties;
		//Constructors
		internal LabelAddingEventArgs (string toolName, MouseButtons buttonTool, DPoint currentMapCoordinate,
                                       System.Drawing.PointF currentClientCoordinate, bool shiftKey, bool ctrlKey, 
                                       Feature feature, LabelProperties properties)
			: base(toolName,buttonTool,currentMapCoordinate,currentClientCoordinate,shiftKey,ctrlKey)
		{
			_feature=feature;
			_properties=properties;
		}

		/// <summary>
		/// Gets and sets the label feature for the tool.
		/// </summary>
		public Feature Feature 
		{
			get
			{
				return _feature;
			}
			set
			{
				_feature = value;
			}
		}

		/// <summary>
		/// Gets and sets the label properties for the label.
		/// </summary>
		public LabelProperties Properties 
		{
			get
			{
				return _properties;
			}
			set
			{
				_properties = value;
			}
		}
		
		/// <summary>
		/// Provides the current application status with respect to the use of a
		/// tool. Data returned varies depending on the user's application.
		/// </summary>
		public override string ToString()
		{
				// Throws NullReferenceException when the feature is null, including after a
				// handler sets Feature to null.
				return _feature.ToString() + " " + base.ToString();
		}

	}

	/// <summary>
	/// This class reports label added events.
	/// </summary>
	public class LabelAddedEventArgs : ToolUsedEventArgs
	{
		/// <summary>
		/// Unlike LabelAddingEventArgs these are read-only; the label has already been added.
		/// </summary>
		private Feature _feature;
		private LabelProperties _properties;
		//Constructors
		internal LabelAddedEventArgs (string toolName, MouseButtons buttonTool, DPoint currentMapCoordinate,
			System.Drawing.PointF currentClientCoordinate, bool shiftKey, bool ctrlKey, Feature feature, LabelProperties properties)
			: base(toolName, buttonTool, ToolStatus.End, currentMapCoordinate,currentClientCoordinate,shiftKey,ctrlKey)
		{
			_feature=feature;
			_properties=properties;
		}

		/// <summary>
		/// Gets the label feature.
		/// </summary>
		public Feature Feature 
		{
			get
			{
				return _feature;
			}
		}

		/// <summary>
		/// Gets the label properties.
		/// </summary>
		public LabelProperties Properties 
		{
			get
			{
				return _properties;
			}
		}
		
		/// <summary>
		/// Provides the current application status with respect to the use of a
		/// tool. Data returned varies depending on the user's application.
		/// </summary>
		public override string ToString()
		{
				// Throws NullReferenceException when the constructor was given a null feature.
				return _feature.ToString() + " " + base.ToString();
		}

	}
}
