using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Styles;

namespace TeltaTro.Persistence
{
	/// <summary>
	/// The base of the workspace (.mws) loaders: reads the elements and attributes that
	/// <see cref="GenericPersistence"/> writes (styles, expressions, visibility constraints,
	/// connections, points) and resolves named resources.
	/// </summary>
	public abstract class GenericLoader : WorkSpaceTags
	{
		internal XmlDocument _workSpaceDoc;
		internal XmlNamespaceManager _nsManager;

		/// <summary>
		/// Ids of data sources, layers and adornments that failed to load; with partial loading
		/// on, elements that refer to them are skipped.
		/// </summary>
		internal List<string> m_listInValidIds = new List<string>();

		protected GenericLoader(XmlDocument doc)
		{
			_workSpaceDoc = doc;
			_nsManager = new XmlNamespaceManager(doc.NameTable);
			_nsManager.AddNamespace(nsMXP, nsMXPString);
			_nsManager.AddNamespace(nsGML, nsGMLString);
			_nsManager.AddNamespace("xlink", nsXLINKString);
		}

		internal virtual string SchemaVersion
		{
			get { return curSupportedSchemaVersion; }
		}

		internal XmlNamespaceManager XmlNamespaceManager
		{
			get { return _nsManager; }
		}

		internal XmlDocument WorkSpaceDoc
		{
			get { return _workSpaceDoc; }
			set { _workSpaceDoc = value; }
		}

		/// <summary>The resolver of named styles, tables, connections, maps and layers.</summary>
		internal INamedResourceResolver NamedResourceResolverImpl
		{
			get { return Session.Current.NamedResourceResolver; }
		}

		#region Elements and attributes

		/// <summary>Text of the child element 'tag' (workspace namespace), or null.</summary>
		internal string NodeText(XmlNode node, string tag)
		{
			XmlElement child = node == null ? null : node[tag, nsMXPString];
			return child == null ? null : child.InnerText;
		}

		internal bool NodeDouble(XmlNode node, string tag, out double value)
		{
			value = 0;
			string text = NodeText(node, tag);
			if (text == null)
				return false;
			value = XmlConvert.ToDouble(text.Trim());
			return true;
		}

		internal bool NodeInt(XmlNode node, string tag, out int value)
		{
			value = 0;
			string text = NodeText(node, tag);
			if (text == null)
				return false;
			value = XmlConvert.ToInt32(text.Trim());
			return true;
		}

		internal string GetAttribute(XmlNode node, string name, string defaultValue)
		{
			XmlAttribute attribute = node == null || node.Attributes == null ? null : node.Attributes[name];
			return attribute == null ? defaultValue : attribute.Value;
		}

		internal bool GetAttribute(XmlNode node, string name, bool defaultValue)
		{
			string value = GetAttribute(node, name, null);
			return value == null ? defaultValue : XmlConvert.ToBoolean(value.Trim());
		}

		internal int GetAttribute(XmlNode node, string name, int defaultValue)
		{
			string value = GetAttribute(node, name, null);
			return value == null ? defaultValue : XmlConvert.ToInt32(value.Trim());
		}

		internal double GetAttribute(XmlNode node, string name, double defaultValue)
		{
			string value = GetAttribute(node, name, null);
			return value == null ? defaultValue : XmlConvert.ToDouble(value.Trim());
		}

		/// <summary>The child style element 'tag', or the named style reference that stands in its place.</summary>
		internal XmlNode GetStyleOrNamedStyleNode(XmlNode parent, string tag, string namespaceUri)
		{
			if (parent == null)
				return null;
			XmlNode node = parent[tag, namespaceUri];
			return node ?? parent[tagNamedStyleRef, nsMXPString];
		}

		/// <summary>The composite style of a theme or modifier element, inline or named.</summary>
		internal XmlNode FindCompositeStyleNode(XmlNode parent)
		{
			return GetStyleOrNamedStyleNode(parent, tagCompositeStyle, nsMXPString);
		}

		/// <summary>
		/// Reads the point of a gml:Point element (or of the first gml:Point child): its coordinates
		/// "x{separator}y".
		/// </summary>
		internal void LoadPoint(char separator, XmlNode node, ref double x, ref double y)
		{
			XmlNode point = node;
			if (point != null && !(point.LocalName == tagPoint && point.NamespaceURI == nsGMLString))
				point = point[tagPoint, nsGMLString];
			XmlElement coordinates = point == null ? null : point[tagCoordinates, nsGMLString];
			if (coordinates == null)
				return;
			string[] parts = coordinates.InnerText.Trim().Split(separator);
			if (parts.Length < 2)
				return;
			x = XmlConvert.ToDouble(parts[0].Trim());
			y = XmlConvert.ToDouble(parts[1].Trim());
		}

