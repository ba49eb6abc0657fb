using TeltaTro.Windows;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Application;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// When the user adds a scalebar from a Map Window, we allow them to undo the action, 
	/// thereby removing the ScaleBar that was added.
	/// </summary>
	public class AddMapScaleBarCommandUndoRecord : MapScaleBarCommandUndoRecord
	{
		/// <summary>
		/// Constructor that takes the adornment control used as the ScaleBar
		/// </summary>
		/// <param name="m">The map instance.</param>
		/// <param name="c">The adornment control for the ScaleBar</param>
		public AddMapScaleBarCommandUndoRecord(IMapDocumentView m, ScaleBarAdornmentControl c) : base(m, c)
		{
		}

		/// <summary>
		/// The message to display on the Undo Tip
		/// </summary>
		public override string UndoTip
		{
			// The tip is fetched from resources on every read rather than stored, so it reflects
			// whatever the resources return at that moment.
			get { return CommandUtilities.Resources.GetString("MapScaleBarCommand.Add.UndoTip"); }
		}

		/// <summary>
		/// The message to display on the Redo Tip
		/// </summary>
		public override string RedoTip
		{
			get { return CommandUtilities.Resources.GetString("MapScaleBarCommand.Add.RedoTip"); }
		}

		/// <summary>
		/// Remove the ScaleBar from the map.
		/// </summary>
		public override void Undo()
		{
			MapView.RemoveScaleBar();
			// The check is set after the view changes so the menu shows whether the bar is now
			// present: false here, because Undo just removed it.
			MapScaleBarCommand.Instance.UpdateChecked(false);
			base.Undo();
		}

		/// <summary>
		/// Add the ScaleBar back to the map view.
		/// </summary>
		public override void Redo()
		{
			MapView.AddScaleBar();
			// Redo restores the added state, so the check returns to true; these steps mirror Undo
			// of RemoveMapScaleBarCommandUndoRecord and should be kept in step with it.
			MapScaleBarCommand.Instance.UpdateChecked(true);
			base.Redo();
		}
	}

	/// <summary>
	/// When the user removes a scalebar from a Map Window, we allow them to undo the removal, 
	/// thereby re-instating the ScaleBar to its appropriate location.
	/// </summary>
	public class RemoveMapScaleBarCommandUndoRecord : MapScaleBarCommandUndoRecord
	{
		/// <summary>
		/// Constructor that takes the adornment control used as the ScaleBar
		/// </summary>
		/// <param name="m">The map instance.</param>
		/// <param name="c">The adornment control for the ScaleBar</param>
		public RemoveMapScaleBarCommandUndoRecord(IMapDocumentView m, ScaleBarAdornmentControl c) : base(m, c)
		{
		}

		/// <summary>
		/// The message to display on the Undo Tip
		/// </summary>
		public override string UndoTip
		{
			get { return CommandUtilities.Resources.GetString("MapScaleBarCommand.Remove.UndoTip"); }
		}

		/// <summary>
		/// The message to display on the Redo Tip
		/// </summary>
		public override string RedoTip
		{
			get { return CommandUtilities.Resources.GetString("MapScaleBarCommand.Remove.RedoTip"); }
		}

		/// <summary>
		/// Add the ScaleBar back to the map view.
		/// </summary>
		public override void Undo()
		{
			MapView.AddScaleBar();
			// Undoing a removal brings the bar back, so the menu check becomes true, matching Redo
			// of AddMapScaleBarCommandUndoRecord.
			MapScaleBarCommand.Instance.UpdateChecked(true);
			base.Undo();
		}

		/// <summary>
		/// Remove the ScaleBar from the map.
		/// </summary>
		public override void Redo()
		{
			MapView.RemoveScaleBar();
			// Redo repeats the removal, so the check returns to false.
			MapScaleBarCommand.Instance.UpdateChecked(false);
			base.Redo();
		}
	}
}
