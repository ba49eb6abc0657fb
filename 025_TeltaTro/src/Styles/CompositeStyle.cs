using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;
using TeltaTro.Engine;

using MStyles = TeltaTro.StylesWrapper;

namespace TeltaTro.Styles
{
	/// <summary>
	/// Holds the style attributes for all shapes.
	/// </summary>
	/// <remarks>
	/// <para>
	/// The CompositeStyle class is used to set up the style settings for the entire
	/// object editing process, as well as the display properties for each type of
	/// object. This exposes vector, text, area and raster styles.
	/// </para>
	/// <para>
	/// When used with the SetDrawingStyle method of the Drawing Tool, it determines
	/// the style settings on the creation of the object.
	/// </para>
	/// </remarks>
	/// <example>
	/// <para>The following example demonstrates how to use this class within a Tool.</para>
	/// <code lang="cs">
	/// <![CDATA[
	///void ChangeEditingDrawing()
	///{
	///	// Setup styles for drawing objects in MapCtl
	///	AreaStyle areaStyle = new AreaStyle(new SimpleInterior(3,MIColorRef.Red.RGB,50,false,-1,MIColorRef.White.RGB,new Point(0,0)),
	///										new SimpleLineStyle(1,MIColorRef.Black.RGB,2));
	///	SimpleLineStyle lineStyle = new SimpleLineStyle(3,MIColorRef.Black.RGB,12);
	///	SimpleVectorPointStyle symbolStyle = new SimpleVectorPointStyle(36,MIColorRef.Red.RGB,20,true,MIColorRef.Yellow.RGB);
	///	TextStyle textStyle = new TextStyle(new SimpleFont("arial",16,0,-1,MIColorRef.White.RGB),MIColorRef.Red.RGB,new SimpleLineStyle(1,MIColorRef.White.RGB,2));
	///	// Create CompositeStyle called "drawingStyle" and pass it the previous styles
	///	CompositeStyle drawingStyle = new CompositeStyle(areaStyle, lineStyle, textStyle, symbolStyle);
	///	// Add drawingStyle to the Drawing Tool 
	///	TeltaTro.MapCtl.SetDrawingStyle(drawingStyle);
	///}
	/// ]]>
	/// </code>
	/// </example>
	[Serializable]
	public sealed class CompositeStyle
		: Style, IApplyStyle
	{
		/// <summary>
		/// The area style of this CompositeStyle.
		/// </summary>
		private AreaStyle _areaStyle;
		/// <summary>
		/// The line style of this CompositeStyle.
		/// </summary>
		private BaseLineStyle _lineStyle;
		/// <summary>
		/// The text style of this CompositeStyle.
		/// </summary>
		private TextStyle _textStyle;
		/// <summary>
		/// The point style of this CompositeStyle.
		/// </summary>
		private BasePointStyle _symStyle;
		/// <summary>
		/// The raster style of this CompositeStyle.
		/// </summary>
		private RasterStyle _rasterStyle;
		/// <summary>
		/// The grid style of this CompositeStyle.
		/// </summary>
		private GridStyle _gridStyle;

		private static System.Drawing.Color RED =System.Drawing.Color.FromArgb(255, 255, 0, 0);
		private static System.Drawing.Color BLUE = System.Drawing.Color.FromArgb(255, 0, 0, 255);

		/// <summary>
		/// Creates a CompositeStyle that uses default settings for all components.
		/// </summary>
		/// <remarks>
		/// <list type="bullet">
		/// <listheader>
		/// <description>The default values are as listed in the following table:</description>
		/// </listheader>
		/// <item><description>AreaStyle is use red for interiors and black for border lines.</description></item>
		/// <item><description>LineStyle is 1 pt black.</description></item>
		/// <item><description>SymbolStyle is a solid circle in black, size 12 pts.</description></item>
		/// <item><description>TextStyle is 12pt, black,Helvetica with a default no border.</description></item>
		/// <item><description>RasterStyle uses its default settings.</description></item>
		/// <item><description>GridStyle uses two inflections, red at 0 and blue at 100.</description></item>
		/// </list>
		/// </remarks>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public CompositeStyle()
		{
			this.StyleName = "TeltaTro CompositeStyle class";
			this._areaStyle = new AreaStyle();
			this._lineStyle = new SimpleLineStyle();
			this._textStyle = new TextStyle();
            _symStyle = new SimpleVectorPointStyle();
			this._rasterStyle = new RasterStyle();
			this._gridStyle = new GridStyle(new TeltaTro.Styles.Inflection[]{new Inflection(0, RED),
                                                                              new Inflection(100, BLUE)});
			this.SetupChangedEvent();
		}

		/// <summary>
		/// Creates a CompositeStyle that uses the specified values for all components.
		/// </summary>
		/// <param name="areaStyle">Determines the area style to use during object creation.</param>
		/// <param name="lineStyle">Determines the line style to use during object creation.</param>
		/// <param name="textStyle">Determines the text style to use during object creation.</param>
		/// <param name="symStyle">Determines the symbol style to use during object creation.</param>
		/// <param name="rasterStyle">Determines the raster style to use during object creation.</param>
		/// <param name="gridStyle">Determines the grid style to use during object creation.</param>
		[SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public CompositeStyle(AreaStyle areaStyle, BaseLineStyle lineStyle, TextStyle textStyle, BasePointStyle symStyle, RasterStyle rasterStyle, GridStyle gridStyle)
		{
			this.StyleName = "TeltaTro CompositeStyle class";
			this._areaStyle = areaStyle;
			this._lineStyle = lineStyle;
			this._textStyle = textStyle;
			this._symStyle = symStyle;
			this._rasterStyle = rasterStyle;
			this._gridStyle = gridStyle;
			this.SetupChangedEvent();

			// At least one component must be non-null; passing all nulls throws.
			if (this.IsEmptyObject())
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Styles.Composite.Empty"));
		}

		/// <summary>
		/// Creates a CompositeStyle object from a Style object.
		/// </summary>
		/// <param name="style">
		/// A style that inherits from the base Style class, such as LineStyle.
		/// </param>
		/// <remarks>
		/// This is useful for example if you want to use a LineStyle on a Drawing Tool.
		/// By using CompositeStyle, you can still set up the drawing tool to draw lines.
		/// </remarks>
		[SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public CompositeStyle(Style style)
		{
            // Only the component matching the argument's runtime type is set and the rest stay
            // null. A Font becomes a text style, and a bare interior gets a default border line. A
            // style of any other type leaves all components null and throws below.
            if (style is Font)
                this._textStyle = new TextStyle((Font)style);
            else if (style is BaseInterior)
                this._areaStyle = new AreaStyle(new SimpleLineStyle(), (BaseInterior)style);
            else if (style is AreaStyle)
                this._areaStyle = (AreaStyle)style;
            else if (style is BaseLineStyle)
                this._lineStyle = (BaseLineStyle)style;
            else if (style is TextStyle)
                this._textStyle = (TextStyle)style;
            else if (style is BasePointStyle)
                this._symStyle = (BasePointStyle)style;
            else if (style is GridStyle)
                this._gridStyle = (GridStyle)style;
            else if (style is RasterStyle)
                this._rasterStyle = (RasterStyle)style;
            this.SetupChangedEvent();
            if (this.IsEmptyObject())
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Styles.Composite.Empty"));
        }

		/// <summary>
		/// Creates a CompositeStyle within the setting of an area, line, text and symbol
		/// style. Raster and Grid Styles will be set to null.
		/// </summary>
		/// <param name="areaStyle">Determines the area style to use during object creation.</param>
		/// <param name="lineStyle">Determines the line style to use during object creation.</param>
		/// <param name="textStyle">Determines the text style to use during object creation.</param>
		/// <param name="symStyle">Determines the symbol style to use during object creation.</param>
		public CompositeStyle(AreaStyle areaStyle, BaseLineStyle lineStyle, TextStyle textStyle, BasePointStyle symStyle)
			: this(areaStyle, lineStyle, textStyle, symStyle, null, null)
		{
		}

		/// <summary>
		/// Creates a CompositeStyle within the setting of a raster and grid style. Area, line,
		/// text, and symbol will be set to null.
		/// </summary>
		/// <param name="rasterStyle">Determines the raster style to use during object creation.</param>
		/// <param name="gridStyle">Determines the grid style to use during object creation.</param>
		public CompositeStyle(RasterStyle rasterStyle, GridStyle gridStyle)
			: this(null, null, null, null, rasterStyle, gridStyle)
		{
		}

		/// <summary>
		/// Creates a CompositeStyle within the setting of a raster style. Area, line,
		/// text, and symbol will be set to null. The grid style will also be set to null.
		/// </summary>
		/// <param name="rasterStyle">Determines the raster style to use during object creation.</param>
		public CompositeStyle(RasterStyle rasterStyle)
			: this(null, null, null, null, rasterStyle, null)
		{
		}

		/// <summary>
		/// Creates a CompositeStyle within the setting of a grid style. Area, line,
		/// text, and symbol will be set to null. The raster style will also be set to null.
		/// </summary>
		/// <param name="gridStyle">Determines the grid style to use during object creation.</param>
		public CompositeStyle(GridStyle gridStyle)
			: this(null, null, null, null, null, gridStyle)
		{
		}

        /// <summary>
        /// Instances built from native settings have no empty check, and the first overload
        /// attaches change handlers through SetmToolSettings.
        /// </summary>
        internal CompositeStyle(TeltaTro.StylesWrapper.mToolSettings toolSettings)
		{
			this.StyleName = "TeltaTro CompositeStyle class";
			SetmToolSettings(toolSettings);
		}

        /// <summary>
        /// With reuse, components are created with events blocked and no change handlers are
        /// attached.
        /// </summary>
        internal CompositeStyle(TeltaTro.StylesWrapper.mToolSettings toolSettings, bool reuse)
		{
			this.StyleName = "TeltaTro CompositeStyle class";
			if (reuse)
			{
				SetmToolSettingsReuse(toolSettings);
			}
			else
			{
				SetmToolSettings(toolSettings);
			}
		}

        internal CompositeStyle(TeltaTro.StylesWrapper.mAllStyle allStyle)
		{
			this.StyleName = "TeltaTro CompositeStyle class";
			SetmAllStyle(allStyle);
		}

		///<summary>
		/// Sets style properties from ToolSettings
		///</summary>
        internal void SetmToolSettings(TeltaTro.StylesWrapper.mToolSettings toolSettings)
		{
            // Area, line and text styles are always replaced from the tool settings; the point
            // style class is selected by symbol type, and an unknown symbol type throws before
            // change handlers are attached.
            _areaStyle = new AreaStyle(toolSettings.AreaStyle());
            _lineStyle = new SimpleLineStyle(toolSettings.LineStyle());
            _textStyle = new TextStyle(toolSettings.TextStyle());
			
            switch (toolSettings.SymbolType())
			{
				case MStyles.mSymbolType.VectorSymbol:
					this._symStyle = new SimpleVectorPointStyle(toolSettings.VecSymbolStyle());
					break;
				case MStyles.mSymbolType.TrueTypeFontSymbol:
					this._symStyle = new FontPointStyle(toolSettings.FontSymbolStyle());
					break;
				case MStyles.mSymbolType.BitmapSymbol:
					this._symStyle = new BitmapPointStyle(toolSettings.EffSymbolStyle());
					break;	
				default:
					throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Styles.Composite.UnknownSymbolType"));

			}
			this.SetupChangedEvent();
		}

		///<summary>
		/// Sets style properties from ToolSettings
		///</summary>
		///<remarks>
		/// This method reuses existing COM objects and references where possible.
		/// Objects have the <see cref="Style.blockEvents">BlockEvents </see> property set to true and should not be referenced
		///</remarks>
        internal void SetmToolSettingsReuse(TeltaTro.StylesWrapper.mToolSettings toolSettings)
		{
            // Existing components are updated in place rather than recreated, and new ones have
            // events blocked, so this path raises no Changed events and subscribes no handlers.
            if (this._areaStyle == null)
            {
                this._areaStyle = new AreaStyle(toolSettings.GetAreaStyle().GetPen(), toolSettings.GetAreaStyle().GetBrush());
                this._areaStyle.blockEvents = true;
                this._areaStyle.Border.blockEvents = true;
                this._areaStyle.Interior.blockEvents = true;
            }
            else
                this._areaStyle.SetAreaStyle(toolSettings.GetAreaStyle().GetPen(), toolSettings.GetAreaStyle().GetBrush());
            
            if (this._lineStyle == null)
            {
                this._lineStyle = new SimpleLineStyle(toolSettings.GetLineStyle());
                this._lineStyle.blockEvents = true;
            }
            else
                (this._lineStyle as SimpleLineStyle).SetPen(toolSettings.GetLineStyle());
	
            if (this._textStyle == null)
            {
                this._textStyle = new TextStyle(toolSettings.GetTextStyle().GetFont(), toolSettings.GetTextStyle().GetPen());
                this._textStyle.blockEvents = true;
                this._textStyle.Font.blockEvents = true;
                if (this._textStyle.CalloutLine != null)
                    this._textStyle.CalloutLine.blockEvents = true;
            }
            else
                this._textStyle.SetTextStyle(toolSettings.GetTextStyle().GetFont(), toolSettings.GetTextStyle().GetPen());

			// The point style is always recreated because its concrete class depends on the symbol
			// type reported by the tool settings.
			switch (toolSettings.SymbolType())
			{
				case MStyles.mSymbolType.VectorSymbol:
					this._symStyle = new SimpleVectorPointStyle(toolSettings.GetVecSymbolStyle());
                    this._symStyle.blockEvents = true;
					break;
				case MStyles.mSymbolType.TrueTypeFontSymbol:
					this._symStyle = new FontPointStyle(toolSettings.GetFontSymbolStyle());
                    this._symStyle.blockEvents = true;
					break;
				case MStyles.mSymbolType.BitmapSymbol:
					this._symStyle = new BitmapPointStyle(toolSettings.GetEffSymbolStyle());
                    this._symStyle.blockEvents = true;
					break;	
				default:
					throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Styles.Composite.UnknownSymbolType"));
			}
            // The whole composite is left with events blocked after being filled from tool
            // settings.
            this.blockEvents = true;

		}

        internal void SetmAllStyle(TeltaTro.StylesWrapper.mAllStyle allStyle)
		{
            // A raster style on its own is read only when no grid style is present; when both are
            // present they are combined into a grid style.
            if (allStyle.GetRasterStyle() != null && allStyle.GetGridStyle() == null)
                this._rasterStyle = new RasterStyle(allStyle.GetRasterStyle());
            if (allStyle.GetGridStyle() != null && allStyle.GetRasterStyle() != null)
                this._gridStyle = new GridStyle(allStyle.GetGridStyle(), allStyle.GetRasterStyle());
            if (allStyle.GetAreaStyle() != null)
                this._areaStyle = new AreaStyle(allStyle.GetAreaStyle());
            if (allStyle.GetLineStyle() != null)
                this._lineStyle = new SimpleLineStyle(allStyle.GetLineStyle());
            if (allStyle.GetTextStyle() != null)
                this._textStyle = new TextStyle(allStyle.GetTextStyle());
            // A point style is read only when present, and its concrete type follows the reported
            // symbol type; an unknown symbol type throws.
            if (allStyle.GetPntStyle() != null)
			switch (allStyle.SymbolType())
			{
				case MStyles.mSymbolType.VectorSymbol:
					this._symStyle = new SimpleVectorPointStyle(allStyle.GetVecSymbolStyle());
					break;
				case MStyles.mSymbolType.TrueTypeFontSymbol:
					this._symStyle = new FontPointStyle(allStyle.GetFontSymbolStyle());
					break;
				case MStyles.mSymbolType.BitmapSymbol:
					this._symStyle = new BitmapPointStyle(allStyle.GetEffSymbolStyle());
					break;	
				default:
					throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Styles.Composite.UnknownSymbolType"));

			}
			this.SetupChangedEvent();
		}

		/// <summary>
		/// Each non-null component forwards its Changed event to this composite. Calling this twice
		/// on the same components would subscribe the handler twice.
		/// </summary>
		private void SetupChangedEvent()
		{
			if (this._areaStyle != null)
				this._areaStyle.Changed += new EventHandler(this.OnChildChanged);
			if (this._lineStyle != null)
				this._lineStyle.Changed += new EventHandler(this.OnChildChanged);
			if (this._textStyle != null)
				this._textStyle.Changed += new EventHandler(this.OnChildChanged);
			if (this._symStyle != null)
				this._symStyle.Changed += new EventHandler(this.OnChildChanged);
			if (this._rasterStyle != null)
				this._rasterStyle.Changed += new EventHandler(this.OnChildChanged);
			if (this._gridStyle != null)
				this._gridStyle.Changed += new EventHandler(this.OnChildChanged);
		}

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        internal bool GetmAllStyle(TeltaTro.StylesWrapper.mAllStyle mstyle)
		{
			bool retVal=false;
			if (mstyle == null)
				return false;

			TeltaTro.StylesWrapper.ISymbol pSym = null;
			TeltaTro.StylesWrapper.mPen pPen = null;
			TeltaTro.StylesWrapper.mAreaStyle pAreaStyle = null;
			TeltaTro.StylesWrapper.mTextStyle pTextStyle = null;
			TeltaTro.StylesWrapper.mRasterStyle pRasterStyle=null;
			TeltaTro.StylesWrapper.mGridStyle pGridStyle=null;

			
			pSym = GetmSymbol();
			pPen = GetmPen();
			pAreaStyle = GetmAreaStyle();
			pTextStyle = GetmTextStyle();
			pSym = GetmSymbol();

			// A raster style is exported on its own only when there is no grid style, because the
			// grid path builds its own raster settings from the grid style.
			if (this._rasterStyle != null && this._gridStyle == null)
				pRasterStyle = GetmRasterStyle();
			if (this._gridStyle != null)
				GetmGridStyle(ref pGridStyle, ref pRasterStyle);
				
			// A collection style is sent when at least two of the area, symbol, pen and text
			// components are present; otherwise the single present component is sent, and raster
			// and grid are used only when none of the vector components exist.
			if (pAreaStyle != null && (pSym != null || pPen != null || pTextStyle != null)
				|| (pSym != null && (pPen != null || pTextStyle != null))
				|| (pPen != null &&	pTextStyle != null))
				retVal = mstyle.SetCollectStyle(pSym, pPen, pAreaStyle, pTextStyle);
			else if (pAreaStyle != null)
				retVal = mstyle.SetAreaStyle(pAreaStyle);
			else if (pTextStyle != null)
				retVal = mstyle.SetTextStyle(pTextStyle);
			else if (pPen != null)
				retVal = mstyle.SetLineStyle(pPen);
			else if (pSym != null)
				retVal = mstyle.SetPntStyle(pSym);
			else if (pGridStyle != null && pRasterStyle != null)
				retVal = mstyle.SetGridStyle(pGridStyle, pRasterStyle);
			else if (pRasterStyle != null)
				retVal = mstyle.SetRasterStyle(pRasterStyle);
				
			
			return retVal;
		}

        /// <summary>
        /// Only the component selected by the style type is converted; an unlisted type falls back
        /// to the automatic selection of the other overload.
        /// </summary>
        internal bool GetmAllStyle(TeltaTro.StylesWrapper.mAllStyle mstyle, TeltaTro.StylesWrapper.STYLE_TYPE type)
		{
			bool retVal=false;
			if (mstyle == null)
				return false;
			
			TeltaTro.StylesWrapper.ISymbol pSym=null;
			TeltaTro.StylesWrapper.mPen pPen=null;
			TeltaTro.StylesWrapper.mAreaStyle pAreaStyle=null;
			TeltaTro.StylesWrapper.mTextStyle pTextStyle=null;
			TeltaTro.StylesWrapper.mGridStyle pGridStyle=null;
			TeltaTro.StylesWrapper.mRasterStyle pRasterStyle=null;
		
			switch (type)
			{
				case MStyles.STYLE_TYPE.STYLEPOINT:
					pSym=GetmSymbol();
					retVal=mstyle.SetPntStyle(pSym);
					break;
				case MStyles.STYLE_TYPE.STYLELINE:
					pPen=GetmPen();
					retVal=retVal=mstyle.SetLineStyle(pPen);
					break;
				case MStyles.STYLE_TYPE.STYLEFILL:
					pAreaStyle=GetmAreaStyle();
					retVal=mstyle.SetAreaStyle(pAreaStyle);
					break;
				case MStyles.STYLE_TYPE.STYLETEXT:
					pTextStyle=GetmTextStyle();
					retVal=mstyle.SetTextStyle(pTextStyle);
					break;
				case MStyles.STYLE_TYPE.STYLECOLLECTION:
					pSym=GetmSymbol();
					pPen=GetmPen();
					pAreaStyle=GetmAreaStyle();
					pTextStyle=GetmTextStyle();
					retVal=mstyle.SetCollectStyle(pSym, pPen, pAreaStyle, pTextStyle);
					break;
				case MStyles.STYLE_TYPE.STYLERASTER:
					pRasterStyle=GetmRasterStyle();
					retVal=mstyle.SetRasterStyle(pRasterStyle);
					break;
				case MStyles.STYLE_TYPE.STYLEGRID:
				pGridStyle=null;
				pRasterStyle=null;
				GetmGridStyle(ref pGridStyle, ref pRasterStyle);
				retVal=mstyle.SetGridStyle(pGridStyle, pRasterStyle);
					break;
				default:
					return GetmAllStyle(mstyle);
			}
			return retVal;

		}

		private TeltaTro.StylesWrapper.ISymbol GetmSymbol()
		{
			TeltaTro.StylesWrapper.ISymbol pSym=null;
			
			if (this._symStyle != null)
			{
				if (this._symStyle is BitmapPointStyle)
					pSym=((BitmapPointStyle)this._symStyle).GetInternal();
				else if (this._symStyle is FontPointStyle)
					pSym=((FontPointStyle)this._symStyle).GetInternal();
				else if (this._symStyle is SimpleVectorPointStyle)
					pSym=((SimpleVectorPointStyle)this._symStyle).GetInternal();
				else
					throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Styles.Composite.UnknownSymbolType"));
				
			}
			return pSym;
		}

		private TeltaTro.StylesWrapper.mPen GetmPen()
		{
			TeltaTro.StylesWrapper.mPen pPen=null;
			if (this._lineStyle != null)
			{
				if (this._lineStyle is SimpleLineStyle)
					pPen=((SimpleLineStyle)this._lineStyle).GetInternal();
				else
					throw new NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));
			}
			return pPen;
		}

		private TeltaTro.StylesWrapper.mAreaStyle GetmAreaStyle()
		{
			TeltaTro.StylesWrapper.mAreaStyle pAreaStyle=null;
			if (this._areaStyle != null)
			{
				// Only a SimpleLineStyle border combined with a SimpleInterior can be converted;
				// any other combination throws.
				if (this._areaStyle.Border is SimpleLineStyle 
					&& this._areaStyle.Interior is SimpleInterior)
					pAreaStyle=new TeltaTro.StylesWrapper.mAreaStyle(((SimpleLineStyle)this._areaStyle.Border).GetInternal(), 
						((SimpleInterior)this._areaStyle.Interior).GetInternal());
				else
					throw new NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));

			}
			
