/*
 * Supplies font choices for WPF font pickers: a fixed ladder of common point sizes, the installed
 * families sorted by name, and step-up and step-down rules for sizes that are not on that ladder.
 * The static constructor builds every collection once and turns each System.Drawing installed
 * family into a WPF FontFamily by its name. DisplayFontFamily relies on IsSymbol and
 * HasLatinGlyphs, and both read only the family's first typeface, to decide whether a family can
 * show itself or should fall back to Arial.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Media;

namespace TeltaTro.MelsaNex.Base
{
  public class FontHelper
  {
    public static FontHelper Instance { get; }

    private static readonly int _maxFontSize;

    public static int DefaultFontSize { get; }

    static FontHelper()
    {
      // Upper bound for IncrementFontSize; sizes at or above 999 come back unchanged.
      _maxFontSize = 999;
      DefaultFontSize = 9;
      FontSizes =
        new List<int>
        {
          6,
          7,
          8,
          9,
          10,
          11,
          12,
          14,
          16,
          18,
          20,
          22,
          24,
          26,
          28,
          36,
          48,
          72
        }.AsReadOnly();

      DisplayFamily = new FontFamily("Arial");

      Instance = new FontHelper();

      var familyHelper = new InstalledFontCollection();
      var convertedFamilies = Array.ConvertAll(familyHelper.Families, x => new FontFamily(x.Name));

      FontFamilies = convertedFamilies.OrderBy(x => x.ToString()).ToList().AsReadOnly();
    }

    private FontHelper()
    {
    }

    public static ReadOnlyCollection<int> FontSizes { get; }

    public static ReadOnlyCollection<FontFamily> FontFamilies { get; }

    public static FontFamily DisplayFamily { get; }

    public static FontFamily DisplayFontFamily(FontFamily fontFamily)
    {
      // A "Global..." family is kept without checking its glyphs; any other family needs a
      // non-symbol first typeface that covers all printable ASCII, and null falls back as well.
      if (fontFamily != null &&
          (fontFamily.Source.StartsWith("Global") ||
          (!IsSymbol(fontFamily) && HasLatinGlyphs(fontFamily))))
      {
        return fontFamily;
      }

      return DisplayFamily;
    }

    public static int IncrementFontSize(int fontSize)
    {
      if (fontSize >= _maxFontSize)
      {
        return fontSize;
        }

      int newFontSize = fontSize;

      // Below the ladder's top (72), a ladder size moves to the next entry, e.g. 12 to 14. An
      // off-ladder size steps by one below 12, odd sizes from 13 to 27 step up by one (13 to 14),
      // and larger sizes jump to 36, 48 or 72.
      if (fontSize < FontSizes.Max())
      {
        int index = FontSizes.IndexOf(fontSize);
        if (index > -1)
        {
          newFontSize = FontSizes[index + 1];
        }
        else
        {
          if (newFontSize >= 1 && newFontSize < 12)
          {
            newFontSize = fontSize + 1;
          }
          else if (newFontSize >= 12 && newFontSize < 28)
          {
            newFontSize = (fontSize % 2 == 0) ? fontSize + 2 : fontSize + 1;
          }
          else if (newFontSize >= 28 && newFontSize < 36)
          {
            newFontSize = 36;
          }
          else if (newFontSize >= 36 && newFontSize < 48)
          {
            newFontSize = 48;
          }
          else if (newFontSize >= 48 && newFontSize < 72)
          {
            newFontSize = 72;
          }
        }
      }
      else
      {
        // From 72 up the size moves to the next multiple of ten: 72 gives 80, 85 gives 90.
        newFontSize = fontSize - (fontSize % 10) + 10;
        }

      return newFontSize;
    }

    public static int DecrementFontSize(int fontSize)
    {
      if (fontSize == 1)
      {
        return 0;
        }

      int newFontSize = fontSize;

      int index = FontSizes.IndexOf(fontSize);
      // A ladder size past the first moves to the previous entry, e.g. 14 to 12. The size 6 and
      // off-ladder sizes use the ranges below: 100 to 90, 95 to 90, 75 to 72, 27 to 26, 5 to 4.
      if (index > 0)
      {
        newFontSize = FontSizes[index - 1];
      }
      else
      {
        if (newFontSize > 80)
        {
          newFontSize = (newFontSize % 10 == 0) ? newFontSize - 10 : newFontSize - (newFontSize % 10);
        }
        else if (newFontSize <= 80 && newFontSize > 72)
        {
          newFontSize = 72;
        }
        else if (newFontSize <= 72 && newFontSize > 48)
        {
          newFontSize = 48;
        }
        else if (newFontSize <= 48 && newFontSize > 36)
        {
          newFontSize = 36;
        }
        else if (newFontSize <= 36 && newFontSize > 28)
        {
          newFontSize = 28;
        }
        else if (newFontSize <= 28 && newFontSize > 6)
        {
          newFontSize = (fontSize % 2 == 0) ? newFontSize - 2 : newFontSize - 1;
        }
        else if (newFontSize <= 6 && newFontSize > 1)
        {
          newFontSize = fontSize - 1;
        }

        // Zero and negative input match no range above, so they come back as 1.
        if (newFontSize < 1)
        {
          newFontSize = 1;
        }
      }

      return newFontSize;
    }

    public static bool IsSymbol(FontFamily fontFamily)
    {
      GlyphTypeface glyphTypeface = GetFirstGlpyhTypeface(fontFamily);
      return glyphTypeface != null && glyphTypeface.Symbol;
    }

    public static bool HasLatinGlyphs(FontFamily fontFamily)
    {
      GlyphTypeface glyphTypeface = GetFirstGlpyhTypeface(fontFamily);

      if (glyphTypeface != null)
      {
        // Codes 32 to 126 are printable ASCII, space through tilde.
        for (int index = 32; index < 127; index++)
        {
          if (!glyphTypeface.CharacterToGlyphMap.ContainsKey(index))
          {
            return false;
          }
        }
      }
      else
      {
        return false;
      }

      return true;
    }

    private static GlyphTypeface GetFirstGlpyhTypeface(FontFamily fontFamily)
    {
      GlyphTypeface glyphTypeface;
      // When TryGetGlyphTypeface fails, the out value is null, and both callers read that as not
      // symbol and not Latin.
      fontFamily.GetTypefaces().First().TryGetGlyphTypeface(out glyphTypeface);
      return glyphTypeface;
    }
  }
}
