/*
 * Describes one raster file for the UI. The path given to the constructor is split into name,
 * extension, display name and folder, and the extension is checked once against the supported
 * drivers. Field types, the ghx path and the render style are each read on first request and
 * cached in private fields. Later changes to RasterItemFullName therefore refresh none of these,
 * nor the derived name parts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.ViewModels;

namespace TeltaTro.RasterEngine.UI.Models
{
  public class RasterItem : IRasterItem
  {
    public RasterItem()
    {
      // The other constructor chains here, so RelatedRasterItems is never null unless a caller
      // sets it to null.
      _relatedRasterItems = new List<SelectionGeoObject>();
    }

    private bool _isRasterHandlerUsed;
    public bool IsRasterHandlerUsed
    {
      get
      {
        return _isRasterHandlerUsed;
      }
      set
      {
        _isRasterHandlerUsed = value;
      }
    }

    public RasterItem(string fileName, string tableName = "", string windowId = "")
      : this()
    {
      RasterItemFullName = fileName;
      // With a null or empty path the derived parts stay null and RasterItemSupported stays false,
      // which also prevents field types from being read.
      if (!string.IsNullOrEmpty(fileName))
      {
        this.RasterItemName = GetFileName();
        this.RasterItemExtension = GetFileExtension();
        this.RasterItemDisplayName = GetDisplayName();
        this.RasterItemDirectoryPath = GetDirectoryPath();
        this.RasterItemSupported = GetSupportedExtension();
      }
      this.TableName = tableName;
      this.MapperWindowId = windowId;
      // Starts as Unknown; field types are read only after a caller sets this to Image.
      RasterImageType = RasterItemType.Unknown;
    }

    public string RasterItemFullName { get; set; }

    [ReadOnly(true)]
    public string RasterItemName { get; private set; }
    [ReadOnly(true)]
    public string RasterItemExtension { get; private set; }
    [ReadOnly(true)]
    public string RasterItemDisplayName { get; private set; }
    [ReadOnly(true)]
    public string RasterItemDirectoryPath { get; private set; }

    public string MapperWindowId { get; set; }

    [ReadOnly(true)]
    public bool RasterItemSupported { get; private set; }
    public string RasterType { get; set; }
    public string TableName { get; set; }
    public RasterItemType RasterImageType { get; set; }

    private IList<SelectionGeoObject> _relatedRasterItems;
    public IList<SelectionGeoObject> RelatedRasterItems
    {
      get
      {
        return _relatedRasterItems;
      }

      set
      {
        _relatedRasterItems = value;
      }
    }

    private string GetFileExtension()
    {
      return Path.GetExtension(RasterItemFullName);
    }

    private string GetFileName()
    {
      return Path.GetFileName(RasterItemFullName);
    }
    private string GetDisplayName()
    {
      return Path.GetFileNameWithoutExtension(RasterItemFullName);
    }
    private string GetDirectoryPath()
    {
      return Path.GetDirectoryName(RasterItemFullName);
    }
    private bool GetSupportedExtension()
    {
      return RasterFileDriverUtil.IsExtensionValid(Path.GetExtension(RasterItemFullName));
    }
    /// <summary>
    /// Returns null when field types cannot be read or fieldIndex has no entry; it looks at field 0
    /// by default.
    /// </summary>
    public RasterFieldType? GetRasterItemFieldType(int fieldIndex = 0)
    {
      RasterFieldType? rasterFieldType = null;
      if (GetRasterItemFieldTypes() != null)
      {
        rasterFieldType = !_rasterFieldType.ContainsKey(fieldIndex) ? (RasterFieldType?)null : _rasterFieldType[fieldIndex];
      }
      return rasterFieldType;
    }

    Dictionary<int, RasterFieldType?> _rasterFieldType;
    /// <summary>
    /// The cache is built only for an Image item whose path is supported. A null RasterInfo or
    /// FieldInfo leaves the cache null, so the next call tries again. Non-Image items and logged
    /// exceptions return null.
    /// </summary>
    public Dictionary<int, RasterFieldType?> GetRasterItemFieldTypes()
    {
      try
      {
        if (this.RasterImageType.Equals(RasterItemType.Image) && !string.IsNullOrEmpty(RasterItemFullName))
        {
          if (_rasterFieldType == null && RasterItemSupported)
          {
            RasterInfo rasterInfo = RasterInfo.GetRasterInfo(RasterItemFullName);
            if (rasterInfo != null && rasterInfo.FieldInfo != null)
            {
              _rasterFieldType = new Dictionary<int, RasterFieldType?>();
              // Keys are each field's position from FieldInfo.IndexOf, so three fields map to 0, 1
              // and 2.
              rasterInfo.FieldInfo.ToList().ForEach((value) => { _rasterFieldType.Add(rasterInfo.FieldInfo.IndexOf(value), value.Type); });
            }
          }
          return _rasterFieldType;
        }
      }
      catch (Exception ex)
      {
        LogUtil.WriteLog(ex);
      }
      return null;
    }
    string _ghxFilePath;
    /// <summary>
    /// Kept once a non-empty path is found; an empty result is looked up again on the next call.
    /// </summary>
    public string GetGhxFilePath()
    {
      if (string.IsNullOrEmpty(_ghxFilePath))
      {
        _ghxFilePath = GhxHelper.GetGhxFileName(RasterItemFullName);
      }
      return _ghxFilePath;
    }

    RenderStyleType? _activeRenderType;
    public RenderStyleType? ActiveRenderType
    {
      get
      {
        // Loaded on the first get; setting null makes the next get look it up again.
        if (!_activeRenderType.HasValue)
        {
          _activeRenderType = ColorVMBase.GetRenderStyle(RasterItemFullName);
        }
        return _activeRenderType;
      }
      set
      {
        _activeRenderType = value;
      }
    }
  }
}
