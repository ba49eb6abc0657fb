using System;
using System.Xml;
using System.Drawing;

namespace TeltaTro.Persistence
{
	/// <summary>
	/// Class used to create IAdornment instances from
	/// XML that is in the MXP schema.
	/// </summary>
	public class AdornmentLoader : GenericLoader
	{
		#region private members

		/// <summary>
		/// Map the adornments are loaded into.
		/// </summary>
		private TeltaTro.Mapping.Map _map;

		/// <summary>
		/// WorkSpace Loader
		/// </summary>
		WorkSpaceLoader _wsLoader = null;
		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="doc">XML document to read from.</param>
		/// <param name="workSpaceLoader">WorkSpaceLoader</param>
		public AdornmentLoader(XmlDocument doc,WorkSpaceLoader workSpaceLoader) : base(doc)
		{
			_wsLoader = workSpaceLoader;
		}

		/// <summary>
		/// Returns MXP_WorkSpace_1_5 if no WorkSpaceLoader
		/// </summary>
		internal override string SchemaVersion
		{
			get
			{
				// With no workspace loader, the fixed MXP_WorkSpace_1_5 version is reported.
				if(_wsLoader == null)
					return("MXP_WorkSpace_1_5");
				else
					return(_wsLoader.SchemaVersion);
			}
		}

		/// <summary>
		/// Creates a legend adornment from the element for the legend node and size.
		/// </summary>
		/// <param name="nodeLegend">XmlNode containing the legend reference.</param>
		/// <param name="size">Size of the adornment in pixels.</param>
		/// <returns>The Legend referenced by the [Legend] node.</returns>
		public TeltaTro.Mapping.Legends.Legend LoadLegendAdornment(XmlNode nodeLegend, Size size) {
			string reference = this.GetAttribute(nodeLegend, attrRef, "");
			// The legend itself is loaded elsewhere and looked up by its saved key. If the entry
			// is not a Legend, the cast gives null, and Load then neither positions nor appends
			// it.
			return _wsLoader.Dictionary[reference] as TeltaTro.Mapping.Legends.Legend;
		}

		/// <summary>
		/// Creates a ScaleBarAdornment from the element for the scale bar node and size and name
		/// </summary>
		/// <param name="nodeScaleBarAdornment">XmlNode containing the scale bar styles.</param>
		/// <param name="name">Name of the adornment</param>
		/// <param name="size">Size of the adornment in pixels.</param>
		/// <param name="map">Map</param>
		/// <returns>New ScaleBarAdornment</returns>
		public TeltaTro.Mapping.ScaleBarAdornment LoadScaleBarAdornment(XmlNode nodeScaleBarAdornment, string name,
			Size size, TeltaTro.Mapping.Map map) {
			TeltaTro.Mapping.ScaleBarAdornment scalebarAdornment = new TeltaTro.Mapping.ScaleBarAdornment(name, size, map);
			System.Xml.XmlNode nsb = nodeScaleBarAdornment[tagScaleBar, nsMXPString];
			System.Xml.XmlNode nodeSize = nsb[tagScaleBarSize, nsMXPString];
			// A missing unit attribute falls back to inches.
			scalebarAdornment.PaperUnit = TeltaTro.Geometry.CoordSys.PaperUnitFromKeyword(this.GetAttribute(nodeSize, attrUOM,
				TeltaTro.Geometry.CoordSys.PaperUnitKeyword(TeltaTro.Geometry.PaperUnit.Inch)));
			double d;
			this.NodeDouble(nodeSize, tagBarWidth, out d);
			scalebarAdornment.PaperWidth = d;

			System.Drawing.SolidBrush sbrushFill;
			System.Drawing.Pen penOutline;
			System.Xml.XmlNode nodeComposite = this.GetStyleOrNamedStyleNode(nsb, tagCompositeStyle, nsMXPString);
			// The composite may be a named style reference instead of inline XML. It is resolved
			// through the session resolver. With no resolver the load fails with
			// NotSupportedException rather than falling back to default styles.
			if (nodeComposite.LocalName.Equals(tagNamedStyleRef)) {
				INamedResourceResolver namedResourceResolver = TeltaTro.Engine.Session.Current.NamedResourceResolver;
				if (namedResourceResolver != null)
					nodeComposite = namedResourceResolver.ResolveResource(NamedResourceType.Style, nodeComposite.OuterXml);
				else
					throw new System.NotSupportedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.TagNotResolved", tagNamedStyleRef));
			}
			System.Xml.XmlNode nodeAreaStyle = this.GetStyleOrNamedStyleNode(nodeComposite, tagAreaStyle, nsMXPString);
			this.LoadAreaStyle(nodeAreaStyle, out sbrushFill, out penOutline);
			scalebarAdornment.FillBrush = sbrushFill;
			scalebarAdornment.Pen = penOutline;

			System.Xml.XmlNode nodeFontStyle = this.GetStyleOrNamedStyleNode(nodeComposite, tagFontStyle, nsMXPString);
			System.Drawing.Font font;
			System.Drawing.Color fontColor;
			this.LoadSystemFont(nodeFontStyle, out font, out fontColor);
			scalebarAdornment.TextFont = font;
			scalebarAdornment.TextBrush = new SolidBrush(fontColor);
			return scalebarAdornment;
		}

