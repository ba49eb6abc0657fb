namespace TeltaTro.Windows.Commands
{
	#region Namespace Imports
	using System;
	using System.Threading;
	using TeltaTro.Engine;
	using TeltaTro.Mapping;
	using TeltaTro.Windows;
	using TeltaTro.Windows.Application;
	using TeltaTro.Windows.Commands;
	using TeltaTro.Windows.Dialogs;
	#endregion
			
	/// <summary>
	/// Runs the theme wizard on the active map and records the map before and after for undo.
	/// </summary>
	public sealed class MapCreateThematicCommand  : MapCommandBase
	{
		public static readonly MapCreateThematicCommand Instance = new MapCreateThematicCommand();
		private TeltaTro.Windows.Framework.IUndoRecord _undoRecord;
		private static int _nameCounter = 0;


		private MapCreateThematicCommand() : base(false)
		{
			SetUndoStatus(TeltaTro.Windows.Framework.UndoStatus.Undoable);
		}

		public override void Execute()
		{
			if (ActiveMapView != null)
			{
				Controls.MapControl mapControl = ActiveMapView.MapControl;

				// Make copy of old map.
				TeltaTro.Mapping.Map oldMap = (TeltaTro.Mapping.Map) mapControl.Map.Clone();

				// Marks the snapshot so it can be told apart from a map the user opened.
				oldMap.CustomProperties.Add("TemporaryMap", true);

				// Interlocked keeps theme names unique even if two executions overlap; the first
				// theme is "theme1", then "theme2", and so on.
				string name = string.Format("theme{0}", Interlocked.Increment(ref _nameCounter));
				CreateThemeWizard wizard = new CreateThemeWizard
					(mapControl.Map, WindowsApplication.ApplicationForm);

				try
				{
					wizard.CreateTheme(name);

					// The after-snapshot is taken only when CreateTheme returns normally, so an
					// ApplicationException adds no undo record.
					TeltaTro.Mapping.Map newMap = (TeltaTro.Mapping.Map) mapControl.Map.Clone();
					newMap.CustomProperties.Add("TemporaryMap", true);

					_undoRecord = new Windows.Commands.MapCommandUndoRecord(ActiveMapView,
						oldMap, newMap);
					SetUndoRecord(_undoRecord);
				}
				catch (ApplicationException ae)
				{
					SetUndoRecord(null);
					MessageBox.Show(ae.Message);
				}
			}

		}//end Execute


	}
}
