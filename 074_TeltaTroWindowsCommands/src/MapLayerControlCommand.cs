/*
 * Lets the user edit the active map's layers in a modal dialog and records the change as one undo
 * step. Copies of the map taken before and after the dialog go into a MapCommandUndoRecord, which
 * is handed to the command framework.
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
	/// This command uses the TeltaTro.Windows.Dialogs.LayerControlDlg to edit the layers of
	/// the active map.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Singleton.")]
	[SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface", Justification = "Base classes suppressed")]
	public sealed class MapLayerControlCommand : MapCommandBase
	{
		/// <summary>
		/// Holds the record from the most recent run; each run replaces it.
		/// </summary>
		MapCommandUndoRecord _undoRecord;

		/// <summary>
		/// Static shared instance.
		/// </summary>
		public static readonly MapLayerControlCommand Instance = new MapLayerControlCommand();

		MapLayerControlCommand() : base(false)
		{
			// Marks the command as undoable, so the framework takes the record passed to
			// SetUndoRecord.
			SetUndoStatus(UndoStatus.Undoable);
		}

		/// <summary>
		/// Executes the command
		/// </summary>
		public override void Execute()
		{
			if (ActiveMapView != null)
			{
				TeltaTro.Windows.Controls.MapControl mapControl = ActiveMapView.MapControl;

				// Before
				Map beforeMap = (Map)mapControl.Map.Clone();
				// Both copies are tagged with the "TemporaryMap" custom property, which sets them
				// apart from the live map.
				beforeMap.CustomProperties.Add("TemporaryMap", true);

				LayerControlDlg dlg = new LayerControlDlg();
				dlg.Map = mapControl.Map;
				dlg.LayerControl.Tools = mapControl.Tools;
				
				// Modal, so the after copy below already includes every edit made in the dialog.
				dlg.ShowDialog();

				// After
				Map afterMap = (Map)mapControl.Map.Clone();
				afterMap.CustomProperties.Add("TemporaryMap", true);

				// A record is made on every run, even if the dialog changed nothing.
				_undoRecord = new MapCommandUndoRecord(ActiveMapView, beforeMap, afterMap);
				SetUndoRecord(_undoRecord);
			}
		}
	}
}
