/*
 * Deactivates the embedded layout frame of the active view. It listens for active document view
 * changes and enables itself only while the active view implements IEmbeddedDocumentView. Execute
 * first calls the CheckCommandBase Execute, then calls Deactivate only if that view is also a
 * LayoutDocumentPort.
 */
using System;
using TeltaTro.Layout;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.Framework;
namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Command to deactivate the embedded frame of a Layout.
	/// </summary>
	public class LayoutDeactivateEmbeddedFrameCommand : TeltaTro.Windows.CheckCommandBase
	{
		public static readonly LayoutDeactivateEmbeddedFrameCommand Instance = new LayoutDeactivateEmbeddedFrameCommand();

		private LayoutDeactivateEmbeddedFrameCommand() : base()
		{
			SetEnabled(false);
			Attach();
		}
		
		public void Attach()
		{
			WindowManager.ActiveDocumentViewChanged += new EventHandler(OnChanged);
		}

		/// <summary>
		/// A new delegate over the same instance method compares equal to the one added in Attach,
		/// so this removes that subscription.
		/// </summary>
		public void Detach()
		{
			WindowManager.ActiveDocumentViewChanged -= new EventHandler(OnChanged);
		}

		/// <summary>
		/// Abstract Implementation.
		/// </summary>
		public override void Execute()
		{
			IEmbeddedDocumentView embeddedView = WindowManager.ActiveDocumentView as IEmbeddedDocumentView;
			if(embeddedView!=null)
			{
				base.Execute();
				// An embedded view that is not a LayoutDocumentPort still gets the base Execute
				// but is not deactivated.
				LayoutDocumentPort layoutView = embeddedView as LayoutDocumentPort;
				if(layoutView!=null)
				{
					layoutView.Deactivate();
				}
			}
			
		}
        
		/// <summary>
		/// Changed event handler for the document view changed event.
		/// </summary>
		public void OnChanged(object sender, EventArgs eventArgs)
		{
			IEmbeddedDocumentView embeddedView = WindowManager.ActiveDocumentView as IEmbeddedDocumentView;
			if (embeddedView != null)
			{
				SetEnabled(true);
			}
			else
			{
				SetEnabled(false);
			}
		}

	}
}
