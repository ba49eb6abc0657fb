using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using TeltaTro;
using TeltaTro.Engine;
using System.Drawing.Drawing2D;
using TeltaTro.Data;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Legends;
using TeltaTro.Styles;
using System.Collections;
using TeltaTro.Geometry;
using System.Globalization;
using TeltaTro.Tools;

namespace TeltaTro.Persistence
{
	/// <summary>
	/// Base class that saves styles and other objects as workspace XML.
	/// </summary>
	public abstract class GenericPersistence:WorkSpaceTags
	{
		/// <summary>
		/// An XmlDocument that is used to store the 
		/// XML string of a Workspace.
		/// </summary>
		internal XmlDocument _workSpaceDoc;

		private ObjDictionary   _dictionary;
		//Dictionary for reverse lookup of colors (used to get color names
		private IdDictionary _reverseColorDictionary;

		/// <summary>
		/// Static, so the preference is shared by every persistence object in the process; setting
		/// it through one instance changes it for all.
		/// </summary>
		private static NameResourcePreference _preferenceForNamedResource = NameResourcePreference.All;

		private XmlDeclaration  _xmlDeclaration;

		/// <summary>
		/// Property to get and set the preference for Named Resource
		/// </summary>
		public NameResourcePreference PreferenceForNamedResource
		{
			get{ return _preferenceForNamedResource;}
			set{ _preferenceForNamedResource = value;}
		}

		private bool _isSerialized = false;

		/// <summary>
		/// Property to return whether the persistence object is being serialized
		/// </summary>
		protected bool Serializing
		{
			get{return _isSerialized;}
			set{_isSerialized = value;}
		}
		/// <summary>
		/// Initializes a dictionary to map colors to their closes named color.  First
		/// pass only map to colors that are exactly equal to the named color.
		/// </summary>
		internal void InitReverseColorDictionary()
		{
			// Each key is an opaque color and each value a lowercase CSS color name; the
			// dictionary is rebuilt on every call, so it holds only these sixteen entries.
			_reverseColorDictionary = new IdDictionary();
			_reverseColorDictionary.Add(System.Drawing.Color.FromArgb(255,0,255,255), "aqua");
			_reverseColorDictionary.Add(System.Drawing.Color.FromArgb(255,0,0,0),  "black");
			_reverseColorDictionary.Add(System.Drawing.Color.FromArgb(255,0,0,255),  "blue");
			_reverseColorDictionary.Add(System.Drawing.Color.FromArgb(255,128,128,128), "gray");
			_reverseColorDictionary.Add(System.Drawing.Color.FromArgb(255,255,0,255),  "fuchsia");
			_reverseColorDictionary.Add(System.Drawing.Color.FromArgb(255,0,128,0),  "green");
			_reverseColorDictionary.Add(System.Drawing.Color.FromArgb(255,0,255,0),  "lime");
			_reverseColorDictionary.Add(System.Drawing.Color.FromArgb(255,128,0,0),  "maroon");
			_reverseColorDictionary.Add(System.Drawing.Color.FromArgb(255,0,0,128),  "navy");
			_reverseColorDictionary.Add(System.Drawing.Color.FromArgb(255,128,128,0),  "olive");
			_reverseColorDictionary.Add(System.Drawing.Color.FromArgb(255,128,0,128),  "purple");
			_reverseColorDictionary.Add(System.Drawing.Color.FromArgb(255,255,0,0),  "red");
			_reverseColorDictionary.Add(System.Drawing.Color.FromArgb(255,192,192,192), "silver");
			_reverseColorDictionary.Add(System.Drawing.Color.FromArgb(255,0,128,128),  "teal");
			_reverseColorDictionary.Add(System.Drawing.Color.FromArgb(255,255,255,255), "white");
			_reverseColorDictionary.Add(System.Drawing.Color.FromArgb(255,255,255,0), "yellow");
		}
		/// <summary>
		/// This method will return a string representing the named color
		/// matching the passed in color.  Only colors that are exactly equal
		/// to a named color are mapped.
		/// </summary>
		internal string CssColorNameFromColor(System.Drawing.Color color)
		{
			string retVal = null;

			// if the color is a named color then we return its name.
			// As the alpha values of the stored values could be anything, we
			// need to mask it for named color lookup
			if(_bUseNamedColors)
			{
				// Alpha is forced to 255 before lookup, because the table keys are all opaque; a
				// half-transparent red, for example, still maps to "red", and its opacity is
				// written separately.
				System.Drawing.Color tmpColor = System.Drawing.Color.FromArgb(255, color.R, color.G, color.B);
			
				// Only exact RGB matches are found; anything else yields null and the caller falls
				// back to the rgb() form.
				retVal = _reverseColorDictionary[tmpColor];
			}
			return retVal;
		}
		/// <summary>
		/// Internal property that's used to determine whether or not we use
		/// named colors when we save
		/// </summary>
		internal bool UseNamedColors
		{
			get{return _bUseNamedColors;}
			set{_bUseNamedColors = value;}
		}
		private bool _bUseNamedColors = true;

		/// <summary>
		/// Constructor for Generic Persistence class
		/// </summary>
		/// <param name="doc"></param>
		public GenericPersistence(System.Xml.XmlDocument doc):base()
		{
			_workSpaceDoc = doc;
			this._dictionary = new ObjDictionary();
			this.InitReverseColorDictionary();

			//Initialize the preference of the named resources
			//if the preference is not set and resource resolver is set
			if(TeltaTro.Engine.Session.Current.NamedResourceResolver != null)
			{
				if(this.PreferenceForNamedResource == NameResourcePreference.None)
					this.PreferenceForNamedResource  = NameResourcePreference.All;
			}
			
			// With no document given, a new one is made and starts with an XML 1.0, UTF-8,
			// standalone declaration, so every element made later belongs to this document.
			if(this._workSpaceDoc == null)
			{
				this._workSpaceDoc = new XmlDocument();
				this._xmlDeclaration = _workSpaceDoc.CreateXmlDeclaration("1.0", "utf-8", "yes");	
				this._workSpaceDoc.AppendChild(this._workSpaceDoc.CreateXmlDeclaration("1.0", "utf-8", "yes"));
			}
		}

		internal ObjDictionary ObjDictionary
		{
			get{return this._dictionary;}
		}

		#region XML Save
		
		/// <summary>
		/// This creates an empty element with no namespace. The element's namespace is the default namespace specified by the XmlDocument.
		/// </summary>
		/// <param name="tag">The qualified name of the element.</param>
		/// <returns>XmlElement with no namespace</returns>
		public System.Xml.XmlElement CreateElement(string tag)
		{
			return _workSpaceDoc.CreateElement(tag, nsMXPString);
		}

		/// <summary>
		/// This creates an empty element with no namespace.
		/// </summary>
		/// <param name="strTag">The qualified name of the element</param>
		/// <param name="strNamespaceURI">The namespace of the element</param>
		/// <returns>An XmlElement object</returns>
		public System.Xml.XmlElement CreateElement(string strTag, string strNamespaceURI)
		{
			return _workSpaceDoc.CreateElement(strTag, strNamespaceURI);
		}

		/// <summary>
		/// This creates an empty element with a namespace.
		/// </summary>
		/// <param name="strNamespacePrefix">The prefix of the namespace URI</param>
		/// <param name="strTag">The qualified name of the element</param>
		/// <param name="strNamespaceURI">The namespace URI of the element</param>
		/// <returns>An XmlElement object</returns>
		public System.Xml.XmlElement CreateElement(string strNamespacePrefix, string strTag, string strNamespaceURI)
		{
			return _workSpaceDoc.CreateElement(strNamespacePrefix, strTag, strNamespaceURI);
		}		
		/// <summary>
		/// Saves the PaperSize object to an XmlElement 
		/// </summary>
		/// <param name="elementTag">Element tag that you want to use to create a new XmlElement</param>
		/// <param name="paperSize">PaperSize object</param>
		/// <param name="bSaveWidth">Width or height of the PaperSize</param>
		/// <returns>XmlElement that represents the paper size object</returns>
		public System.Xml.XmlElement SavePaperSize(string elementTag, TeltaTro.Engine.PaperSize paperSize, bool bSaveWidth)
		{
			System.Xml.XmlElement element = this.CreateElement(elementTag);
			if(bSaveWidth)
				element.InnerText = System.Xml.XmlConvert.ToString(paperSize.Width);
			else
				element.InnerText = System.Xml.XmlConvert.ToString(paperSize.Height);
			
			element.SetAttribute(attrUOM, string.Format("{0}:{1} {2}", TELTATRO, catLength, TeltaTro.Geometry.CoordSys.PaperUnitKeyword(paperSize.Unit)));
			return element;
		}

		internal string ColorToString(System.Drawing.Color color)
		{
			int R = color.R;
			int G = color.G;
			int B = color.B;

			string strCSSColor = this.CssColorNameFromColor(color);
			if(strCSSColor != null)
				return strCSSColor;

			// Colors with no CSS name are written as "rgb(R,G,B)" with invariant integers, for
			// example rgb(12,34,56); alpha is never part of this string.
			return String.Format("rgb({0},{1},{2})", System.Xml.XmlConvert.ToString(R), System.Xml.XmlConvert.ToString(G), System.Xml.XmlConvert.ToString(B));
		}

