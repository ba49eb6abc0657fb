using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Styles;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Provides a graphical user interface for selecting point symbols.
	/// </summary>
	public class SymbolListBox : StyleListBox, ISupportInitialize
	{
		// Font types
		const short POINTSIZE_TRUETYPE = 13;
		const short POINTSIZE_BITMAP = 18;
		const short POINTSIZE_VECTOR = 18;
		/// <summary>
		/// Font list index i maps to character code BaseSymbol + i, so index 1 is code 0x21. The
		/// list holds the none image at index 0 and then characters from FirstCharCode, so the
		/// mapping lines up when FirstCharCode is 0x21.
		/// </summary>
		const int BaseSymbol = 0x20;

		// True if this control is initialized
		private bool _bInitialized;

		// Sample bitmap symbol
		private BitmapPointStyle _bitmapSymbol;
		//The image list for TeltaTro bitmap symbols.
		private ImageList _bitmapImageList;
		// image list for TeltaTro vector symbols
		private ImageList _vectorImageList;

		// A hashtable of ImageLists for each font
		private Hashtable _fontImageLists = new Hashtable();

		// symbol path for import
		string _bitmapSymbolPath; 

		// temporarily store the font name
		private String _fontName;

		// default symbol type
		private PointStyleType _symbolType = PointStyleType.Bitmap;

		//Repository for TeltaTro bitmap symbols
		private BitmapPointStyleRepository _bmpSymRepository;
		//Repository for TeltaTro vector symbols
		private VectorPointStyleRepository _vectorSymRepository;
		//Repository for True Type Font information
		private TrueTypeFontInfoRepository _ttFontInfoRepository;

		//Renderer used to draw symbol samples
		private FeatureRenderer _fr;
		private CoordSys _csys;
		/// <summary>
		/// Shared by all instances and incremented with Interlocked, so every renderer layer name
		/// gets a distinct suffix.
		/// </summary>
		private static int _nameCounter = 0;

		private Pen _borderPen = new Pen(Color.White, 1);

		/// <summary>
		/// Initializes a new instance of the SymbolListBox class.
		/// </summary>		
		public SymbolListBox()
		{
			Columns = 8;
			ColumnSpacing = 3;
			RowSpacing = 3;
			// This calls RefreshList, which does nothing until EndInit sets _bInitialized.
			SampleSize = new Size(28,28);
		}

		/// <summary>
		/// Release any resources allocated by this control
		/// </summary>
		/// <param name="disposing">true to release managed resources</param>
		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
		}


		/// <summary>
		/// Gets or sets the selected point style.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BasePointStyle SelectedSymbol
		{
			get
			{
				BasePointStyle symbol = null;

				// A negative index means nothing is selected, and null is returned. Index 0 is the
				// none image, so for bitmap and vector lists index i maps to repository item i-1.
				if (SelectedIndex < 0)
					return null;

				if (_symbolType == PointStyleType.Bitmap)
				{
					BitmapPointStyleRepository bmpSymRep = GetBitmapSymbolRepository();
					// first visible item? => ''None''
					if (SelectedIndex == 0)
					{
						// An empty name is the none marker that SelectStyle checks for.
						symbol = new BitmapPointStyle();
						((BitmapPointStyle) symbol).Name = "";
					}
					else
						symbol = bmpSymRep[SelectedIndex-1];
				}
				else if (_symbolType == PointStyleType.SimpleVector)
				{
					VectorPointStyleRepository vectorSymRep = GetVectorSymbolRepository();
					// first visible item? => ''None''
					if (SelectedIndex == 0)
					{
						// Code 31 is the none marker that SelectStyle checks for.
						symbol = new SimpleVectorPointStyle();
						((SimpleVectorPointStyle) symbol).Code = 31;
					}
					else
					{
						symbol = vectorSymRep[SelectedIndex-1];
					}
				}
				else if (_symbolType == PointStyleType.TrueTypeFont)
				{
					// Index 0 is not treated as none here; it yields a font style with code
					// BaseSymbol, size 18, in black.
					symbol = new FontPointStyle((short) (BaseSymbol + SelectedIndex), new TeltaTro.Styles.Font(_fontName, 18), 0, System.Drawing.Color.Black, 18);
				}
				// Stays null if the symbol type matches none of the three branches.
				return symbol;
			}
			set
			{
				SelectStyle (value);
			}
		}

		/// <summary>
		/// Specifies the type of symbol to display. 
		/// One of BitmapSymbol, VectorSymbol or FontSymbol
		/// </summary>
		public PointStyleType PointStyleType
		{
			get {return _symbolType;	}
			set
			{
				if (_symbolType != value)
				{
					_symbolType = value;
					// Before EndInit the new type is only recorded; EndInit draws the images.
					if (_bInitialized == true)
						DisplayImages();
				}
			}
		}

		/// <summary>
		/// The name of the font for the FontSymbolType.
		/// </summary>
		public string FontName
		{
			get {return _fontName;	}
			set
			{
				if (_fontName == null || !_fontName.Equals(value))
				{
					_fontName = value;
					if (_symbolType == PointStyleType.TrueTypeFont)
					{
						if (_bInitialized)
							DisplayImages();
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the folder from which to import bitmap symbol images.
		/// </summary>
		public string BitmapSymbolPath
		{
			get {return _bitmapSymbolPath;}
			set
			{
				if (_bitmapSymbolPath == null || !_bitmapSymbolPath.Equals(value))
				{
					_bitmapSymbolPath = value;
					if (_bitmapSymbolPath != null)
					{
						// The path is trimmed and given a trailing backslash, so "C:\sym" becomes
						// "C:\sym\". An empty path stays empty, and null stays null.
						_bitmapSymbolPath = _bitmapSymbolPath.Trim();
						if (_bitmapSymbolPath.Length > 0 && !_bitmapSymbolPath.EndsWith("\\"))
						{
							_bitmapSymbolPath = _bitmapSymbolPath + "\\";
						}
					}
					RefreshList();
				}
			}
		}


		/// <summary>
		///  Reload images associated with this listbox.
		/// </summary>
		public void ReloadImages()
		{
			// Only the list currently shown is cleared, so the next DisplayImages call rebuilds
			// it. The other cached lists keep their images.
			Images.Images.Clear();
			DisplayImages();
		}

		/// <summary>
		/// Displays the symbols in this listbox
		/// </summary>
		public void DisplayImages()
		{
			// The label is refreshed from the current index before the image list is replaced.
			OnSelectionChanged (EventArgs.Empty);
			if (_symbolType == PointStyleType.Bitmap)
			{
				// Allocate image list
				if(_bitmapImageList == null)
				{
					_bitmapImageList = new ImageList();
					_bitmapImageList.ColorDepth = ColorDepth.Depth32Bit;
				}

				// The list always starts with the none bitmap, so a count of 1 means no symbols
				// are loaded yet and loading is retried.
				if (_bitmapImageList.Images.Count <= 1)
					LoadBitmapImageList();
				Images = _bitmapImageList; 
			}
			else if (_symbolType == PointStyleType.SimpleVector)
			{
				if (_vectorImageList == null)
					_vectorImageList = new ImageList();
				if (_vectorImageList.Images.Count == 0)
					LoadVectorImageList();
				Images = _vectorImageList;
			}
			else
			{
				ImageList tfImageList = null;
				// Font image lists are cached by font name, so switching back to a font reuses its
				// images.
				if (_fontImageLists[_fontName] == null)
					LoadTrueTypeImageList();

				tfImageList = (ImageList) _fontImageLists[_fontName];
				// A cached list can be empty after ReloadImages has cleared it, in which case it
				// is filled again.
				if (tfImageList.Images.Count == 0)
					LoadTrueTypeImageList();

				Images = tfImageList;
			}

			OptimizeRowCount();

			// Clamps the selection when the new list is shorter than the old one. An empty list
			// sets the index to -1.
			if (Images != null && SelectedIndex > Images.Images.Count-1)
				SelectedIndex = Images.Images.Count-1;
		}

		/// <summary>
		/// sets the list box image list
		/// </summary>
		protected override void	RefreshList()
		{
			if (_bInitialized)
				ReloadImages();
		}

		/// <summary>
		/// Select the symbol corresponding to the given Symbol
		/// </summary>
		/// <param name="symbol"></param>
		private void SelectStyle(BasePointStyle symbol)
		{
			if (symbol == null)
			{
				// Clearing the selection makes the label report Mixed.
				SelectedIndex = -1;
				return;
			}
			else
			{
				//get the type of this symbol
				if(symbol is BitmapPointStyle)
				{
					BitmapPointStyle bitmapsym = (BitmapPointStyle)symbol;
					// The type is set before the index, so once initialized, the index applies to
					// the list for this symbol type.
					this.PointStyleType = PointStyleType.Bitmap;
					//Check whether the symbol does not have a name - none symbol
					if(bitmapsym.Name.Length == 0)
					{
						SelectedIndex = 0;
						return;
					}
					else
					{
						//Get the repository of bitmap symbols
						BitmapPointStyleRepository br = GetBitmapSymbolRepository();

						//initialize a enumerator to point to the first bitmap symbol
						BitmapPointStyleEnumerator e = br.GetEnumerator();
						//start at index 1. 0 index is reserved for no symbol
						int i = 1;
						//Move enumerator get each subsequent symbol and compare it with the symbol
						//input and decide whether they match
						//If so, set the selectedindex to the current index of listbox
						while(e.MoveNext())
						{
							BitmapPointStyle bps = e.Current;
							// Names are compared case-insensitively. When no name matches, the
							// selection is left unchanged.
							if(String.Compare(bps.Name, bitmapsym.Name,true) == 0)
							{
								SelectedIndex = i;
								return;
							}
							i++;
						}
					}
				}
				else if(symbol is SimpleVectorPointStyle)
				{
					SimpleVectorPointStyle vectorsym = (SimpleVectorPointStyle)symbol;
					this.PointStyleType = PointStyleType.SimpleVector;
					// Code 31 is the none marker produced by the SelectedSymbol getter.
					if(vectorsym.Code == 31)
					{
						SelectedIndex = 0;
						return;
					}
					else
					{
						//Get the repository for vector symbols
						VectorPointStyleRepository br = GetVectorSymbolRepository();
							
						VectorPointStyleEnumerator e = br.GetEnumerator();
						int i = 1;
						while(e.MoveNext())
						{
							SimpleVectorPointStyle vps = e.Current;
							if(vps.Code == vectorsym.Code)
							{
								SelectedIndex = i;
								return;
							}
							i++;
						}

					}
				}
				else if(symbol is FontPointStyle)
				{
					TrueTypeFontInfoRepository br = this.GetTrueTypeFontInfoRepository();
					FontPointStyle fontsym = (FontPointStyle)symbol;
					TeltaTro.Styles.Font font = fontsym.Font;
					//get info on this font
					TrueTypeFontInfo ttFontInfo = br.Find(font.Name);
					// A font missing from the repository leaves type, font and selection
					// unchanged.
					if(ttFontInfo != null)
					{
						// FontName is set before PointStyleType, so the switch to Font type
						// displays this font's images.
						this.FontName = font.Name;
						this.PointStyleType = PointStyleType.TrueTypeFont;
						//make sure code is within range of font
						int index = Math.Min((int)fontsym.Code, ttFontInfo.LastCharCode);
						index = Math.Max(index,ttFontInfo.FirstCharCode);
						SelectedIndex = index - BaseSymbol;
					}

				}
			}
		}

		// A method that returns the TeltaTro bitmaps repository
		private BitmapPointStyleRepository GetBitmapSymbolRepository()
		{
			// get a reference to the teltatro bitmap symbols repository
			if (_bmpSymRepository == null)
				_bmpSymRepository = TeltaTro.Engine.Session.Current.StyleRepository.BitmapPointStyleRepository;

			// Each repository is fetched from the current session once and cached for the
			// control's lifetime.
			return _bmpSymRepository;
		}

		// A method that returns the TeltaTro vector symbols repository
		private VectorPointStyleRepository GetVectorSymbolRepository()
		{
			// get a reference to the teltatro vector symbols repository
			if (_vectorSymRepository == null)
				_vectorSymRepository = TeltaTro.Engine.Session.Current.StyleRepository.VectorPointStyleRepository;

			return _vectorSymRepository;
		}

		// A method that returns the True Type Font Repository
		private TrueTypeFontInfoRepository GetTrueTypeFontInfoRepository()
		{
			// get a reference to the true type font info repository
			if (_ttFontInfoRepository == null)
				_ttFontInfoRepository = TeltaTro.Engine.Session.Current.StyleRepository.TrueTypeFontInfoRepository;

			return _ttFontInfoRepository;
		}

		// A method that constructs a feature renderer
		// parameters: width and height of the feature renderer
		// return: none
		private void InitFeatureRenderer(int width, int height) 
		{
			// Create a coordinate system from the coordinate system factory. 
			Size sampleSize = new Size(width,height);
			// A non-earth system whose bounds equal the sample size in pixels, so one unit maps to
			// one pixel of the sample.
			_csys = Engine.Session.Current.CoordSysFactory.CreateCoordSys(CoordSysType.NonEarth, 
				null, 
				DistanceUnit.Meter, 
				0, 0, 0, 
				0, 0, 
				0, 0, 
				0, 0, 
				new DRect(0, 0, (double)width , (double)height), 
				null);
			string layerName = GetNextName("symbolstyles");
		  
			//create a feature renderer of the given dimension
			_fr = Session.Current.MapFactory.CreateFeatureRenderer(layerName,
				layerName,
				IntPtr.Zero,
				sampleSize, _csys);

			_fr.SetView(_csys.Bounds, _csys);
		}

		// a static method that returns a name begin with the parameter name
		private static string GetNextName(string name)
		{
			// For example, the first call returns "symbolstyles1".
			return (name + Interlocked.Increment(ref _nameCounter));
		}
	
		/// <summary>
		/// display the bitmap symbols of repository
		/// </summary>
		private void LoadBitmapImageList()
		{
			if(_bitmapSymbol == null)
				_bitmapSymbol = new BitmapPointStyle();

			//Get the bitmap symbol repository
			BitmapPointStyleRepository br = GetBitmapSymbolRepository();

			_bitmapImageList.ImageSize = SampleSize;
			Bitmap nonebm = CreateNoneBitmap(SampleSize.Width, SampleSize.Height);
			_bitmapImageList.Images.Clear();
			_bitmapImageList.Images.Add(nonebm);
			if (_bitmapSymbolPath != null)
			{
				try
				{
					// Reload reads symbols from the folder. On an ArgumentException the repository
					// is refreshed instead.
					br.Reload(_bitmapSymbolPath);
				}
				catch(ArgumentException)
				{
					br.Refresh();
				}
			}
			else if (br.Count == 0)
				br.Refresh();
			// If there are entries in the repository then 
			// render each of them and add to bitmap list box image list
			if(br.Count > 0)
			{
				//Intitalize the feature renderer
				InitFeatureRenderer(SampleSize.Width, SampleSize.Height);

				//Construct export object
				MapExport export = new MapExport(_fr);
				export.ExportSize = new ExportSize(SampleSize.Width,SampleSize.Height, 96);
				export.BorderPen = _borderPen;
				
				// One shared style is reused for every sample; only its Name changes per symbol.
				this._bitmapSymbol.PointSize = POINTSIZE_BITMAP;
				_bitmapSymbol.ShowWhiteBackground = true;
				_bitmapSymbol.Color = Color.Red;
				
				//iterate thro repository and render each bitmap symbol and add to imagelistbox
				BitmapPointStyleEnumerator e = br.GetEnumerator();
				while(e.MoveNext())
				{
					BitmapPointStyle bs = e.Current;
					_bitmapSymbol.Name = bs.Name;
					
					this.SetBitmapSymbolSample(_fr);
					Image img = export.Export();
					// Images are added in enumeration order after the none image, which is the i+1
					// order that SelectStyle and SelectedSymbol rely on.
					_bitmapImageList.Images.Add(img);
				}

				//Release the export object
				export.Dispose();
				export = null;
			}
		}

		//Method which renders a bitmap symbol sample
		private void SetBitmapSymbolSample(FeatureRenderer fr)
		{
			Feature aFeature;
			aFeature = fr.BitmapSymbolSample();

			// Set the bitmap symbol used for the sample
			((CompositeStyle) aFeature.Style).SymbolStyle = this._bitmapSymbol;
			
			fr.Feature = aFeature;
		}

		/// <summary>
		/// Handles the work of loading TeltaTro Vector Symbols
		/// </summary>
		public void LoadVectorImageList()
		{

			VectorPointStyleRepository vr = GetVectorSymbolRepository();

			_vectorImageList.ImageSize = SampleSize;
			Bitmap nonebm = CreateNoneBitmap(SampleSize.Width, SampleSize.Height);
			_vectorImageList.Images.Clear();
			_vectorImageList.Images.Add(nonebm);

			// Intialize the feature renderer.
			InitFeatureRenderer(SampleSize.Width, SampleSize.Height);

			//construct the export object that will be used to render the symbol samples
			MapExport export = new MapExport(_fr);
			export.ExportSize = new ExportSize(SampleSize.Width,SampleSize.Height, 96);
			export.BorderPen = _borderPen;

			//Walk thro vector symbol repository and extract each symbol sample 
			//using the feature renderer and put it in the image list
			VectorPointStyleEnumerator e = vr.GetEnumerator();
			while(e.MoveNext())
			{
				// Size and gray color are set directly on the objects returned by the repository
				// enumerator.
				SimpleVectorPointStyle vsym = (SimpleVectorPointStyle)e.Current;
				vsym.PointSize = POINTSIZE_VECTOR;
				vsym.Color = System.Drawing.Color.Gray;
				SetVectorSymbolSample(_fr,vsym);

				Image img = export.Export();
				_vectorImageList.Images.Add(img);

			}

			//Release the export object
			export.Dispose();
			export = null;
		}

		//Method which renders a vector symbol sample
		private void SetVectorSymbolSample(FeatureRenderer fr, SimpleVectorPointStyle vsym)
		{
			Feature aFeature;
           
			//Get the vector symbol sample
			aFeature = fr.VectorSymbolSample();

			//Set the vectorsymbol in the symbol sample
			((CompositeStyle) aFeature.Style).SymbolStyle = vsym;
	
			//Set the sample in the feature renderer
			fr.Feature = aFeature;
		}

		/// <summary>
		/// handles the work of loading TrueTypeFonts
		/// </summary>
		public void LoadTrueTypeImageList()
		{
			ImageList imgList = null;
			// An existing list for this font is refilled rather than replaced, so an Images
			// reference to it stays valid.
			if (_fontImageLists[_fontName] == null)
				imgList = new ImageList();
			else
				imgList = (ImageList)_fontImageLists[_fontName];

			imgList.ImageSize = SampleSize;
			Bitmap nonebm = CreateNoneBitmap(SampleSize.Width, SampleSize.Height);
			imgList.Images.Clear();
			imgList.Images.Add(nonebm);

			// Intialize the feature renderer.
			InitFeatureRenderer(SampleSize.Width, SampleSize.Height);

			//construct the export object that will be used to render the symbol samples
			MapExport export = new MapExport(_fr);
			export.ExportSize = new ExportSize(SampleSize.Width,SampleSize.Height, 96);			
			export.BorderPen = _borderPen;

			//create a font pointstyle
			FontPointStyle fsym = new FontPointStyle();
			fsym.PointSize = POINTSIZE_TRUETYPE;
			fsym.Color = System.Drawing.Color.Black;

			TeltaTro.Styles.Font teltatroFont = fsym.Font;
			teltatroFont.Name = FontName;
			//Get info on the repository 
			TeltaTro.Styles.TrueTypeFontInfo ttFontInfo = this.GetTrueTypeFontInfoRepository().Find(teltatroFont.Name);
			// A font unknown to the repository leaves only the none image in the list.
			if(ttFontInfo != null)
			{
				//Loop thro the character codes of the true type fonts 
				//Now render each of the symbols of the true type font into the image list
				for (int i = ttFontInfo.FirstCharCode; i <= ttFontInfo.LastCharCode; i++)
				{
					fsym.Code = (short)i;
					this.SetTrueTypeSymbolSample(this._fr,fsym);
					Image img=export.Export();			
					imgList.Images.Add(img);
				}
			}

			// The list is cached under the font name even when it holds only the none image.
			_fontImageLists[_fontName] = imgList;
			//Release the export object
			export.Dispose();
			export = null;

		}

		//SET TRUE TYPE FONT SAMPLE  (just calls vector sample)
		private void SetTrueTypeSymbolSample(FeatureRenderer fr, FontPointStyle fsym)
		{
			Feature aFeature;
           
			// Get the vector symbol sample
			aFeature = fr.VectorSymbolSample();

			//Set the vectorsymbol in the symbol sample
			((CompositeStyle) aFeature.Style).SymbolStyle = fsym;
	
			//Set the sample in the feature renderer
			fr.Feature = aFeature;
		}

		/// <summary>
		/// Signals the start of initialization.
		/// </summary>
		public void BeginInit()
		{
		}

		/// <summary>
		/// Signals the end of initialization and displays the symbols.
		/// </summary>
		public void EndInit()
		{
			// Images are drawn before the flag is set, so setters that run during this call do not
			// start a second load.
			DisplayImages();
			_bInitialized = true;
		}
	}
}
