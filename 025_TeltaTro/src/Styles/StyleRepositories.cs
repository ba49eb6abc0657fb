using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TeltaTro.ApplicationWrapper;

namespace TeltaTro.Styles
{
	/// <summary>The vector point symbols the engine knows.</summary>
	public sealed class VectorPointStyleRepository
	{
		private readonly mMIApp _app;
		internal VectorPointStyleRepository(mMIApp app) { _app = app; }

		// Code 31 is the "none" symbol; the symbols of the vector set follow it.
		private const short FirstCode = 32, LastCode = 67;

		public int Count { get { return LastCode - FirstCode + 1; } }

		public SimpleVectorPointStyle this[int index]
		{
			get
			{
				if (index < 0 || index >= Count)
					throw new ArgumentOutOfRangeException("index");
				return new SimpleVectorPointStyle((short)(FirstCode + index));
			}
		}

		public VectorPointStyleEnumerator GetEnumerator() { return new VectorPointStyleEnumerator(this); }
	}

	/// <summary>Walks a <see cref="VectorPointStyleRepository"/>; each step gives a new style.</summary>
	public sealed class VectorPointStyleEnumerator : IEnumerator
	{
		private readonly VectorPointStyleRepository _repository;
		private int _index = -1;
		internal VectorPointStyleEnumerator(VectorPointStyleRepository repository) { _repository = repository; }
		public SimpleVectorPointStyle Current { get { return _repository[_index]; } }
		object IEnumerator.Current { get { return Current; } }
		public bool MoveNext() { return ++_index < _repository.Count; }
		public void Reset() { _index = -1; }
	}

	/// <summary>The bitmap point symbols the engine knows.</summary>
	public sealed class BitmapPointStyleRepository
	{
		private readonly mMIApp _app;
		internal BitmapPointStyleRepository(mMIApp app) { _app = app; }

		private static readonly string[] Extensions = { ".bmp", ".gif", ".png", ".jpg", ".jpeg", ".tif", ".tiff" };
		private string _folder;
		private List<string> _names = new List<string>();

		public int Count { get { return _names.Count; } }

		public BitmapPointStyle this[int index] { get { return new BitmapPointStyle(_names[index]); } }

		/// <summary>
		/// Reads the symbol images of <paramref name="folder"/>. Returns whether the list changed.
		/// </summary>
		/// <exception cref="ArgumentException">The folder does not exist.</exception>
		public bool Reload(string folder)
		{
			if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
				throw new ArgumentException(folder, "folder");
			List<string> names = new List<string>();
			foreach (string file in Directory.GetFiles(folder))
				if (Array.IndexOf(Extensions, Path.GetExtension(file).ToLowerInvariant()) >= 0)
					names.Add(Path.GetFileName(file));
			names.Sort(StringComparer.OrdinalIgnoreCase);
			bool changed = folder != _folder || !names.SequenceEqual(_names);
			_folder = folder;
			_names = names;
			return changed;
		}

		/// <summary>Reads the folder last loaded again; with none loaded the list stays empty.</summary>
		public void Refresh()
		{
			if (_folder != null && Directory.Exists(_folder))
				Reload(_folder);
		}

		public BitmapPointStyleEnumerator GetEnumerator() { return new BitmapPointStyleEnumerator(this); }
	}

	/// <summary>Walks a <see cref="BitmapPointStyleRepository"/>.</summary>
	public sealed class BitmapPointStyleEnumerator : IEnumerator
	{
		private readonly BitmapPointStyleRepository _repository;
		private int _index = -1;
		internal BitmapPointStyleEnumerator(BitmapPointStyleRepository repository) { _repository = repository; }
		public BitmapPointStyle Current { get { return _repository[_index]; } }
		object IEnumerator.Current { get { return Current; } }
		public bool MoveNext() { return ++_index < _repository.Count; }
		public void Reset() { _index = -1; }
	}

	/// <summary>The line styles the engine knows.</summary>
	public sealed class LineStyleRepository
	{
		private readonly mMIApp _app;
		internal LineStyleRepository(mMIApp app) { _app = app; }

