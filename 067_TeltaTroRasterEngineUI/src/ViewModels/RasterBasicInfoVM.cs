/*
 * Reads a raster file's metadata and approximate statistics and exposes them as read-only,
 * localized property-grid entries. The constructor and the input-selector handler both go through
 * RefreshRasterInfoData, which opens the dataset read-only, stores its info and statistics in
 * fields and closes it again. Every displayed property is computed on each read from those two
 * fields and falls back to an empty string, zero or an empty Size or Point when loading has not
 * succeeded. Per-field values such as units, data type, cell size and origin are always taken from
 * field index 0.
 */
using System;
using System.Windows;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.UI.Common;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.PropertyGrid;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using TeltaTro.RasterEngine.Models;
using ComponentModel = System.ComponentModel;
using TeltaTro.RasterEngine.Common;
using System.ComponentModel;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
	public class RasterBasicInfoVM : BaseVm
	{
		public InputSelector _recentInputFileUpload;
		public RasterInfo _rasterInfo;
		private Statistics _stats;

		[ComponentModel.Browsable(false)]
		private string _fileName;

		private readonly FieldInfoCollection allfields = new FieldInfoCollection();

        #region Constructors

        public RasterBasicInfoVM()
			: this(null)
		{
		}


		/// <summary>
		/// The file is loaded immediately, so a view model built with a null name only logs the
		/// failed open and shows default values.
		/// </summary>
		public RasterBasicInfoVM(string fileName, string[] openedfilenames = null)
		{
			RasterFileName = fileName;
			RefreshRasterInfoData(fileName);
		}

        #endregion

        /// <summary>
        /// Gets/sets the raster filename.
        /// </summary>
        [Browsable(false)]
		public string RasterFileName
		{
			get { return _fileName; }
			set { _fileName = value; }
		}

		/// <summary>
		/// Gets the current projection.
		/// </summary>
		[LocalizedCategory("Category_Properties")]
		[ComponentModel.Browsable(true)]
		[LocalizedDescription("Info_CurrentProjection_Description")]
		[LocalizedDisplayName("Info_CurrentProjection")]
		public string CurrentProjection
		{
			// Converts the dataset's coordinate system string into a projection sub-category for
			// display.
			get
			{
				if (_rasterInfo != null)
				{
					return RasterEngine.Models.ProjectionManager.GetProjectSubCategory(_rasterInfo.CoordSysString);
				}
                return "";
			}
		}

        [LocalizedCategory("Category_Properties")]
        [ComponentModel.Browsable(true)]
        [LocalizedDescription("Info_TeltaTroUnits_Description")]
        [LocalizedDisplayName("Info_TeltaTroUnits")]
        public string Units
        {
            get
            {
                if (_rasterInfo != null)
                {
                    const int DEFAULTBANDINDEX = 0;
                    // Reads the units of the first band of the first field; a raster whose field
                    // list or band list is empty makes this indexer throw.
                    return _rasterInfo.FieldInfo[DEFAULTBANDINDEX].BandInfo[0].TeltaTroUnits.ToString();
                }
                return "";
            }
        }

        [LocalizedCategory("Category_Properties")]
        [ComponentModel.Browsable(true)]
        [LocalizedDescription("Info_DataType_Description")]
        [LocalizedDisplayName("Info_DataType")]
        public string DataType
        {
            get
            {
                if (_rasterInfo != null)
                {
                    const int DEFAULTBANDINDEX = 0;
                    // Uses the data type's enum name as a resource key; ResourceManager.GetString
                    // returns null for a missing key, so an untranslated type shows as empty.
                    return Strings.ResourceManager.GetString(_rasterInfo.FieldInfo[DEFAULTBANDINDEX].Type.ToString());
                }
                return "";
            }
        }


        [LocalizedCategory("Category_Properties")]
        [ComponentModel.Browsable(true)]
        [LocalizedDescription("Info_GridSize_Description")]
        [LocalizedDisplayName("Info_GridSize")]
        [HiddenPropertiesAttribute("IsEmpty")]
        [System.ComponentModel.TypeConverter(typeof(SizeDisplayConverter))]
        public Size GridSize
        {
            get
            {
                if (_rasterInfo != null)
                {
                    // Width and height are cell counts, so a 400 by 300 raster gives Size(400,
                    // 300).
                    return new Size((double) _rasterInfo.Width, (double) _rasterInfo.Height);
                }
                return new Size();
            }
        }


        [LocalizedCategory("Category_Properties")]
        [ComponentModel.Browsable(true)]
        [LocalizedDescription("Info_CellSize_Description")]
        [LocalizedDisplayName("Info_CellSize")]
        [HiddenPropertiesAttribute("IsEmpty")]
        [System.ComponentModel.TypeConverter(typeof(SizeDisplayConverter))]
        public Size CellSize
        {
            get
            {
                Size cellSize = new Size();

                if (_rasterInfo != null)
                {
                    const int DEFAULTBANDINDEX = 0;
                    // Takes the X and Y cell sizes of field 0 as the Size's width and height.
                    return new Size(_rasterInfo.FieldInfo[DEFAULTBANDINDEX].CellSizeX.Decimal , _rasterInfo.FieldInfo[DEFAULTBANDINDEX].CellSizeY.Decimal );
                }
                return cellSize;
            }
        }

        [LocalizedCategory("Category_Properties")]
        [ComponentModel.Browsable(true)]
        [LocalizedDescription("Statistics_Max_Description")]
        [LocalizedDisplayName("Statistics_Max")]
        public double Max
        {
            get
            {
                // Without statistics, Max, Min and Range all show 0, which cannot be told apart
                // from a real zero value.
                if (_stats == null)
                    return 0; 
                
                return _stats.Max;
            }
        }


        [LocalizedCategory("Category_Properties")]
        [ComponentModel.Browsable(true)]
        [LocalizedDescription("Statistics_Min_Description")]
        [LocalizedDisplayName("Statistics_Min")]
        public double Min
        {
            get
            {
                if (_stats == null)
                    return 0;
                return _stats.Min;
            }
        }


        [LocalizedCategory("Category_Properties")]
        [ComponentModel.Browsable(true)]
        [LocalizedDescription("InfoBasic_Range_Description")]
        [LocalizedDisplayName("InfoBasic_Range")]
        public double Range
        {
            get
            {
                if (_stats == null)
                    return 0.0;
                // Derived from the statistics rather than stored; for example Min -5 and Max 20
                // give a Range of 25.
                return _stats.Max - _stats.Min;
            }
        }

        [LocalizedCategory("Category_Properties")]
        [ComponentModel.Browsable(true)]
        [LocalizedDescription("Info_Origin_Description")]
        [LocalizedDisplayName("Info_XY_Min")]
        [System.ComponentModel.TypeConverter(typeof(PointDisplayConverter))]
        public Point Origin
        {
            get
            {
                Point origin = new Point();

                if (_rasterInfo != null)
                {
                    const int DEFAULTBANDINDEX = 0;
                    // The origin of field 0 is shown as the XY minimum.
                    return new Point(_rasterInfo.FieldInfo[DEFAULTBANDINDEX].OriginX.Decimal , _rasterInfo.FieldInfo[DEFAULTBANDINDEX].OriginY.Decimal );
                }
                return origin;
            }
        }


        [LocalizedCategory("Category_Properties")]
        [ComponentModel.Browsable(true)]
        [LocalizedDescription("Info_Extent_Description")]
        [LocalizedDisplayName("Info_XY_Max")]
        [System.ComponentModel.TypeConverter(typeof(PointDisplayConverter))]
        public Point Extent
        {
            get
            {
                Point extent = new Point();
                if (_rasterInfo != null)
                {
                    const int DEFAULTBANDINDEX = 0;
                    // The far corner is the origin plus cell size times cell count; for example
                    // OriginX 100, CellSizeX 30 and Width 10 give maxx 400, and Y is worked out
                    // the same way from Height.
                    double maxx = _rasterInfo.FieldInfo[DEFAULTBANDINDEX].OriginX.Decimal + _rasterInfo.FieldInfo[DEFAULTBANDINDEX].CellSizeX.Decimal * _rasterInfo.Width;
                    double maxy = _rasterInfo.FieldInfo[DEFAULTBANDINDEX].OriginY.Decimal + _rasterInfo.FieldInfo[DEFAULTBANDINDEX].CellSizeY.Decimal * _rasterInfo.Height;
                    
                    return  new Point(maxx,maxy);
                    
                }
                return extent;
            }
        }

        #region EventHandler Functions

        /// <summary>
        /// Reloads the info for whatever raster the selector now holds, on any property change; a
        /// cleared selection leaves the previous data in place.
        /// </summary>
        protected void RecentInputFileUpload_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (_recentInputFileUpload.SelectedRaster != null)
			{
				RefreshRasterInfoData(_recentInputFileUpload.SelectedRaster.FileName);
			}
		}
        #endregion

        /// <summary>
        /// Raster Info Data for the given file
        /// </summary>
        /// <param name="fileName"></param>
        private void RefreshRasterInfoData(string fileName)
        {
            // Declared outside the try so the finally block can close a dataset that was opened
            // before a later step failed.
            IRasterDataset rasterDataset = null;
            try
            {
                IRasterOpenArgs rasterOpen = new RasterOpenArgs();
                rasterOpen.AccessMode = RasterAccessMode.Read;
                rasterOpen.CacheMode = RasterCacheMode.Normal;
                rasterDataset = RasterDatasetFactory.Open(fileName, rasterOpen);
                _rasterInfo = rasterDataset.Info;
                // Statistics are requested in approximate mode, which can differ slightly from
                // exact values.
                _stats = rasterDataset.GetStatistics(0, 0, 0, RasterStatisticsMode.Approximate, false, UInt32.MaxValue, null);

                // Rebuilds the field list from scratch, with one FieldInfoVM per field index, so
                // repeated refreshes do not pile up entries.
                int count = _rasterInfo.FieldInfo.Count;
                allfields.Clear();
                for (int i = 0; i < count; i++)
                {
                    allfields.Add(new FieldInfoVM(_rasterInfo, i, fileName, null, false));
                }

                // Selects the first field once the list is filled.
                allfields.SelectedPropertyID = 0;
            }
            catch (Exception ex)
            {
                // Failures are only logged; fields assigned before the failure keep their new
                // values and the rest keep their old ones, so a failed open leaves the previous
                // raster's data on display.
                LogUtility.WriteLog(ex.Message);
            }
            finally
            {
                // The dataset is closed on every path, so no file handle outlives the refresh.
                if (rasterDataset != null)
                    rasterDataset.Close(null);
            }
        }
		
	}
}