		internal string ColorToOpacityString(System.Drawing.Color color)
		{
			byte A = color.A;
			// Alpha is scaled to 0..1 and rounded to three places, e.g. A = 128 gives 0.502, A =
			// 255 gives 1 and A = 0 gives 0.
			double value = Math.Round((double)A/255.0, 3);
			return System.Xml.XmlConvert.ToString(value);
		}

		/// <summary>
		/// This method tries to get a named Resource of the type
		/// as provided by the NamedResourceType parameter.
		/// </summary>
		/// <param name="typeResource"></param>
		/// <param name="namedResourceType"></param>
		/// <param name="resource"></param>
		/// <param name="parentNode"></param>
		/// <returns></returns>
		protected XmlElement GetResourceXml(NameResourcePreference typeResource, NamedResourceType namedResourceType, object resource, XmlElement parentNode)
		{
			// Get the named map resolver from the session
			TeltaTro.Persistence.INamedResourceResolver nameResourceResolver = TeltaTro.Engine.Session.Current.NamedResourceResolver;
			XmlNode node = null;

			// if the resolver exists
			if(nameResourceResolver != null && (this.PreferenceForNamedResource & typeResource) > 0)
			{
				// if the object being passed in is a style
				if(namedResourceType.Equals(NamedResourceType.Style))
					// query the resource resolver for the name of the style
					node= nameResourceResolver.GetResourceName(resource as TeltaTro.Styles.Style);
				// if the object being passed in is a table
				else if(namedResourceType.Equals(NamedResourceType.Table))
					// query the resource resolver for the name of the table
					node= nameResourceResolver.GetResourceName(resource as TeltaTro.Data.Table);
				// if the object being passed in is a connection
				else if(namedResourceType.Equals(NamedResourceType.Connection))
					// query the resource resolver for the name of the connection
					node= nameResourceResolver.GetResourceName(resource as XmlNode);
				// if the object being passed in is a map
				else if(namedResourceType.Equals(NamedResourceType.Map))
					// query the resource resolver for the name of the map
					node= nameResourceResolver.GetResourceName(resource as TeltaTro.Mapping.Map);
				// if the object being passed in is a layer
				else if(namedResourceType.Equals(NamedResourceType.Layer))
					// query the resource resolver for the name of the layer
					node= nameResourceResolver.GetResourceName(resource as TeltaTro.Mapping.IMapLayer);
			}

			// A node returned by the resolver may belong to another document, so it is imported,
			// deeply, into the parent's document before it is used. With no parentNode the node is
			// returned as the resolver gave it.
			if(node != null && parentNode != null)
				node = parentNode.OwnerDocument.ImportNode(node, true);
			
			// The cast assumes the resolver returns an element; a non-element node would make this
			// cast throw.
			return (System.Xml.XmlElement)node;
		}

