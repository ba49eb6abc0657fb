/*
 * Undo entry that swaps a map view's map between copies taken before and after a command.
 */
using TeltaTro.Mapping;
using TeltaTro.Windows.Application;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Undo record that restores a map to its state before or after a command.
	/// </summary>
	internal class MapCommandUndoRecord : MapViewUndoRecord
	{
		private Map _before;
		private Map _after;

		/// <summary>
		/// The view after the command is recorded from the after copy's center and zoom, so after
		/// must not be null.
		/// </summary>
		public MapCommandUndoRecord(IMapDocumentView mapView, Map before, Map after) : base(mapView)
		{
			_before = before;
			_after = after;
			AfterView(_after.Center, _after.Zoom);
		}

		public override string UndoTip
		{
			get { return CommandUtilities.Resources.GetString("MapCommand.UndoTip"); }
		}

		public override string RedoTip
		{
			get { return CommandUtilities.Resources.GetString("MapCommand.RedoTip"); }
		}

		public override void Undo()
		{
			base.Undo();
			// The base-class undo step runs first, then the before copy's settings are applied to
			// the map now shown.
			MapView.MapControl.Map.ApplyMap(_before);
		}

		public override void Redo()
		{
			base.Redo();
			MapView.MapControl.Map.ApplyMap(_after);
		}
	}
}