			return pAreaStyle;
		}

		private TeltaTro.StylesWrapper.mTextStyle GetmTextStyle()
		{
			TeltaTro.StylesWrapper.mTextStyle pTextStyle=null;
			
			if (this._textStyle != null)
			{
				// Without a callout line the text style is built from the font alone; a callout
				// line must be a SimpleLineStyle.
				if (this._textStyle.CalloutLine == null)
					pTextStyle=new TeltaTro.StylesWrapper.mTextStyle(this._textStyle.Font.GetInternal());
				else
				if (this._textStyle.CalloutLine is SimpleLineStyle)
					pTextStyle=new TeltaTro.StylesWrapper.mTextStyle(this._textStyle.Font.GetInternal(), ((SimpleLineStyle)this._textStyle.CalloutLine).GetInternal());
				else
					throw new NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));

				
			}
			return pTextStyle;

		}

		private TeltaTro.StylesWrapper.mRasterStyle GetmRasterStyle()
		{
			TeltaTro.StylesWrapper.mRasterStyle pRasterStyle=null;

			if (this._rasterStyle != null)
			{
				pRasterStyle=new TeltaTro.StylesWrapper.mRasterStyle();
				if (pRasterStyle != null)
				{
					pRasterStyle.GreyScale(this._rasterStyle.Grayscale);
					pRasterStyle.Transparent(this._rasterStyle.Transparent);
					pRasterStyle.TransparentColor(this._rasterStyle.TransparentColor);
					pRasterStyle.Alpha(this._rasterStyle.Alpha);
					pRasterStyle.Contrast(this._rasterStyle.Contrast);
					pRasterStyle.Brightness(this._rasterStyle.Brightness);
				}
			}
			return pRasterStyle;
		}

		/// <summary>
		/// The grid style supplies both the grid inflections and the raster display settings, so
		/// both outputs are filled together or set to null together.
		/// </summary>
		private void GetmGridStyle(ref TeltaTro.StylesWrapper.mGridStyle grid, ref TeltaTro.StylesWrapper.mRasterStyle raster)
		{


			if (this._gridStyle !=null)
			{
				grid=new TeltaTro.StylesWrapper.mGridStyle();
				raster=new TeltaTro.StylesWrapper.mRasterStyle(); 
				
				if (grid !=null && raster != null)
				{

					raster.GreyScale(this._gridStyle.Grayscale);
					raster.Transparent(this._gridStyle.Transparent);
					raster.TransparentColor(this._gridStyle.TransparentColor);
					raster.Alpha(this._gridStyle.Alpha);
					raster.Contrast(this._gridStyle.Contrast);
					raster.Brightness(this._gridStyle.Brightness);
					// The inflection count is set before the values and colors are written by
					// index from 0 to Length - 1.
					grid.NumInflections(this._gridStyle.Inflections.Length);
					for (int i = 0; i < this._gridStyle.Inflections.Length; i++)
					{
						grid.SetInflectionValue(i, this._gridStyle.Inflections[i].Value);
						grid.SetInflectionColor(i, this._gridStyle.Inflections[i].Color);
					}
					grid.DisplayHillshade(this._gridStyle.DisplayHillshade);

				}
				else
				{
					grid=null;
					raster=null;
				}
			}
		}

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        internal bool GetmToolSettings(TeltaTro.StylesWrapper.mToolSettings toolSettings)
		{
			// Conversion stops at the first component the tool settings reject, and later
			// components are not written.
			bool retVal=(toolSettings != null);
			if (retVal)
			{
				if (this._areaStyle != null)
				{
					if (this._areaStyle.Border is SimpleLineStyle 
						&& this._areaStyle.Interior is SimpleInterior)
						retVal=toolSettings.AreaStyle(((SimpleLineStyle)this._areaStyle.Border).GetInternal(), 
							((SimpleInterior)this._areaStyle.Interior).GetInternal());
					else
						throw new NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));

				}

				if (retVal && this._lineStyle != null)
				{
					if (this._lineStyle is SimpleLineStyle)
						retVal=toolSettings.LineStyle(((SimpleLineStyle)this._lineStyle).GetInternal());
					else
						throw new NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));
				}

				if (retVal && this._textStyle != null)
				{
					if (this._textStyle.CalloutLine == null)
						retVal=toolSettings.TextStyle(this._textStyle.Font.GetInternal());
					else
						if (this._textStyle.CalloutLine is SimpleLineStyle)
							retVal=toolSettings.TextStyle(this._textStyle.Font.GetInternal(), ((SimpleLineStyle)this._textStyle.CalloutLine).GetInternal());
						else
							throw new NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));

				}

				if (retVal && this._symStyle != null)
				{
					if (this._symStyle is BitmapPointStyle)
					{
						BitmapPointStyle temp=this._symStyle as BitmapPointStyle;
						retVal=toolSettings.SymbolStyle(temp.GetInternal());
					}
					else if (this._symStyle is FontPointStyle)
					{
						FontPointStyle temp=this._symStyle as FontPointStyle;
						retVal=toolSettings.SymbolStyle(temp.GetInternal());
					}
					else if (this._symStyle is SimpleVectorPointStyle)
					{
						SimpleVectorPointStyle temp=this._symStyle as SimpleVectorPointStyle;
						retVal=toolSettings.SymbolStyle(temp.GetInternal());
					}
					else
						throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Styles.Composite.UnknownSymbolType"));
				}

			}
			return retVal;
		}
		/// <summary>
		/// Determines whether to apply all attributes of AreaStyle, LineStyle, SymbolStyle,
		/// TextStyle, RasterStyle, and GridStyle.
		/// </summary>
		public void SetApplyAll()
		{
			// The area style's interior and border are each switched, because the area style
			// itself is not called here.
			if (this._areaStyle != null)
			{
				this._areaStyle.Interior.SetApplyAll();
				this._areaStyle.Border.SetApplyAll();
			}
			if (this._lineStyle != null)
				this._lineStyle.SetApplyAll();
			if (this._textStyle != null) 
			{
				this._textStyle.Font.SetApplyAll();
				if (this._textStyle.CalloutLine != null)
					this._textStyle.CalloutLine.SetApplyAll();
			}
			if(this._symStyle != null)
				this._symStyle.SetApplyAll();
			if (this._rasterStyle != null)
				this._rasterStyle.SetApplyAll();
			if (this._gridStyle != null)
				this._gridStyle.SetApplyAll();
		}
		/// <summary>
		/// Determines whether to apply no attributes of AreaStyle, LineStyle, SymbolStyle,
		/// TextStyle, RasterStyle, and GridStyle.
		/// </summary>
		public void SetApplyNone()
		{	
			if (this._areaStyle != null)
			{
				this._areaStyle.Interior.SetApplyNone();
				this._areaStyle.Border.SetApplyNone();
			}
			if (this._lineStyle != null)
				this._lineStyle.SetApplyNone();
			if (this._textStyle != null) 
			{
				this._textStyle.Font.SetApplyNone();
				if (this._textStyle.CalloutLine != null)
					this._textStyle.CalloutLine.SetApplyNone();
			}
			if(this._symStyle != null)
				this._symStyle.SetApplyNone();
			if (this._rasterStyle != null)
				this._rasterStyle.SetApplyNone();
			if (this._gridStyle != null)
				this._gridStyle.SetApplyNone();

		}


		/// <summary>
		/// Determines whether all attributes of AreaStyle, LineStyle, SymbolStyle,
		/// TextStyle, RasterStyle, and GridStyle are to be applied.
		/// </summary>
		/// <remarks>
		/// This method returns True if the AreaStyle, LineStyle, SymbolStyle,
		/// TextStyle, RasterStyle, and GridStyle are to be applied. Returns false if any of these
		/// return false.
		/// </remarks>
		public bool IsApplyAll
		{
			// Null components are skipped, so a composite with only some components reports true
			// when every present component applies all.
			get
			{
				if (this._areaStyle != null)
				{
					if (!this._areaStyle.Interior.IsApplyAll)
						return false;
					if (!this._areaStyle.Border.IsApplyAll)
						return false;
				}
				if (this._lineStyle != null && !this._lineStyle.IsApplyAll)
					return false;
				if (this._textStyle != null) 
				{
					if (!this._textStyle.Font.IsApplyAll)
						return false; 
					if (this._textStyle.CalloutLine != null && !this._textStyle.CalloutLine.IsApplyAll)
						return false;
				}
				if (this._symStyle != null && !this._symStyle.IsApplyAll)
					return false;
				if (this._rasterStyle != null && !this._rasterStyle.IsApplyAll)
					return false;
				if (this._gridStyle != null && !this._gridStyle.IsApplyAll)
					return false;
				return true;
			}
		}

		/// <summary>
		/// Determines whether no attributes of AreaStyle, LineStyle, SymbolStyle,
		/// TextStyle, RasterStyle, and GridStyle are to be applied.
		/// </summary>
		/// <remarks>
		/// This method returns True if the AreaStyle, LineStyle, SymbolStyle,
		/// TextStyle, RasterStyle, and GridStyle are not to be applied. Returns false if 
		/// any return false.
		/// </remarks>
		public bool IsApplyNone
		{
			get
			{
				if (this._areaStyle != null)
				{
					if (!this._areaStyle.Interior.IsApplyNone)
						return false;
					if (!this._areaStyle.Border.IsApplyNone)
						return false;
				}
				if (this._lineStyle != null && !this._lineStyle.IsApplyNone)
					return false;
				if (this._textStyle != null) 
				{
					if (!this._textStyle.Font.IsApplyNone)
						return false; 
					if (this._textStyle.CalloutLine != null && !this._textStyle.CalloutLine.IsApplyNone)
						return false;
				}
				if (this._symStyle != null && !this._symStyle.IsApplyNone)
					return false;
				if (this._rasterStyle != null && !this._rasterStyle.IsApplyNone)
					return false;
				if (this._gridStyle != null && !this._gridStyle.IsApplyNone)
					return false;
				return true;
			}
		}

		/// <summary>
		/// True only when all six components are null.
		/// </summary>
		private bool IsEmptyObject()
		{
			if (this._areaStyle == null 
				&& this._lineStyle == null
				&& this._textStyle == null
				&& this._symStyle == null
				&& this._rasterStyle == null
				&& this._gridStyle == null)
				return true;
			return false;
		}
		/// <summary>
		/// Determines the area style to use when creating the object.
		/// </summary>
		/// <remarks>
		/// Setting this member to null indicates that the default area in use is
		/// no fill and a solid black line.
		/// </remarks>
		public AreaStyle AreaStyle 
		{		
			get { return this._areaStyle; }
			set 
			{
				// The handler is removed from the old component before replacement, so a discarded
				// style no longer raises this composite's Changed event.
				if (this._areaStyle != null)
					this._areaStyle.Changed -= new EventHandler(this.OnChildChanged);
				this._areaStyle = value;
				if (this._areaStyle != null)
					this._areaStyle.Changed += new EventHandler(this.OnChildChanged);
				this.OnChanged();
			}
		}

		/// <summary>
		/// Determines the line style to use when creating the object.
		/// </summary>
		/// <remarks>
		/// Setting this member to null indicates that the default line in use is
		/// a solid black line of 1pt.
		/// </remarks>
		public BaseLineStyle LineStyle 
		{		
			get { return this._lineStyle; }
			set 
			{
				if (this._lineStyle != null)
					this._lineStyle.Changed -= new EventHandler(this.OnChildChanged);
				this._lineStyle = value;
				if (this._lineStyle != null)
					this._lineStyle.Changed += new EventHandler(this.OnChildChanged);
				this.OnChanged();
			}
		}

		/// <summary>
		/// Determines the text style to use when creating the object.
		/// </summary>
		/// <remarks>
		/// Setting this member to null indicates that the default text in use is
		/// no fill and a solid black line.
		/// </remarks>
		public TextStyle TextStyle 
		{		
			get { return this._textStyle; }
			set 
			{
				if (this._textStyle != null)
					this._textStyle.Changed -= new EventHandler(this.OnChildChanged);
				this._textStyle = value;
				if (this._textStyle != null)
					this._textStyle.Changed += new EventHandler(this.OnChildChanged);
				this.OnChanged();
			}
		}

		/// <summary>
		/// Determines the raster style to use when creating the object.
		/// </summary>
		/// <remarks>
		/// Setting this member to null indicates that the default raster style is not used.
		/// </remarks>
		public RasterStyle RasterStyle 
		{		
			get { return this._rasterStyle; }
			set 
			{
				if (this._rasterStyle != null)
					this._rasterStyle.Changed -= new EventHandler(this.OnChildChanged);
				this._rasterStyle = value;
				if (this._rasterStyle != null)
					this._rasterStyle.Changed += new EventHandler(this.OnChildChanged);
				this.OnChanged();
			}
		}

		/// <summary>
		/// Determines the grid style to use when creating the object.
		/// </summary>
		/// <remarks>
		/// Setting this member to null indicates that the default grid style is not used.
		/// </remarks>
		public GridStyle GridStyle 
		{		
			get { return this._gridStyle; }
			set 
			{
				if (this._gridStyle != null)
					this._gridStyle.Changed -= new EventHandler(this.OnChildChanged);
				this._gridStyle = value;
				if (this._gridStyle != null)
					this._gridStyle.Changed += new EventHandler(this.OnChildChanged);
				this.OnChanged();
			}
		}

		/// <summary>
		/// Determines the symbol style to use when creating a point object.
		/// </summary>
		/// <remarks>
		/// Setting this member to null indicates that the default symbol style in use is
		/// a solid black circle at 12pt.
		/// </remarks>
		public BasePointStyle SymbolStyle 
		{		
			get { return this._symStyle; }
			set 
			{
				if (this._symStyle != null)
					this._symStyle.Changed -= new EventHandler(this.OnChildChanged);
				this._symStyle = value;
				if (this._symStyle != null)
					this._symStyle.Changed += new EventHandler(this.OnChildChanged);
				this.OnChanged();
			}
		}
		/// <summary>
		/// Applies an individual style to the Composite Style. 
		/// </summary>
		/// <param name="style">
		/// The identified style is applied to this CompositeStyle
		/// </param>
		/// <remarks>
		/// Only non empty attributes of the input style will be applied.
		/// </remarks>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public void ApplyStyle(Style style)
		{
			if (style == null)
				throw new ArgumentNullException("style");
			bool changed = false;
			// Child changes are silenced while several components are merged, and the previous
			// blocking state is restored afterwards, so at most one Changed event is raised, and
			// only if something changed.
			bool old = this.blockEvents;
			this.blockEvents = true;
			// CompositeStyle is tested first so that a composite argument is merged component by
			// component; a type matching none of the branches leaves this style unchanged and
			// raises no event.
			if (style is CompositeStyle)
				changed = ApplyStyle(style as CompositeStyle);
			else if (style is AreaStyle)
				changed = ApplyStyle(style as AreaStyle);
			else if (style is BaseLineStyle)
				changed = ApplyStyle(style as BaseLineStyle);
			else if (style is BasePointStyle)
				changed = ApplyStyle(style as BasePointStyle);
			else if (style is TextStyle)
				changed = ApplyStyle(style as TextStyle);
			else if (style is GridStyle)
				changed = ApplyStyle(style as GridStyle);
			else if (style is RasterStyle)
				changed = ApplyStyle(style as RasterStyle);
			this.blockEvents = old;

			if (changed)
				this.OnChanged();
		}
		/// <summary>
		/// Applies a CompositeStyle to this CompositeStyle
		/// </summary>
		private bool ApplyStyle(CompositeStyle style)
		{
			if (style == null)
				throw new ArgumentNullException("style");
			bool changed = false;
			if (style.AreaStyle != null)
				changed |= ApplyStyle(style.AreaStyle);
			if (style.LineStyle != null)
				changed |= ApplyStyle(style.LineStyle);
			if (style.SymbolStyle != null)
				changed |= ApplyStyle(style.SymbolStyle);
			if (style.TextStyle != null)
				changed |= ApplyStyle(style.TextStyle);
			if (style.RasterStyle != null)
				changed |= ApplyStyle(style.RasterStyle);
			if (style.GridStyle != null)
				changed |= ApplyStyle(style.GridStyle);
			return changed;
		}
		/// <summary>
		/// Applies a AreaStyle to this CompositeStyle
		/// </summary>
		private bool ApplyStyle(AreaStyle style)
		{
			if (style == null)
				throw new ArgumentNullException("style");
			bool changed = false;
			// An area style that applies nothing to either its border or its interior is ignored,
			// so merging it never creates an empty area component.
			if (!(style.Border.IsApplyNone && style.Interior.IsApplyNone))
			{
				if (this._areaStyle == null)
					this._areaStyle = new AreaStyle();
				changed = this._areaStyle.ApplyStyle(style);
			}
			return changed;
		}
		/// <summary>
		/// Applies a BaseLineStyle to this CompositeStyle
		/// </summary>
		private bool ApplyStyle(BaseLineStyle style)
		{
			if (style == null)
				throw new ArgumentNullException("style");
			bool changed = false;
			if (!style.IsApplyNone)
			{
				if (this._lineStyle == null)
					this._lineStyle = new SimpleLineStyle();
				changed = this._lineStyle.ApplyStyle(style);
			}
			return changed;
		}
		/// <summary>
		/// Applies a symbol style to this CompositeStyle
		/// </summary>
		private bool ApplyStyle(BasePointStyle style)
		{
			if (style == null)
				throw new ArgumentNullException("style");
			bool changed = false;
			if (!style.IsApplyNone)
			{
				// A new symbol style of the incoming type is created only when none exists, or
				// when the type differs and the incoming style applies every attribute; otherwise
				// the existing style is kept and may be converted by SwitchPointStyles.
				if (this._symStyle == null || style.GetType() != _symStyle.GetType() && style.IsApplyAll)
				{
					if (style is BitmapPointStyle)
						this._symStyle = new BitmapPointStyle();
					else if (style is FontPointStyle )
						this._symStyle = new FontPointStyle();
					else if (style is SimpleVectorPointStyle)
						this._symStyle = new SimpleVectorPointStyle();
				}
				else
					SwitchPointStyles(style);
				// After creation or conversion, the incoming attributes are merged over the
				// resulting point style.
				changed = this._symStyle.ApplyStyle(style);
			}
			return changed;
		}

		private void SwitchPointStyles(BasePointStyle applyStyle)
		{
			// The existing point style is converted only when the incoming style is of another
			// type and carries the attribute that defines that type, so a partial style of another
			// type does not discard the current symbol.
			if (applyStyle != null && applyStyle.GetType() != _symStyle.GetType())
			{
				if (applyStyle is BitmapPointStyle )
				{
					if (!applyStyle.CheckAttributes(StyleAttributes.PointAttributes.BitmapName))
						return;

					// The new style first takes the current attributes and then replaces the
					// field, so settings shared between point types survive the conversion.
					BitmapPointStyle newStyle = new BitmapPointStyle();
					newStyle.ApplyStyle(this._symStyle);
					this._symStyle = newStyle;
				}
				else if (applyStyle is FontPointStyle)
				{
					if (!applyStyle.CheckAttributes(StyleAttributes.PointAttributes.Font))
						return;
					
					FontPointStyle newStyle = new FontPointStyle();
					newStyle.ApplyStyle(this._symStyle);
					this._symStyle = newStyle;
				}
				else if (applyStyle is SimpleVectorPointStyle)
				{
					if (!applyStyle.CheckAttributes(StyleAttributes.PointAttributes.VectorCode))
						return;

					SimpleVectorPointStyle newStyle = new SimpleVectorPointStyle();
					newStyle.ApplyStyle(this._symStyle);
					this._symStyle = newStyle;
				}

			}
		}

		/// <summary>
		/// Applies a TextStyle to this CompositeStyle
		/// </summary>
		private bool ApplyStyle(TextStyle style)
		{
			if (style == null)
				throw new ArgumentNullException("style");
			bool changed = false;
			// A text style counts as empty only when its font applies nothing and its callout line
			// is absent or applies nothing.
			if (!(style.Font.IsApplyNone && 
				(style.CalloutLine == null || style.CalloutLine.IsApplyNone)))
			{
				if (this._textStyle == null)
					this._textStyle = new TextStyle();
				changed = this._textStyle.ApplyStyle(style);
			}
			return changed;
		}
		/// <summary>
		/// Applies a RasterStyle to this CompositeStyle
		/// </summary>
		private bool ApplyStyle(RasterStyle style)
		{
			if (style == null)
				throw new ArgumentNullException("style");
			bool changed = false;
			if (!style.IsApplyNone)
			{
				if (this._rasterStyle == null)
					this._rasterStyle = new RasterStyle();
				changed = this._rasterStyle.ApplyStyle(style);
			}
			return changed;
		}
		/// <summary>
		/// Applies a GridStyle to this CompositeStyle
		/// </summary>
		private bool ApplyStyle(GridStyle style)
		{
			if (style == null)
				throw new ArgumentNullException("style");
			bool changed = false;
			if (!style.IsApplyNone)
			{
				// A missing grid component starts from the same two red and blue inflections as
				// the default constructor.
				if (this._gridStyle == null)
					this._gridStyle = new GridStyle(new TeltaTro.Styles.Inflection[]{new Inflection(0, RED),
                                                                                   new Inflection(100, BLUE)});
				// The return value of the grid merge is reported as this method's result.
				changed = this._gridStyle.ApplyStyle(style);
			}
			return changed;
		}

		/// <summary>
		/// Returns a string representation of this Style.
		/// </summary>
		/// <param name="stringType">
		/// Indicates the type of string to return.
		/// </param>
		public override string ToString(StyleStringType stringType)
		{
			// Only the verbose form lists the component type names; every other string type
			// returns an empty string.
			if (stringType == StyleStringType.Verbose)
			{
				System.Text.StringBuilder sb = new StringBuilder(base.ToString());
				sb.Append("\n");
				if (this._areaStyle != null)
				{
					System.Type type = this._areaStyle.GetType();
					sb.Append(type.FullName + "\n");
				}
				if (this._lineStyle != null)
				{
					System.Type type = this._lineStyle.GetType();
					sb.Append(type.FullName + "\n");
				}

				if (this._symStyle != null)
				{
					System.Type type = this._symStyle.GetType();
					sb.Append(type.FullName + "\n");
				}
				if (this._textStyle != null)
				{
					System.Type type = this._textStyle.GetType();
					sb.Append(type.FullName + "\n");
				}
				if (this._rasterStyle != null)
				{
					System.Type type = this._rasterStyle.GetType();
					sb.Append(type.FullName + "\n");
				}
				if (this._gridStyle != null)
				{
					System.Type type = this._gridStyle.GetType();
					sb.Append(type.FullName + "\n");
				}
				return sb.ToString();
			}
			else
				return "";
		}

		#region Object Overrides and ICloneable Members

		/// <summary>
		/// Overridden. Creates a copy of this style.
		/// </summary>
		public override object Clone()
		{
			// Components are cloned individually, and the clone receives its own change handlers
			// through the constructor.
			return new CompositeStyle(((this._areaStyle != null) ? (AreaStyle)this.AreaStyle.Clone() : null),
				((this._lineStyle != null) ? (BaseLineStyle)this.LineStyle.Clone() : null),
				((this._textStyle != null) ? (TextStyle)this.TextStyle.Clone() : null),
				((this._symStyle != null) ? (BasePointStyle)this.SymbolStyle.Clone() : null),
				((this._rasterStyle != null) ? (RasterStyle)this.RasterStyle.Clone() : null),
				((this._gridStyle != null) ? (GridStyle)this.GridStyle.Clone() : null)) {StyleName = (string)this.StyleName.Clone()};
		}

		/// <summary>
		/// Overridden. Determines whether the objects are equal.
		/// </summary>
		/// <param name="obj">The object to compare this style with.</param>
		/// <returns>True if the styles are equal.</returns>
		public override bool Equals(object obj)
		{
			CompositeStyle temp=obj as CompositeStyle;
			if (temp == null)
				return false;
			// The base comparison runs first; components are then compared with ==, which relies
			// on the operator defined for each style type.
			bool retValue=base.Equals(obj);
			if (retValue==false)
				return false;
			if (retValue)
				retValue&=(this.AreaStyle==temp.AreaStyle);
			if (retValue)
				retValue&=(this.LineStyle==temp.LineStyle);
			if (retValue)
				retValue&=(this.TextStyle==temp.TextStyle);
			if(retValue)
				retValue&=(this.SymbolStyle==temp.SymbolStyle);
			if (retValue)
				retValue&=(this.RasterStyle==temp.RasterStyle);
			if (retValue)
				retValue&=(this.GridStyle==temp.GridStyle);
			return retValue;
		}

		/// <summary>
		/// Overridden. Gets a hashcode for this style.
		/// </summary>
		/// <returns>A hash code.</returns>
		public override int GetHashCode()
		{
			// Each present component's hash is XORed in, so two components with equal hashes
			// cancel each other out.
			int code = base.GetHashCode();
			if (this._areaStyle != null)
				code ^= AreaStyle.GetHashCode();
			if (this._lineStyle != null)
				code ^= this._lineStyle.GetHashCode();
			if (this._textStyle != null)
				code ^= TextStyle.GetHashCode();
			if (this._symStyle != null)
				code ^= this._symStyle.GetHashCode();
			if (this._rasterStyle != null)
				code ^= RasterStyle.GetHashCode();
			if (this._gridStyle != null)
				code ^= GridStyle.GetHashCode();
			return code;
		}

		#endregion

		#region Serialization

		private const string _tagCompositeStyleInnerXml = "CompositeStyleInnerXml";

		/// <summary>
		/// Overridden. Gets an XmlElement representing the Style object.
		/// </summary>
		/// <returns>An XmlElement representing the Style object.</returns>
		protected override XmlElement StyleToXml()
		{
			return saver.SaveCompositeStyle(this);
		}

		/// <summary>
		/// The tag used when serializing as a member of another class
		/// </summary>
		protected override string SerializationTag
		{
			get
			{
				return _tagCompositeStyleInnerXml;
			}
		}

		/// <summary>
		/// The Type which should be used to deserilaize this object.
		/// </summary>
		protected override Type Deserializer
		{
			get
			{
				return typeof(CompositeStyleDeserializer);
			}
		}

		#endregion Serialization
	}
}
