/*
 * Decides how a grid file should be drawn. A render style stored through RasterGhxOperation takes
 * precedence. Otherwise the first raster field whose type is listed in the
 * AllowedFieldTypeForColor setting chooses Classified or RGB, with Pseudo as the fallback.
 * RenderSettingInfo and RenderDefinitionInfo hold the stored settings, including field, band and
 * transform name for each colour component.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.UI.Services;

namespace TeltaTro.RasterEngine.UI.Models
{
  public class RenderStyleHelper
  {
    [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "RegistryUtil.GetRegistryValue(gridFileName) can not disposed.")]
    public static RenderStyleType GetRenderStyle(string gridFileName)
    {
      // Pseudo is kept when there is no stored info and no matching Classified or Imagery field.
      RenderStyleType renderType = RenderStyleType.Pseudo;
      var renderInfo = new RasterGhxOperation().GetRenderStyle(gridFileName);
      if (renderInfo != null)
      {
        renderType = renderInfo.ActiveRenderStyleType;
      }
      else
      {
        using (RasterInfo rasterInfoBase = RasterInfo.GetRasterInfo(gridFileName))
        {
          // The setting holds comma-separated enum names, and Enum.Parse throws on a name that is
          // not a RasterFieldType member. The parsed values are boxed in object[], and Contains
          // compares with Equals, so boxed values still match.
          var typeList = RasterConfiguration.AppSettings["AllowedFieldTypeForColor"].Split(',');

          object[] allowedRasterFieldType = typeList
            .Select(x => Enum.Parse(typeof(RasterFieldType), x)).ToArray();

          if (rasterInfoBase != null && rasterInfoBase.FieldInfo != null && rasterInfoBase.FieldInfo.Count > 0)
          {
            // Only the first allowed field counts: if it is Imagery the result is RGB, even when a
            // later field is Classified.
            RasterFieldInfo rasterFieldType = rasterInfoBase.FieldInfo.FirstOrDefault(x => allowedRasterFieldType.Contains(x.Type));

            if (rasterFieldType != null)
            {
              if (rasterFieldType.Type.Equals(RasterFieldType.Classified))
              {
                renderType = RenderStyleType.Classified;
              }
            }
            if (rasterFieldType != null)
            {
              if (rasterFieldType.Type.Equals(RasterFieldType.Imagery))
              {
                renderType = RenderStyleType.RGB;
              }
            }
            return renderType;
          }
        }
      }
      return renderType;
    }

    public static RenderSettingInfo GetRenderStyleInfo(string gridFileName)
    {
      // Returns the stored info with no fallback, so callers should check for null as
      // GetRenderStyle does.
      return new RasterGhxOperation().GetRenderStyle(gridFileName);
    }
  }

  public class RenderSettingInfo
  {
    public int UnderviewMethod { get; set; }
    public bool EnableAlpha { get; set; }
    public RenderStyleType ActiveRenderStyleType { get; set; }
    public Dictionary<RenderComponent, RenderDefinitionInfo> RenderStyleDefinitionInfo { get; set; }
  }

  public class RenderDefinitionInfo
  {
    public int FieldId { get; set; }
    public int BandId { get; set; }
    public string TransformName { get; set; }
    public static string GetTransformName(RenderComponent component)
    {
      // Maps a colour component to its transform key; any other component gives "None".
      switch (component)
      {
        case RenderComponent.Red:
          return "RedTransform";
        case RenderComponent.Green:
          return "GreenTransform";
        case RenderComponent.Blue:
          return "BlueTransform";
        case RenderComponent.Pseudo:
          return "Transform1";
        case RenderComponent.Common:
          return "CommonTransform";
        default:
          return "None";
      }
    }
    public string startevent;
    public string endevent;
  }
}
