/*
 * Check command that switches placeholder editing mode on the active view's LayoutControl. Active
 * view changes copy that mode into the checked state and enable the command only for layout views.
 * Execute runs the base check command and then writes Checked to PlaceholderEditingMode.
 */
using System;
using TeltaTro.Layout;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Command to Toggle Template mode of a Layout.
	/// </summary>
	public sealed class LayoutToggleTemplateModeCommand : TeltaTro.Windows.CheckCommandBase
	{
		public static readonly LayoutToggleTemplateModeCommand Instance = new LayoutToggleTemplateModeCommand();

		private LayoutToggleTemplateModeCommand()
		{
			SetEnabled(false);
			Attach();
		}
		
		public void Attach()
		{
			WindowManager.ActiveDocumentViewChanged += new EventHandler(OnChanged);
		}

		public void Detach()
		{
			WindowManager.ActiveDocumentViewChanged -= new EventHandler(OnChanged);
		}

		/// <summary>
		/// Abstract Implementation.
		/// </summary>
		public override void Execute()
		{
			ILayoutDocumentView layoutView = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			if (layoutView != null)
			{
				base.Execute();
				// Comes after base.Execute so the mode takes the Checked value left by it.
				layoutView.LayoutControl.PlaceholderEditingMode = Checked;
			}
		}
        
		/// <summary>
		/// Changed event handler for the document view changed event.
		/// </summary>
		public void OnChanged(object sender, EventArgs eventArgs)
		{
			ILayoutDocumentView layoutView = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			if (layoutView != null)
			{
				SetChecked(layoutView.LayoutControl.PlaceholderEditingMode);
				SetEnabled(true);	
			}
			else
			{
				// Non-layout or missing views show the command unchecked and disabled.
				SetChecked(false);
				SetEnabled(false);
			}
		}
	}
}
