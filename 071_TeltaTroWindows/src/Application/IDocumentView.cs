using System;
using TeltaTro.Tools;
using TeltaTro.Mapping;
using TeltaTro.Styles;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.Controls;

namespace TeltaTro.Windows.Application
{
	/// <summary>
	/// A view of a geographical feature collection.
	/// </summary>
	public interface IFeatureViewerDocumentView : TeltaTro.Windows.Framework.IDocumentView
	{
		/// <summary>
		/// Gets the tools for the view.
		/// </summary>
		TeltaTro.Tools.MapTools Tools 
		{
			get; 
		}

		/// <summary>
		/// Gets an instance of the ViewList class.
		/// </summary>
		TeltaTro.Mapping.FeatureViewerViewList ViewList
		{
			get;
		}
}

	/// <summary>
	/// An MDI document window in which map content is displayed (i.e. a feature
	/// collection displayed via a thematic).
	/// </summary>
	public interface IMapDocumentView : IFeatureViewerDocumentView
	{
		/// <summary>
		/// Gets the map displayed in the document view.
		/// </summary>
		MapControl MapControl
		{	
			get;
		}

		/// <summary>
		/// The properties of the map.
		/// </summary>
		MapProperties MapProperties
		{
			get;
		}

		/// <summary>
		/// Gets a scale bar adornment. If the scale bar has not been added a null
		/// value will be returned  see <see cref="AddScaleBar"/> and <see cref="RemoveScaleBar"/>.
		/// </summary>
		ScaleBarAdornmentControl ScaleBarAdornmentControl 
		{
			get;
		}

		/// <summary>
		/// Adds a scale bar adornment to the document window.
		/// </summary>
		void AddScaleBar ();

		/// <summary>
		/// Removes the scale bar adornment from the document window. Returns
		/// the scale bar that was removed.
		/// </summary>
		ScaleBarAdornmentControl RemoveScaleBar();

		/// <summary>
		/// Event fired when user has added a scale bar to the document view.
		/// </summary>
		event EventHandler ScaleBarAdded;

		/// <summary>
		/// Event fired when user has removed a scale bar to the document view.
		/// </summary>
		event EventHandler ScaleBarRemoved;

	}
}
