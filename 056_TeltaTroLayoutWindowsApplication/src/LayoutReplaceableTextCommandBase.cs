using 	System;
using	TeltaTro.Data;
using	TeltaTro.Layout;
using	TeltaTro.Windows.Application;
using	TeltaTro.Windows.Commands;
namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Base Class for Commands which act upon ReplaceableText
	/// </summary>
	public abstract class LayoutReplaceableTextCommandBase : CommandBase
	{		
		private ReplaceableText _replaceableText=null;

		/// <summary>
		/// Subscribes in the constructor; derived constructors call Attach again, so each handler
		/// is registered twice and runs twice per event.
		/// </summary>
		public LayoutReplaceableTextCommandBase()
		{
			Attach();
			SetEnabled(false);
		}

		public void Attach()
		{
			CurrentSelection.SelectionChangedEvent += new TeltaTro.Engine.SelectionChangedEventHandler(OnSelectionChanged);
			WindowManager.ActiveDocumentViewChanged += new EventHandler(OnViewChanged);
		}

		public void Detach()
		{
			CurrentSelection.SelectionChangedEvent -= new TeltaTro.Engine.SelectionChangedEventHandler(OnSelectionChanged);
			WindowManager.ActiveDocumentViewChanged -= new EventHandler(OnViewChanged);
		}
		
		/// <summary>
		/// Returns the ReplaceabitText the command is operating on
		/// </summary>
		protected ReplaceableText ReplaceableText
		{
			get
			{ 
				return _replaceableText;
			}
		}

		/// <summary>
		/// Update the availability.
		/// </summary>
		/// <remarks>
		/// Command will be enabled for 1 and only 1 selected Replaceable Text object
		/// </remarks>
		public void OnChanged(object sender, EventArgs eventArgs)
		{
			ILayoutDocumentView layoutView = WindowManager.ActiveDocumentView as ILayoutDocumentView;

			if (layoutView != null)
			{
				// Cleared first so that a stale text from an earlier selection is never acted on.
				_replaceableText = null;
			
				LayoutControl layoutConrol = layoutView.LayoutControl;
				if (layoutConrol != null)
				{
					TeltaTro.Layout.Layout layout = layoutConrol.LayoutDoc;
					IResultSetFeatureCollection selectedFeatures = layout.SelectedFeatures;
					// Exactly one selected feature is required; zero or several leave the command
					// disabled.
					if (selectedFeatures != null && selectedFeatures.Count == 1)
					{	
						Feature selectedFeature = selectedFeatures[0];
						// Only a selected feature that owns a port can be replaceable text; other
						// features are skipped.
						if (layout.Ports.Exists(selectedFeature.Key.ToString()))
						{
							LayoutFeature layoutFeature = new LayoutFeature(selectedFeature.Key.Value, layout);
							_replaceableText = layoutFeature.Port as ReplaceableText;
						}
					}
				}
				
				// Enabled only when the single selected port is a ReplaceableText.
				SetEnabled(!(_replaceableText==null));
			}
			else
			{
				// _replaceableText keeps its last value here, but the command is disabled so
				// Execute is not reached through it.
				SetEnabled(false);
			}
		}
		
		/// <summary>
		/// Changed event handler for the selection changed event.
		/// </summary>
		public void OnSelectionChanged(object sender, TeltaTro.Engine.SelectionChangedEventArgs eventArgs)
		{
			OnChanged(sender, eventArgs);
		}

		private void OnViewChanged(object sender, EventArgs eventArgs)
		{
			OnChanged(sender, eventArgs);
		}	
	}
}