		/// <summary>
		/// Creates a TitleAdornment from the element for the title node and size and name
		/// </summary>
		/// <param name="nodeTitle">XmlNode containing the title text and style.</param>
		/// <param name="name">Name of the adornment</param>
		/// <param name="size">Size of the adornment in pixels.</param>
		/// <returns>New TitleAdornment</returns>
		private TeltaTro.Mapping.TitleAdornment LoadTitleAdornment(XmlNode nodeTitle, string name, Size size) {
			TeltaTro.Mapping.TitleAdornment titleAdornment = new TeltaTro.Mapping.TitleAdornment(name, size, this._map);
			System.Xml.XmlNode nodeText = nodeTitle[tagAdornmentText, nsMXPString];
			titleAdornment.Title = this.NodeText(nodeText, tagText);

			System.Xml.XmlNode nodeFontStyle = this.GetStyleOrNamedStyleNode(nodeText, tagFontStyle, nsMXPString);
			System.Drawing.Font font;
			System.Drawing.Color fontColor;
			this.LoadSystemFont(nodeFontStyle, out font, out fontColor);
			titleAdornment.TextFont = font;
			titleAdornment.TextBrush = new SolidBrush(fontColor);
			return titleAdornment;
		}
		
		/// <summary>
		/// Function creates adornment from node.
		/// </summary>
		/// <param name="nodeAdornment">Xml element node i.e. &lt;MI:Adornment&gt;</param>
		/// <param name="map">Map</param>
		internal void Load(XmlNode nodeAdornment,TeltaTro.Mapping.Map map)
		{
			// Kept in a field because LoadTitleAdornment takes no map parameter and reads it from
			// here.
			_map = map;
			TeltaTro.Mapping.IAdornment adornment = null;
			// Defaults
			bool defaultSize = true;
			// With no frame element, size stays 0 by 0, brush and pen stay null, and visible stays
			// false. The adornment then keeps the brush and pen its constructor gave it.
			Size size = new Size(0,0);
			System.Xml.XmlNode nodeFrame = nodeAdornment[tagAdornmentFrame, nsMXPString];
			bool visible = false;
			SolidBrush brush = null;
			Pen pen = null;

			if (nodeFrame != null) {
				//FrameSize
				System.Xml.XmlNode nodeSize = nodeFrame[tagAdornmentFrameSize, nsMXPString];
				if (nodeSize != null) {
					double height;
					this.NodeDouble(nodeSize, tagImageHeight, out height);
					double width;
					this.NodeDouble(nodeSize, tagImageWidth, out width);
					// Casting to int truncates the stored doubles, for example width 120.7 becomes
					// 120 pixels.
					size = new Size((int)width,(int)height);
					defaultSize = false;
				}
				// AreaStyle
				System.Xml.XmlNode nodeArea = this.GetStyleOrNamedStyleNode(nodeFrame,tagAreaStyle, nsMXPString);
				this.LoadAreaStyle(nodeArea, out brush, out pen);
				// When a frame exists but has no visible attribute, the border defaults to shown.
				// This differs from the false used when there is no frame.
				visible = this.GetAttribute(nodeFrame, attrVisible, true);
			}

			string name = this.GetAttribute(nodeAdornment, attrName, "");

			if (WorkSpaceTags.tagLegendAdornment.Equals(nodeAdornment.LocalName) &&
				WorkSpaceTags.nsMXPString.Equals(nodeAdornment.NamespaceURI))
				adornment = this.LoadLegendAdornment(nodeAdornment, size);
			else if (WorkSpaceTags.tagScaleBarAdornment.Equals(nodeAdornment.LocalName) &&
				WorkSpaceTags.nsMXPString.Equals(nodeAdornment.NamespaceURI)) {
				TeltaTro.Mapping.ScaleBarAdornment sba = this.LoadScaleBarAdornment(nodeAdornment, name, size, map);
				// Background and border are replaced only when a frame supplied them.
				if (brush != null) sba.BackgroundBrush = brush;
				if (pen != null) sba.BorderPen = pen;
				sba.Border = visible;
				adornment = sba;
			} else if (WorkSpaceTags.tagTitleAdornment.Equals(nodeAdornment.LocalName) &&
				WorkSpaceTags.nsMXPString.Equals(nodeAdornment.NamespaceURI)) {
				TeltaTro.Mapping.TitleAdornment ta = this.LoadTitleAdornment(nodeAdornment, name, size);
				if (brush != null) ta.BackgroundBrush = brush;
				if (pen != null) ta.BorderPen = pen;
				// AutoSize is true unless a frame size element was present, mirroring how
				// SaveAdornment writes that element.
				ta.AutoSize = defaultSize;
				ta.Border = visible;
				adornment = ta;
			}

			//Layout
			System.Xml.XmlNode nodeOffset = nodeAdornment[tagAdornmentLayout, nsMXPString][tagOffset, nsMXPString];
			int offX;
			int offY;
			this.NodeInt(nodeOffset, tagOffsetX, out offX);
			this.NodeInt(nodeOffset, tagOffsetY, out offY);
			// Location is applied after the type-specific loader so it overrides any position set
			// during construction.
			if (adornment != null) adornment.Location = new System.Drawing.Point(offX,offY);

			this.GetAttribute(nodeAdornment, attrVisible, true);
			// An element whose name or namespace matches none of the three adornment tags leaves
			// adornment null and adds nothing to the map.
			if (adornment != null) this._map.Adornments.Append(adornment);
		}

	}

}
