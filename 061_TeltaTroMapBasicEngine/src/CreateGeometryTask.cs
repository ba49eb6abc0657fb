/*
 * Base for the create-geometry tasks. A subclass supplies the geometry and the style, and Execute
 * hands both to the feature container. Two static helpers turn a MapBasic-style integer font style
 * bitmask into font settings. CreateTextTask and the TrueType point symbol use CreateFont.
 */
using System.Windows.Forms;
using TeltaTro.Geometry;
using TeltaTro.Styles;
using System.Drawing;
using TeltaTro.Text;
using Font = TeltaTro.Styles.Font;

namespace TeltaTro.MapBasic.Engine
{
  /// <summary>
  /// A base class for implementing MapBasic create geometry tasks.
  /// </summary>
  abstract internal class CreateGeometryTask
  {
    private IFeatureGeometryContainer _featureContainer;
    public CreateGeometryTask(IFeatureGeometryContainer featureContainer)
    {
      _featureContainer = featureContainer;
    }

    public IFeatureGeometryContainer FeatureContainer
    {
      get
      {
        return _featureContainer;
      }
    }

    public void Execute()
    {
      // CreateGeometry runs before CreateStyle, and both results go into one AddFeature call.
      FeatureContainer.AddFeature(CreateGeometry(), CreateStyle());
    }

    abstract public FeatureGeometry CreateGeometry();
    abstract public Style CreateStyle();

    /// <summary>
    /// Reads bits from style: 1 gives bold, 2 italic, 4 underline, 32 shadow, 512 all caps, and
    /// 1024 double spacing. Either 16 or 256 gives a halo, but box takes priority and gives a box
    /// instead. For example, style 3 gives bold italic with no effect. It returns the mask of all
    /// seven attributes it overwrote.
    /// </summary>
    static public StyleAttributes.FontAttributes ModifyFont(Font font, int style, bool box)
    {
      font.FontFaceStyle = (style & 2) == 2 ? FontFaceStyle.Italic : FontFaceStyle.Normal;
      font.FontWeight = (style & 1) == 1 ? FontWeight.Bold : FontWeight.Normal;
      font.TextEffect = box ? TextEffect.Box : (style & 272) > 0 ? TextEffect.Halo : TextEffect.None;
      font.TextDecoration = (style & 4) == 4 ? TextDecoration.Underline : TextDecoration.None;
      font.TextCase = (style & 512) == 512 ? TextCase.AllCaps : TextCase.Default;
      font.Shadow = (style & 32) == 32;
      font.DblSpace = (style & 1024) == 1024;

      return StyleAttributes.FontAttributes.FontFaceStyle | StyleAttributes.FontAttributes.FontWeight | StyleAttributes.FontAttributes.TextEffect | StyleAttributes.FontAttributes.TextDecoration | StyleAttributes.FontAttributes.TextCase | StyleAttributes.FontAttributes.Shadow | StyleAttributes.FontAttributes.DblSpace;
    }

    /// <summary>
    /// Decodes the style bits the same way ModifyFont does. A size of 0 becomes 12. Both colors are
    /// read as ARGB integers and then made fully opaque, so any alpha in the input is dropped.
    /// </summary>
    static public Font CreateFont(string fontname, int size, int foregroundcolor, int backgroundcolor, int style, bool box)
    {
      Font font = new Font(fontname, 
        size == 0? 12 : size, 
        Color.FromArgb(255, Color.FromArgb(foregroundcolor)), 
        Color.FromArgb(255, Color.FromArgb(backgroundcolor)), 
        (style & 2) == 2 ? FontFaceStyle.Italic : FontFaceStyle.Normal, 
        (style & 1) == 1 ? FontWeight.Bold : FontWeight.Normal, 
        box ? TextEffect.Box : (style & 272) > 0 ? TextEffect.Halo : TextEffect.None, 
        (style & 4) == 4 ? TextDecoration.Underline : TextDecoration.None, 
        (style & 512) == 512 ? TextCase.AllCaps : TextCase.Default, 
        (style & 32) == 32,
        (style & 1024) == 1024);
      return font;
    }

  }
}
