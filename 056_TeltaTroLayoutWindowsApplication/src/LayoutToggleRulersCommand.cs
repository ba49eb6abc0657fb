/*
 * Check command that shows or hides rulers on the active layout. On each active view change it
 * mirrors the layout's Rulers flag into its checked state and enables itself only for layout
 * views. Execute runs the base check command and then writes Checked back to the layout.
 */
using System;
using TeltaTro.Layout;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
using TeltaTro.Layout.Windows;
namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Command to Toggle display of Rulers on a Layout.
	/// </summary>
	public class LayoutToggleRulersCommand : TeltaTro.Windows.CheckCommandBase
	{
		public static readonly LayoutToggleRulersCommand Instance = new LayoutToggleRulersCommand();

		private LayoutToggleRulersCommand()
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
				// Must run before the assignment so Rulers receives the Checked value the base
				// Execute leaves, not the earlier one.
				base.Execute();
				layoutView.LayoutControl.LayoutDoc.Rulers = Checked;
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
				SetChecked(layoutView.LayoutControl.LayoutDoc.Rulers);
				SetEnabled(true);
				
			}
			else
			{
				// With no layout view the command shows unchecked and disabled.
				SetChecked(false);
				SetEnabled(false);
			}
		}
	}
}
