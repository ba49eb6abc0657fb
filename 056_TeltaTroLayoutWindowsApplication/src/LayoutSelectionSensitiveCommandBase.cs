/*
 * Base for commands whose enabled state depends on how many features are selected in the active
 * layout. The constructor stores the minimum count, subscribes to selection changes and
 * active-view changes, and starts disabled. Each of these events recomputes the enabled state in
 * OnChanged.
 */
using System;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Mapping;
using TeltaTro.Layout;
using TeltaTro.Windows;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Application;

namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Summary description for LayoutSelectionSensitiveCommandBase.
	/// </summary>
	public abstract class LayoutSelectionSensitiveCommandBase : CommandBase
	{
        private int _minSelectionCount = 0;

        public LayoutSelectionSensitiveCommandBase( int minSelectionCount ) : base()
		{
			_minSelectionCount = minSelectionCount;
			Attach();
			// since we will likely get here through a base constructor
			// we need to set ourselves to disabled here and wait for the
			// map to be activated.
			SetEnabled( false );
		}

        public void Attach()
        {
            CurrentSelection.SelectionChangedEvent += new SelectionChangedEventHandler( OnSelectionChanged );
			WindowManager.ActiveDocumentViewChanged += new EventHandler(OnViewChanged);
		}

        public void Detach()
        {
            // Removing with a new delegate works because delegates with the same target and method
            // compare as equal.
            CurrentSelection.SelectionChangedEvent -= new SelectionChangedEventHandler( OnSelectionChanged );
			WindowManager.ActiveDocumentViewChanged -= new EventHandler(OnViewChanged);
		}

		/// <summary>
		/// Without an argument, the command needs at least one selected feature.
		/// </summary>
		public LayoutSelectionSensitiveCommandBase() : this (1)
		{
		}

		public virtual void OnChanged()
		{
			int selectionCount = 0;
			
			ILayoutDocumentView docView = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			if (docView!=null && docView.LayoutControl!=null)
			{
				IResultSetFeatureCollection rsFeatureCollection = docView.LayoutControl.LayoutDoc.SelectedFeatures;
				// A missing selection collection counts as zero selected features.
				if (rsFeatureCollection != null)
				{
					selectionCount = rsFeatureCollection.Count;
				}

				// For example, with a minimum of 2, one selected feature disables the command and
				// two selected features enable it.
				SetEnabled(selectionCount>=_minSelectionCount);
			}
			else
			{
				SetEnabled(false);
			}
		}

		public void OnSelectionChanged( Object sender, SelectionChangedEventArgs eventArgs )
		{
			OnChanged();
		}

		private void OnViewChanged(object sender, EventArgs eventArgs)
		{
			OnChanged();
		}
    }
}
