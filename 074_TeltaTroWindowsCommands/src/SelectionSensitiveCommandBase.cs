/*
 * Keeps a command enabled only while the active layout's selection meets configurable minimum
 * counts of points, lines, areas and text. The constructor subscribes to selection changes and
 * active-view changes and starts the command disabled. Each event goes through OnChanged, which
 * passes the result of CanEnable to SetEnabled. CanEnable sorts the selected layout features into
 * four categories and compares each count, and their total, with the minimums. The static geometry
 * tests and the layout lookup helpers are shared with derived commands.
 */
using System;

using TeltaTro.Engine;
using TeltaTro.Data;
using TeltaTro.Mapping;
using TeltaTro.Geometry;
using TeltaTro.Windows;
using TeltaTro.Windows.Dialogs;
using TeltaTro.Styles;
using TeltaTro.Tables;
using TeltaTro.Windows.ToolManager;
using TeltaTro.Windows.Application;
using TeltaTro.Services;
using TeltaTro.Layout;
using TeltaTro.Layout.Windows;

namespace TeltaTro.Windows.Commands
{
	public abstract class SelectionSensitiveCommandBase : CommandBase
	{
		bool _bRequireEditableSelection = true;
		/// <summary>
		/// The default of 1 means a new command needs at least one selected feature in one of the
		/// four categories, so CanEnable reads the layout unless this is set to zero.
		/// </summary>
		int _minFeatureCount = 1;
		int _minPointCount = 0;
		int _minLineCount = 0;
		int _minAreaCount = 0;
		int _minTextCount = 0;

		public SelectionSensitiveCommandBase()
		{
			// Handlers are registered before the first event, and the command stays disabled until
			// an event arrives and CanEnable is evaluated.
			Attach();
			SetEnabled(false);
		}

		public void Attach()
		{
			CurrentSelection.SelectionChangedEvent +=new SelectionChangedEventHandler(OnSelectionChanged);
			WindowManager.ActiveDocumentViewChanged += new EventHandler(OnViewChanged);
		}

		/// <summary>
		/// Each handler is a newly built delegate, but delegates with the same target and method
		/// compare equal, so these removals undo the registrations made in Attach.
		/// </summary>
		public void Detach()
		{
			CurrentSelection.SelectionChangedEvent -=new SelectionChangedEventHandler(OnSelectionChanged);
			WindowManager.ActiveDocumentViewChanged -= new EventHandler(OnViewChanged);
		}

		public void OnSelectionChanged(Object sender, SelectionChangedEventArgs eventArgs)
		{
			OnChanged();
		}

		private void OnViewChanged(object sender, EventArgs eventArgs)
		{
			OnChanged();
		}

		/// <summary>
		/// Both event handlers end here, so an override changes the reaction to selection changes
		/// and view changes alike.
		/// </summary>
		public virtual void OnChanged()
		{
			SetEnabled(CanEnable());
		}

		public virtual bool CanEnable()
		{
			bool bEnable = false;

			// When every minimum is zero or negative, no layout is read and the command is enabled
			// even with no layout view open.
			if(MinimumFeatureCount > 0 || MinimumPointCount > 0 || MinimumLineCount > 0 || MinimumAreaCount > 0 || MinimumTextCount > 0)
			{
				Layout.Layout layout = GetActiveLayout();

				// If no layout view is active, bEnable stays false while any minimum is positive.
				if (layout != null)
				{
					int pointCount = 0;
					int lineCount = 0;
					int areaCount = 0;
					int textCount = 0;

					foreach(LayoutFeature feature in layout.Features)
					{
						if(feature.Selected)
						{
							// A frame is classified by its port rather than its geometry: a
							// ReplaceableText port counts as text, and any other port counts as an
							// area.
							if(feature.IsFrame)
							{
								if(feature.Port is ReplaceableText)
								{
									textCount++;
								}
								else
								{
									areaCount++;
								}
							}
							else
							{
								// A feature whose geometry matches none of the four tests is not
								// counted at all, so it does not add to the total checked against
								// MinimumFeatureCount.
								Feature f = feature.Feature;

								if(IsPoint(f))
								{
									pointCount++;
								}
								else if(IsLine(f))
								{
									lineCount++;
								}
								else if(IsArea(f))
								{
									areaCount++;
								}
								else if(IsText(f))
								{
									textCount++;
								}
							}
						}
					}

					// Example: with MinimumLineCount 1 and MinimumFeatureCount 2, one line plus
					// one point passes (1>=1 and 2>=2), but a single line fails because its total
					// is 1.
					if(pointCount >= MinimumPointCount &&
						lineCount >= MinimumLineCount &&
						areaCount >= MinimumAreaCount &&
						textCount >= MinimumTextCount &&
						(pointCount + lineCount + areaCount + textCount) >= MinimumFeatureCount)
					{
						bEnable = true;
					}
				}
			}
			else
			{
				bEnable = true;
			}

			return bEnable;
		}

