/*
 * Builds a point style from one of three symbol kinds. The caller gets a blank symbol from
 * CreateTeltaTroSymbol, CreateBitmapSymbol or CreateTrueTypeSymbol, fills in its properties, and
 * assigns it to Symbol. CreateStyle then asks that symbol to create its style, and falls back to
 * the stock default symbol if none was assigned. All three kinds share the private
 * ICreatePointStyle interface, so they can be stored and built the same way.
 */
using System.Drawing;
using TeltaTro.Styles;
using Font = TeltaTro.Styles.Font;

namespace TeltaTro.MapBasic.Engine
{
  /// <summary>
  /// Used to help create a PointStyle.
  /// </summary>
  internal class CreatePointStyle : ICreateSymbolTask
  {
    private ICreatePointStyle _createStyle;

    /// <summary>
    /// Returns 0 when no symbol is assigned. Otherwise it returns the assigned symbol's color.
    /// </summary>
    public int Color
    {
      get
      {
        if( _createStyle == null )
        {
          return 0;
        }
        return _createStyle.Color;
      }
    }

    /// <summary>
    /// Only objects made by the three factory methods implement the private interface. Any other
    /// object becomes null here, so CreateStyle uses the default symbol.
    /// </summary>
    public IPointSymbol Symbol
    {
      set
      {
        _createStyle = value as ICreatePointStyle;
      }
    }

    /// <summary>
    /// Each factory returns a new object that is not yet the active symbol. It takes effect only
    /// after it is assigned to Symbol.
    /// </summary>
    public ITeltaTroSymbol CreateTeltaTroSymbol()
    {
      return new TeltaTroSymbol();
    }

    public IBitmapSymbol CreateBitmapSymbol()
    {
      return new BitmapSymbol();
    }

    public ITrueTypeSymbol CreateTrueTypeSymbol()
    {
      return new TrueTypeSymbol();
    }


    /// <summary>
    /// The style is built fresh from the symbol's current properties on every call.
    /// </summary>
    public BasePointStyle CreateStyle()
    {
      if( _createStyle == null )
      {
        return StockStyles.DefaultSymbol();
      }
      return _createStyle.Create();
    }

    /// <summary>
    /// Lets the three symbol classes be stored in one field and turned into a style without knowing
    /// which kind they are.
    /// </summary>
    private interface ICreatePointStyle
    {
      BasePointStyle Create();
      int Color {get;}
    }

    private class TeltaTroSymbol : ICreatePointStyle, ITeltaTroSymbol
    {
      int _shape;
      int _color;
      int _size;

      public int Shape
      {
        get
        {
          return _shape;
        }
        set
        {
          _shape = value;
        }
      }

      public int Color
      {
        get
        {
          return _color;
        }
        set
        {
          _color = value;
        }
      }

      public int Size
      {
        get
        {
          return _size;
        }
        set
        {
          _size = value;
        }
      }

      public BasePointStyle Create()
      {
        // Shape is narrowed to short, and the color is made opaque.
        return new SimpleVectorPointStyle((short) Shape, System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(Color)), Size);
      }
    }

    private class BitmapSymbol : ICreatePointStyle, IBitmapSymbol
    {
      int _customstyle;
      int _color;
      int _size;
      string _filename;

      public int CustomStyle
      {
        get
        {
          return _customstyle;
        }
        set
        {
          _customstyle = value;
        }
      }

      public int Size
      {
        get
        {
          return _size;
        }
        set
        {
          _size = value;
        }
      }

      public int Color
      {
        get
        {
          return _color;
        }
        set
        {
          _color = value;
        }
      }

      public string Filename
      {
        get
        {
          return _filename;
        }
        set
        {
          _filename = value;
        }
      }


      public BasePointStyle Create()
      {
        // CustomStyle is cast directly to BitmapStyles, so the integer must match that enum's
        // values.
        return new BitmapPointStyle(Filename, (BitmapStyles) CustomStyle, System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(Color)), Size);
      }
    }

    private class TrueTypeSymbol : ICreatePointStyle, ITrueTypeSymbol
    {
      int _shape;
      int _color;
      int _size;
      string _fontname;
      int _fontstyle;
      double _rotation;

      public int Shape
      {
        get
        {
          return _shape;
        }
        set
        {
          _shape = value;
        }
      }

      public int Color
      {
        get
        {
          return _color;
        }
        set
        {
          _color = value;
        }
      }

      public int Size
      {
        get
        {
          return _size;
        }
        set
        {
          _size = value;
        }
      }

      public string Fontname
      {
        get
        {
          return _fontname;
        }
        set
        {
          _fontname = value;
        }
      }
      public int Fontstyle
      {
        get
        {
          return _fontstyle;
        }
        set
        {
          _fontstyle = value;
        }
      }

      public double Rotation
      {
        get
        {
          return _rotation;
        }
        set
        {
          _rotation = value;
        }
      }

      public BasePointStyle Create()
      {
        // If style bit 256 is set the background is white, otherwise black. Box is false, so halo
        // bits 16 or 256 give a halo and never a box. Size 0 gives a 12 point font through
        // CreateFont.
        Font font = CreateGeometryTask.CreateFont(Fontname, Size, Color, (Fontstyle & 256) == 256? System.Drawing.Color.White.ToArgb() : System.Drawing.Color.Black.ToArgb(), Fontstyle, false);
        // Rotation is in degrees and is stored as tenths in a short, so 45.5 becomes 455.
        return new FontPointStyle((short) Shape, font, (short) (Rotation * 10), System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(Color)), Size);
      }
    }
  }
}
