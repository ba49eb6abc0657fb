/*
 * Represents a thematic layer of a map window, built from a layer definition whose theme
 * definition selects the concrete theme-properties type. Bins and ThemeProperties are fixed at
 * construction. Table name, path and other live values are fetched through theme-info queries to
 * the running application using the window id and layer id. Legend creation, rescans and
 * default-view saves are forwarded as commands or to the shared thematic controller. Most public
 * members check for disposal first.
 */
using System;
using TeltaTro.MelsaNex.Models;
using TeltaTro.MelsaNex.Dialogs;
using System.Collections.Generic;
using TeltaTroPro;

namespace TeltaTro.Types.Data
{
	internal class ThemeLayer : Layer, IThemeLayer
	{
		#region private fields
		[NonSerialized]
		ThemeDefinition _themeDefinition;
		private bool _disposed;
		#endregion

		#region Constructors
		/// <summary>
		/// Bins is created only when the definition has categories, and otherwise stays null.
		/// TableName is queried once and passed to the properties object. The switch casts the
		/// theme model to the type that matches ThemeType, so a model of another type throws
		/// InvalidCastException here. Unlisted theme types get the base ThemeProperties.
		/// </summary>
		internal ThemeLayer(LayerDefinition layerDefinition, IMap map)
			: base(layerDefinition, map)
		{
			_themeDefinition = _layerDefinition.ThemeDefinition; // This should be same instance as in the ThemeModel
			if (_layerDefinition.ThemeCategories != null)
			{
				Bins = new ReadOnlyLayerList(_layerDefinition.ThemeCategories, map, Id, ThemeType);
			}
			string tableName = TableName;
			switch (ThemeType)
			{
				case ThemeType.Ranges:
					ThemeProperties = new RangeThemeProperties((RangeThemeModel)_themeDefinition.ThemeModel, _windowId, _layerDefinition.Id, tableName);
					break;
				case ThemeType.Graduated:
					ThemeProperties = new GraduatedSymbolThemeProperties((GraduatedSymbolThemeModel)_themeDefinition.ThemeModel, _windowId, _layerDefinition.Id, tableName);
					break;
				case ThemeType.DotDensity:
					ThemeProperties = new DotDensityThemeProperties((DotDensityThemeModel)_themeDefinition.ThemeModel, _windowId, _layerDefinition.Id, tableName);
					break;
				case ThemeType.Bars:
					ThemeProperties = new BarThemeProperties((BarThemeModel)_themeDefinition.ThemeModel, _windowId, _layerDefinition.Id, tableName);
					break;
				case ThemeType.Pies:
					ThemeProperties = new PieThemeProperties((PieThemeModel)_themeDefinition.ThemeModel, _windowId, _layerDefinition.Id, tableName);
					break;
				case ThemeType.Unique:
					ThemeProperties = new IndividualValueThemeProperties((IndividualThemeModel)_themeDefinition.ThemeModel, _windowId, _layerDefinition.Id, tableName);
					break;
				default:
					ThemeProperties = new ThemeProperties(_themeDefinition.ThemeModel, _windowId, _layerDefinition.Id, tableName);
					break;
			}

		}
		#endregion

		#region IThemeLayer Members

		public ThemeType ThemeType
		{
			get
			{
				CheckIfDisposed();
				return _themeDefinition.Type;
			}
		}

		public IReadOnlyList<ILayer> Bins { get; }
		
		public IThemeProperties ThemeProperties { get; }

		#endregion

		#region IReadOnlyLayer Members

		/// <summary>
		/// Queried on each access. A failed query gives an empty string.
		/// </summary>
		public override string TableName
		{
			get
			{
				return GetThemeInfoString("THEME_INFO_TABLE_ALIAS"); // 2 String
			}
		}

		/// <summary>
		/// Looks the alias up in the application's table catalog, which also initializes the table.
		/// If no table matches, the alias itself is returned.
		/// </summary>
		public override string TablePath
		{
			get
			{
				CheckIfDisposed();
				string tableAlias = TableName;
				ITable table = TeltaTroProApplication.ApplicationInstance.Catalog.Tables[tableAlias];
				return table != null ? table.FullPath : tableAlias;
			}
		}
		#endregion