		/// <summary>One line style for each pattern, from pattern 1 (none) up.</summary>
		public IEnumerator GetEnumerator()
		{
			for (int pattern = SimpleLineStyle.MinLinePattern + 1; pattern <= SimpleLineStyle.MaxLinePattern; pattern++)
				yield return new SimpleLineStyle(new LineWidth(1, LineWidthUnit.Pixel), pattern);
		}

		/// <summary>
		/// Whether a line of this pattern can be drawn interleaved: every drawn pattern (2 and up)
		/// takes the interleave bit of the pen.
		/// </summary>
		public bool CanInterleavePattern(int pattern)
		{
			return pattern >= 2 && pattern <= SimpleLineStyle.MaxLinePattern;
		}
	}

	/// <summary>The fill patterns the engine knows.</summary>
	public sealed class InteriorStyleRepository
	{
		private readonly mMIApp _app;
		private readonly TeltaTro.Engine.Resources _resources;
		internal InteriorStyleRepository(mMIApp app, TeltaTro.Engine.Resources res) { _app = app; _resources = res; }

		/// <summary>One interior for each fill pattern the engine has a brush for, from pattern 1 (none) up.</summary>
		public InteriorStyleEnumerator GetEnumerator() { return new InteriorStyleEnumerator(_app.GetBrushBitmapCount()); }
	}

	/// <summary>Walks the fill patterns of an <see cref="InteriorStyleRepository"/>.</summary>
	public sealed class InteriorStyleEnumerator : IEnumerator
	{
		private readonly int _count;
		private int _pattern;
		internal InteriorStyleEnumerator(int count) { _count = count; }
		public BaseInterior Current { get { return new SimpleInterior(_pattern); } }
		object IEnumerator.Current { get { return Current; } }
		public bool MoveNext() { return ++_pattern <= _count; }
		public void Reset() { _pattern = 0; }
	}

	/// <summary>The TrueType fonts the engine can draw symbols with.</summary>
	public sealed class TrueTypeFontInfoRepository : IEnumerable
	{
		private List<TrueTypeFontInfo> _fonts;

		private List<TrueTypeFontInfo> Fonts
		{
			get
			{
				if (_fonts == null)
				{
					_fonts = new List<TrueTypeFontInfo>();
					using (System.Drawing.Text.InstalledFontCollection installed = new System.Drawing.Text.InstalledFontCollection())
						foreach (System.Drawing.FontFamily family in installed.Families)
							_fonts.Add(new TrueTypeFontInfo(family));
				}
				return _fonts;
			}
		}

		/// <summary>The font of this family name (case ignored), or null.</summary>
		public TrueTypeFontInfo Find(string fontFamilyName)
		{
			return Fonts.Find(f => string.Equals(f.FontFamilyName, fontFamilyName, StringComparison.OrdinalIgnoreCase));
		}

		public IEnumerator GetEnumerator() { return Fonts.GetEnumerator(); }

		/// <summary>Walks the symbol (non-text) fonts only.</summary>
		public IEnumerator GetSymbolFontInfoEnumerator() { return Fonts.FindAll(f => f.IsSymbolFont).GetEnumerator(); }
	}

	/// <summary>A TrueType font and the range of character codes its symbols take.</summary>
	public sealed class TrueTypeFontInfo
	{
		private const byte SymbolCharSet = 2;

		internal TrueTypeFontInfo(System.Drawing.FontFamily family)
		{
			FontFamilyName = family.Name;
			if (family.IsStyleAvailable(System.Drawing.FontStyle.Regular))
				using (System.Drawing.Font font = new System.Drawing.Font(family, 10))
				{
					LogFont logFont = new LogFont();
					font.ToLogFont(logFont);
					IsSymbolFont = logFont.lfCharSet == SymbolCharSet;
				}
		}

		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		private class LogFont
		{
			public int lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
			public byte lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 32)]
			public string lfFaceName;
		}

		public string FontFamilyName { get; private set; }
		public bool IsSymbolFont { get; private set; }
		/// <summary>Symbols are the single-byte codes after the space.</summary>
		public int FirstCharCode { get { return 0x21; } }
		public int LastCharCode { get { return 0xFF; } }
	}
}
