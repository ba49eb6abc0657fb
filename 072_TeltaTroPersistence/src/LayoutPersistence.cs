/*
 * Serializes one layout into an XML LayoutDefinition element in the services' document. SaveLayout
 * stores the layout in _layout, registers a new id for it in the shared services dictionary, then
 * writes display conditions (rulers, page breaks, page counts, zoom, center) and a feature list.
 * Each feature becomes a LayoutFeature element with an optional drop shadow and placeholder tag.
 * After those comes either a frame element picked by port type (scale bar, north arrow,
 * replaceable text, or a generic frame with map or browser reference) or, for non-frame features,
 * a text adornment or a GML feature. The helpers read _layout for paper unit and other values, so
 * _layout must be set first, and maps, browsers and linked objects must already have ids in the
 * dictionary.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Drawing.Printing;

using TeltaTro;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Windows.Printing;
using TeltaTro.Engine;
using TeltaTro.Styles;
using TeltaTro.Windows.Controls;
using TeltaTro.Text;
using TeltaTro.Layout.Windows;
using TeltaTro.Layout;
using TeltaTro.Layout.Windows.Application;
using TeltaTro.Browser.Windows;

namespace TeltaTro.Persistence
{
	/// <summary>
	/// Encapsulates saving layouts.
	/// </summary>
	internal class LayoutPersistence : TeltaTro.Persistence.GenericPersistence
	{
		/// <summary>
		/// Supplies the target document, the object-to-id dictionary, the id generator and the id
		/// factory used by every save step.
		/// </summary>
		IMxpInternalPersistenceServices _services = null;
		/// <summary>
		/// Layout being written; set by SaveLayout or the Layout setter, and read by nearly every
		/// helper for paper unit, zoom, center and features.
		/// </summary>
		TeltaTro.Layout.Layout _layout = null;

		public LayoutPersistence(IMxpInternalPersistenceServices services) : base(services.Document)
		{
			this._services = services;
		}

		internal TeltaTro.Layout.Layout Layout
		{
			get { return this._layout; }
			set { this._layout = value; }
		}

		internal XmlElement SaveLayoutSize()
		{
			XmlElement elLayoutSize = this.CreateElement("LayoutSize");
			// Page counts are written as integers through XmlConvert, so the text does not depend
			// on the current culture.
			elLayoutSize.SetAttribute("numPagesHigh",XmlConvert.ToString(this._layout.HeightInPages));
			elLayoutSize.SetAttribute("numPagesWide",XmlConvert.ToString(this._layout.WidthInPages));
			return elLayoutSize;
		}

		private XmlElement SaveDisplayConditions()
		{
			XmlElement elDisplayConditions = this.CreateElement("LayoutDisplayConditions");

			elDisplayConditions.SetAttribute("showRulers",XmlConvert.ToString(this._layout.Rulers));
			elDisplayConditions.SetAttribute("showPageBreaks",XmlConvert.ToString(this._layout.ShowPageBreaks));

			elDisplayConditions.AppendChild(this.SaveLayoutSize());

			//Save zoom and center
			XmlElement elZoomCenter = this.CreateElement("LayoutZoomAndCenter");
			
			XmlElement elZoom = this.CreateElement("LayoutZoom");
			elZoom.SetAttribute("uom","teltatro:zoomlevel" + " " + "percent");
			// Zoom is held as a fraction and written as a percentage rounded to two decimals, e.g.
			// 1.5 becomes "150".
			elZoom.InnerText = XmlConvert.ToString(Math.Round(this._layout.Zoom.Value * 100, 2));

			elZoomCenter.AppendChild(elZoom);

			// Base helper appends the layout center point into the same zoom-and-center element,
			// after the zoom.
			SavePoint(elZoomCenter,null, this._layout.Center.x, this._layout.Center.y);

			elDisplayConditions.AppendChild(elZoomCenter);

			return elDisplayConditions;
		}

		internal void AttachLayoutFrameDimensions(XmlElement elFrame, LayoutPort layoutPort)
		{
			// The bounds' x1,y1 corner becomes the frame offset and their width and height become
			// the frame size, all in the layout's paper unit.
			DRect layoutPortDimensions = layoutPort.Bounds;

			//Write XOffset and YOffset
			elFrame.AppendChild(SaveOffset(layoutPortDimensions.x1, layoutPortDimensions.y1,
				CoordSys.PaperUnitKeyword(this._layout.PaperUnit)));

			XmlElement elFrameSize = this.CreateElement("LayoutFrameSize");
			// This PaperSize constructor takes height before width; the two SavePaperSize calls
			// below differ only in element name and the boolean flag.
			TeltaTro.Engine.PaperSize ps = new TeltaTro.Engine.PaperSize(layoutPortDimensions.Height(),
				layoutPortDimensions.Width(), this._layout.PaperUnit);

			elFrameSize.AppendChild(this.SavePaperSize("Height", ps, true));
			elFrameSize.AppendChild(this.SavePaperSize("Width", ps, false));
			elFrame.AppendChild(elFrameSize);
		}
				
		internal void AttachLayoutFrameStyle(XmlElement elFrame, LayoutPort layoutPort)
		{
			elFrame.AppendChild(this.SaveStyle(this._services, layoutPort.BorderStyle));
		}

		private XmlElement SaveLayoutFrame(LayoutPort layoutPort)
		{
			XmlElement elLayoutFrame = this.CreateElement("LayoutFrame");
			this.AttachLayoutFrameDimensions(elLayoutFrame, layoutPort);

			System.Windows.Forms.Control layoutPortControl = layoutPort.Control;
			// Map frames carry a reference to their map's id, so the map must already be
			// registered in the services dictionary.
			if (layoutPortControl is MapControl)
			{
				MapControl mapControl = layoutPortControl as MapControl;
				Map map = mapControl.Map;
				XmlElement elMapDefinitionRef = this.CreateElement("MapDefinitionRef");
				elMapDefinitionRef.SetAttribute("ref", this._services.Dictionary[map]);
				elLayoutFrame.AppendChild(elMapDefinitionRef);
			}	

			// Browser ports are tested separately from map controls and get their own reference
			// element, again looked up by the port object.
			BrowserLayoutPort browserLayoutPort = layoutPort as BrowserLayoutPort;
			if (browserLayoutPort != null)
			{
				XmlElement elBrowserDefinitionRef = this.CreateElement("BrowserDefinitionRef");
				elBrowserDefinitionRef.SetAttribute("ref", this._services.Dictionary[browserLayoutPort]);
				elLayoutFrame.AppendChild(elBrowserDefinitionRef);
			}

			this.AttachLayoutFrameStyle(elLayoutFrame, layoutPort);

			return elLayoutFrame;
		}

		internal XmlElement SaveScaleBar(ScaleBarLayoutPort scaleBarLayoutPort, object linkTo)
		{
			// The scale bar body comes from AdornmentPersistence; this method then adds the link,
			// name, frame and layout parts around it.
			ScaleBarAdornment sb = scaleBarLayoutPort.ScaleBar;
			AdornmentPersistence p = new AdornmentPersistence(this._services);
			XmlElement adornment = p.SaveScaleBar(sb);
			// linkTo is the object the scale bar points at (its map when called from
			// SaveFeatureList), and its dictionary id becomes the ref attribute.
			string idAdornment = this._services.Dictionary[linkTo];
			adornment.SetAttribute("ref", idAdornment);
			bool border = sb.Border;
			this.SetAttribute(adornment, "name", sb.Name);

			//Create elAdornmentFrame
			XmlElement elAdornmentFrame = this.CreateElement("AdornmentFrame");
			// Frame visibility follows the scale bar's border flag.
			this.SetAttribute(elAdornmentFrame, "visible", border);

			XmlElement elFrameSize = this.CreateElement("AdornmentFrameSize");
			// Unit string has the form "teltatro:imagesize <paper unit keyword>".
			elFrameSize.SetAttribute("uom", 
				String.Format("{0}:{1} {2}", "teltatro", "imagesize",
				CoordSys.PaperUnitKeyword(this._layout.PaperUnit)));
			elFrameSize.AppendChild(this.NewElement("ImageWidth",
				XmlConvert.ToString(scaleBarLayoutPort.Bounds.Width())));
			elFrameSize.AppendChild(this.NewElement("ImageHeight",
				XmlConvert.ToString(scaleBarLayoutPort.Bounds.Height())));
			
			elAdornmentFrame.AppendChild(elFrameSize);
			elAdornmentFrame.AppendChild(this.SaveAreaStyle(this._services, 
				sb.BackgroundBrush, scaleBarLayoutPort.BorderStyle));

			adornment.AppendChild(elAdornmentFrame);

			//Create elAdornmentLayout
			XmlElement elAdornmentLayout = this.CreateElement("AdornmentLayout");

			//OFFSET
			XmlElement elOffset = this.CreateElement("Offset");
			// Built inline with the same shape SaveOffset produces: x1 and y1 of the port bounds
			// under a "teltatro:length" unit.
			elOffset.SetAttribute("uom",
				String.Format("{0}:{1} {2}", "teltatro", "length",
				CoordSys.PaperUnitKeyword(this._layout.PaperUnit)));
			elOffset.AppendChild(this.NewElement("XOffset",
				XmlConvert.ToString(scaleBarLayoutPort.Bounds.x1)));
			elOffset.AppendChild(this.NewElement("YOffset",
				XmlConvert.ToString(scaleBarLayoutPort.Bounds.y1)));
			elAdornmentLayout.AppendChild(elOffset);
			adornment.AppendChild(elAdornmentLayout);
			return adornment;
		}

		internal XmlElement SaveNorthArrow(NorthArrowLayoutPort northArrowLayoutPort, object linkTo)
		{
			XmlElement elNorthArrowAdornment = this.CreateElement("NorthArrowAdornment");

			string idAdornment = this._services.Dictionary[linkTo];
			this.SetAttribute(elNorthArrowAdornment, "ref", idAdornment);

			// North arrows always get this fixed name instead of a per-object one.
			this.SetAttribute(elNorthArrowAdornment, "name", "North Arrow");

			//Create the XmlElement for <NorthArrow>
			XmlElement elNorthArrow = this.CreateElement("NorthArrow");
			elNorthArrow.AppendChild(this.SaveStyle(this._services, northArrowLayoutPort.PointStyle));

			elNorthArrowAdornment.AppendChild(elNorthArrow);

			DRect drect = northArrowLayoutPort.Bounds;

			//Create the XmlElement for <AdornmentFrame>
			XmlElement elAdornmentFrame = this.CreateElement("AdornmentFrame");

			//Create the XmlElement for <AdornmentFrameSize>
			XmlElement elFrameSize = this.CreateElement("AdornmentFrameSize");
			elFrameSize.SetAttribute("uom", 
				String.Format("{0}:{1} {2}", "teltatro", "length",
				CoordSys.PaperUnitKeyword(this._layout.PaperUnit)));

			elFrameSize.AppendChild(this.NewElement("ImageWidth",
				XmlConvert.ToString(drect.Width())));
			elFrameSize.AppendChild(this.NewElement("ImageHeight",
				XmlConvert.ToString(drect.Height())));

			elAdornmentFrame.AppendChild(elFrameSize);

			// The frame background is always written as a white solid brush together with the
			// port's border style.
			elAdornmentFrame.AppendChild(this.SaveAreaStyle(this._services,
				new SolidBrush(Color.White), northArrowLayoutPort.BorderStyle));

			elNorthArrowAdornment.AppendChild(elAdornmentFrame);

			//Create the xml element for <AdornmentLayout>
			XmlElement elAdornmentLayout = this.CreateElement("AdornmentLayout");

			//Create the xml element for <Offset>
			elAdornmentLayout.AppendChild(SaveOffset(drect.x1, drect.y1, 
				CoordSys.PaperUnitKeyword(this._layout.PaperUnit)));

			elNorthArrowAdornment.AppendChild(elAdornmentLayout);

			return elNorthArrowAdornment;
		}

		/// <summary>
		/// Builds an Offset element with XOffset and YOffset children and a "teltatro:length
		/// &lt;unit&gt;" uom attribute; shared by frames, adornments and drop shadows.
		/// </summary>
		private XmlElement SaveOffset(double xOffset, double yOffset, string lengthUnits)
		{
			XmlElement elOffset = this.CreateElement("Offset");
			elOffset.SetAttribute("uom", String.Format("{0}:{1} {2}",
				"teltatro", "length", lengthUnits));
			elOffset.AppendChild(this.NewElement("XOffset",
				XmlConvert.ToString(xOffset)));
			elOffset.AppendChild(this.NewElement("YOffset",
				XmlConvert.ToString(yOffset)));
			
			return elOffset;
		}

		private XmlElement SaveTextGeometry(LayoutFeature layoutFeature)
		{
			string strText;
			double dAngle;
			TeltaTro.Styles.Font font;
			
			DRect dr = layoutFeature.Geometry.Bounds;
			double xOffset, yOffset;
			// Frame text comes from a ReplaceableText port, has no angle and is offset at the
			// bounds' x1,y1 corner. Legacy text is offset at the bounds' center, e.g. x1=1, x2=3
			// gives 2, and keeps its layout angle.
			if (layoutFeature.IsFrame)
			{
				ReplaceableText rText = layoutFeature.Port as ReplaceableText;
				strText = rText.Text;
				dAngle = 0.0;
				font = new TeltaTro.Styles.Font(rText.Font.FontFamily.Name, 
					rText.Font.SizeInPoints);
				font.ForeColor = rText.FontColor;
				xOffset = dr.x1;
				yOffset = dr.y1;
			}
			else 
			{
				LegacyText legacyText = layoutFeature.Geometry as LegacyText;
				TextStyle ts = layoutFeature.Style as TextStyle;
			
				strText = legacyText.Caption;
				ILayout layout = legacyText.Layout;
				dAngle = layout.Angle;
				font = ts.Font;
				xOffset = (dr.x2 + dr.x1) / 2.0;
				yOffset = (dr.y1 + dr.y2) / 2.0;
			}
			
			//Create the XmlElement for <TextAdornment>
			XmlElement elTextAdornment = this.CreateElement("TextAdornment");
			this.SetAttribute(elTextAdornment, "name", "text");
			
			//Create the XmlElement for <AdornmentText>
			XmlElement elAdornmentText = this.CreateElement("AdornmentText");
			elAdornmentText.AppendChild(this.NewElement("Text", strText));
			elAdornmentText.AppendChild(this.SaveFontStyle(font));
			elTextAdornment.AppendChild(elAdornmentText);
			
			//Create the XmlElement for <AdornmentFrame>
			XmlElement elAdornmentFrame = this.CreateElement("AdornmentFrame");
			XmlElement elFrameSize = this.CreateElement("AdornmentFrameSize");
			elFrameSize.SetAttribute("uom", 
				String.Format("{0}:{1} {2}", "teltatro", "length",
				CoordSys.PaperUnitKeyword(this._layout.PaperUnit)));
			elFrameSize.AppendChild(this.NewElement("ImageWidth",
				XmlConvert.ToString(dr.Width())));
			elFrameSize.AppendChild(this.NewElement("ImageHeight",
				XmlConvert.ToString(dr.Height())));
			elAdornmentFrame.AppendChild(elFrameSize);

			// An empty AreaStyle element is written for text frames.
			elAdornmentFrame.AppendChild(this.CreateElement("AreaStyle"));
			
			elTextAdornment.AppendChild(elAdornmentFrame);
			
			//Create the XmlElement for <AdornmentLayout>
			XmlElement elAdornmentLayout = this.CreateElement("AdornmentLayout");
			elAdornmentLayout.AppendChild(SaveOffset(xOffset,
				yOffset, CoordSys.PaperUnitKeyword(this._layout.PaperUnit)));
			
			// The angle element is left out when the angle is zero, so unrotated text has no
			// AdornmentAngle.
			if (dAngle != 0)
			{
				XmlElement elAngle = this.NewElement("AdornmentAngle",
					XmlConvert.ToString(dAngle));
				elAngle.SetAttribute("uom", "degrees");
				elAdornmentLayout.AppendChild(elAngle);
			}

			elTextAdornment.AppendChild(elAdornmentLayout);

			return elTextAdornment;
		}


		/// <summary>
		/// Writes one non-frame feature into elFeature: legacy text goes through SaveTextGeometry,
		/// and every other geometry is published as GML.
		/// </summary>
		internal void AppendNonFrameFeature(XmlElement elFeature, 
			LayoutFeature layoutFeature, string idFeature)
		{

			//Check if this is a legacy text object. If so, write it as a
			//text adornment.
			if (layoutFeature.Geometry.Type == GeometryType.LegacyText)
			{
				elFeature.AppendChild(this.SaveTextGeometry(layoutFeature));
				return;
			}

			//Write all other objects out as GML features.
			StringWriter stringWriter = new StringWriter();
			// GML is first written to a string so it can be parsed back as a node owned by the
			// services' document.
			XmlWriter xmlWriter = new System.Xml.XmlTextWriter(stringWriter);

			// write feature into standard gml format
			TeltaTro.Data.MIGmlFeatureCollectionPublisher publisher = new TeltaTro.Data.MIGmlFeatureCollectionPublisher();
			// rebuild feature with natural geometry
			Feature f = new Feature(layoutFeature.Feature);
			// The copy puts the geometry into the layout's feature coordinate system before
			// publishing; the source feature itself is not reassigned.
			f.Geometry = layoutFeature.Geometry.CopyFeatureGeometry(_layout.FeatureCoordSys);
			publisher.PublishFeature(xmlWriter, _services.IDFactory, _layout.FeatureCollection, f, idFeature);

			xmlWriter.Flush();

			// ReadNode creates the node in the target document, which lets it be appended to
			// elFeature below.
			XmlNode node = _services.Document.ReadNode(new XmlTextReader(new StringReader(stringWriter.ToString())));
			
			xmlWriter.Close();

			//Remove the Val node
			XmlNode valNode = node["Val", "http://www.teltatro.com/mxp"];
			if (valNode != null)
			{
				node.RemoveChild(valNode);
			}

			elFeature.AppendChild(node);
		}

		/// <summary>
		/// Only ports that are LayoutPort get a placeholder tag, written as font style then text.
		/// </summary>
		internal void AttachPlaceholderTag(XmlElement el, LayoutFeature layoutFeature)
		{
			LayoutPort port = layoutFeature.Port as LayoutPort;
			if (port != null)
			{
				XmlElement elTag = this.CreateElement("LayoutFeaturePlaceholderTag");
				elTag.AppendChild(this.SaveFontStyle(port.Font, port.FontColor));
				elTag.AppendChild(this.NewElement("Text", port.PlaceholderTag));
				el.AppendChild(elTag);
			}
		}

		/// <summary>
		/// A drop shadow is written only when enabled, as its offset in paper units and a black
		/// solid interior style.
		/// </summary>
		internal void AttachDropShadow(XmlElement elFeature, LayoutFeature layoutFeature)
		{
			if (layoutFeature.DropShadow)
			{
				XmlElement elDropShadow = this.CreateElement("LayoutFeatureDropShadow");
				XmlElement elOffset = this.SaveOffset(layoutFeature.DropShadowXOffset,
					layoutFeature.DropShadowYOffset,
					CoordSys.PaperUnitKeyword(this._layout.PaperUnit));
				elDropShadow.AppendChild(elOffset);
				elDropShadow.AppendChild(this.SaveInteriorStyle(this._services,
					new SolidBrush(Color.Black)));
				elFeature.AppendChild(elDropShadow);
			}
		}

		/// <summary>
		/// Writes features in the layout's Features order, one LayoutFeature element each; idLayout
		/// is passed through as the id for non-frame features.
		/// </summary>
		private XmlElement SaveFeatureList(string idLayout)
		{
			XmlElement elFeatureList = this.CreateElement("LayoutFeatureList");
			foreach (LayoutFeature f in this._layout.Features)
			{
				//Check to see if there is a drop shadow. If there is write it
				// to the file.
				XmlElement elFeature = this.CreateElement("LayoutFeature");

				// The drop shadow and the placeholder tag are appended before the feature's main
				// content element.
				this.AttachDropShadow(elFeature, f);
				
				//Check for placeholder tags.
				this.AttachPlaceholderTag(elFeature, f);

				if (f.IsFrame)
				{
					// Frame features find their port through the feature key in the layout's port
					// collection.
					LayoutPort lp = this._layout.Ports[f.Key.Value] as LayoutPort;
					XmlElement xen;
					
					// The first matching port type decides the element; any other port falls
					// through to a generic LayoutFrame.
					if (lp is ScaleBarLayoutPort)
					{
						ScaleBarLayoutPort sblp = lp as ScaleBarLayoutPort;
						// Scale bars and north arrows are linked to their map, whose id must
						// already be in the dictionary.
						xen = this.SaveScaleBar(sblp, sblp.ScaleBar.Map);
					}
					else if (lp is NorthArrowLayoutPort)
					{
						NorthArrowLayoutPort nalp = lp as NorthArrowLayoutPort;
						xen = this.SaveNorthArrow(nalp, nalp.Map);	
					}
					else if (lp is ReplaceableText)
					{                        
						xen = this.SaveTextGeometry(f);    
					}
					else 
						xen = this.SaveLayoutFrame(lp);
					
					elFeature.AppendChild(xen);
				}
				else
				{
					this.AppendNonFrameFeature(elFeature, f, idLayout);
				}
				elFeatureList.AppendChild(elFeature);
			}
			return elFeatureList;
		}

		internal XmlElement SaveLayout(TeltaTro.Layout.Layout layout)
		{
			// Must happen first, because every helper called below reads _layout.
			this._layout = layout;

			XmlElement elLayoutDefinition = this.CreateElement("LayoutDefinition");

			// The layout's id is registered before the feature list is written, which passes that
			// id on to non-frame features.
			string idLayout = this._services.GetNextID();
			this._services.Dictionary.Add(layout, idLayout);

			elLayoutDefinition.SetAttribute("id", idLayout);
			elLayoutDefinition.SetAttribute("name", layout.Name);
			elLayoutDefinition.SetAttribute("alias", layout.Alias);
			elLayoutDefinition.AppendChild(this.SaveDisplayConditions());
			elLayoutDefinition.AppendChild(this.SaveFeatureList(idLayout));

			return elLayoutDefinition;
		}
	}
}
