/*
 * Opens a modal dialog to change the view of the active map. The command starts disabled; the
 * handler in MapCommandBase enables it whenever a map view becomes active.
 */
#region Using directives

using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using TeltaTro.CoreTypes;
using TeltaTro.Engine;
using TeltaTro.Styles;
using TeltaTro.Mapping;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Forms;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Dialogs;

#endregion

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Command for changing the view of the map.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Singleton.")]
	[SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface", Justification = "Base classes suppressed")]
	public sealed class MapChangeViewCommand : MapCommandBase
	{
		/// <summary>
		/// Static shared instance
		/// </summary>
		public static readonly MapChangeViewCommand Instance = new MapChangeViewCommand();

		MapChangeViewCommand() : base(false)
		{
		}

		/// <summary>
		/// Execute this command
		/// </summary>
		public override void Execute()
		{
			// Does nothing when the active view is not a map view.
			if (ActiveMapView != null)
			{
				Map map = ActiveMapView.MapControl.Map;

				// The dialog gets the live Map object, not a copy.
				MapChangeViewDlg dlg = new MapChangeViewDlg(map);
				dlg.ShowDialog();
				// ShowDialog returns only once the dialog closes, so disposing it here is done
				// after the user has finished.
				dlg.Dispose();
			}
		}
	}
}
