/*
 * Provides one singleton command for each alignment direction, and each command aligns the
 * selected features of the active layout with one another. Every class passes 2 to
 * LayoutSelectionSensitiveCommandBase, so a command is enabled only while the active view is a
 * layout with at least two features selected. Execute looks up the active document view and calls
 * AlignSelectedFeaturesToSelf with a horizontal or vertical alignment value. When the active view
 * is not a layout, Execute does nothing.
 */
using TeltaTro.Windows;
using TeltaTro.Layout;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Application;
using TeltaTro.Mapping;

namespace TeltaTro.Layout.Windows.Application
{
	public sealed class LayoutAlignFeaturesLeftSelfCommand : LayoutSelectionSensitiveCommandBase
	{
		/// <summary>
		/// The private constructor and the static Instance keep one shared command. Passing 2 means
		/// that aligning needs at least two selected features.
		/// </summary>
		private LayoutAlignFeaturesLeftSelfCommand() : base (2)
		{
		}
	
		public override void Execute()
		{
			// The active view is checked again here rather than relying on the enabled state, and
			// nothing happens when that view is not a layout.
			ILayoutDocumentView activeLayout = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			if (activeLayout != null)
			{
				activeLayout.LayoutControl.LayoutDoc.AlignSelectedFeaturesToSelf(HorizontalAlignment.Left);
			}
		}
	
		/// <summary>
		/// The instance is created when the class is first used, and the base constructor then
		/// subscribes it to selection changes and view changes.
		/// </summary>
		public static readonly LayoutAlignFeaturesLeftSelfCommand Instance = new LayoutAlignFeaturesLeftSelfCommand();
	}

	public sealed class LayoutAlignFeaturesTopSelfCommand : LayoutSelectionSensitiveCommandBase
	{
		private LayoutAlignFeaturesTopSelfCommand() : base (2)
		{
		}
			
		public override void Execute()
		{
			ILayoutDocumentView activeLayout = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			if (activeLayout != null)
			{
				activeLayout.LayoutControl.LayoutDoc.AlignSelectedFeaturesToSelf(VerticalAlignment.Top);
			}
		}
		
		public static readonly LayoutAlignFeaturesTopSelfCommand Instance = new LayoutAlignFeaturesTopSelfCommand();
	}

	public class LayoutAlignFeaturesBottomSelfCommand : LayoutSelectionSensitiveCommandBase
	{
		private LayoutAlignFeaturesBottomSelfCommand () : base (2)
		{
		}
			
		public override void Execute()
		{
			ILayoutDocumentView activeLayout = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			if (activeLayout != null)
			{				
				activeLayout.LayoutControl.LayoutDoc.AlignSelectedFeaturesToSelf(VerticalAlignment.Bottom);
			}
		}
		
		public static readonly LayoutAlignFeaturesBottomSelfCommand Instance = new LayoutAlignFeaturesBottomSelfCommand();
	}

	public class LayoutAlignFeaturesCenterVerticalSelfCommand : LayoutSelectionSensitiveCommandBase
	{
		private LayoutAlignFeaturesCenterVerticalSelfCommand () : base (2)
		{
		}
			
		public override void Execute()
		{
			ILayoutDocumentView activeLayout = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			if (activeLayout != null)
			{
				activeLayout.LayoutControl.LayoutDoc.AlignSelectedFeaturesToSelf(VerticalAlignment.Center);
			}
		}
		
		public static readonly LayoutAlignFeaturesCenterVerticalSelfCommand Instance = new LayoutAlignFeaturesCenterVerticalSelfCommand();
	}

	public class LayoutAlignFeaturesDistributeVerticalSelfCommand : LayoutSelectionSensitiveCommandBase
	{
		private LayoutAlignFeaturesDistributeVerticalSelfCommand () : base (2)
		{
		}
			
		public override void Execute()
		{
			ILayoutDocumentView activeLayout = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			if (activeLayout != null)
			{				
				// Distribute is passed in the same way as the other vertical values;
				// AlignSelectedFeaturesToSelf decides how the spacing is computed.
				activeLayout.LayoutControl.LayoutDoc.AlignSelectedFeaturesToSelf(VerticalAlignment.Distribute);
			}
		}
		
		public static readonly LayoutAlignFeaturesDistributeVerticalSelfCommand Instance = new LayoutAlignFeaturesDistributeVerticalSelfCommand();
	}
	
	public class LayoutAlignFeaturesRightSelfCommand : LayoutSelectionSensitiveCommandBase
	{
		private LayoutAlignFeaturesRightSelfCommand () : base (2)
		{
		}
			
		public override void Execute()
		{
			ILayoutDocumentView activeLayout = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			if (activeLayout != null)
			{				
				activeLayout.LayoutControl.LayoutDoc.AlignSelectedFeaturesToSelf(HorizontalAlignment.Right);
			}
		}
		
		public static readonly LayoutAlignFeaturesRightSelfCommand Instance = new LayoutAlignFeaturesRightSelfCommand();
	}

}
