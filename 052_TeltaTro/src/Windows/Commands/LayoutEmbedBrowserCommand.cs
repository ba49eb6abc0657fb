/*
 * Singleton command that embeds every open browser window into the active layout view. It is
 * enabled only while at least one document form is a BrowserForm, and this is rechecked whenever
 * the window manager's document form count changes. When the active view is a layout, Execute
 * wraps each form that is a browser document view in a new BrowserLayoutPort. Each one is embedded
 * in a rectangle sized like its browser control and offset by 96 on both axes.
 */
using System;
using System.Drawing;

using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Application;
using TeltaTro.Layout.Windows;
using TeltaTro.Layout.Windows.Application;
using TeltaTro.Windows.Forms;
using TeltaTro.Browser.Windows.Application;
using TeltaTro.L10N;
using ResourceManager = TeltaTro.Browser.Windows.Application.ResourceManager;

namespace TeltaTro.Windows.Commands {
	/// <summary>
	/// This command is used to embed the TeltaTro Browser.
	/// </summary>
	public sealed class LayoutEmbedBrowserCommand : CommandBase, IDisposable {
		/// <summary>
		/// A singleton instance.
		/// </summary>
		public static readonly LayoutEmbedBrowserCommand Instance = new LayoutEmbedBrowserCommand();

		private LayoutEmbedBrowserCommand() {
			WindowManager.DocumentForms.CountChanged += new EventHandler(DocumentForms_CountChanged);
			// Sets the initial enabled state, since no count change may follow construction.
			Update();
		}

		#region IDispose

		public void Dispose() {
			WindowManager.DocumentForms.CountChanged -= new EventHandler(DocumentForms_CountChanged);
		}

		#endregion

		private void Update() {
			SetEnabled(Enable);
		}

		private bool Enable {
			get {
				foreach (IDocumentForm documentForm in WindowManager.DocumentForms) {
					// The first BrowserForm found ends the scan; an empty form list gives false.
					if (documentForm as BrowserForm != null) {
						return true;
					}
				}
				return false;
			}
		}

		#region Command implementation

		/// <summary>
		/// Execute the command.
		/// </summary>
		public override void Execute() {
			ILayoutDocumentView layoutView = WindowManager.ActiveDocumentView as ILayoutDocumentView;

			if (layoutView != null) {

				// Loop through document views
				foreach (IDocumentForm documentForm in WindowManager.DocumentForms) {
					IBrowserDocumentView browserDocumentView = documentForm as IBrowserDocumentView;

					if (browserDocumentView != null) {

						// Example: a 400 by 300 browser control gives the rectangle (96, 96, 400,
						// 300); every browser gets the same origin, so several embedded browsers
						// overlap.
						Rectangle rectangle = new Rectangle(0, 0,
															browserDocumentView.BrowserControl.Size.Width,
															browserDocumentView.BrowserControl.Size.Height);

						rectangle.Offset(96, 96);

						// Embed the browser
						BrowserLayoutPort browserLayoutPort = new BrowserLayoutPort(browserDocumentView);
						layoutView.LayoutControl.Embed(browserLayoutPort, rectangle);
					}
				}
			}
			// Also reached when the active view is not a layout, in which case nothing is
			// embedded.
			SetUndoStatus(UndoStatus.NotUndoable);
		}

		#endregion

		private void DocumentForms_CountChanged(object sender, EventArgs e) {
			Update();
		}
	}
}
