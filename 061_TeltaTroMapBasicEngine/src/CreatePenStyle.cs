/*
 * Collects pen settings as MapBasic-style integers and converts them into a line style.
 * CreateAreaStyle adds brush settings on top of the pen and produces an area style. Task classes
 * expose one instance through their IPen and IBrush views and call CreateStyle when the feature is
 * added.
 */
using System.Drawing;
using TeltaTro.Styles;
using TeltaTro.Geometry;

namespace TeltaTro.MapBasic.Engine
{
  /// <summary>
  /// A helper class for creating the MIPro LineStyle.
  /// </summary>
  internal class CreatePenStyle : IPen
  {
    /// <summary>
    /// The three pen defaults come from a newly built SimpleLineStyle, so a pen that is never set
    /// matches that style's defaults.
    /// </summary>
    private int _linepattern = new SimpleLineStyle().Pattern;
    private LineWidth _linewidth = new SimpleLineStyle().Width;
    private int _linecolor = new SimpleLineStyle().Color.ToArgb();

    public BaseLineStyle CreateStyle()
    {
      // The low seven bits select the line pattern, and bit 0x80 turns on interleaving. For
      // example, pattern 130 (0x82) gives pattern 2, interleaved. The color is made opaque.
      SimpleLineStyle style = new SimpleLineStyle(_linewidth, (_linepattern & 0x7f), System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(_linecolor)));
      style.Interleaved = (_linepattern & 0x80) == 0x80;
      return style;
    }

    // IPen
    int IPen.Pattern
    {
      set
      {
        _linepattern = value;
      }
    }
    int IPen.Width
    {
      set
      {
        // Values above 10 are read as points: (value - 10) / 10, so 25 gives 1.5 pt. Values 1 to
        // 10 are pixels. Zero or a negative value leaves the previous width unchanged.
        if( value > 10 )
        {
          _linewidth = new LineWidth((value - 10) / 10.0, LineWidthUnit.Point);
        } 
        else if ( value > 0 )
        {
          _linewidth = new LineWidth(value, LineWidthUnit.Pixel);
        }
      }
    }

    int IPen.Color
    {
      set
      {
        _linecolor = value;
      }
    }    
    public int Color
    {
      get
      {
        return _linecolor;
      }
    }
  }

  /// <summary>
  /// Adds brush pattern, colors and transparency to the pen. Its defaults come from a newly built
  /// SimpleInterior, and it is not transparent unless set.
  /// </summary>
  internal class CreateAreaStyle : CreatePenStyle, IBrush
  {
    private int _brushpattern = new SimpleInterior().Pattern;
    private int _brushforeground = new SimpleInterior().ForeColor.ToArgb();
    private int _brushbackground = new SimpleInterior().BackColor.ToArgb();
    private bool _transparent = false;

    public AreaStyle CreateStyle()
    {
      // The outline uses the pen conversion from the base class, including the pattern and width
      // rules.
      BaseLineStyle pen = base.CreateStyle();
      BaseInterior brush = new SimpleInterior(
        _brushpattern, 
        System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(_brushforeground)), 
        System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(_brushbackground)), 
        _transparent);
      return new AreaStyle(pen, brush);
    }

    // IBrush
    int IBrush.Pattern
    {
      set
      {
        _brushpattern = value;
      }
    }
    int IBrush.ForegroundColor
    {
      set
      {
        _brushforeground = value;
      }
    }
    int IBrush.BackgroundColor
    {
      set
      {
        _brushbackground = value;
      }
    }
    bool IBrush.Transparent
    {
      set
      {
        _transparent = value;
      }
    }
    /// <summary>
    /// Hides the base Color, so through this type Color returns the brush foreground and not the
    /// line color.
    /// </summary>
    public new int Color
    {
      get
      {
        return _brushforeground;
      }
    }
  }
}