		/// <summary>
		/// Saves the passed in Style
		/// </summary>
		/// <param name="style"></param>
		/// <returns>Returns the xml element that represents the style</returns>
		public System.Xml.XmlElement SaveStyle(IMxpPersistenceServices services, TeltaTro.Styles.Style style)
		{
			TeltaTro.Persistence.INamedResourceResolver nameResourceResolver = TeltaTro.Engine.Session.Current.NamedResourceResolver;
			XmlNode xmlnde = null;
			// While the object is serializing, resource names are never looked up, so the full
			// style is always written out.
			if(nameResourceResolver != null && !this.Serializing)
				xmlnde = this.GetResourceXml(NameResourcePreference.PreferNamedStyles, NamedResourceType.Style, style, null);
			// A named resource replaces the whole style element, so none of the type-specific
			// saving below runs.
			if(xmlnde != null)
				return(XmlElement) xmlnde;
			// The order of these checks matters when one style type derives from another: the
			// first matching branch wins. An unknown style type throws instead of being skipped.
			if(style is TeltaTro.Styles.AreaStyle)
				return this.SaveAreaStyle(services, style as TeltaTro.Styles.AreaStyle);
			else if(style is TeltaTro.Styles.BaseInterior)
				return this.SaveInteriorStyle(services, style as TeltaTro.Styles.BaseInterior);
			else if(style is TeltaTro.Styles.BaseLineStyle)
				return this.SaveLineStyle(style as TeltaTro.Styles.BaseLineStyle);
			else if(style is TeltaTro.Styles.BasePointStyle)
				return this.SavePointStyle(style as TeltaTro.Styles.BasePointStyle);
			else if(style is TeltaTro.Styles.Font)
				return this.SaveFontStyle(style as TeltaTro.Styles.Font);
			else if(style is TeltaTro.Styles.GridStyle)
				return this.SaveGridStyle(style as TeltaTro.Styles.GridStyle);
			else if(style is TeltaTro.Styles.RasterStyle)
				return this.SaveRasterStyle(style as TeltaTro.Styles.RasterStyle);
			else if(style is TeltaTro.Styles.TextStyle)
				return this.SaveTextStyle(style as TeltaTro.Styles.TextStyle);
			else if(style is TeltaTro.Styles.CompositeStyle)
				return this.SaveCompositeStyle(services, style as TeltaTro.Styles.CompositeStyle);
			else
				throw new NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));
		}

		internal System.Xml.XmlElement SaveLineStyle(TeltaTro.Styles.BaseLineStyle lineStyle)
		{
			return this.SaveLineStyle(lineStyle, null);
		}

		internal System.Xml.XmlElement SaveLineStyle(TeltaTro.Styles.BaseLineStyle lineStyle, XmlElement parentNode)
		{
			// Only SimpleLineStyle is supported; any other line style throws before the resolver
			// is consulted.
			if(!(lineStyle is TeltaTro.Styles.SimpleLineStyle))
				throw new NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));

			TeltaTro.Persistence.INamedResourceResolver nameResourceResolver = TeltaTro.Engine.Session.Current.NamedResourceResolver;
			XmlElement xmlelStyle = null;
			if(nameResourceResolver != null && !this.Serializing)
				xmlelStyle = this.GetResourceXml(NameResourcePreference.PreferNamedStyles, NamedResourceType.Style, lineStyle, parentNode);
			if(xmlelStyle == null)
			{
				TeltaTro.Styles.SimpleLineStyle simpleLineStyle = lineStyle as TeltaTro.Styles.SimpleLineStyle;

				// A style with no attributes set produces no element at all, so callers must
				// accept null.
				if(simpleLineStyle.Attributes == TeltaTro.Styles.StyleAttributes.LineAttributes.None)
					return null;
				xmlelStyle = this.CreateElement(tagLineStyle);
				// The pen element is written when either the pattern or the interleave attribute
				// is set, since both are encoded in the one pen number.
				if(simpleLineStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.LineAttributes.Pattern) || 
					simpleLineStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.LineAttributes.Interleaved))
				{
					int iPattern = simpleLineStyle.Pattern;
					if(simpleLineStyle.Interleaved)
						iPattern +=(128);
					System.Xml.XmlElement xmlelPenResource = this.NewElement(tagPen, "teltatro:pen " + System.Xml.XmlConvert.ToString(iPattern));
					xmlelStyle.AppendChild(xmlelPenResource);
				}
				if(simpleLineStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.LineAttributes.Color))
				{
					this.SetAttribute(xmlelStyle, attrStyleStroke, simpleLineStyle.Color);
					this.SetAttribute(xmlelStyle, attrStyleStrokeOpacity, this.ColorToOpacityString(simpleLineStyle.Color));
				}
				if(simpleLineStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.LineAttributes.Width))
				{
					this.SetAttribute(xmlelStyle, attrStyleWidth, simpleLineStyle.Width.Value);
					// Only pixel and point units get a unit attribute; any other unit leaves the
					// width without one.
					switch(simpleLineStyle.Width.Unit)
					{
						case TeltaTro.Styles.LineWidthUnit.Pixel:
                                    xmlelStyle.SetAttribute(attrStyleWidthUnit, valPixelUnit);
							break;
						case TeltaTro.Styles.LineWidthUnit.Point:
                                    xmlelStyle.SetAttribute(attrStyleWidthUnit, valPointUnit);
							break;
					}
				}
			}
			return xmlelStyle;
		}

		internal System.Xml.XmlElement SaveBitmapElement(string bitmapName, bool saveBitmapName,
			System.Drawing.Color foreColor, bool saveForeColor, 
			System.Drawing.Color backColor, bool saveBackColor, 
			double foreOpacity, bool saveForeOpacity, 
			double backOpacity, bool saveBackOpacity)
		{
			System.Xml.XmlElement xmlElBitmap = this.CreateElement(tagBitmap);

			if(saveBitmapName)
				this.SetAttribute(xmlElBitmap, attrURI, bitmapName);

			System.Xml.XmlElement xmlElColorAdjustmentSet = this.CreateElement(tagColorAdjustmentSet);

			// A foreground adjustment is written if either the color or the opacity is to be
			// saved; the color itself is still omitted when it is Color.Empty.
			if(saveForeColor | saveForeOpacity)
			{
				System.Xml.XmlElement xmlElColorAdjustmentForeground = this.CreateElement(tagColorAdjustment);
				// The foreground adjustment maps the non-white part of the bitmap to the given
				// color; the background adjustment below maps white.
				this.SetAttribute(xmlElColorAdjustmentForeground, attrColor1, valNonWhite);
				if(foreColor != System.Drawing.Color.Empty)
					this.SetAttribute(xmlElColorAdjustmentForeground, attrColor2, foreColor);
				if(saveForeOpacity)
					this.SetAttribute(xmlElColorAdjustmentForeground, attrOpacity, foreOpacity);
				xmlElColorAdjustmentSet.AppendChild(xmlElColorAdjustmentForeground);
			}
			if(saveBackColor | saveBackOpacity)
			{
				System.Xml.XmlElement xmlElColorAdjustmentBackground = this.CreateElement(tagColorAdjustment);
				this.SetAttribute(xmlElColorAdjustmentBackground, attrColor1, System.Drawing.Color.White);
				if(backColor != System.Drawing.Color.Empty)
					this.SetAttribute(xmlElColorAdjustmentBackground, attrColor2, backColor);
				if(saveBackOpacity)
					this.SetAttribute(xmlElColorAdjustmentBackground, attrOpacity, backOpacity);
				xmlElColorAdjustmentSet.AppendChild(xmlElColorAdjustmentBackground);
			}

			// An empty adjustment set is not appended, so a bitmap with only a name has no
			// adjustment child.
			if(xmlElColorAdjustmentSet.HasChildNodes)
				xmlElBitmap.AppendChild(xmlElColorAdjustmentSet);

			return xmlElBitmap;
		}

		internal System.Xml.XmlElement SaveBitmapElement(string bitmapName, bool saveBitmapName, 
			System.Drawing.Color foreColor, bool saveForeColor, 
			System.Drawing.Color backColor, bool saveBackColor)
		{
			// Opacity is taken from each color's own alpha, and is saved exactly when the matching
			// color is saved.
			double foreOpacity = Math.Round((double) foreColor.A/255.0, 3);
			double backOpacity = Math.Round((double) backColor.A/255.0, 3);
			return SaveBitmapElement(bitmapName, saveBitmapName, 
				foreColor, saveForeColor, 
				backColor, saveBackColor, 
				foreOpacity, saveForeColor,
				backOpacity, saveBackColor);
		}

		/// <summary>
		/// Saves the Interior Style to the passed in XmlDocument 
		/// </summary>
		/// <returns>The interior element, or null if the interior has no attributes</returns>
		internal System.Xml.XmlElement SaveInteriorStyle(IMxpPersistenceServices services, TeltaTro.Styles.BaseInterior interior)
		{
            if (!(interior is TeltaTro.Styles.SimpleInterior))
                throw new NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));

			TeltaTro.Styles.SimpleInterior simpleInterior = interior as TeltaTro.Styles.SimpleInterior;
			XmlElement xmlelInteriorSet = this.CreateElement(tagInterior);
			// The element is created before this check, but with no attributes set the method
			// returns null and the element is discarded.
			if(simpleInterior.Attributes == TeltaTro.Styles.StyleAttributes.InteriorAttributes.None)
				return null;

			if(simpleInterior.CheckAttributes(TeltaTro.Styles.StyleAttributes.InteriorAttributes.Transparent))
			{
				// The transparent flag is inverted into a fill opacity: transparent writes 0,
				// opaque writes 1.
				int iTransparent = simpleInterior.Transparent ? 0: 1;

                this.SetAttribute(xmlelInteriorSet, attrStyleFillOpacity, iTransparent);
			}

			if(simpleInterior.CheckAttributes(TeltaTro.Styles.StyleAttributes.InteriorAttributes.Pattern) || 
				simpleInterior.CheckAttributes(TeltaTro.Styles.StyleAttributes.InteriorAttributes.ForeColor) ||
				simpleInterior.CheckAttributes(TeltaTro.Styles.StyleAttributes.InteriorAttributes.BackColor))
			{
				XmlElement xmlelFillDefinition = this.CreateElement(tagDefs);
				// Without services every pattern gets the id "id0", so two fills saved in one
				// document would share that id; with services each call takes the next id.
				String targetID = "id0";
				if(services != null)
					targetID = services.GetNextID();
				// The fill refers to the pattern defined below, using the form "(#id)", for
				// example "(#id0)".
				xmlelInteriorSet.SetAttribute(attrStyleFill,String.Format("(#{0})",targetID));
                
				XmlElement xmlelPattern = this.CreateElement(tagPattern);
				xmlelPattern.SetAttribute("id", targetID);
				XmlElement xmlelBitmapFill = this.SaveBitmapElement(
					simpleInterior.CheckAttributes(TeltaTro.Styles.StyleAttributes.InteriorAttributes.Pattern) ? "teltatro:brush " + System.Xml.XmlConvert.ToString(simpleInterior.Pattern) : null,
					simpleInterior.CheckAttributes(TeltaTro.Styles.StyleAttributes.InteriorAttributes.Pattern), 
					simpleInterior.CheckAttributes(TeltaTro.Styles.StyleAttributes.InteriorAttributes.ForeColor) ? simpleInterior.ForeColor : System.Drawing.Color.Empty,
					simpleInterior.CheckAttributes(TeltaTro.Styles.StyleAttributes.InteriorAttributes.ForeColor),
					simpleInterior.CheckAttributes(TeltaTro.Styles.StyleAttributes.InteriorAttributes.BackColor) ? simpleInterior.BackColor : System.Drawing.Color.Empty,
					simpleInterior.CheckAttributes(TeltaTro.Styles.StyleAttributes.InteriorAttributes.BackColor)
					);
				if(xmlelBitmapFill !=null)
					xmlelPattern.AppendChild(xmlelBitmapFill);
				xmlelFillDefinition.AppendChild(xmlelPattern);
				xmlelInteriorSet.AppendChild(xmlelFillDefinition);
			}

            return xmlelInteriorSet;     
		}

		internal System.Xml.XmlElement SaveAreaStyle(IMxpPersistenceServices services, SolidBrush brush, System.Drawing.Pen borderPen)
		{
			
			XmlElement xmlelAreaDetail = this.CreateElement(tagAreaStyle);
			XmlElement xmlelBorder = null;
			if(borderPen != null)
				xmlelBorder = this.SaveLineStyle(borderPen);
			if(xmlelBorder != null)
				xmlelAreaDetail.AppendChild(xmlelBorder);

			XmlElement xmlelInterior = this.SaveInteriorStyle(services,brush);
			if(xmlelInterior !=  null)
				xmlelAreaDetail.AppendChild(xmlelInterior);
			
			// An area with neither a border nor an interior produces no element, so the caller
			// gets null instead of an empty tag.
			if(!xmlelAreaDetail.HasChildNodes)
				return null;
			
			return xmlelAreaDetail;
		}

		/// <summary>
		/// Saves an Area Style.
		/// </summary>
		/// <param name="brush"></param>
		/// <param name="borderPen"></param>
		/// <returns>An XmlElement</returns>
		public System.Xml.XmlElement SaveAreaStyle(IMxpInternalPersistenceServices services, SolidBrush brush, TeltaTro.Styles.BaseLineStyle borderPen)
		{
			return this.SaveAreaStyle(services, brush, borderPen, null);
		}

		internal System.Xml.XmlElement SaveAreaStyle(IMxpInternalPersistenceServices services,SolidBrush brush, TeltaTro.Styles.BaseLineStyle borderPen, XmlElement parentNode)
		{
			//check to see if STYLE is a named resource...
			XmlElement xmlElement = null;
			// The resolver is asked using the border line style, not the brush.
			if(TeltaTro.Engine.Session.Current.NamedResourceResolver != null && !this.Serializing)
				xmlElement = this.GetResourceXml(NameResourcePreference.PreferNamedStyles, NamedResourceType.Style, borderPen, parentNode);
			
			if(xmlElement == null)
			{
				xmlElement = this.CreateElement(tagAreaStyle);
				if(borderPen != null)
				{
					// The new area element is passed as the parent so that a named border resource
					// is imported into the same document.
					XmlElement xmlelBorder = this.SaveLineStyle(borderPen, xmlElement);
					if(xmlelBorder != null)
						xmlElement.AppendChild(xmlelBorder);
				}
				XmlElement xmlelInterior = this.SaveInteriorStyle(services, brush);
				if(xmlelInterior !=  null)
					xmlElement.AppendChild(xmlelInterior);
			}
			// A named resource that has no children is also dropped here and null is returned.
			if(!xmlElement.HasChildNodes)
				return null;
			return xmlElement;
		}

		/// <summary>
		/// Saves the Interior Style to the passed in XmlDocument 
		/// </summary>
		/// <returns>The interior element built from the brush color</returns>
		public System.Xml.XmlElement SaveInteriorStyle(IMxpPersistenceServices services, SolidBrush brush)
		{
			// A SolidBrush is turned into a SimpleInterior with only the color and transparency
			// attributes set, so brush number 2 is never written as a pattern attribute.
			SimpleInterior interior = new SimpleInterior(2, brush.Color);
			interior.Attributes = StyleAttributes.InteriorAttributes.ForeColor | StyleAttributes.InteriorAttributes.Transparent;
			return SaveInteriorStyle(services, interior);
		}

		internal System.Xml.XmlElement SaveLineStyle(System.Drawing.Pen pen)
		{
			// A System.Drawing.Pen is always written with pen pattern 2 and a pixel width; the
			// pen's dash style is not used.
			int lineStylePattern = 2;

			System.Xml.XmlElement xmlElLineStyle = this.CreateElement(tagLineStyle);
			this.SetAttribute(xmlElLineStyle, attrStyleStroke, pen.Color);
			this.SetAttribute(xmlElLineStyle, attrStyleStrokeOpacity, this.ColorToOpacityString(pen.Color));
			this.SetAttribute(xmlElLineStyle, attrStyleWidth, (double) pen.Width);
			this.SetAttribute(xmlElLineStyle, attrStyleWidthUnit, valPixelUnit);

			System.Xml.XmlElement xmlelPenResource = this.NewElement(tagPen, "teltatro:pen " + System.Xml.XmlConvert.ToString(lineStylePattern));
			xmlElLineStyle.AppendChild(xmlelPenResource);

			return xmlElLineStyle;
		}

		/// <summary>
		/// Saves an Area Style.
		/// </summary>
		/// <returns>An XmlElement</returns>
		internal System.Xml.XmlElement SaveAreaStyle(IMxpPersistenceServices services, TeltaTro.Styles.AreaStyle areaStyle)
		{
			return this.SaveAreaStyle(services, areaStyle, null);
		}

		internal System.Xml.XmlElement SaveAreaStyle(IMxpPersistenceServices services, TeltaTro.Styles.AreaStyle areaStyle, XmlElement parentNode)
		{
			XmlElement xmlelAreaDetail = null;
			if(TeltaTro.Engine.Session.Current.NamedResourceResolver != null && !this.Serializing)
				xmlelAreaDetail = GetResourceXml(NameResourcePreference.PreferNamedStyles, NamedResourceType.Style, areaStyle, parentNode);
			if (xmlelAreaDetail == null)
			{
				xmlelAreaDetail = this.CreateElement(tagAreaStyle);
				// The area element is passed as the parent so that named border resources are
				// imported into this document. Unlike the overload above, this one returns the
				// area element even when it has no children.
				XmlElement xmlelBorder = this.SaveLineStyle(areaStyle.Border, xmlelAreaDetail);
				if(xmlelBorder != null)
					xmlelAreaDetail.AppendChild(xmlelBorder);
				XmlElement xmlelInterior = this.SaveInteriorStyle(services, areaStyle.Interior);
				if(xmlelInterior !=  null)
					xmlelAreaDetail.AppendChild(xmlelInterior);
			}
			return xmlelAreaDetail;
		}

		
		/// <summary>
		/// Save FontStyle common attributes.
		/// This method is for internal use only. It can be use for AreaStyle or PointStyle resources
		/// </summary>
		private void SaveCommonFontAttributes(System.Xml.XmlElement elThis, TeltaTro.Styles.Font font)
		{
            if(font.CheckAttributes(TeltaTro.Styles.StyleAttributes.FontAttributes.Name))
                this.SetAttribute(elThis, attrStyleFontFamily, font.Name);

			// Any face style other than Italic is written as normal.
			if (font.CheckAttributes(TeltaTro.Styles.StyleAttributes.FontAttributes.FontFaceStyle))
                SetAttribute(elThis, "font-style", font.FontFaceStyle == TeltaTro.Styles.FontFaceStyle.Italic ? valItalic : valNormal);
            if (font.CheckAttributes(TeltaTro.Styles.StyleAttributes.FontAttributes.BackColor))
			{
                SetAttribute(elThis, attrStyleFontEffect, font.BackColor);
                SetAttribute(elThis, attrStyleFontEffectOpacity, ColorToOpacityString(font.BackColor));
			}
			if (font.CheckAttributes(TeltaTro.Styles.StyleAttributes.FontAttributes.TextEffect))
			{
                if (font.TextEffect == TeltaTro.Styles.TextEffect.Halo) 
                    SetAttribute(elThis, attrStyleFontEffectType, valTextEffectHalo);
                else if (font.TextEffect == TeltaTro.Styles.TextEffect.Box) 
                    SetAttribute(elThis, attrStyleFontEffectType, valTextEffectBox);
                else if (font.TextEffect == TeltaTro.Styles.TextEffect.None) 
                    SetAttribute(elThis, attrStyleFontEffectType, "none");
			}
			if (font.CheckAttributes(TeltaTro.Styles.StyleAttributes.FontAttributes.FontWeight))
                SetAttribute(elThis, attrStyleFontWeight, font.FontWeight.ToString().ToLower());
            if (font.CheckAttributes(TeltaTro.Styles.StyleAttributes.FontAttributes.TextDecoration))
			{
                string strTextDecoration = "";
                // Underline and strikeout can both be set, which gives "underline line-through";
                // with neither, "none" is written.
                if ((font.TextDecoration & TeltaTro.Styles.TextDecoration.Underline) == TeltaTro.Styles.TextDecoration.Underline)
					strTextDecoration = valFontUnderline;
                if ((font.TextDecoration & TeltaTro.Styles.TextDecoration.Strikeout) == TeltaTro.Styles.TextDecoration.Strikeout)
					strTextDecoration += " line-through";
				if(strTextDecoration == "")
					strTextDecoration = "none";
                // Trim removes the leading space left when only strikeout is set.
                this.SetAttribute(elThis, attrStyleFontDecoration, strTextDecoration.Trim());
			}
			if (font.CheckAttributes(TeltaTro.Styles.StyleAttributes.FontAttributes.TextCase)) 
                SetAttribute(elThis, attrStyleFontCase, font.TextCase == TeltaTro.Styles.TextCase.AllCaps ? valUppercase : valDefault);
            if (font.CheckAttributes(TeltaTro.Styles.StyleAttributes.FontAttributes.Shadow)) 
                SetAttribute(elThis, attrStyleFontShadow, font.Shadow);
            if (font.CheckAttributes(TeltaTro.Styles.StyleAttributes.FontAttributes.DblSpace)) 
                SetAttribute(elThis, attrStyleFontExpand, font.DblSpace);
        }

        /// <summary>
		/// Saves a PointStyle.
		/// </summary>
		/// <param name="pointStyle"></param>
		/// <returns>An XmlElement</returns>
		internal System.Xml.XmlElement SavePointStyle(TeltaTro.Styles.BasePointStyle pointStyle)
		{
			return this.SavePointStyle(pointStyle, null);
		}

		internal System.Xml.XmlElement SavePointStyle(TeltaTro.Styles.BasePointStyle pointStyle, XmlElement parentNode)
		{
			// A point style with no attributes yields null before any resolver lookup.
			if(pointStyle.Attributes == TeltaTro.Styles.StyleAttributes.PointAttributes.None)
				return null;

			XmlElement xmlelPointDetail = null;
			if(TeltaTro.Engine.Session.Current.NamedResourceResolver != null && !this.Serializing)
				xmlelPointDetail = GetResourceXml(NameResourcePreference.PreferNamedStyles, NamedResourceType.Style, pointStyle, parentNode);
			if(xmlelPointDetail == null)
			{
				xmlelPointDetail = this.CreateElement(tagPointStyle);
				if(pointStyle is TeltaTro.Styles.SimpleVectorPointStyle)
				{
					TeltaTro.Styles.SimpleVectorPointStyle simplePointStyle = pointStyle as TeltaTro.Styles.SimpleVectorPointStyle;
					System.Xml.XmlElement xmlelFontSymbolResource = this.CreateElement(tagFontSymbol);
					if(pointStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.PointAttributes.Size))
					{
						this.SetAttribute(xmlelFontSymbolResource, "size", simplePointStyle.PointSize);
						this.SetAttribute(xmlelFontSymbolResource, attrStyleFontSizeUnit, valPointUnit);
					}
                    if (pointStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.PointAttributes.Color))
                    {
                        this.SetAttribute(xmlelFontSymbolResource, attrStyleStroke, ColorToString(simplePointStyle.Color));
                        this.SetAttribute(xmlelFontSymbolResource, attrStyleStrokeOpacity, this.ColorToOpacityString(simplePointStyle.Color));
                    }
                    if (pointStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.PointAttributes.VectorCode))
                    {
						// A vector symbol with code 31 gets no text attribute; every other code is
						// written as its character.
						int iToCheck = 31;
						if(simplePointStyle.Code != iToCheck)
						{
							this.SetAttribute(xmlelFontSymbolResource, attrText, System.Xml.XmlConvert.ToString(System.Convert.ToChar(simplePointStyle.Code)));
						}
                    }
					// The font family is always set to the vector symbol font, whether or not any
					// other attribute is set.
					this.SetAttribute(xmlelFontSymbolResource, attrStyleFontFamily, valVectorSymbolFontName);
					xmlelPointDetail.AppendChild(xmlelFontSymbolResource);
				}
                else if (pointStyle is TeltaTro.Styles.BitmapPointStyle)
                { 
                    TeltaTro.Styles.BitmapPointStyle bitmapPointStyle = pointStyle as TeltaTro.Styles.BitmapPointStyle;
                    // Foreground opacity is only taken from the color when ApplyColor is true;
                    // otherwise it is 0.
                    double foreOpacity = bitmapPointStyle.ApplyColor ? Math.Round((double)bitmapPointStyle.Color.A / 255.0, 3) : 0;
                    System.Drawing.Color backColor = System.Drawing.Color.White;
                    // The white background is fully opaque when shown, so backOpacity is 1 if
                    // ShowWhiteBackground is true and 0 if it is false.
                    double backOpacity = bitmapPointStyle.ShowWhiteBackground ? Math.Round((double)backColor.A / 255.0, 3) : 0;
                    System.Xml.XmlElement bitmapElement = this.SaveBitmapElement(
                        pointStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.PointAttributes.BitmapName) ? bitmapPointStyle.Name : null, pointStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.PointAttributes.BitmapName),
                        pointStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.PointAttributes.Color) ? bitmapPointStyle.Color : System.Drawing.Color.Empty, pointStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.PointAttributes.Color),
                        pointStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.PointAttributes.BitmapShowWhiteBackground) ? backColor : System.Drawing.Color.Empty, pointStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.PointAttributes.BitmapShowWhiteBackground),
                        foreOpacity, pointStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.PointAttributes.BitmapApplyColor),
                        backOpacity, pointStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.PointAttributes.BitmapShowWhiteBackground)
                        );
                    // Native size and explicit size exclude each other: a native-size bitmap gets
                    // "native" dimensions, and any other bitmap gets its point size with a point
                    // unit.
                    if (bitmapPointStyle.NativeSize)
                    {
                        if (pointStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.PointAttributes.BitmapNativeSize))
                        {
                            SetAttribute(bitmapElement, "height", valNative);
                            SetAttribute(bitmapElement, "width", valNative);
                        }
                    }
                    else
                    {
                        if (pointStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.PointAttributes.Size))
                        {
                            SetAttribute(bitmapElement, "height", bitmapPointStyle.PointSize);
                            SetAttribute(bitmapElement, "width", bitmapPointStyle.PointSize);
                            SetAttribute(bitmapElement, attrUnit, valPointUnit);
                        }
                    }
                    xmlelPointDetail.AppendChild(bitmapElement);
                }
				else if(pointStyle is TeltaTro.Styles.FontPointStyle)
				{
					TeltaTro.Styles.FontPointStyle fontPointStyle = pointStyle as TeltaTro.Styles.FontPointStyle;
					System.Xml.XmlElement xmlelFontSymbolResource = this.CreateElement(tagFontSymbol);
					// Common font attributes are copied only when the style marks its font as set.
					if(pointStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.PointAttributes.Font))
						this.SaveCommonFontAttributes(xmlelFontSymbolResource, fontPointStyle.Font);
					if(pointStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.PointAttributes.Size))
					{
						this.SetAttribute(xmlelFontSymbolResource, "size", fontPointStyle.PointSize);
						this.SetAttribute(xmlelFontSymbolResource, attrStyleFontSizeUnit, valPointUnit);
					}
					if(pointStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.PointAttributes.Color))
					{
						this.SetAttribute(xmlelFontSymbolResource, attrStyleStroke, fontPointStyle.Color);
						this.SetAttribute(xmlelFontSymbolResource, attrStyleStrokeOpacity, this.ColorToOpacityString(fontPointStyle.Color));
					}
					if(pointStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.PointAttributes.FontAngle))
					{
						// The angle is truncated to whole degrees, e.g. 45.9 is written as 45.
						this.SetAttribute(xmlelFontSymbolResource, attrAngle, (int)fontPointStyle.Angle);
						this.SetAttribute(xmlelFontSymbolResource, attrAngleUnit, valAngleDegreeValueType);
					}
					if(pointStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.PointAttributes.FontCode) )
						this.SetAttribute(xmlelFontSymbolResource, attrText, System.Xml.XmlConvert.ToString(System.Convert.ToChar(fontPointStyle.Code)));
					xmlelPointDetail.AppendChild(xmlelFontSymbolResource);
				}
                
			}
			return xmlelPointDetail;
		}

		/// <summary>
		/// Saves a fontstyle.
		/// </summary>
		/// <param name="font"></param>
		/// <returns>An XmlElement</returns>
		public System.Xml.XmlElement SaveFontStyle(TeltaTro.Styles.Font font)
		{
			return this.SaveFontStyle(font, null);
		}

		internal System.Xml.XmlElement SaveFontStyle(TeltaTro.Styles.Font font, XmlElement parentNode)
		{
			// A font with no attributes yields null before any resolver lookup.
			if(font.Attributes == TeltaTro.Styles.StyleAttributes.FontAttributes.None)
				return null;

			XmlElement xmlelFontDetail = null;
			if(TeltaTro.Engine.Session.Current.NamedResourceResolver != null && !this.Serializing)
				xmlelFontDetail = this.GetResourceXml(NameResourcePreference.PreferNamedStyles, NamedResourceType.Style, font, parentNode);
			if(xmlelFontDetail == null)
			{
				xmlelFontDetail = this.CreateElement(tagFontStyle);
				this.SaveCommonFontAttributes(xmlelFontDetail, font);
				if(font.CheckAttributes(TeltaTro.Styles.StyleAttributes.FontAttributes.Size))
				{
					this.SetAttribute(xmlelFontDetail, "size", font.Size);
					this.SetAttribute(xmlelFontDetail, attrStyleFontSizeUnit, valPointUnit);
				}
				if(font.CheckAttributes(TeltaTro.Styles.StyleAttributes.FontAttributes.ForeColor))
				{
					this.SetAttribute(xmlelFontDetail, attrStyleStroke, font.ForeColor);
					double opacity = ((double)font.ForeColor.A/255.0);
					// Opacity is omitted for fully opaque colors, so an opaque fore color writes
					// only the stroke.
					if(opacity !=1.0)
					{
						// Opacity is rounded to three places, e.g. alpha 64 gives 0.251.
						this.SetAttribute(xmlelFontDetail,attrStyleStrokeOpacity, System.Xml.XmlConvert.ToString(Math.Round(opacity, 3)));
					}
				}
			}
			return xmlelFontDetail;
		}

		/// <summary>
		/// Saves a text style.
		/// </summary>
		/// <param name="textStyle"></param>
		/// <returns>An XmlElement</returns>
		internal System.Xml.XmlElement SaveTextStyle(TeltaTro.Styles.TextStyle textStyle)
		{
			return this.SaveTextStyle(textStyle, null);
		}

		internal System.Xml.XmlElement SaveTextStyle(TeltaTro.Styles.TextStyle textStyle, XmlElement parentNode)
		{
			XmlElement xmlelTextDetail = null;
			if(TeltaTro.Engine.Session.Current.NamedResourceResolver != null && !this.Serializing)
				xmlelTextDetail = this.GetResourceXml(NameResourcePreference.PreferNamedStyles, NamedResourceType.Style, textStyle, parentNode);
			if(xmlelTextDetail == null)
			{
				xmlelTextDetail = this.CreateElement(tagTextStyle);
				// A font or callout line that is missing, or that saves to null, is simply left
				// out; a text style with neither gives null.
				if(textStyle.Font != null)
				{
					XmlElement xmlelFont = this.SaveFontStyle(textStyle.Font, xmlelTextDetail);
					if(xmlelFont != null)
						xmlelTextDetail.AppendChild(xmlelFont);
				}
				if(textStyle.CalloutLine != null)
				{
					XmlElement xmlelLine = this.SaveLineStyle(textStyle.CalloutLine, xmlelTextDetail);
					if(xmlelLine != null)
						xmlelTextDetail.AppendChild(xmlelLine);
				}
			}
			if(!xmlelTextDetail.HasChildNodes)
				return null;
			return xmlelTextDetail;
		}

		internal void SaveRasterAttributes(System.Xml.XmlElement elStyle, TeltaTro.Styles.RasterStyle rasterStyle)
		{
			if(rasterStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.ImageAttributes.Contrast))
				this.SetAttribute(elStyle, attrContrast, (double)rasterStyle.Contrast/100.0);
			if(rasterStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.ImageAttributes.Brightness))
				this.SetAttribute(elStyle, attrBrightness, (double)rasterStyle.Brightness/100.0);
			if(rasterStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.ImageAttributes.Alpha))
				this.SetAttribute(elStyle, attrOpacity, (double)rasterStyle.Alpha/255.0);
			if(rasterStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.ImageAttributes.Grayscale))
				this.SetAttribute(elStyle, attrGrayscale, rasterStyle.Grayscale);
		}

		/// <summary>
		/// Saves a RasterStyle
		/// </summary>
		/// <param name="rasterStyle"></param>
		/// <returns></returns>
		internal System.Xml.XmlElement SaveRasterStyle(TeltaTro.Styles.RasterStyle rasterStyle)
		{
			return this.SaveRasterStyle(rasterStyle, null);
		}

		internal System.Xml.XmlElement SaveRasterStyle(TeltaTro.Styles.RasterStyle rasterStyle, XmlElement parentNode)
		{
			if(rasterStyle.Attributes == TeltaTro.Styles.StyleAttributes.ImageAttributes.None)
				return null;

			XmlElement xmlelRasterDetail = null;
			if(TeltaTro.Engine.Session.Current.NamedResourceResolver != null && !this.Serializing)
				xmlelRasterDetail = this.GetResourceXml(NameResourcePreference.PreferNamedStyles, NamedResourceType.Style, rasterStyle, parentNode);
			if(xmlelRasterDetail == null)
			{
				xmlelRasterDetail = this.CreateElement(tagRasterStyle);
				this.SaveRasterAttributes(xmlelRasterDetail, rasterStyle);
				if(rasterStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.ImageAttributes.Transparent))
					this.SetAttribute(xmlelRasterDetail, attrTransparent, rasterStyle.Transparent);
				if(rasterStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.ImageAttributes.TransparentColor))
					this.SetAttribute(xmlelRasterDetail, attrTransparentColor, rasterStyle.TransparentColor);
			}
			return xmlelRasterDetail;
		}

		/// <summary>
		/// Saves a GridStyle.
		/// </summary>
		/// <param name="gridStyle"></param>
		/// <returns>An XmlElement</returns>
		internal System.Xml.XmlElement SaveGridStyle(TeltaTro.Styles.GridStyle gridStyle)
		{
			return this.SaveGridStyle(gridStyle, null);
		}

		internal System.Xml.XmlElement SaveGridStyle(TeltaTro.Styles.GridStyle gridStyle, XmlElement parentNode)
		{
			// Grid attributes share the image attribute flags, so an empty set yields null.
			if(gridStyle.Attributes == TeltaTro.Styles.StyleAttributes.ImageAttributes.None)
				return null;

			XmlElement xmlelGridDetail = null;
			if(TeltaTro.Engine.Session.Current.NamedResourceResolver != null && !this.Serializing)
				xmlelGridDetail = this.GetResourceXml(NameResourcePreference.PreferNamedStyles, NamedResourceType.Style, gridStyle, parentNode);
			if(xmlelGridDetail == null)
			{
				xmlelGridDetail = this.CreateElement(tagGridStyle);
				this.SaveRasterAttributes(xmlelGridDetail, gridStyle);				
				if(gridStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.ImageAttributes.Hillshade))
					this.SetAttribute(xmlelGridDetail, attrShowHillShade, gridStyle.DisplayHillshade);
				if(gridStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.ImageAttributes.NullColor))
					this.SetAttribute(xmlelGridDetail, attrNullColor, gridStyle.NullColor);
				if(gridStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.ImageAttributes.NullIsTransparent))
					this.SetAttribute(xmlelGridDetail, attrNullTransparent, gridStyle.NullIsTransparent);
				if(gridStyle.CheckAttributes(TeltaTro.Styles.StyleAttributes.ImageAttributes.Inflections))
				{
					XmlElement xmlelInflectionList = this.CreateElement(tagGridInflectionList);
					// Inflections are written in the order the collection gives them, each with
					// its value and color.
					foreach(TeltaTro.Styles.Inflection inflection in gridStyle.Inflections)
					{
						XmlElement xmlelInflection = this.CreateElement(tagGridInflection);
						this.SetAttribute(xmlelInflection, attrValue, inflection.Value);
						this.SetAttribute(xmlelInflection, "color", inflection.Color);
						xmlelInflectionList.AppendChild(xmlelInflection);
					}
					xmlelGridDetail.AppendChild(xmlelInflectionList);
				}

			}
			return xmlelGridDetail;
		}

		internal System.Xml.XmlElement SaveCompositeStyle(IMxpPersistenceServices services, TeltaTro.Styles.CompositeStyle style)
		{
			return this.SaveCompositeStyle(services, style, null);
		}

		internal System.Xml.XmlElement SaveCompositeStyle(IMxpPersistenceServices services, TeltaTro.Styles.CompositeStyle style, XmlElement parentNode)
		{
			//check to see if STYLE is a named resource...
			XmlElement xmlElStyle = null;
			if(TeltaTro.Engine.Session.Current.NamedResourceResolver != null && !this.Serializing)
				xmlElStyle = this.GetResourceXml(NameResourcePreference.PreferNamedStyles, NamedResourceType.Style, style, parentNode);

			if(xmlElStyle == null)
			{
				ArrayList elementList = new ArrayList();

				if(style.LineStyle != null)
				{
					// Save linestyle
					XmlElement xmlElLineStyle = this.SaveLineStyle(style.LineStyle);
					if(xmlElLineStyle != null)
						elementList.Add(xmlElLineStyle);
				}

				if(style.AreaStyle != null)
				{
					// save area (fill/interior) style
					XmlElement xmlElAreaStyle = this.SaveAreaStyle(services, style.AreaStyle);
					// This call returns the area element even when it has no children, so only an
					// area with content is kept.
					if(xmlElAreaStyle.HasChildNodes)
						elementList.Add(xmlElAreaStyle);
				}

				if(style.RasterStyle != null)
				{
					// save raster style
					XmlElement xmlElRasterStyle = this.SaveRasterStyle(style.RasterStyle);
					if(xmlElRasterStyle != null)
						elementList.Add(xmlElRasterStyle);
				}

				if(style.GridStyle != null)
				{
					// save grid style
					XmlElement xmlElGridStyle = this.SaveGridStyle(style.GridStyle);
					if(xmlElGridStyle != null)
						elementList.Add(xmlElGridStyle);
				}
					
				if(style.SymbolStyle != null)
				{
					// save point style
					XmlElement xmlElPointStyle = this.SavePointStyle(style.SymbolStyle);
					if(xmlElPointStyle != null)
						elementList.Add(xmlElPointStyle);
				}

				if(style.TextStyle != null)
				{
					// Save textstyle
					XmlElement xmlElTextStyle = this.SaveTextStyle(style.TextStyle);
					if(xmlElTextStyle != null)
						elementList.Add(xmlElTextStyle);
				}

				// Two or more parts are wrapped in a composite element; a single part is returned
				// as it is; no parts give an empty composite element rather than null.
				if(elementList.Count > 1)
				{
					// the element list contains more than one element
					// so we create a composite element and add all the elements to it
					xmlElStyle = this.CreateElement(tagCompositeStyle);
					foreach(XmlElement xmlElStyleItem in elementList)
						xmlElStyle.AppendChild(xmlElStyleItem);
				}
				else if(elementList.Count > 0)
					// the element list only had one element in it so we
					// don't need to create a composite element so we return our one element
					xmlElStyle = elementList[0] as XmlElement;
				else
					// the element list was empty so we create a composite style
					// element to return to the caller
					xmlElStyle = this.CreateElement(tagCompositeStyle);
			}

			return xmlElStyle;
		}

		internal XmlElement SaveFontStyle(System.Drawing.Font systemFont, System.Drawing.Color systemFontColor)
		{
		
			// The font size is taken in points, whatever unit the System.Drawing font was made
			// with.
			TeltaTro.Styles.Font fontResource = new TeltaTro.Styles.Font(systemFont.Name, (double)systemFont.SizeInPoints);
			fontResource.ForeColor = systemFontColor;
			fontResource.FontWeight = systemFont.Bold ? TeltaTro.Styles.FontWeight.Bold : TeltaTro.Styles.FontWeight.Normal;
			fontResource.FontFaceStyle = systemFont.Italic ? TeltaTro.Styles.FontFaceStyle.Italic: TeltaTro.Styles.FontFaceStyle.Normal;
			// Strikeout is combined with any underline, so a font with both keeps both
			// decorations.
			if(systemFont.Underline)
				fontResource.TextDecoration = TeltaTro.Styles.TextDecoration.Underline;
			if(systemFont.Strikeout)
				fontResource.TextDecoration |= TeltaTro.Styles.TextDecoration.Strikeout;
			return this.SaveFontStyle(fontResource);
		}

		#endregion //XML 

		#region Other Helper Methods

		/// <summary>
		/// Creates a new node.(XmlElement) with a value set as the text of that node
		/// </summary>
		/// <param name="elementTag">Tag/Node name of the new node (Element) to be created</param>
		/// <param name="elementTextValue">Value of the node</param>
		/// <returns></returns>
		public XmlElement NewElement(string elementTag, string elementTextValue)
		{
			XmlElement element = this.CreateElement(elementTag);
			element.InnerText = elementTextValue;
			return element;
		}

		/// <summary>
		/// Creates and returns a XmlElement with the visibility
		/// information filled into it.
		/// </summary>
		/// <param name="elName">name of element to be created</param>
		/// <param name="constraint"></param>
		/// <returns></returns>
		internal System.Xml.XmlElement CreateVisibilityConstraint(string elName, TeltaTro.Mapping.IVisibilityConstraint constraint)
		{
			XmlElement element = null;

			element = this.CreateElement(elName);
			// The visible flag is always written, even when no range element follows.
			element.SetAttribute(attrVisible, System.Xml.XmlConvert.ToString(constraint.Enabled));

			// A negative start or end means no range was set, so the range element is only written
			// when both are zero or more.
			if(constraint.VisibleRange.RangeStart >=0)
			{
				if(constraint.VisibleRange.RangeEnd >= 0)
				{
					// only want to create the visible range element if there is actually
					// a visible range
					XmlElement xmlElVisibleRange = this.CreateElement(tagVisibleRange);
					element.AppendChild(xmlElVisibleRange);
					xmlElVisibleRange.SetAttribute(attrEnabled, System.Xml.XmlConvert.ToString(constraint.VisibleRangeEnabled));

					XmlElement range = null;
					// Only zoom ranges carry a distance unit; scale ranges are unitless.
					if(constraint.VisibleRange.Type == TeltaTro.Mapping.VisibleRangeType.Zoom)
					{
						range = this.CreateElement(tagZoomRange);
						range.SetAttribute(attrUOM, string.Format("{0}:{1} {2}", TELTATRO, catLength, DistanceUnitMap.GetDistanceUnitCode(constraint.VisibleRange.Unit)));
					}
					else
						range = this.CreateElement(tagScaleRange);

					range.SetAttribute(attrMinInclusive, System.Xml.XmlConvert.ToString(constraint.VisibleRange.RangeStartInclusive));
					range.SetAttribute(attrMaxInclusive, System.Xml.XmlConvert.ToString(constraint.VisibleRange.RangeEndInclusive));
					// The range text is "start end" in invariant form, for example "0 100000".
					range.InnerText = string.Format("{0} {1}", System.Xml.XmlConvert.ToString(constraint.VisibleRange.RangeStart), System.Xml.XmlConvert.ToString(constraint.VisibleRange.RangeEnd));

					xmlElVisibleRange.AppendChild(range);
				}
			}

			return element;
		}

		/// <summary>
		/// Saves the visibility constraint (visibility and visiblerange)
		/// onto an xmlelement.
		/// </summary>
		/// <param name="elParent">XmlElement</param>
		internal void SaveVisibilityConstraint(XmlElement elParent, TeltaTro.Mapping.IVisibilityConstraint constraint)
		{
			if(constraint.Enabled)
			{
				// An enabled constraint that still has the default range of 0 to 100000 miles,
				// with the range disabled, writes nothing.
				VisibleRange defaultVisibleRange = new TeltaTro.Mapping.VisibleRange(0.0, 100000.0, TeltaTro.Geometry.DistanceUnit.Mile);
				if(!constraint.VisibleRangeEnabled && constraint.VisibleRange == defaultVisibleRange)
					return;
			}

			if(constraint.Enabled)
			{
				// An enabled constraint with an unset range, shown by a negative bound, is also
				// skipped. A disabled constraint is always written, so the hidden state is kept.
				if(constraint.VisibleRange.RangeStart < 0)
					// if the constraint is enabled and the range start is less than 0 then
					// the visible range has not been set so we shouldn't output 
					// the visibility information.
					return;

				if(constraint.VisibleRange.RangeEnd < 0)
					// if the constraint is enabled and the range end is less than 0 then
					// the visible range has not been set so we shouldn't output
					// the visibility information.
					return;
			}

			elParent.AppendChild(this.CreateVisibilityConstraint(tagVisibility, constraint));
		}



		/// <summary>
		/// Sets a boolean attribute on the element.
		/// </summary>
		/// <param name="element"> Xml element to set the attribute for</param>
		/// <param name="strAttribute">string representing the attribute</param>
		/// <param name="bValue">the boolean value of the attribute</param>
		public void SetAttribute(System.Xml.XmlElement element, string strAttribute, bool bValue)
		{
			element.SetAttribute(strAttribute, System.Xml.XmlConvert.ToString(bValue));
		}
		internal void SetAttribute(System.Xml.XmlElement element, string strAttribute, bool bValue, bool bDefaultValue)
		{
			// The default-value overloads write the attribute only when it differs from the
			// default, so readers must apply the same default when it is absent.
			if(bValue != bDefaultValue)
				this.SetAttribute(element, strAttribute, bValue);
		}

		/// <summary>
		/// Sets an integer attribute on the element.
		/// </summary>
		/// <param name="element"> Xml element to set the attribute for</param>
		/// <param name="strAttribute">string representing the attribute</param>
		/// <param name="iValue">the integer value of the attribute</param>
		internal void SetAttribute(System.Xml.XmlElement element, string strAttribute, int iValue)
		{
			element.SetAttribute(strAttribute, System.Xml.XmlConvert.ToString(iValue));
		}
		internal void SetAttribute(System.Xml.XmlElement element, string strAttribute, int iValue, int iDefaultValue)
		{
			if(iValue != iDefaultValue)
				this.SetAttribute(element, strAttribute, iValue);
		}



		internal void SetAttribute(System.Xml.XmlElement element, string strAttribute, double dValue)
		{
			element.SetAttribute(strAttribute, System.Xml.XmlConvert.ToString(dValue));
		}

		internal void SetAttribute(System.Xml.XmlElement element, string strAttribute, double dValue, double dDefaultValue)
		{
			if(dValue != dDefaultValue)
				this.SetAttribute(element, strAttribute, dValue);
		}

		/// <summary>
		/// Sets a string attribute on the element.
		/// </summary>
		/// <param name="element"> Xml element to set the attribute for</param>
		/// <param name="strAttribute">string representing the attribute</param>
		/// <param name="strValue">the string value of the attribute that developer sets</param>
		public void SetAttribute(System.Xml.XmlElement element, string strAttribute, string strValue)
		{
			element.SetAttribute(strAttribute, strValue);
		}
		internal void SetAttribute(System.Xml.XmlElement element, string strAttribute, string strValue, string strDefault)
		{
			// Strings are compared by value, so a null value against a non-null default is still
			// written.
			if(strValue != strDefault)
				element.SetAttribute(strAttribute, strValue);
		}

		internal void SetAttribute(System.Xml.XmlElement element, string strAttribute, System.Drawing.Color color)
		{
			element.SetAttribute(strAttribute, ColorToString(color));
		}
		
		internal XmlDocument WorkSpaceDoc
		{
			get{return this._workSpaceDoc;}
			set{this._workSpaceDoc = value;}
		}

		/// <summary>
		/// Returns an XMLElement representing a point geometry
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		internal System.Xml.XmlElement SavePointGeometry(TeltaTro.Geometry.Point point)
		{
			XmlElement element = null;

			element = this.CreateElement(nsGML, tagPoint, nsGMLString);
			string strCoordSys = point.CoordSys.SrsString;
			// The srsName attribute is left out when the coordinate system string is null or
			// empty.
			if(strCoordSys != null && strCoordSys.Length > 0)
				element.SetAttribute(attrSrsName, strCoordSys);

			XmlElement cordElement = this.CreateElement(nsGML, tagCoordinates, nsGMLString);
			// The coordinates are written as "x,y" in invariant form, e.g. "1.5,-2".
			cordElement.InnerText = System.Xml.XmlConvert.ToString(point.X) + "," + System.Xml.XmlConvert.ToString(point.Y);
			element.AppendChild(cordElement);

			return element;

		}


		
		/// <summary>
		/// Saves an expression as an XmlElement containing a TeltaTroExpression with the
		/// given expression string.
		/// </summary>
		/// <param name="table">The table the expression is based on or null for a
		/// non-table-based expression. If this table has a column with an alias which
		/// is the same as the expression passed in then the expression refers to
		/// the column in the table.</param>
		/// <param name="tagName">The tag name of the parent element.</param>
		/// <param name="expression">The expression string. This is coded using the
		/// TeltaTro proprietary expression language</param>
		/// <param name="type">The type of the expression result.</param>
		/// <returns>An XmlElement representing an expression.</returns>
		public System.Xml.XmlElement SaveTeltaTroExpression(TeltaTro.Data.Table table, string tagName, string expression, Type type)
		{
			System.Xml.XmlElement element = this.CreateElement(tagName);

			if(element != null)
			{
				element.AppendChild(SaveTeltaTroExpression(table, expression, type));
			}

			return element;
		}


		/// <summary>
		/// Saves an expression as an XmlElement containing a TeltaTroExpression with the
		/// given expression string.
		/// </summary>
		/// <param name="table">The table the expression is based on or null for a
		/// non-table-based expression. If this table has a column with an alias which
		/// is the same as the expression passed in then the expression refers to
		/// the column in the table.</param>
		/// <param name="expression">The expression string. This is coded using the
		/// TeltaTro proprietary expression language</param>
		/// <param name="type">The type of the expression result</param>
		/// <returns>An XmlElement representing an expression.</returns>
		public System.Xml.XmlElement SaveTeltaTroExpression(TeltaTro.Data.Table table, string expression, Type type)
		{
			System.Xml.XmlElement element = null;

			string tagTeltatroExpression = null;

			// Only Date, DateTime, Time and bool get a typed element; any other type gives null,
			// and the caller appends nothing.
			if (type == typeof(TeltaTro.Data.Date))
			{
				element = CreateElement(tagDateValueExpression);
				tagTeltatroExpression = tagTeltatroDateExpression;
			}
			else if (type == typeof(DateTime))
			{
				element = CreateElement(tagDateTimeValueExpression);
				tagTeltatroExpression = tagTeltatroDateTimeExpression;
			}
			else if (type == typeof(TeltaTro.Data.Time))
			{
				element = CreateElement(tagTimeValueExpression);
				tagTeltatroExpression = tagTeltatroTimeExpression;
			}
			else if (type == typeof(bool))
			{
				element = CreateElement(tagBooleanValueExpression);
				tagTeltatroExpression = tagTeltatroBooleanExpression;
			}

			if (element != null)
				element.AppendChild(CreateExpressionElement(table, tagTeltatroExpression, expression));

			return element;
		}

		/// <summary>
		/// Saves an string expression as an XmlElement containing a string expression
		/// containing the expression.
		/// </summary>
		/// <param name="table">The table the expression is based on or null for a
		/// non-table-based expression. If this table has a column with an alias which
		/// is the same as the expression passed in then the expression refers to
		/// the column in the table.</param>
		/// <param name="tagName">The tag name of the parent element.</param>
		/// <param name="expression">The expression string. This is coded using the
		/// TeltaTro proprietary expression language</param>
		/// <param name="bEmptyStringAsNull">If string comparison is required to be 
		/// case-insensitive</param>
		/// <returns>An XmlElement representing an expression.</returns>
		public System.Xml.XmlElement SaveTeltaTroExpression(TeltaTro.Data.Table table, string tagName, string expression, bool bEmptyStringAsNull)
		{
			System.Xml.XmlElement element = this.CreateElement(tagName);

			if(element != null)
			{
				element.AppendChild(SaveTeltaTroExpression(table, expression, bEmptyStringAsNull));
			}

			return element;

		}

		/// <summary>
		/// Saves an string expression as an XmlElement containing a string expression
		/// containing the expression.
		/// </summary>
		/// <param name="table">The table the expression is based on or null for a
		/// non-table-based expression. If this table has a column with an alias which
		/// is the same as the expression passed in then the expression refers to
		/// the column in the table.</param>
		/// <param name="expression">The expression string. This is coded using the
		/// TeltaTro proprietary expression language</param>
		/// <param name="bEmptyStringAsNull">If string comparison is required to be case-insensitive</param>
		/// <returns>An XmlElement representing an expression.</returns>
		public System.Xml.XmlElement SaveTeltaTroExpression(TeltaTro.Data.Table table, string expression, bool bEmptyStringAsNull)
		{
			System.Xml.XmlElement elStringExpression = CreateElement(tagStringValueExpression);

			// The empty-string flag is written only when it is true; false is the absent default.
			if(bEmptyStringAsNull == true)
				SetAttribute(elStringExpression, attrEmptyStringAsNull, true);
			
			elStringExpression.AppendChild(CreateExpressionElement(table, tagTeltatroStringExpression, expression));

			return elStringExpression;
		}

		/// <summary>
		/// Saves an numeric expression as an XmlElement containing a numeric expression
		/// containing the expression.
		/// </summary>
		/// <param name="table">The table the expression is based on or null for a
		/// non-table-based expression. If this table has a column with an alias which
		/// is the same as the expression passed in then the expression refers to
		/// the column in the table.</param>
		/// <param name="tagName">The tag name of the parent element.</param>
		/// <param name="expression">The expression string. This is coded using the
		/// TeltaTro proprietary expression language</param>
		/// <param name="bNull">Depecrated. Please do not use</param>
		/// <param name="nullValue">Depecrated. Please do not use</param>
		/// <returns>An XmlElement representing a numeric expression.</returns>
		public System.Xml.XmlElement SaveTeltaTroExpression(TeltaTro.Data.Table table, string tagName, string expression, bool bNull, double nullValue)
		{
			System.Xml.XmlElement element = this.CreateElement(tagName);
            
			if(element != null)
			{
				element.AppendChild(SaveTeltaTroExpression(table, expression, bNull, nullValue));
			}

			return element;
		}

		/// <summary>
		/// Saves an numeric expression as an XmlElement containing a numeric expression
		/// containing the expression.
		/// </summary>
		/// <param name="table">The table the expression is based on or null for a
		/// non-table-based expression. If this table has a column with an alias which
		/// is the same as the expression passed in then the expression refers to
		/// the column in the table.</param>
		/// <param name="expression">The expression string. This is coded using the
		/// TeltaTro proprietary expression language</param>
		/// <param name="bNull">Depecrated. Please do not use</param>
		/// <param name="nullValue">Depecrated. Please do not use</param>
		/// <returns>An XmlELment representing a numeric expression.</returns>
		public System.Xml.XmlElement SaveTeltaTroExpression(TeltaTro.Data.Table table, string expression, bool bNull, double nullValue)
		{
			System.Xml.XmlElement elNumericExpression = CreateElement(tagNumericValueExpression);
			System.Xml.XmlElement elTeltaTroExpression = CreateExpressionElement(table, tagTeltatroNumericExpression, expression);

			// The null value attribute is written only when bNull is true.
			if (bNull == true)
				SetAttribute(elNumericExpression, attrNullValue, nullValue);
		
			elNumericExpression.AppendChild(elTeltaTroExpression);

			return elNumericExpression;
		}

        /// <summary>
        /// Creates an XmlElement containing a TeltaTro expression or column name. If the expression
        /// is an expression then an XmlElement containing an expression is returned, otherwise if
        /// the expression is a column name then an XmlElement containing a column name is returned.
        /// </summary>
        /// <param name="table">The table the expression is based on. If this table has a column with an alias which
        /// is the same as the expression passed in then the expression refers to the column in the table.</param>
        /// <param name="tagTeltaTroExpression">The tag name of the element containing the expression if the
        /// expression is not just a column name.</param>
        /// <param name="expression">The expression string. If the expression is the same as one of
        /// the column aliases in the table then an XmlElement containing a column name is returned,
        /// otherwise an XmlElement containing a TeltaTro expression is returned.</param> 
        /// <returns>An XmlElement representing a numeric expression.</returns>
        internal System.Xml.XmlElement CreateExpressionElement(TeltaTro.Data.Table table, string tagTeltaTroExpression, string expression)
		{
			// An expression that matches a column alias, ignoring case, is written as a plain
			// attribute name instead of an expression element, so readers can tell a column
			// reference from a computed expression.
			if(IsExpressionOnlyColumnName(table, expression))
				return NewElement(tagAttributeName, expression);

			return NewElement(tagTeltaTroExpression, expression);
		}

		/// <summary>
		/// Returns true if the given expression is a column name in the given table.
		/// </summary>
		/// <param name="table">The table to search for the column.</param>
		/// <param name="expression">The name of the column we want to see exists.</param>
		/// <returns>True if the expression is a column name in the given table.</returns>
		internal bool IsExpressionOnlyColumnName(TeltaTro.Data.Table table, string expression)
		{
			// Make sure we have valid inputs
			if ((expression == null) || (table == null))
				return false;

			// get the columns
			Columns columns = table.TableInfo.Columns;

			// get the current culture
			CultureInfo currentCulture = CultureInfo.CurrentCulture;

			// iterate through the columns
			for (int i = 0 ; i < columns.Count; i++)
			{
				// compare the alias with the expression
				if (columns[i].Alias.ToLower(currentCulture).Equals(expression.ToLower(currentCulture)))
					// found it
					return true;
			}

			// not found
			return false;
		}

		/// <summary>
		/// Converts an object containing a CoordSysInfo structure representing a CoordSys
		/// to an Xml (BLX) element equivalent.
		/// </summary>
		/// <param name="doc">The XML document to save the visible layer to</param>
		/// <param name="coordSysInfo">The coordsysinfo to be converted to an xml element</param>
		/// <returns>An MIF (BLX) compliant XML element</returns>
		public static System.Xml.XmlElement ConvertCoordSysInfoToXmlElement(System.Xml.XmlDocument doc, CoordSysInfo coordSysInfo)
		{
			// check for valid arguments
			if (coordSysInfo == null || doc == null)
				throw new ArgumentException();
			
			// convert the coord sys held by the info
			return ConvertCoordSysToXmlElement(doc, coordSysInfo.CoordSys);
		}

		/// <summary>
		/// Converts a coord sys object to an Xml MIF (BLX) element equivalent.
		/// </summary>
		/// <param name="doc">The XML document to save the visible layer to</param>
		/// <param name="coordSys">The CoordSys to be converted to an XmlElement</param>
		/// <returns>An MIF (BLX) compliant XML element</returns>
		public static System.Xml.XmlElement ConvertCoordSysToXmlElement(System.Xml.XmlDocument doc, TeltaTro.Geometry.CoordSys coordSys)
		{
			// check for valid arguments
			if(coordSys == null || doc == null)
				throw new ArgumentException();

			// create the Xml element
			System.Xml.XmlElement mifCoordSysElement = doc.CreateElement(tagSRSName, nsMXPString);
			string legacyCoordSys = "";
			// set the string containing the Xml
			coordSys.GetInternal().CoordSysInfoToPRJString(ref legacyCoordSys, 1000, true); 
			string strTemp = legacyCoordSys.Trim();
			// All spaces are stripped, not just the outer ones, so the text becomes one token
			// after the "catCoordSys" keyword, e.g. "a, b" becomes "a,b".
			strTemp = strTemp.Replace(" ", "");
			// The result has the form "<TELTATRO>:<catCoordSys> <compact text>", with a single space
			// between the category and the value.
			mifCoordSysElement.InnerText = string.Format("{0}:{1} {2}", TELTATRO, catCoordSys, strTemp);

			return mifCoordSysElement;
		}

		/// <summary>
		/// Saves a point
		/// </summary>
		/// <param name="elParent">XmlElement to append the geometry element too as a child</param>
		/// <param name="coordSysString">CoordSysString of the point</param>
		/// <param name="x">X coord</param>
		/// <param name="y">Y coord</param>
		public void SavePoint(System.Xml.XmlElement elParent, string coordSysString, double x, double y)
		{

			System.Xml.XmlElement geomElement = this.CreateElement(nsGML, tagPoint, nsGMLString);
			// Unlike SavePointGeometry, this appends the point to the given parent instead of
			// returning it.
			if(coordSysString != null && coordSysString.Length > 0)
				geomElement.SetAttribute(attrSrsName, coordSysString);
			elParent.AppendChild(geomElement);

			XmlElement cordElement = this.CreateElement(nsGML, tagCoordinates, nsGMLString);
			cordElement.InnerText = System.Xml.XmlConvert.ToString(x) + "," + System.Xml.XmlConvert.ToString(y);
			geomElement.AppendChild(cordElement);
			
		}
		#endregion //Other Helper Methods
	
	}
}
