namespace TeltaTro.Persistence
{
	/// <summary>
	/// Class used to save the items in the Adornments collection for a
	/// map to an XML document.
	/// </summary>
	public class AdornmentPersistence : GenericPersistence
	{
		/// <summary>
		/// private member that holds the services object passed in the constructor.
		/// </summary>
		private IMxpInternalPersistenceServices _services;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="services">An object that implements IMxpInternalPersistenceServices</param>
		public AdornmentPersistence(IMxpInternalPersistenceServices services) : base(services.Document) {
			// Only this constructor sets _services. Objects built with the XmlDocument constructor
			// leave it null, so SaveLegend and SaveAdornment (through SaveAreaStyle) need this
			// constructor.
			_services = services;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="doc">XML document that will eventually contain
		/// the Adornments.</param>
		internal AdornmentPersistence(System.Xml.XmlDocument doc) : base(doc)
		{}

		/// <summary>
		/// Saves the IAdornment instance to an MXP XML element.
		/// </summary>
		/// <param name="adornment">An adornment</param>
		/// <returns>An Xml Element</returns>
		public System.Xml.XmlElement SaveScaleBar(TeltaTro.Mapping.IAdornment adornment) {
			TeltaTro.Mapping.ScaleBarAdornment scalebarAdornment = adornment as TeltaTro.Mapping.ScaleBarAdornment;
			System.Xml.XmlElement elAdornment = CreateElement(tagScaleBarAdornment);
			System.Xml.XmlElement elScaleBar = CreateElement(tagScaleBar);
			elScaleBar.AppendChild(NewElement(tagScaleBarUnit, DistanceUnitMap.GetDistanceUnitCode(scalebarAdornment.MapUnit)));
			System.Xml.XmlElement elScaleBarSize = CreateElement(tagScaleBarSize);
			SetAttribute(elScaleBarSize, attrUOM, TeltaTro.Geometry.CoordSys.PaperUnitKeyword(scalebarAdornment.PaperUnit));
			elScaleBarSize.AppendChild(NewElement(tagBarWidth, System.Xml.XmlConvert.ToString(scalebarAdornment.PaperWidth)));
			elScaleBarSize.AppendChild(NewElement(tagBarHeight, System.Xml.XmlConvert.ToString(scalebarAdornment.PaperWidth)));
			elScaleBar.AppendChild(elScaleBarSize);

			elAdornment.AppendChild(elScaleBar);
			// Save text and area style, which are inlined.
			INamedResourceResolver resourceResolver = TeltaTro.Engine.Session.Current.NamedResourceResolver;
			System.Xml.XmlElement elCompositeStyle = CreateElement(tagCompositeStyle);
			System.Xml.XmlElement elAreaStyle = SaveAreaStyle( _services, scalebarAdornment.FillBrush, scalebarAdornment.Pen);
			System.Xml.XmlElement elFontStyle = SaveFontStyle(scalebarAdornment.TextFont, scalebarAdornment.TextBrush.Color);
			// Each style is offered to the resolver separately. A match swaps the inline element
			// for whatever element the resolver returns, which the loader can read back as a named
			// style reference.
			if(resourceResolver != null) {
				//see if what we have should be serialized as named styles
				System.Xml.XmlElement namedStyle = (System.Xml.XmlElement)resourceResolver.GetResourceName(elAreaStyle);
				if(namedStyle != null) elAreaStyle = namedStyle;
				namedStyle = (System.Xml.XmlElement)resourceResolver.GetResourceName(elFontStyle);
				if(namedStyle != null) elFontStyle = namedStyle;
			}

			elCompositeStyle.AppendChild(elAreaStyle);
			elCompositeStyle.AppendChild(elFontStyle);
			// The composite is checked only after its area and font children are in place. A
			// matching composite replaces the whole group, children included, with one named
			// element.
			if(resourceResolver != null) {
				//see if what we have should be serialized as a named style
				System.Xml.XmlElement namedStyle = (System.Xml.XmlElement)resourceResolver.GetResourceName(elCompositeStyle);
				if(namedStyle != null) elCompositeStyle = namedStyle;
			}
			elScaleBar.AppendChild(elCompositeStyle);
			return elAdornment;
		}

		/// <summary>
		/// Saves the IAdornment instance to an MXP XML element.
		/// </summary>
		/// <param name="adornment">An adornment</param>
		/// <returns>An Xml Element</returns>
		public System.Xml.XmlElement SaveLegend(TeltaTro.Mapping.IAdornment adornment) {
			TeltaTro.Mapping.Legends.Legend legLegend = adornment as TeltaTro.Mapping.Legends.Legend;
			System.Xml.XmlElement elAdornment = CreateElement(tagLegendAdornment);
			// The legend's contents are not written here. Only its key in the services dictionary
			// is stored, so the legend must already be registered there before adornments are
			// saved.
			string reference = _services.Dictionary[legLegend];
			elAdornment.SetAttribute(attrRef,reference);
			return elAdornment;
		}

		/// <summary>
		/// Saves the IAdornment instance to an MXP XML element.
		/// </summary>
		/// <param name="adornment">An adornment</param>
		/// <returns>An Xml Element</returns>
		private System.Xml.XmlElement SaveTitle(TeltaTro.Mapping.IAdornment adornment) {
			TeltaTro.Mapping.TitleAdornment titleAdornment = adornment as TeltaTro.Mapping.TitleAdornment;
			System.Xml.XmlElement elAdornment = CreateElement(tagTitleAdornment);
			System.Xml.XmlElement elText = CreateElement(tagAdornmentText);
			elText.AppendChild(NewElement(tagText, titleAdornment.Title));
			elText.AppendChild(SaveFontStyle(titleAdornment.TextFont,titleAdornment.TextBrush.Color));
			elAdornment.AppendChild(elText);
			return elAdornment;
		}

		/// <summary>
		/// Saves the IAdornment instance to an MXP XML element.
		/// </summary>
		/// <param name="adornment">An adornment</param>
		/// <returns>An Xml Element</returns>
		private System.Xml.XmlElement SaveAdornment(TeltaTro.Mapping.IAdornment adornment) {
			System.Xml.XmlElement elAdornment = null;
			//Defaults
			System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
			System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black,1);
			bool defaultSize = true;
			bool visible = false;
			bool hasFrame = false;
			if (adornment is TeltaTro.Mapping.ScaleBarAdornment) {
				elAdornment = SaveScaleBar(adornment);
				TeltaTro.Mapping.ScaleBarAdornment sba = adornment as TeltaTro.Mapping.ScaleBarAdornment;
				pen = sba.BorderPen;
				brush = sba.BackgroundBrush;
				// A scale bar always records defaultSize as true, so it never writes a frame size
				// and the loader rebuilds it from the constructor size.
				defaultSize = true;
				visible = sba.Border;
				hasFrame = true;
			} else if (adornment is TeltaTro.Mapping.Legends.Legend) {
				elAdornment = SaveLegend(adornment);
				defaultSize = true;
				hasFrame = false;
			} else if (adornment is TeltaTro.Mapping.TitleAdornment) {
				TeltaTro.Mapping.TitleAdornment tla = adornment as TeltaTro.Mapping.TitleAdornment;
				elAdornment = SaveTitle(adornment);
				pen = tla.BorderPen;
				brush = tla.BackgroundBrush;
				defaultSize = tla.AutoSize;
				visible = tla.Border;
				hasFrame = true;
			}
			// Add the name after so that the offset don't have the name.
			SetAttribute(elAdornment, attrName, adornment.Name);
			if (hasFrame) {
				System.Xml.XmlElement elFrame = CreateElement(tagAdornmentFrame);
				SetAttribute(elFrame, attrVisible, visible);
				// A frame size element is written only for adornments that are not auto-sized. The
				// loader treats its presence as AutoSize false, so the flag round-trips through
				// this element alone.
				if (!defaultSize) {
					System.Xml.XmlElement elFrameSize = CreateElement(tagAdornmentFrameSize);
					elFrameSize.SetAttribute(attrUOM, string.Format("{0}:{1} {2}", TELTATRO, catImageSize, sizePixel));
					elFrameSize.AppendChild(NewElement(tagImageWidth, System.Xml.XmlConvert.ToString(adornment.Size.Width)));
					elFrameSize.AppendChild(NewElement(tagImageHeight, System.Xml.XmlConvert.ToString(adornment.Size.Height)));
					elFrame.AppendChild(elFrameSize);
				}
				elFrame.AppendChild(this.SaveAreaStyle(_services, brush, pen));
				elAdornment.AppendChild(elFrame);
			}

			//Layout
			System.Xml.XmlElement elLayout = this.CreateElement(tagAdornmentLayout);
			System.Xml.XmlElement elOffset = this.CreateElement(tagOffset);
			// The offset uses the same pixel unit keyword as the frame size. Location is written
			// for every adornment type, framed or not.
			elOffset.SetAttribute(attrUOM, string.Format("{0}:{1} {2}", TELTATRO, catImageSize, sizePixel));
			elOffset.AppendChild(this.NewElement(tagOffsetX, System.Xml.XmlConvert.ToString(adornment.Location.X)));
			elOffset.AppendChild(this.NewElement(tagOffsetY, System.Xml.XmlConvert.ToString(adornment.Location.Y)));
			elLayout.AppendChild(elOffset);
			elAdornment.AppendChild(elLayout);
			return elAdornment;
		}

		/// <summary>
		/// Saves the Map.Adornments instance to an MXP XML element.
		/// </summary>
		internal void Save(System.Xml.XmlElement elMapDef, TeltaTro.Mapping.Map map)
		{
			// An empty Adornments collection writes no list element at all rather than an empty
			// one.
			if (map.Adornments.Count > 0) {
				System.Xml.XmlElement elAdornmentList = CreateElement(tagAdornmentList);
				for (int i = 0; i < map.Adornments.Count;++i) {
					TeltaTro.Mapping.IAdornment adornment = map.Adornments[i];
					elAdornmentList.AppendChild(this.SaveAdornment(adornment));
				}
				elMapDef.AppendChild(elAdornmentList);
			}
		}	

	}
}