		/// <summary>The point geometry of a gml:Point element, or of the first gml:Point child.</summary>
		internal TeltaTro.Geometry.Point CreatePointGeometry(XmlNode node)
		{
			XmlNode point = node;
			if (point != null && !(point.LocalName == tagPoint && point.NamespaceURI == nsGMLString))
				point = point[tagPoint, nsGMLString];
			if (point == null)
				return null;
			return GmlReader2_0.ParsePointType(XElement.Parse(point.OuterXml), null);
		}

		/// <summary>The coordinate system of an SRSName element ("teltatro:coordsys ...").</summary>
		internal CoordSysInfo ConvertXmlElementToCoordSysInfo(XmlNode node)
		{
			string srsName = node.InnerText.Trim();
			CoordSys coordSys = Session.Current.CoordSysFactory.CreateCoordSys(srsName);
			return coordSys == null ? null : new CoordSysInfo(coordSys, srsName, String.Empty);
		}

		#endregion

		#region Colors

		/// <summary>
		/// A color written by <see cref="GenericPersistence"/>: a CSS color name, "rgb(r,g,b)" or "#rrggbb".
		/// </summary>
		internal Color ColorFromString(string text)
		{
			string value = text.Trim();
			if (value.StartsWith("rgb(", StringComparison.OrdinalIgnoreCase) && value.EndsWith(")"))
			{
				string[] parts = value.Substring(4, value.Length - 5).Split(',');
				return Color.FromArgb(Int32.Parse(parts[0].Trim(), CultureInfo.InvariantCulture),
					Int32.Parse(parts[1].Trim(), CultureInfo.InvariantCulture),
					Int32.Parse(parts[2].Trim(), CultureInfo.InvariantCulture));
			}
			if (value.StartsWith("#") && value.Length == 7)
				return Color.FromArgb(Int32.Parse(value.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture) | unchecked((int)0xFF000000));
			Color named = Color.FromName(value);
			if (!named.IsKnownColor)
				throw new FormatException(value);
			return Color.FromArgb(255, named.R, named.G, named.B);
		}

		/// <summary>The color in attribute 'name' of the node, or defaultColor when there is none.</summary>
		internal Color ColorFromNode(XmlNode node, string name, Color defaultColor)
		{
			string value = GetAttribute(node, name, null);
			return value == null ? defaultColor : ColorFromString(value);
		}

		/// <summary>The color of attribute colorName with the alpha of attribute opacityName (0 to 1).</summary>
		private Color ColorWithOpacity(XmlNode node, string colorName, string opacityName)
		{
			Color color = ColorFromString(GetAttribute(node, colorName, null));
			string opacity = GetAttribute(node, opacityName, null);
			if (opacity == null)
				return color;
			int alpha = (int)Math.Round(XmlConvert.ToDouble(opacity.Trim()) * 255.0);
			return Color.FromArgb(Math.Max(0, Math.Min(255, alpha)), color);
		}

		/// <summary>The number of a "teltatro:pen N" or "teltatro:brush N" resource.</summary>
		private static int ResourceNumber(string text)
		{
			string value = text.Trim();
			int blank = value.LastIndexOf(' ');
			return XmlConvert.ToInt32(blank >= 0 ? value.Substring(blank + 1) : value);
		}

		#endregion

		#region Styles

		/// <summary>A named style reference is replaced by the style the resolver gives for it.</summary>
		private XmlNode ResolveStyleNode(XmlNode node)
		{
			if (node == null || node.LocalName != tagNamedStyleRef)
				return node;
			INamedResourceResolver resolver = NamedResourceResolverImpl;
			if (resolver == null)
				throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Persistence.TagNotResolved", tagNamedStyleRef));
			return resolver.ResolveResource(NamedResourceType.Style, node.OuterXml);
		}

		/// <summary>The style a NamedStyleRef element names.</summary>
		internal Style LoadNamedStyleRef(XmlNode node)
		{
			return LoadStyle(node);
		}

