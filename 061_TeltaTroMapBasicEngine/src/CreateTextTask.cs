/*
 * Builds a text feature from settings given through ICreateTextTask and its IFont view. These
 * cover the text, bounds, angle, callout, justification, spacing and font. CreateGeometry asks the
 * container to create the text, then edits its callout, justification and spacing through the text
 * editor before completing the edit. The font is built once from the collected font fields, and
 * the same font is used for the geometry and the TextStyle.
 */
using System;
using TeltaTro.Geometry;
using TeltaTro.Styles;
using TeltaTro.Text;


namespace TeltaTro.MapBasic.Engine
{
  /// <summary>
  /// Implements the MapBasic Create Text task.
  /// </summary>
  internal class CreateTextTask : CreateGeometryTask, ICreateTextTask, IFont
  {
    Font _font;
    DRect _bounds;
    string _text;
    CalloutLineType _calloutlinetype;
    DPoint _calloutposition;
    double _spacing;
    Justification _justification;
    double _angle;
    int _foregroundcolor;
    int _backgroundcolor;
    /// <summary>
    /// Records whether a background color was set, so that an explicit black (0) is not mistaken
    /// for an unset background.
    /// </summary>
    private bool _backgroundcolordefined = false;
    string _fontname;
    int _size;
    int _style;

    public CreateTextTask(IFeatureGeometryContainer featureContainer) : base(featureContainer)
    {
    }
    
    // ICreateTextTask
    DRect ICreateTextTask.Bounds
    {
      set
      {
        _bounds = value;
      }
    }

    IFont ICreateTextTask.Font
    {
      get
      {
        return this;
      }
    }

    CalloutLineType ICreateTextTask.CalloutLineType
    {
      set
      {
        _calloutlinetype = value;
      }
    }

    DPoint ICreateTextTask.CalloutPosition
    {
      set
      {
        _calloutposition = value;
      }
    }

    double ICreateTextTask.Spacing
    {
      set
      {
        _spacing = value;
      }
    }

    Justification ICreateTextTask.Justification
    {
      set
      {
        _justification = value;
      }
    }

    double ICreateTextTask.Angle
    {
      set
      {
        _angle = value;
      }
    }

    string ICreateTextTask.Text
    {
      set
      {
        _text = value;
      }
    }

    int IFont.ForegroundColor
    {
      set
      {
        _foregroundcolor = value;
      }
    }

    int IFont.BackgroundColor
    {
      set
      {
        _backgroundcolor = value;
        _backgroundcolordefined = true;
      }
    }
    
    
    string IFont.FontName
    {
      set
      {
        _fontname = value;
      }
    }

    int IFont.Size
    {
      set
      {
        _size = value;
      }
    }

    int IFont.Style
    {
      set
      {
        _style = value;
      }
    }

    /// <summary>
    /// The font is built on first use and cached, so IFont values set after CreateGeometry or
    /// CreateStyle have run are not applied.
    /// </summary>
    private Font Font
    {
      get
      {
        if (_font == null) 
        {
        	      // A box is drawn only when a background color was set and style bit 256 is
        	      // clear. Otherwise the halo bits decide the effect.
        	      _font = CreateGeometryTask.CreateFont(_fontname, _size, _foregroundcolor, _backgroundcolor, _style, _backgroundcolordefined && (_style & 256) == 0);
        }
        return _font;
      }
    }

    override public Style CreateStyle()
    {
      return new TextStyle(Font);
    }

    override public FeatureGeometry CreateGeometry()
    {
      // Only exact values of 1.5 and 2.0 are mapped. Any other value, such as 1.25, gives single
      // spacing.
      Spacing spacing = Spacing.SpacingSingle;
      if (_spacing == 1.5)
      {
        spacing = Spacing.Spacing15Lines;
      }
      else if (_spacing == 2.0)
      {
        spacing = Spacing.Spacing2Lines;
      }

      // Turns the two-character sequence backslash-n into a real line break.
      string converted = _text.Replace( "\\n", "\n" );

      LegacyText text = FeatureContainer.CreateText(_bounds, converted, _angle, this.Font);
      ILegacyTextEdit editor = text.GetLegacyTextEditor();

      // A callout is added only for Straight or Arrow. Any type other than Straight becomes an
      // arrow.
      if (_calloutlinetype != CalloutLineType.None)
      {
        editor.LegacyText.CalloutLine.Use = true;
        editor.LegacyText.CalloutLine.Type = _calloutlinetype == CalloutLineType.Straight? TeltaTro.Text.CalloutLineType.Straight : TeltaTro.Text.CalloutLineType.Arrow;
        editor.LegacyText.CalloutLine.Target = new Point(FeatureContainer.FeatureCoordSys, _calloutposition);
      }
      // Justifications other than these three leave the editor's default unchanged.
      switch (_justification)
      {
        case Justification.Center :
          editor.LegacyText.Layout.MultiLine.Justification = TeltaTro.Text.Justification.Center;
          break;
        case Justification.Left :
          editor.LegacyText.Layout.MultiLine.Justification = TeltaTro.Text.Justification.Left;
          break;
        case Justification.Right :
          editor.LegacyText.Layout.MultiLine.Justification = TeltaTro.Text.Justification.Right;
          break;
      }

      editor.LegacyText.Layout.MultiLine.Spacing = spacing;

      // Called after all editor changes and before the text is returned.
      text.EditingComplete();
      return text;
    }
  }
}
