/*
 * Models one raster file for the UI, keyed by its full path. The constructor fills the
 * path-derived names and the support flag, and looks up an alias from MiUtility's open tables.
 * Heavier data loads lazily and is cached. RasterDetail comes from RasterInfo.GetRasterInfo,
 * FieldList is built from RasterDetail's field info, and the GHX name and render style come from
 * helpers or from opening the dataset. Reading RasterImageType or FieldList runs InitFieldList,
 * which reads RasterDetail and sets the item type. RasterDetail in turn skips loading once the
 * type is Vector.
 */
namespace TeltaTro.RasterEngine.UI.Models.Raster
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using Helpers;
    using RasterEngine.Common;
    using RasterEngine.IO;
    using RasterEngine.OM;

    public class Raster : IRaster
    {
        private bool _isRasterHandlerUsed;

        public bool IsRasterHandlerUsed
        {
            get { return _isRasterHandlerUsed; }
            set { _isRasterHandlerUsed = value; }
        }

        /// <summary>
        /// Initializes an instance of Raster object
        /// </summary>
        /// <param name="rasterFileName"></param>
        /// <param name="isRasterHandlerUsed"></param>
        public Raster(string rasterFileName = null, bool isRasterHandlerUsed = true)
        {
            // With a null or empty path, every property keeps its default. That includes
            // _isRasterHandlerUsed, which stays false even when true is passed, and FileName, so
            // later lazy loads produce an empty field list.
            if (string.IsNullOrEmpty(rasterFileName))
            {
                return;
            }

            // For "C:\maps\site.tif", Name is "site.tif", DisplayName "site", Directory "C:\maps"
            // and Extension ".tif".
            Name = Path.GetFileName(rasterFileName);
            DisplayName = Path.GetFileNameWithoutExtension(rasterFileName);
            Directory = Path.GetDirectoryName(rasterFileName);
            FileName = rasterFileName;
            Extension = Path.GetExtension(rasterFileName);            

            // Setting Unknown here means the first read of RasterImageType still runs
            // InitFieldList, because _fieldList is null at this point.
            RasterImageType = RasterItemType.Unknown;
            RasterItemSupported = RasterFileDriverUtil.IsExtensionValid(Path.GetExtension(rasterFileName));

            _isRasterHandlerUsed = isRasterHandlerUsed;

            // Alias of the tab file that uses this raster file as its image, if any
            IMiTable miTable = MiUtility.Instance.TableList.FirstOrDefault(x => x.ImageFileName == rasterFileName);

            // The table match is an exact string comparison with the path as given, so a different
            // case or separator finds no table and DisplayName is used.
            AliasName = miTable == null ? DisplayName : miTable.TableAlias;
        }

        /// <summary>
        /// Gets Alias Name for vector tables.
        /// </summary>
        public string AliasName { get; set; }

        /// <summary>
        /// Gets or sets the Raster Name
        /// </summary>
        public string Name { get; set; }
        
        /// <summary>
        /// Gets or sets the Raster Display Name        
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the Raster Directory        
        /// </summary>
        public string Directory { get; set; }

        
        /// <summary>
        /// Gets or sets the Raster FileName
        /// </summary>
        public string FileName { get; set; }
        
        
        public string Extension { get; set; }

        public string DriverId { get; set; }    

        [ReadOnly(true)]
        public bool RasterItemSupported { get; private set; }

        /// <summary>
        /// Reading FieldList here may trigger the lazy field load. Zero fields, or one field with
        /// no Real bands, gives Unknown. More than one field gives MultipleFieldMultipleBand
        /// whatever the band counts.
        /// </summary>
        public RasterTypeByFieldBand RasterTypeByFieldBandCount
        {
            get
            {
                if(FieldList.Count == 1 && FieldList[0].Bandlist.Count == 1)
                {
                    return RasterTypeByFieldBand.SingleFieldSingleBand;
                }
                if (FieldList.Count == 1 && FieldList[0].Bandlist.Count > 1)
                {
                    return RasterTypeByFieldBand.SingleFieldMultipleBand;
                }

                if (FieldList.Count > 1)
                    return RasterTypeByFieldBand.MultipleFieldMultipleBand;

                return RasterTypeByFieldBand.Unknown;
            }
        }


        private RasterItemType _rasterItemType;
        public RasterItemType RasterImageType
        {
            get
            {
                // Loading runs only while no field list exists and the type is still Unknown. If
                // InitFieldList leaves the type Unknown, _fieldList is no longer null and no retry
                // happens.
                if (_fieldList == null && _rasterItemType == RasterItemType.Unknown)
                {
                    InitFieldList();
                }
                return _rasterItemType;
            }
            set { _rasterItemType = value; }
        }


        private IList<RasterField> _fieldList;
        public IList<RasterField> FieldList
        {
            get
            {
                if (_fieldList == null)
                {
                    InitFieldList();
                }
                return _fieldList;
            }
            set
            {
                _fieldList = value;
            }
        }

        /// <summary>
        /// Fields are numbered from 0, and an unnamed field becomes "Field_" plus its index, e.g.
        /// "Field_0". The type becomes Image only if at least one field exists. Without raster
        /// details, a ".tab" file (any case) is marked Vector and anything else Unknown. If an
        /// exception occurs partway, the fields added so far stay in the list.
        /// </summary>
        private void InitFieldList()
        {
            _fieldList = new List<RasterField>();
            int fieldIndex = 0;
            if (!string.IsNullOrEmpty(FileName))
            {
                try
                {
                    if (RasterDetail != null)
                    {
                        foreach (var fieldInfo in RasterDetail.FieldInfo)
                        {
                            RasterField item = new RasterField(fieldInfo, this)
                            {
                                FieldIndex = fieldIndex,
                                FieldName = string.IsNullOrEmpty(fieldInfo.Name) ? "Field_" + fieldIndex : fieldInfo.Name,
                                FieldType = fieldInfo.Type,
                            };
                            _fieldList.Add(item);
                            fieldIndex++;
                            RasterImageType = RasterItemType.Image;
                        }
                        return;
                    }
                    // Reached only when RasterDetail is null, which includes a failed or skipped
                    // load.
                    if (
                        Extension != null && Extension.Equals(".tab", StringComparison.InvariantCultureIgnoreCase))
                        {
                            RasterImageType = RasterItemType.Vector;
                        }
                    else
                    {
                        RasterImageType = RasterItemType.Unknown;
                     }                   
                }
                catch (Exception)
                {
                    if (Extension.Equals(".tab", StringComparison.InvariantCultureIgnoreCase))
                    {
                        RasterImageType = RasterItemType.Vector;
                    }
                }
            }
        }
    

        private RasterInfo _rasterDetail;
        public RasterInfo RasterDetail
        {
            get
            {
                // Details load at most once while they succeed. A load that throws is swallowed
                // and leaves null, so the next read tries again and DriverId keeps its previous
                // value. Once the type is Vector, no load is attempted.
                if (_rasterDetail == null && _rasterItemType != RasterItemType.Vector)
                {
                    IRasterDataset dataSet = null;

                    try
                    {
                        _rasterDetail = RasterInfo.GetRasterInfo(FileName);
                        DriverId = _rasterDetail.DriverID;
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        if (dataSet != null)
                            dataSet.Close();
                    }
                }
                return _rasterDetail;
            }
            set
            {
                // Assigning null disposes the current details first. Assigning a new non-null
                // value replaces the old one without disposing it.
                if (value == null && _rasterDetail != null)
                {
                    _rasterDetail.Dispose();
                }
                _rasterDetail = value;
            }
        }

        /// <summary>
        /// Starts as an empty list, but the setter may replace it with any list, including null.
        /// </summary>
        private IList<string> _mapperWindowId = new List<string>();
        public IList<string> MapperWindowId
        {
            get { return _mapperWindowId; }
            set { _mapperWindowId = value; }
        }

        private IList<string> _tableName = new List<string>();
        public IList<string> TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        private string _ghxFileName;
        public string GhxFile
        {
            get
            {
                // The dataset is opened with caching disabled only to read the GHX name, then
                // closed. An exception from Open or GetGhxFileName reaches the caller. An empty
                // result is not cached, so the dataset is reopened on the next read.
                if (string.IsNullOrEmpty(_ghxFileName))
                {
                    IRasterDataset dataSet = RasterDatasetFactory.Open(FileName,
                        new RasterOpenArgs { CacheMode = RasterCacheMode.Disable });
                    dataSet.GetGhxFileName(out _ghxFileName);
                    dataSet.Close();
                }
                return _ghxFileName;
            }
            set { _ghxFileName = value; }
        }

        private RenderStyleType? _activeRenderType;
        public RenderStyleType? ActiveRenderType
        {
            get
            {
                // Cached only once the helper returns a value. A null result makes the next read
                // ask the helper again.
                if (!_activeRenderType.HasValue)
                {
                    _activeRenderType = RenderStyleHelper.GetRenderStyle(FileName);
                }
                return _activeRenderType;
            }
            set
            {
                _activeRenderType = value;
            }
        }

        /// <summary>
        /// Not cached: every read calls RenderStyleHelper again.
        /// </summary>
        public RenderSettingInfo RenderedStyleInfo
        {
            get
            {
                return RenderStyleHelper.GetRenderStyleInfo(FileName);
            }
        }

        private string _ghxFilePath;

        /// <summary>
        /// Gets the Ghx file path for the raster
        /// </summary>
        /// <returns>The path of the Ghx file.</returns>
        public string GetGhxFilePath()
        {
            // Cached separately from GhxFile and resolved through GhxHelper without opening the
            // dataset, so the two values are computed independently.
            if (string.IsNullOrEmpty(_ghxFilePath))
            {
                _ghxFilePath = GhxHelper.GetGhxFileName(FileName);
            }
            return _ghxFilePath;
        }
    }
}