		/// <summary>Reads any style element that <see cref="GenericPersistence.SaveStyle"/> writes.</summary>
		public Style LoadStyle(XmlNode node)
		{
			node = ResolveStyleNode(node);
			if (node == null)
				return null;
			string name = node.LocalName;
			if (name == tagAreaStyle)
				return LoadAreaStyle(node);
			if (name == tagLineStyle)
				return LoadLineStyle(node);
			if (name == tagPointStyle)
				return LoadPointStyle(node);
			if (name == tagFontStyle)
				return LoadFontStyle(node);
			if (name == tagTextStyle)
				return LoadTextStyle(node);
			if (name == tagRasterStyle)
				return LoadRasterStyle(node);
			if (name == tagGridStyle)
				return LoadGridStyle(node);
			if (name == tagInterior)
				return LoadInteriorStyle(node);
			if (name == tagCompositeStyle)
				return LoadCompositeStyle(node);
			throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));
		}

		internal SimpleLineStyle LoadLineStyle(XmlNode node)
		{
			node = ResolveStyleNode(node);
			if (node == null)
				return null;
			SimpleLineStyle style = new SimpleLineStyle();
			StyleAttributes.LineAttributes attributes = StyleAttributes.LineAttributes.None;
			XmlElement pen = node[tagPen, nsMXPString];
			if (pen != null)
			{
				// Interleaved lines add 128 to the pattern.
				int pattern = ResourceNumber(pen.InnerText);
				style.Interleaved = pattern >= 128;
				style.Pattern = pattern % 128;
				attributes |= StyleAttributes.LineAttributes.Pattern | StyleAttributes.LineAttributes.Interleaved;
			}
			if (GetAttribute(node, attrStyleStroke, null) != null)
			{
				style.Color = ColorWithOpacity(node, attrStyleStroke, attrStyleStrokeOpacity);
				attributes |= StyleAttributes.LineAttributes.Color;
			}
			string width = GetAttribute(node, attrStyleWidth, null);
			if (width != null)
			{
				LineWidthUnit unit = GetAttribute(node, attrStyleWidthUnit, valPixelUnit) == valPointUnit ? LineWidthUnit.Point : LineWidthUnit.Pixel;
				style.Width = new LineWidth(XmlConvert.ToDouble(width.Trim()), unit);
				attributes |= StyleAttributes.LineAttributes.Width;
			}
			style.Attributes = attributes;
			return style;
		}

		internal SimpleInterior LoadInteriorStyle(XmlNode node)
		{
			node = ResolveStyleNode(node);
			if (node == null)
				return null;
			SimpleInterior interior = new SimpleInterior();
			StyleAttributes.InteriorAttributes attributes = StyleAttributes.InteriorAttributes.None;
			string fillOpacity = GetAttribute(node, attrStyleFillOpacity, null);
			if (fillOpacity != null)
			{
				// 0 is written for a transparent background, 1 for an opaque one.
				interior.Transparent = XmlConvert.ToInt32(fillOpacity.Trim()) == 0;
				attributes |= StyleAttributes.InteriorAttributes.Transparent;
			}
			XmlElement defs = node[tagDefs, nsMXPString];
			XmlElement pattern = defs == null ? null : defs[tagPattern, nsMXPString];
			XmlElement bitmap = pattern == null ? null : pattern[tagBitmap, nsMXPString];
			if (bitmap != null)
			{
				string uri = GetAttribute(bitmap, attrURI, null);
				if (uri != null)
				{
					interior.Pattern = ResourceNumber(uri);
					attributes |= StyleAttributes.InteriorAttributes.Pattern;
				}
				XmlElement adjustments = bitmap[tagColorAdjustmentSet, nsMXPString];
				if (adjustments != null)
				{
					foreach (XmlNode adjustment in adjustments.ChildNodes)
					{
						if (adjustment.LocalName != tagColorAdjustment || GetAttribute(adjustment, attrColor2, null) == null)
							continue;
						Color color = ColorWithOpacity(adjustment, attrColor2, attrOpacity);
						// The foreground adjusts the non-white pixels of the pattern, the background the white ones.
						if (GetAttribute(adjustment, attrColor1, "") == valNonWhite)
						{
							interior.ForeColor = color;
							attributes |= StyleAttributes.InteriorAttributes.ForeColor;
						}
						else
						{
							interior.BackColor = color;
							attributes |= StyleAttributes.InteriorAttributes.BackColor;
						}
					}
				}
			}
			interior.Attributes = attributes;
			return interior;
		}

		internal AreaStyle LoadAreaStyle(XmlNode node)
		{
			node = ResolveStyleNode(node);
			if (node == null)
				return null;
			AreaStyle style = new AreaStyle();
			XmlNode border = node[tagLineStyle, nsMXPString];
			if (border != null)
				style.Border = LoadLineStyle(border);
			XmlNode interior = node[tagInterior, nsMXPString];
			if (interior != null)
				style.Interior = LoadInteriorStyle(interior);
			return style;
		}

		/// <summary>An area style as a brush of its fill color and the style of its border.</summary>
		internal void LoadAreaStyle(XmlNode node, out SolidBrush brush, out BaseLineStyle pen)
		{
			AreaStyle style = LoadAreaStyle(node);
			SimpleInterior interior = style == null ? null : style.Interior as SimpleInterior;
			brush = new SolidBrush(interior == null ? Color.Empty : interior.ForeColor);
			pen = style == null ? null : style.Border;
		}

		/// <summary>An area style as a brush of its fill color and a GDI+ pen of its border.</summary>
		internal void LoadAreaStyle(XmlNode node, out SolidBrush brush, out System.Drawing.Pen pen)
		{
			BaseLineStyle border;
			LoadAreaStyle(node, out brush, out border);
			SimpleLineStyle line = border as SimpleLineStyle;
			pen = line == null ? null : new System.Drawing.Pen(line.Color, (float)line.Width.Value);
		}

		internal BasePointStyle LoadPointStyle(XmlNode node)
		{
			node = ResolveStyleNode(node);
			if (node == null)
				return null;
			XmlElement symbol = node[tagFontSymbol, nsMXPString];
			XmlElement bitmap = node[tagBitmap, nsMXPString];
			if (symbol != null && GetAttribute(symbol, attrStyleFontFamily, "") == valVectorSymbolFontName)
			{
				SimpleVectorPointStyle vector = new SimpleVectorPointStyle();
				StyleAttributes.PointAttributes attributes = StyleAttributes.PointAttributes.None;
				attributes |= LoadPointSizeAndColor(symbol, vector);
				string text = GetAttribute(symbol, attrText, null);
				// A missing code means the default vector symbol 31.
				vector.Code = (short)(text == null ? 31 : XmlConvert.ToChar(text));
				attributes |= StyleAttributes.PointAttributes.VectorCode;
				vector.Attributes = attributes;
				return vector;
			}
			if (symbol != null)
			{
				FontPointStyle font = new FontPointStyle();
				StyleAttributes.PointAttributes attributes = LoadPointSizeAndColor(symbol, font);
				if (GetAttribute(symbol, attrStyleFontFamily, null) != null)
				{
					TeltaTro.Styles.Font symbolFont = new TeltaTro.Styles.Font();
					LoadCommonFontAttributes(symbol, symbolFont);
					font.Font = symbolFont;
					attributes |= StyleAttributes.PointAttributes.Font;
				}
				string angle = GetAttribute(symbol, attrAngle, null);
				if (angle != null)
				{
					font.Angle = XmlConvert.ToInt16(angle.Trim());
					attributes |= StyleAttributes.PointAttributes.FontAngle;
				}
				string text = GetAttribute(symbol, attrText, null);
				if (text != null)
				{
					font.Code = (short)XmlConvert.ToChar(text);
					attributes |= StyleAttributes.PointAttributes.FontCode;
				}
				font.Attributes = attributes;
				return font;
			}
			if (bitmap != null)
			{
				BitmapPointStyle bitmapStyle = new BitmapPointStyle();
				StyleAttributes.PointAttributes attributes = StyleAttributes.PointAttributes.None;
				string uri = GetAttribute(bitmap, attrURI, null);
				if (uri != null)
				{
					bitmapStyle.Name = uri;
					attributes |= StyleAttributes.PointAttributes.BitmapName;
				}
				string height = GetAttribute(bitmap, attrWidth, null);
				if (height == valNative)
				{
					bitmapStyle.NativeSize = true;
					attributes |= StyleAttributes.PointAttributes.BitmapNativeSize;
				}
				else if (height != null)
				{
					bitmapStyle.PointSize = XmlConvert.ToDouble(height.Trim());
					attributes |= StyleAttributes.PointAttributes.Size;
				}
				XmlElement adjustments = bitmap[tagColorAdjustmentSet, nsMXPString];
				if (adjustments != null)
				{
					foreach (XmlNode adjustment in adjustments.ChildNodes)
					{
						if (adjustment.LocalName != tagColorAdjustment)
							continue;
						double opacity = GetAttribute(adjustment, attrOpacity, 1.0);
						if (GetAttribute(adjustment, attrColor1, "") == valNonWhite)
						{
							if (GetAttribute(adjustment, attrColor2, null) != null)
							{
								bitmapStyle.Color = ColorWithOpacity(adjustment, attrColor2, attrOpacity);
								attributes |= StyleAttributes.PointAttributes.Color;
							}
							if (GetAttribute(adjustment, attrOpacity, null) != null)
							{
								bitmapStyle.ApplyColor = opacity > 0;
								attributes |= StyleAttributes.PointAttributes.BitmapApplyColor;
							}
						}
						else
						{
							bitmapStyle.ShowWhiteBackground = opacity > 0;
							attributes |= StyleAttributes.PointAttributes.BitmapShowWhiteBackground;
						}
					}
				}
				bitmapStyle.Attributes = attributes;
				return bitmapStyle;
			}
			return null;
		}

		private StyleAttributes.PointAttributes LoadPointSizeAndColor(XmlNode symbol, BasePointStyle style)
		{
			StyleAttributes.PointAttributes attributes = StyleAttributes.PointAttributes.None;
			string size = GetAttribute(symbol, attrStyleFontSize, null);
			if (size != null)
			{
				style.PointSize = XmlConvert.ToDouble(size.Trim());
				attributes |= StyleAttributes.PointAttributes.Size;
			}
			if (GetAttribute(symbol, attrStyleStroke, null) != null)
			{
				style.Color = ColorWithOpacity(symbol, attrStyleStroke, attrStyleStrokeOpacity);
				attributes |= StyleAttributes.PointAttributes.Color;
			}
			return attributes;
		}

		/// <summary>The attributes that <c>SaveCommonFontAttributes</c> writes.</summary>
		private StyleAttributes.FontAttributes LoadCommonFontAttributes(XmlNode node, TeltaTro.Styles.Font font)
		{
			StyleAttributes.FontAttributes attributes = StyleAttributes.FontAttributes.None;
			string value = GetAttribute(node, attrStyleFontFamily, null);
			if (value != null)
			{
				font.Name = value;
				attributes |= StyleAttributes.FontAttributes.Name;
			}
			value = GetAttribute(node, attrStyleFontStyle, null);
			if (value != null)
			{
				font.FontFaceStyle = value == valItalic ? FontFaceStyle.Italic : FontFaceStyle.Normal;
				attributes |= StyleAttributes.FontAttributes.FontFaceStyle;
			}
			if (GetAttribute(node, attrStyleFontEffect, null) != null)
			{
				font.BackColor = ColorWithOpacity(node, attrStyleFontEffect, attrStyleFontEffectOpacity);
				attributes |= StyleAttributes.FontAttributes.BackColor;
			}
			value = GetAttribute(node, attrStyleFontEffectType, null);
			if (value != null)
			{
				font.TextEffect = value == valTextEffectHalo ? TextEffect.Halo : value == valTextEffectBox ? TextEffect.Box : TextEffect.None;
				attributes |= StyleAttributes.FontAttributes.TextEffect;
			}
			value = GetAttribute(node, attrStyleFontWeight, null);
			if (value != null)
			{
				font.FontWeight = (FontWeight)Enum.Parse(typeof(FontWeight), value, true);
				attributes |= StyleAttributes.FontAttributes.FontWeight;
			}
			value = GetAttribute(node, attrStyleFontDecoration, null);
			if (value != null)
			{
				TextDecoration decoration = TextDecoration.None;
				if (value.Contains(valFontUnderline))
					decoration |= TextDecoration.Underline;
				if (value.Contains(valFontStrikethrough))
					decoration |= TextDecoration.Strikeout;
				font.TextDecoration = decoration;
				attributes |= StyleAttributes.FontAttributes.TextDecoration;
			}
			value = GetAttribute(node, attrStyleFontCase, null);
			if (value != null)
			{
				font.TextCase = value == valUppercase ? TextCase.AllCaps : TextCase.Default;
				attributes |= StyleAttributes.FontAttributes.TextCase;
			}
			value = GetAttribute(node, attrStyleFontShadow, null);
			if (value != null)
			{
				font.Shadow = XmlConvert.ToBoolean(value);
				attributes |= StyleAttributes.FontAttributes.Shadow;
			}
			value = GetAttribute(node, attrStyleFontExpand, null);
			if (value != null)
			{
				font.DblSpace = XmlConvert.ToBoolean(value);
				attributes |= StyleAttributes.FontAttributes.DblSpace;
			}
			return attributes;
		}

		internal TeltaTro.Styles.Font LoadFontStyle(XmlNode node)
		{
			node = ResolveStyleNode(node);
			if (node == null)
				return null;
			TeltaTro.Styles.Font font = new TeltaTro.Styles.Font();
			StyleAttributes.FontAttributes attributes = LoadCommonFontAttributes(node, font);
			string size = GetAttribute(node, attrStyleFontSize, null);
			if (size != null)
			{
				font.Size = XmlConvert.ToDouble(size.Trim());
				attributes |= StyleAttributes.FontAttributes.Size;
			}
			if (GetAttribute(node, attrStyleStroke, null) != null)
			{
				font.ForeColor = ColorWithOpacity(node, attrStyleStroke, attrStyleStrokeOpacity);
				attributes |= StyleAttributes.FontAttributes.ForeColor;
			}
			font.Attributes = attributes;
			return font;
		}

		/// <summary>A font style as a GDI+ font and its color.</summary>
		internal void LoadSystemFont(XmlNode node, out System.Drawing.Font font, out Color color)
		{
			TeltaTro.Styles.Font style = LoadFontStyle(node);
			FontStyle fontStyle = FontStyle.Regular;
			if (style.FontWeight == FontWeight.Bold)
				fontStyle |= FontStyle.Bold;
			if (style.FontFaceStyle == FontFaceStyle.Italic)
				fontStyle |= FontStyle.Italic;
			if ((style.TextDecoration & TextDecoration.Underline) == TextDecoration.Underline)
				fontStyle |= FontStyle.Underline;
			if ((style.TextDecoration & TextDecoration.Strikeout) == TextDecoration.Strikeout)
				fontStyle |= FontStyle.Strikeout;
			font = new System.Drawing.Font(style.Name, (float)style.Size, fontStyle, GraphicsUnit.Point);
			color = style.ForeColor;
		}

		internal TextStyle LoadTextStyle(XmlNode node)
		{
			node = ResolveStyleNode(node);
			if (node == null)
				return null;
			TextStyle style = new TextStyle();
			XmlNode font = GetStyleOrNamedStyleNode(node, tagFontStyle, nsMXPString);
			if (font != null)
				style.Font = LoadFontStyle(font);
			XmlNode line = GetStyleOrNamedStyleNode(node, tagLineStyle, nsMXPString);
			if (line != null)
				style.CalloutLine = LoadLineStyle(line);
			return style;
		}

		private StyleAttributes.ImageAttributes LoadRasterAttributes(XmlNode node, RasterStyle style)
		{
			StyleAttributes.ImageAttributes attributes = StyleAttributes.ImageAttributes.None;
			string value = GetAttribute(node, attrContrast, null);
			if (value != null)
			{
				style.Contrast = (int)Math.Round(XmlConvert.ToDouble(value) * 100.0);
				attributes |= StyleAttributes.ImageAttributes.Contrast;
			}
			value = GetAttribute(node, attrBrightness, null);
			if (value != null)
			{
				style.Brightness = (int)Math.Round(XmlConvert.ToDouble(value) * 100.0);
				attributes |= StyleAttributes.ImageAttributes.Brightness;
			}
			value = GetAttribute(node, attrOpacity, null);
			if (value != null)
			{
				style.Alpha = (int)Math.Round(XmlConvert.ToDouble(value) * 255.0);
				attributes |= StyleAttributes.ImageAttributes.Alpha;
			}
			value = GetAttribute(node, attrGrayscale, null);
			if (value != null)
			{
				style.Grayscale = XmlConvert.ToBoolean(value);
				attributes |= StyleAttributes.ImageAttributes.Grayscale;
			}
			return attributes;
		}

		internal RasterStyle LoadRasterStyle(XmlNode node)
		{
			node = ResolveStyleNode(node);
			if (node == null)
				return null;
			RasterStyle style = new RasterStyle();
			StyleAttributes.ImageAttributes attributes = LoadRasterAttributes(node, style);
			string value = GetAttribute(node, attrTransparent, null);
			if (value != null)
			{
				style.Transparent = XmlConvert.ToBoolean(value);
				attributes |= StyleAttributes.ImageAttributes.Transparent;
			}
			if (GetAttribute(node, attrTransparentColor, null) != null)
			{
				style.TransparentColor = ColorFromNode(node, attrTransparentColor, Color.Empty);
				attributes |= StyleAttributes.ImageAttributes.TransparentColor;
			}
			style.Attributes = attributes;
			return style;
		}

		internal GridStyle LoadGridStyle(XmlNode node)
		{
			node = ResolveStyleNode(node);
			if (node == null)
				return null;
			List<Inflection> inflections = new List<Inflection>();
			XmlElement list = node[tagGridInflectionList, nsMXPString];
			if (list != null)
			{
				foreach (XmlNode inflection in list.ChildNodes)
				{
					if (inflection.LocalName == tagGridInflection)
						inflections.Add(new Inflection(GetAttribute(inflection, attrValue, 0.0), ColorFromNode(inflection, attrColor, Color.Black)));
				}
			}
			GridStyle style = new GridStyle(inflections.ToArray());
			StyleAttributes.ImageAttributes attributes = LoadRasterAttributes(node, style);
			if (list != null)
				attributes |= StyleAttributes.ImageAttributes.Inflections;
			string value = GetAttribute(node, attrShowHillShade, null);
			if (value != null)
			{
				style.DisplayHillshade = XmlConvert.ToBoolean(value);
				attributes |= StyleAttributes.ImageAttributes.Hillshade;
			}
			if (GetAttribute(node, attrNullColor, null) != null)
			{
				style.NullColor = ColorFromNode(node, attrNullColor, Color.Empty);
				attributes |= StyleAttributes.ImageAttributes.NullColor;
			}
			value = GetAttribute(node, attrNullTransparent, null);
			if (value != null)
			{
				style.NullIsTransparent = XmlConvert.ToBoolean(value);
				attributes |= StyleAttributes.ImageAttributes.NullIsTransparent;
			}
			style.Attributes = attributes;
			return style;
		}

		/// <summary>
		/// A composite style: its parts, or a single part that <see cref="GenericPersistence"/> wrote
		/// on its own.
		/// </summary>
		internal CompositeStyle LoadCompositeStyle(XmlNode node)
		{
			node = ResolveStyleNode(node);
			if (node == null)
				return null;
			CompositeStyle style = new CompositeStyle();
			List<XmlNode> parts = new List<XmlNode>();
			if (node.LocalName == tagCompositeStyle)
			{
				foreach (XmlNode child in node.ChildNodes)
				{
					if (child.NodeType == XmlNodeType.Element)
						parts.Add(ResolveStyleNode(child));
				}
			}
			else
				parts.Add(node);
			foreach (XmlNode part in parts)
			{
				Style partStyle = LoadStyle(part);
				if (partStyle is AreaStyle)
					style.AreaStyle = (AreaStyle)partStyle;
				else if (partStyle is BaseLineStyle)
					style.LineStyle = (BaseLineStyle)partStyle;
				else if (partStyle is BasePointStyle)
					style.SymbolStyle = (BasePointStyle)partStyle;
				else if (partStyle is TextStyle)
					style.TextStyle = (TextStyle)partStyle;
				else if (partStyle is GridStyle)
					style.GridStyle = (GridStyle)partStyle;
				else if (partStyle is RasterStyle)
					style.RasterStyle = (RasterStyle)partStyle;
			}
			return style;
		}

		#endregion

		#region Expressions and visibility

		/// <summary>
		/// The expression text of a value expression element (or of the element that holds one):
		/// the column name or the expression that <c>CreateExpressionElement</c> wrote.
		/// </summary>
		internal string LoadTeltaTroExpression(XmlNode node)
		{
			XmlNode expression = FindExpressionNode(node);
			return expression == null ? null : expression.InnerText;
		}

		/// <summary>Also reads the null value of a numeric expression.</summary>
		internal string LoadTeltaTroExpression(XmlNode node, ref bool hasNumericNull, ref double nullValue)
		{
			XmlNode numeric = FindValueExpressionNode(node, tagNumericValueExpression);
			string value = GetAttribute(numeric, attrNullValue, null);
			if (value != null)
			{
				hasNumericNull = true;
				nullValue = XmlConvert.ToDouble(value);
			}
			return LoadTeltaTroExpression(node);
		}

		/// <summary>Also reads whether a string expression treats empty strings as null.</summary>
		internal string LoadTeltaTroExpression(XmlNode node, ref bool hasNumericNull, ref double nullValue, ref bool emptyStringAsNull)
		{
			XmlNode text = FindValueExpressionNode(node, tagStringValueExpression);
			if (text != null && GetAttribute(text, attrEmptyStringAsNull, false))
				emptyStringAsNull = true;
			return LoadTeltaTroExpression(node, ref hasNumericNull, ref nullValue);
		}

		private static XmlNode FindValueExpressionNode(XmlNode node, string tag)
		{
			if (node == null)
				return null;
			if (node.LocalName == tag)
				return node;
			foreach (XmlNode child in node.ChildNodes)
			{
				if (child.LocalName == tag)
					return child;
			}
			return null;
		}

		private XmlNode FindExpressionNode(XmlNode node)
		{
			if (node == null)
				return null;
			if (node.NodeType == XmlNodeType.Element && IsExpressionTag(node.LocalName))
				return node;
			foreach (XmlNode child in node.ChildNodes)
			{
				XmlNode found = FindExpressionNode(child);
				if (found != null)
					return found;
			}
			return null;
		}

		private bool IsExpressionTag(string name)
		{
			return name == tagAttributeName || name == tagTeltatroStringExpression || name == tagTeltatroNumericExpression
				|| name == tagTeltatroBooleanExpression || name == tagTeltatroDateExpression || name == tagTeltatroDateTimeExpression
				|| name == tagTeltatroTimeExpression || name == tagTeltatroSpatialExpression || name == tagTeltatroStyleExpression;
		}

		/// <summary>Reads what <c>CreateVisibilityConstraint</c> writes.</summary>
		internal void LoadVisibilityConstraint(IVisibilityConstraint constraint, XmlNode node)
		{
			if (constraint == null || node == null)
				return;
			constraint.Enabled = GetAttribute(node, attrVisible, true);
			XmlElement visibleRange = node[tagVisibleRange, nsMXPString];
			if (visibleRange == null)
				return;
			constraint.VisibleRangeEnabled = GetAttribute(visibleRange, attrEnabled, false);
			XmlElement range = visibleRange[tagZoomRange, nsMXPString] ?? visibleRange[tagScaleRange, nsMXPString];
			if (range == null)
				return;
			string[] limits = range.InnerText.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			double start = XmlConvert.ToDouble(limits[0]);
			double end = XmlConvert.ToDouble(limits[1]);
			bool startInclusive = GetAttribute(range, attrMinInclusive, true);
			bool endInclusive = GetAttribute(range, attrMaxInclusive, false);
			if (range.LocalName == tagZoomRange)
			{
				string uom = GetAttribute(range, attrUOM, "");
				string unitCode = uom.Substring(uom.LastIndexOf(' ') + 1);
				constraint.VisibleRange = new VisibleRange(start, startInclusive, end, endInclusive, DistanceUnitMap.GetDistanceUnit(unitCode));
			}
			else
				constraint.VisibleRange = new VisibleRange(start, startInclusive, end, endInclusive);
		}

		#endregion

		#region Connections and named resources

		/// <summary>
		/// Reads one connection of a connection set: a file, database, WMS or extensible data
		/// provider connection, written inline or by name.
		/// </summary>
		internal NamedConnectionInfo LoadConnection(XmlNode node, out string alias)
		{
			alias = NodeText(node, tagConnectionName);
			string name = node.LocalName;
			if (name == tagNamedConnectionRef || name == tagNamedConnection)
			{
				INamedResourceResolver resolver = NamedResourceResolverImpl;
				XmlNode resolved = resolver == null ? null : resolver.ResolveResource(NamedResourceType.Connection, node.OuterXml);
				if (resolved == null)
					throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Persistence.TagNotResolved", name));
				return LoadConnection(resolved is XmlDocument ? ((XmlDocument)resolved).DocumentElement : resolved, out alias);
			}
			if (name == tagFileConnection || name == tagInlineFileConnection)
				return new NamedConnectionInfo(NamedConnectionLoader.FileDBType, ConnectionMethod.FilePath, NodeText(node, tagFilePath));
			if (name == tagWMSConnection || name == tagInlineWMSConnection)
				return new NamedConnectionInfo(NodeText(node, tagWMSCapabilitiesURL), NodeText(node, tagWMSMapURL));
			if (name == tagXDPConnection || name == tagInlineXDPConnection)
			{
				TeltaTro.Data.Provider.IMxpPersistenceProvider provider = EDPPersistenceUtils.GetMxpPersistenceProvider(node);
				if (provider == null)
					return null;
				NamedConnectionInfo info;
				string dataSourceName = NamedConnectionLoader.retrieveEDPDataSource(node, provider, out info);
				if (alias == null)
					alias = dataSourceName;
				return info;
			}
			if (name == tagDBConnection || name == tagInlineDBConnection)
			{
				ConnectionMethod method = ConnectionMethod.Odbc;
				string connection = "";
				foreach (XmlNode child in node.ChildNodes)
				{
					if (child.NamespaceURI != nsMXPString)
						continue;
					if (child.LocalName == tagDSN)
						method = ConnectionMethod.DataSourceName;
					else if (child.LocalName == tagODBCConnectionString)
						method = ConnectionMethod.Odbc;
					else if (child.LocalName == tagOCIConnectionString)
						method = ConnectionMethod.OracleOci;
					else
						continue;
					connection = child.InnerText;
				}
				return new NamedConnectionInfo(GetAttribute(node, attrDBType, ""), method, connection);
			}
			return null;
		}

		/// <summary>
		/// Adds the connections of a named resource's connection set (/tag/ConnectionSet) to the
		/// session's named connections of the workspace.
		/// </summary>
		internal void LoadConnectionSet(XmlNode resourceNode, string tag, string workspaceFileName)
		{
			XmlNode set = resourceNode.SelectSingleNode(string.Format("/{0}:{1}/{0}:{2}", nsMXP, tag, tagConnectionSet), _nsManager);
			if (set == null || !set.HasChildNodes)
				return;
			Catalog catalog = Session.Current.Catalog;
			if (catalog.GetNamedConnectionCollection(workspaceFileName) == null)
				catalog.AddNamedConnectionInfoCollection(workspaceFileName);
			foreach (XmlNode node in set.ChildNodes)
			{
				string alias;
				NamedConnectionInfo info = LoadConnection(node, out alias);
				if (info != null)
					catalog.GetNamedConnectionCollection(workspaceFileName).Add(alias, info);
			}
		}

		/// <summary>Opens the data sources of a named resource (/tag/DataSourceDefinitionSet).</summary>
		internal void LoadDataSource(XmlNode resourceNode, string tag, WorkSpaceLoader wsLoader)
		{
			DataSourceLoader loader = new DataSourceLoader(wsLoader, WorkSpaceDoc, wsLoader.Dictionary, wsLoader._defaultPath, wsLoader._workspaceFileName);
			LoadDataSourceSet(resourceNode, tag, wsLoader, loader);
		}

		internal void LoadDataSourceSet(XmlNode resourceNode, string tag, WorkSpaceLoader wsLoader, DataSourceLoader loader)
		{
			XmlNode set = resourceNode.SelectSingleNode(string.Format("/{0}:{1}/{0}:{2}", nsMXP, tag, tagDataSourceDefinitionSet), _nsManager);
			if (set != null)
				loader.LoadDataSourceSet(set);
		}

		/// <summary>
		/// Gives the elements of a resolved named resource ids that the workspace does not use yet,
		/// and points the references inside the resource at the new ids.
		/// </summary>
		internal void ChangeNamedResourceId(ObjDictionary dictionary, XmlNode resourceNode, Dictionary<string, string> newIds)
		{
			RenameIds(dictionary, resourceNode, newIds);
			RenameRefs(resourceNode, newIds);
		}

		private static void RenameIds(ObjDictionary dictionary, XmlNode node, Dictionary<string, string> newIds)
		{
			XmlAttribute id = node.Attributes == null ? null : node.Attributes[attrID];
			if (id != null && (dictionary.Contains(id.Value) || newIds.ContainsValue(id.Value)))
			{
				int counter = 1;
				string newId;
				do
					newId = id.Value + "_" + counter++;
				while (dictionary.Contains(newId) || newIds.ContainsValue(newId));
				newIds[id.Value] = newId;
				id.Value = newId;
			}
			foreach (XmlNode child in node.ChildNodes)
				RenameIds(dictionary, child, newIds);
		}

		private static void RenameRefs(XmlNode node, Dictionary<string, string> newIds)
		{
			XmlAttribute reference = node.Attributes == null ? null : node.Attributes[attrRef];
			string newId;
			if (reference != null && newIds.TryGetValue(reference.Value, out newId))
				reference.Value = newId;
			foreach (XmlNode child in node.ChildNodes)
				RenameRefs(child, newIds);
		}

		#endregion
	}
}