		/// <summary>
		/// Searches the open windows for a legend designer already bound to this layer's map
		/// window, comparing the window-info result with the window id as text. If one is found, a
		/// frame for this layer is added to it. Otherwise a new legend window is created behind the
		/// default position with one frame for this layer.
		/// </summary>
		public void CreateLegend()
		{
			CheckIfDisposed();
			bool bCreateLegendWindow = true;
			int nLegendWindowId = 0;

			foreach (TeltaTro.Types.IWindowInfo wi in TeltaTroProApplication.ApplicationInstance.Windows)
			{
				if (wi.WindowType == WindowType.LegendDesignerWindow)
				{                    
					//Check if LegendWindow is for current MapWindow
					if (TeltaTroProApplication.ApplicationInstance.EvalMapBasicCommand(string.Format("WindowInfo({0}, WIN_INFO_LEGENDS_MAP)",wi.WindowId)) == string.Format("{0}", _windowId))
					{
						nLegendWindowId = wi.WindowId;
						bCreateLegendWindow = false;
						break;
					}
				}
			}
			if (bCreateLegendWindow)
			{
				RunMapBasicCommand(string.Format("Create Designer Legend From Window {0} Behind Default ", _windowId) + 
                                  string.Format("Frame Style \"#\" Font (\"Arial\",0,8,0) Frame From Layer {0}",Id)); // create legend
			}
			else
			{
				RunMapBasicCommand(string.Format("Add Designer Frame Window {0} Frame From Layer {1}",nLegendWindowId,Id));
			}
		}

		/// <summary>
		/// Does nothing when no thematic controller is set. Rescanned data is applied only when
		/// ThemeProperties is the concrete ThemeProperties type.
		/// </summary>
		public void Refresh()
		{
			CheckIfDisposed();
			TeltaTroPro.IThematicController thmController = TeltaTro.Types.Data.ThemeProperties.ThmController;
			if (thmController != null)
			{
				(ThemeProperties as TeltaTro.Types.Data.ThemeProperties)?.ApplyChanges(thmController.ThemeRescanData(_windowId, Id), false);
			}
		}

		/// <summary>
		/// Only individual-value and range themes take part; other theme types are silently
		/// ignored. RemoveDefaultThemeView differs only by passing false.
		/// </summary>
		public void SaveAsDefaultThemeView()
		{
			CheckIfDisposed();
			if (ThemeType == ThemeType.Unique || ThemeType == ThemeType.Ranges)
			{
				TeltaTroPro.IThematicController thmController = TeltaTro.Types.Data.ThemeProperties.ThmController;
				thmController?.ThemeSaveDefaultTheme(_windowId, Id, true);
			}
		}

		public void RemoveDefaultThemeView()
		{
			CheckIfDisposed();
			if (ThemeType == ThemeType.Unique || ThemeType == ThemeType.Ranges)
			{
				TeltaTroPro.IThematicController thmController = TeltaTro.Types.Data.ThemeProperties.ThmController;
				thmController?.ThemeSaveDefaultTheme(_windowId, Id, false);
			}

		}

		#region protected methods

		/// <summary>
		/// Uses the application-wide evaluator rather than a per-layer controller, and returns an
		/// empty string on any failure.
		/// </summary>
		protected string GetThemeInfoString(string attr)
		{
			CheckIfDisposed();
			try
			{
				return TeltaTroProApplication.ApplicationInstance.EvalMapBasicCommand(string.Format("ThemeInfo({0}, {1}, {2})", _windowId, Id, attr));
			}
			catch
			{
				return "";
			}
		}

		#endregion

		#region IDisposable Support

		/// <summary>
		/// Disposes the bins and properties objects, then drops the definition. The finally sets
		/// the flag and calls the base even if those disposals throw, so a second call returns at
		/// once.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (_disposed)
				return;

			try
			{
				if (disposing)
				{
					if (Bins is IDisposable)
					{
						((IDisposable)Bins).Dispose();
					}

					if (ThemeProperties is IDisposable)
					{
						((IDisposable)ThemeProperties).Dispose();
					}

					_themeDefinition = null;
				}
			}
			finally
			{

				_disposed = true;
				base.Dispose(disposing);
			}
		}
		#endregion
	}
} // end
