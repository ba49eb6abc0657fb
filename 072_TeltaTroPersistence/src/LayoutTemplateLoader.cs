/*
 * Builds a LayoutForm from a layout template XML file. LoadLayout makes a LayoutControl, applies
 * page counts and printer settings, then loads the template feature list into it.
 * RegisterMapFramePlaceholders runs before any feature is loaded and puts an EmptyMapLayoutPort
 * for each map frame placeholder into the dictionary under its id. The map placeholder itself and
 * any scale bar or north arrow whose ref names it then resolve to that same port. Each entry is
 * dispatched by the element it contains, gets its drop shadow, and finally the layout's ports are
 * synchronized.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Drawing.Printing;

using TeltaTro.Geometry;
using TeltaTro.Data;
using TeltaTro.Mapping;
using TeltaTro.Styles;
using TeltaTro.Engine;
using TeltaTro.Text;
using TeltaTro.Layout;
using TeltaTro.Layout.Windows;
using TeltaTro.Layout.Windows.Application;

namespace TeltaTro.Persistence
{
	/// <summary>
	/// Loads a layout template into a layout form.
	/// </summary>
	public class LayoutTemplateLoader : WorkSpaceLoader
	{
		/// <summary>
		/// Delegate that reads frame rectangles, styles, tags, adornments and features from the
		/// same workspace document.
		/// </summary>
		LayoutLoader _layoutLoader;
		/// <summary>
		/// Target control; LoadLayout sets it before any feature is loaded, and the placeholder and
		/// feature loaders need it.
		/// </summary>
		LayoutControl _layoutControl = null;

		public LayoutTemplateLoader(string templateFilePath) : base(templateFilePath)
		{
			this._layoutLoader = new LayoutLoader(base.WorkSpaceDoc, this, null);
		}

		private LayoutFeature LoadPlaceholder(XmlNode nodePlaceholder)
		{
			// The four placeholder kinds are tested in this order and the first present one
			// decides the port type.
			XmlNode nodeEmptyFrame = nodePlaceholder["LayoutEmptyFramePlaceholder", "http://www.teltatro.com/mxp"];
			XmlNode nodeEmptyBrowserFrame = nodePlaceholder["LayoutBrowserFramePlaceholder", "http://www.teltatro.com/mxp"];
			XmlNode nodeMapFrame = nodePlaceholder["LayoutMapFramePlaceholder", "http://www.teltatro.com/mxp"];
			XmlNode nodeRTextFrame = nodePlaceholder["LayoutReplaceableTextPlaceholder", "http://www.teltatro.com/mxp"];
			
			TeltaTro.Layout.Windows.LayoutPort port = null;
			DRect drect = new DRect();
			System.Drawing.Font font;
			Color fontColor;
			XmlNode nodeLoadStyle = null;

			if (nodeEmptyFrame != null)
			{
				drect = this._layoutLoader.LoadFrameRect(nodeEmptyFrame);
				port = new TeltaTro.Layout.Windows.EmptyLayoutPort();
				nodeLoadStyle = nodeEmptyFrame;
			}
			else if (nodeEmptyBrowserFrame != null)
			{
				drect = this._layoutLoader.LoadFrameRect(nodeEmptyBrowserFrame);
				port = new TeltaTro.Layout.Windows.EmptyBrowserLayoutPort();
				nodeLoadStyle = nodeEmptyBrowserFrame;
			}
			else if (nodeMapFrame != null)
			{
				drect = this._layoutLoader.LoadFrameRect(nodeMapFrame);
				string id = base.GetAttribute(nodeMapFrame, "id", "");
				// The port is not created here but taken from the dictionary filled by
				// RegisterMapFramePlaceholders, so scale bars and north arrows that refer to this
				// id use the same object.
				port = base.Dictionary[id] as TeltaTro.Layout.Windows.EmptyMapLayoutPort;
				nodeLoadStyle = nodeMapFrame;
			} else if (nodeRTextFrame != null)
			{
				drect = this._layoutLoader.LoadFrameRect(nodeRTextFrame);
				this.LoadSystemFont(nodeRTextFrame["FontStyle", "http://www.teltatro.com/mxp"],
					out font, out fontColor);
				LRect crect = new LRect();
				// ReplaceableText needs a client-pixel rectangle, so the user-space frame
				// rectangle is converted through the layout document first.
				this._layoutControl.LayoutDoc.UserToClientRect(ref drect, ref crect);
				System.Drawing.Rectangle rect = new System.Drawing.Rectangle(crect.x1, crect.y1, crect.Width(), crect.Height());
				ReplaceableText text = new ReplaceableText(rect, font, fontColor);
				text.Text = base.NodeText(nodeRTextFrame, "Text");
				port = text;
				nodeLoadStyle = nodeRTextFrame;
			}
			else
			{
				// For an unrecognized placeholder the rectangle is read from its first child and
				// an empty port is used without loading a border style.
				drect = this._layoutLoader.LoadFrameRect(nodePlaceholder.FirstChild);
				port = new TeltaTro.Layout.Windows.EmptyLayoutPort();
			}
			
			if (nodeLoadStyle != null)
			{
				TeltaTro.Styles.SimpleLineStyle bs = this._layoutLoader.LoadFrameStyle(nodeLoadStyle);
				if (bs != null)
				{
					// The border style is replaced only when one was read, so otherwise the port
					// keeps its default.
					port.BorderStyle = bs;
				}
			}               

			// The tag is applied before Embed, and passed by ref so the loader can update the port
			// variable.
			this._layoutLoader.ApplyPlaceholderTag(nodePlaceholder, ref port);

			this._layoutControl.Embed(port, drect);
			
			// The returned feature is identified by the embedded port's key within the control's
			// layout document.
			return new LayoutFeature(port.Key, 
				this._layoutControl.LayoutDoc);
		}

		private void RegisterMapFramePlaceholders(XmlNode nodeTemplateFeatureList)
		{        
			// Relative path "mxp:LayoutTemplatePlaceholder/mxp:LayoutMapFramePlaceholder",
			// evaluated on each child with the loader's namespace manager.
			string strXPath = String.Format("{0}:{1}/{0}:{2}", "mxp", 
				"LayoutTemplatePlaceholder", "LayoutMapFramePlaceholder");

			//Loop through the nodeTemplateFeatureList and look for all LayoutMapFramePlaceholder
			// nodes. Add them to the dictionary before loading the features.
			foreach(XmlNode xn in nodeTemplateFeatureList)
			{ 

				XmlNode nodePlaceholder = xn.SelectSingleNode(strXPath, this.XmlNamespaceManager);
				if (nodePlaceholder != null)
				{
					// Map frame placeholders need an id attribute, because adornments and the
					// placeholder load look the port up by it.
					string id = nodePlaceholder.Attributes["id"].Value;
					TeltaTro.Layout.Windows.EmptyMapLayoutPort port = 
						new TeltaTro.Layout.Windows.EmptyMapLayoutPort();
					
					base.Dictionary.Add(id, port);
				}
			}
		}

		private void LoadTemplateFeatureList(XmlNode nodeTemplateFeatureList)
		{
			this.RegisterMapFramePlaceholders(nodeTemplateFeatureList);

			foreach(XmlNode xn in nodeTemplateFeatureList)
			{
				LayoutFeature feature = null;

				XmlNode placeHolder = xn["LayoutTemplatePlaceholder", "http://www.teltatro.com/mxp"];
				XmlNode textGeometry = xn["TextAdornment", "http://www.teltatro.com/mxp"];
				XmlNode scaleBar = xn["ScaleBarAdornment", "http://www.teltatro.com/mxp"];
				XmlNode northArrow = xn["NorthArrowAdornment", "http://www.teltatro.com/mxp"];


				if (placeHolder != null)
				{
					feature = this.LoadPlaceholder(placeHolder);
				}
				else if (textGeometry != null)
				{
					feature = this._layoutLoader.LoadTextGeometry(textGeometry, this._layoutControl, false);
				}
				else if (scaleBar != null)
				{
					// The ref attribute has to name a registered map frame, because the scale bar
					// is bound to that frame's map.
					string idMapFrame = scaleBar.Attributes["ref"].Value;
					TeltaTro.Layout.Windows.EmptyMapLayoutPort mapFrame = 
						base.Dictionary[idMapFrame] as TeltaTro.Layout.Windows.EmptyMapLayoutPort;
					
					feature = this._layoutLoader.LoadScaleBar(scaleBar, 
						this._layoutControl, mapFrame.MapControl.Map);
				}
				else if (northArrow != null)
				{
					string idMapFrame = northArrow.Attributes["ref"].Value;
					TeltaTro.Layout.Windows.EmptyMapLayoutPort mapFrame = 
						base.Dictionary[idMapFrame] as TeltaTro.Layout.Windows.EmptyMapLayoutPort;
					
					feature = this._layoutLoader.LoadNorthArrow(northArrow, this._layoutControl, 
						mapFrame.MapControl.Map);
				}
				else
				{
					// Any entry that is not a placeholder or an adornment is loaded from its
					// Feature child as an ordinary layout feature.
					XmlNode nodeFeature = xn["Feature", "http://www.teltatro.com/mxp"];
					feature = this._layoutLoader.LoadFeature(nodeFeature, this._layoutControl);
				}

				// The drop shadow is applied to every loaded feature, whatever its kind.
				this._layoutLoader.ApplyDropShadow(xn, ref feature);
			}

			//Check if there are renderer layers to synchronize.
			this._layoutLoader.SynchronizeLayoutPorts(this._layoutControl.LayoutDoc.Ports);
		}

		public LayoutForm LoadLayout()
		{ 
			LayoutForm form;

			XmlNode nodeTemplateRoot = base.WorkSpaceDoc.DocumentElement;

			this._layoutControl = new LayoutControl(null);
			this._layoutControl.Size = new Size(100,100);
			TeltaTro.Layout.Layout l = this._layoutControl.LayoutDoc;

			//Need to set up the number of rows and columns.
			XmlNode nodeSize = nodeTemplateRoot["LayoutSize", "http://www.teltatro.com/mxp"];
			// The current page counts serve as defaults when the template omits these attributes.
			l.HeightInPages = base.GetAttribute(nodeSize, "numPagesHigh", l.HeightInPages);
			l.WidthInPages = base.GetAttribute(nodeSize, "numPagesWide", l.WidthInPages);
			
			System.Drawing.Printing.PrinterSettings ps = new PrinterSettings();

			XmlNode nodeTemplatePrinterConditions = 
				nodeTemplateRoot["LayoutTemplatePrinterConditions", "http://www.teltatro.com/mxp"];

			WindowLoader windowLoader = new WindowLoader(base.WorkSpaceDoc, this);
			form = new LayoutForm(this._layoutControl);

			// Printer settings start from a fresh PrinterSettings, are filled from the template,
			// and are assigned before features load.
			windowLoader.LoadPrinterSettings(nodeTemplatePrinterConditions, ref ps);
			this._layoutControl.PrinterSettings = ps;
			this.LoadTemplateFeatureList(
				nodeTemplateRoot["LayoutTemplateFeatureList", "http://www.teltatro.com/mxp"]);
			
			//Set the zoom to whole page.
			form.ResizeToShowPage();

			return form;
		}
	}
}
