/*
 * Opens the map properties dialog for the active map view. It is disabled at start and enabled
 * through MapCommandBase only while a map view is active, and it does nothing if no map view is
 * active when it runs.
 */
#region Using directives

using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using TeltaTro.CoreTypes;
using TeltaTro.Engine;
using TeltaTro.Styles;
using TeltaTro.Mapping;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Controls.Properties;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Forms;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Dialogs;


#endregion

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// This command uses the TeltaTro.Windows.Dialogs.MapPropertiesDlg to edit map
	/// properties.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Singleton.")]
	[SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface", Justification = "Base classes suppressed")]
	public sealed class MapPropertiesCommand : MapCommandBase
	{
		/// <summary>
		/// Shared Instance
		/// </summary>
		public static readonly MapPropertiesCommand Instance = new MapPropertiesCommand();

		/// <summary>
		/// Passing false starts the command disabled until a map view becomes active.
		/// </summary>
		MapPropertiesCommand() : base(false)
		{
		}

		/// <summary>
		/// Executes the command
		/// </summary>
		public override void Execute()
		{
			// Reading the active view once means the null check and the dialog use the same view.
			IMapDocumentView view = ActiveMapView;
			if (view != null)
			{
				// The dialog gets the view's map control and its map properties, not copies.
				MapPropertiesDlg dlg = new MapPropertiesDlg(view.MapControl, view.MapProperties);
				dlg.ShowDialog();
			}
		}
	}
}
