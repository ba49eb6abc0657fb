using System;
using System.Resources;
using TeltaTro.Engine;
using TeltaTro.ApplicationWrapper;
using TeltaTro.StylesWrapper;

namespace TeltaTro.Styles
{
	/// <summary>
	/// StyleRepository contains repositories that will contain symbols, line styles, fills and more.
	/// </summary>
	public sealed class StyleRepository
	{
		private mMIApp _app = null;
		private TeltaTro.Engine.Resources _resources = null;
		private VectorPointStyleRepository _vecSymbolRepository;
		private BitmapPointStyleRepository _bmpSymbolRepository;
		private LineStyleRepository _lineStyleRepository;
		private InteriorStyleRepository _fillStyleRepository;

		private TrueTypeFontInfoRepository _ttFontInfoRepository;

        internal StyleRepository(mMIApp app, TeltaTro.Engine.Resources res)
		{			
			_app = app;
			_resources = res;
			// The four repositories are created up front, while the font info repository is
			// created only on first use.
			_vecSymbolRepository = new VectorPointStyleRepository(app);
			_bmpSymbolRepository = new BitmapPointStyleRepository(app);
			_lineStyleRepository = new LineStyleRepository(app);
			_fillStyleRepository = new InteriorStyleRepository(app, res);
			
		}		        
		
		/// <summary>
		/// Symbols found in this repository are not capable of being serialized.
		/// </summary>
		public VectorPointStyleRepository VectorPointStyleRepository
		{
			get { return _vecSymbolRepository; }
		}

		/// <summary>
		/// Symbols found in this repository are capable of being serialized.
		/// </summary>
		public BitmapPointStyleRepository BitmapPointStyleRepository
		{
			get { return _bmpSymbolRepository; }
		}
		
		/// <summary>
		/// Lines found in this repository are capable of being serialized.
		/// </summary>
		public LineStyleRepository LineStyleRepository
		{
			get { return _lineStyleRepository; }
		}

		/// <summary>
		/// Fills found in this repository are capable of being serialized.
		/// </summary>
		public InteriorStyleRepository InteriorStyleRepository
		{
			get { return _fillStyleRepository; }
		}

		/// <summary>
		/// Information about the True Type fonts found in the True Type Type Face Dir.
		/// </summary>
		public TrueTypeFontInfoRepository TrueTypeFontInfoRepository
		{
			get 
			{ 
				// Created on first access and then cached; this check is not guarded by a lock.
				if (_ttFontInfoRepository == null)
					_ttFontInfoRepository = new TrueTypeFontInfoRepository();
				return _ttFontInfoRepository; 
			}
		}
    }
}