		public bool RequireEditableSelection
		{
			get{return _bRequireEditableSelection;}
			set{_bRequireEditableSelection = value;}
		}

		public int MinimumFeatureCount
		{
			get{return _minFeatureCount;}
			set{_minFeatureCount = value;}
		}

		public int MinimumPointCount
		{
			get{return _minPointCount;}
			set{_minPointCount = value;}
		}

		public int MinimumLineCount
		{
			get{return _minLineCount;}
			set{_minLineCount = value;}
		}

		public int MinimumAreaCount
		{
			get{return _minAreaCount;}
			set{_minAreaCount = value;}
		}

		public int MinimumTextCount
		{
			get{return _minTextCount;}
			set{_minTextCount = value;}
		}

		/// <summary>
		/// Returns null unless the active view implements ILayoutDocumentView and has a
		/// LayoutControl; callers treat null as "no layout to inspect".
		/// </summary>
		protected Layout.Layout GetActiveLayout() 
		{
			Layout.Layout layout = null;
			if (WindowManager.ActiveDocumentView is ILayoutDocumentView) 
			{
				ILayoutDocumentView view = (ILayoutDocumentView)WindowManager.ActiveDocumentView;
				if (view.LayoutControl != null) 
				{
					layout = view.LayoutControl.LayoutDoc;
				} 
				else 
				{
					layout = null;
				}
			} 
			else 
			{
				layout = null;
			}
			return layout;
		}

		protected bool FeatureIsLayoutPort(Feature feature) 
		{
			Layout.Layout layout = GetActiveLayout();
			// Checks whether the feature's key is among the active layout's ports, and returns
			// false when there is no active layout.
			return layout != null ? layout.Ports.Exists(feature.Key.Value) : false;

		}

		/// <summary>
		/// Scans the layout's features in order and returns the first one whose key value equals
		/// the feature's; returns null when there is no match or no layout.
		/// </summary>
		protected LayoutFeature GetLayoutFeature(Feature feature) 
		{
			LayoutFeature layoutFeature = null;
			Layout.Layout layout = GetActiveLayout();
			if(layout != null)
				foreach(LayoutFeature f in layout.Features) 
				{
					if (f.Feature.Key.Value.Equals(feature.Key.Value)) 
					{
						layoutFeature = f;
						break;
					}
				}
			return layoutFeature;
		}

		/// <summary>
		/// The four geometry tests check disjoint sets of types, so a feature passes at most one of
		/// them.
		/// </summary>
		public static bool IsPoint(Feature f)
		{
			GeometryType type =f.Geometry.Type;

			return type == GeometryType.CartesianPoint || type == GeometryType.SphericalPoint;
		}

		public static bool IsLine(Feature f)
		{
			GeometryType type =f.Geometry.Type;

			return type == GeometryType.CartesianLineLS || type == GeometryType.CartesianMultiLineLS 
				|| type == GeometryType.SphericalArc || type == GeometryType.CartesianSpline;
		}

		public static bool IsArea(Feature f)
		{
			GeometryType type =f.Geometry.Type;

			return type == GeometryType.CartesianRectangle || type == GeometryType.SphericalRectangle
				|| type == GeometryType.CartesianRegion || type == GeometryType.CartesianRoundedRectangle 
				|| type == GeometryType.SphericalRegion;
		}

		public static bool IsText(Feature f)
		{
			GeometryType type = f.Geometry.Type;
			
			return type == GeometryType.CartesianText;
		}
	}

}
