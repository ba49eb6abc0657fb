/*
 * Reads a legend and its frames from workspace XML into map legend objects. Load creates a legend
 * through the legend factory at a placeholder size, registers it by id with the workspace loader,
 * and reads its name, alias, layout, border and size. It then sends each frame element, chosen by
 * local name and namespace, to the theme, cartographic or custom frame loader. Each frame loader
 * reuses a frame that was passed in or builds one through LegendFrameFactory, appends it to the
 * legend when no frame has the same alias, and applies the shared settings through
 * LoadFrameSettings. Load needs the constructor that takes a LegendFactory, because that is the
 * only one that sets it.
 */
using System;
using TeltaTro.Styles;
using System.Xml;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Legends;
using TeltaTro.Engine;
using System.Drawing;
using TeltaTro.Geometry;

using TeltaTro.Mapping.Thematics;
namespace TeltaTro.Persistence
{
	/// <summary>
	/// Loads the legend from a xml node.
	/// </summary>
	internal class LegendLoader : GenericLoader
	{
		TeltaTro.Mapping.Map _map;
		/// <summary>
		/// Set only by the first constructor; Load uses it to create the legend, to check aliases
		/// and to remove the legend when partial loading rejects a frame.
		/// </summary>
		LegendFactory _legendFactory;
		/// <summary>
		/// When true, theme frames are created from the theme alone, so the name and alias
		/// attributes in the XML are not passed to the factory.
		/// </summary>
		bool _bGenerateAliases;
		/// <summary>
		/// Supplies the schema version and the id dictionary that resolves ref attributes; null
		/// under every constructor except the first.
		/// </summary>
		WorkSpaceLoader _wsLoader;


        internal LegendLoader(XmlDocument doc, LegendFactory legendFactory, WorkSpaceLoader workSpaceLoader) : base(doc)
		{
			_legendFactory = legendFactory;
			_wsLoader = workSpaceLoader;
		}


		
		// Used to load a Legend.
		internal LegendLoader(XmlDocument doc, bool bGenerateAliases) : base(doc)
		{
			_bGenerateAliases = bGenerateAliases;
		}

		// Constructor that takes a legend as a parameter. This is used to conserve Map child object ordering. 
		internal LegendLoader(XmlDocument doc, TeltaTro.Mapping.Legends.Legend legend) : base(doc)
		{
			_map = legend.Map;
		}
		
		// Constructor that takes a legend for the ordering issue and bGenerateAlias for dealing directly with 
		// Alias names for the Legend Frames.
		internal LegendLoader(XmlDocument doc, TeltaTro.Mapping.Legends.Legend legend, bool bGenerateAliases) : base(doc)
		{
			_map = legend.Map;
			_bGenerateAliases = bGenerateAliases;
		}


        /// <summary>
        /// Without a workspace loader this falls back to a fixed schema name; otherwise it reports
        /// the workspace loader's version.
        /// </summary>
        internal override string SchemaVersion
        {
            get
            {
                if (_wsLoader == null)
                    return "MXP_WorkSpace_1_5";

                return _wsLoader.SchemaVersion;
            }
        }

		#region FrameLoading

		/// <summary>
		/// Loads the frame settings ... applied to a TeltaTro.Mapping.Legends.LegendFrame.
		/// </summary>
		/// <param name="nodeFrame"></param>
		/// <param name="frame"></param>
		void LoadFrameSettings(XmlNode nodeFrame, LegendFrame frame)
		{
			// These three attributes are read through the indexer with no default, so each must be
			// present on the frame node.
			frame.Border = XmlConvert.ToBoolean(nodeFrame.Attributes[attrShowBorder].Value) ? LegendFrameBorder.On : LegendFrameBorder.Off;

			frame.Compact = XmlConvert.ToBoolean(nodeFrame.Attributes[attrCompact].Value);

			frame.Visible = XmlConvert.ToBoolean(nodeFrame.Attributes[attrVisible].Value);

			// Title
			XmlNode nodeTitle = nodeFrame[tagLegendFrameTitle, nsMXPString];
			if (nodeTitle != null)
			{
				frame.Title = NodeText(nodeTitle, tagText);

				XmlNode nodeTextStyle = GetStyleOrNamedStyleNode(nodeTitle, tagFontStyle, nsMXPString);
				
				frame.TitleStyle = LoadFontStyle(nodeTextStyle);
			}

			// Compact Title
			XmlNode nodeCompactTitle = nodeFrame[tagLegendFrameCompactTitle, nsMXPString];
			if (nodeCompactTitle != null)
				frame.CompactTitle = NodeText(nodeCompactTitle, tagText);

			// SubTitle
			XmlNode nodeSubTitle = nodeFrame[tagLegendFrameSubTitle, nsMXPString];
			if (nodeSubTitle != null)
			{
				string strSubTitle = NodeText(nodeSubTitle, tagText);
				// Unlike the title, the subtitle is assigned only when text was found, so a
				// subtitle element without text keeps the frame's current subtitle.
				if (strSubTitle != null)
					frame.SubTitle = strSubTitle;
				
				XmlNode nodeTextStyle = GetStyleOrNamedStyleNode(nodeSubTitle, tagFontStyle, nsMXPString);
				frame.SubTitleStyle		= LoadFontStyle(nodeTextStyle);
			}

			// RowStyle
			XmlNode nodeRowStyle = nodeFrame[tagLegendFrameRowStyle, nsMXPString];
			if (nodeRowStyle != null)
			{
				XmlNode nodeTextStyle = GetStyleOrNamedStyleNode(nodeRowStyle, tagFontStyle, nsMXPString);
				frame.RowTextStyle = LoadFontStyle(nodeTextStyle);
			}


			// Frame Style
			XmlNode nodeFrameStyle = nodeFrame[tagLegendFrameStyle, nsMXPString];
			if (nodeFrameStyle != null)
			{
				SolidBrush brush;
				BaseLineStyle penStyle;
				XmlNode nodeAreaStyle = GetStyleOrNamedStyleNode(nodeFrameStyle, tagAreaStyle, nsMXPString);
				// Both outputs go straight onto the frame, with none of the null checks the
				// legend-level area style gets in Load.
				LoadAreaStyle(nodeAreaStyle, out brush, out penStyle);
				frame.BorderLineStyle = penStyle;
				frame.BackgroundBrush = brush;
			}

			// Offset
			XmlNode nodeOffset = nodeFrame[tagLegendFrameLocation, nsMXPString][tagOffset, nsMXPString];
			
			// The location and offset elements are required; the X and Y offsets become the
			// frame's Left and Top.
			int nOffsetX;
			NodeInt(nodeOffset, tagOffsetX, out nOffsetX);
			frame.Left = nOffsetX;

			int nOffsetY;
			NodeInt(nodeOffset, tagOffsetY, out nOffsetY);
			frame.Top = nOffsetY;
		}

		internal  ThemeLegendFrame LoadThemeLegendFrame(XmlNode nodeFrame, TeltaTro.Mapping.Legends.Legend legend, 
												        ITheme frameTheme, ThemeLegendFrame frameApply)
		{
			string alias		= GetAttribute(nodeFrame, attrAlias, null);
			string title		= GetAttribute(nodeFrame, attrName, null);

			ITheme theme		= frameTheme; 

			// True only for a modifier theme frame element in the MXP namespace; only that kind
			// carries the show-count and zero-count-row attributes.
			bool  bModifier		= tagModifierThemeLegendFrame.Equals (nodeFrame.LocalName) && nsMXPString.Equals (nodeFrame.NamespaceURI);

			ThemeLegendFrame frame;

			// With no theme passed in, the ref id is looked up in the workspace dictionary; the
			// as-cast gives null if that entry is not an ITheme.
			if (theme == null)
			{
				// if it was not passed in then load the reference to grab the theme.
				string id			= nodeFrame.Attributes[attrRef].Value;
				theme = _wsLoader.Dictionary[id] as ITheme;
			}

			frame = frameApply;

			if (frame == null)
			{
				// no frame to apply the values to, so create it.
				if (this._bGenerateAliases)
					frame = LegendFrameFactory.CreateThemeLegendFrame (theme);
				else
					frame = LegendFrameFactory.CreateThemeLegendFrame (title, alias, theme);
			}

			// Size-change handling is held off while the many properties below are set, and turned
			// back on just before returning.
			frame.IgnoreSizeChangedEvents = true;

			// Only this loader accepts a null legend; the alias check keeps a frame that is
			// already in the legend from being appended twice.
			if (legend != null && legend.Frames[frame.Alias] == null)
				legend.Frames.Append (frame);

			LoadFrameSettings (nodeFrame, frame);

			if (bModifier)
			{
				frame.ShowCount		 = XmlConvert.ToBoolean (nodeFrame.Attributes[attrShowCount].Value); 
				frame.ShowEmptyRanges = XmlConvert.ToBoolean (nodeFrame.Attributes[attrShowZeroCountRow].Value); 
			}

			// Any row-order value other than an exact match with valAscending leaves the frame
			// descending.
			frame.Ascending		= nodeFrame.Attributes[attrRowOrder].Value.Equals (valAscending);

			frame.CurrencyFormat = XmlConvert.ToBoolean (nodeFrame.Attributes[attrUseCurrencyFormat].Value); 

			frame.IgnoreSizeChangedEvents = false;

			return frame;
		}

		internal CartographicLegendFrame LoadCartographicLegendFrame(XmlNode nodeFrame, TeltaTro.Mapping.Legends.Legend legend, FeatureLayer lyr, CartographicLegendFrame frameApply)
		{
			string		alias		= nodeFrame.Attributes[attrAlias].Value;
			string		title		= nodeFrame.Attributes[attrName].Value;

			RowTextSourceType sourceType;
			string		userSpecifed;
			bool		tokenized;
			CartographicLegendFrame frame = frameApply;

			// As in the theme loader, a missing layer is resolved from the ref id, and a non-layer
			// entry gives null.
			if (lyr == null)
			{
				string id = nodeFrame.Attributes[attrRef].Value;
				lyr = _wsLoader.Dictionary[id] as FeatureLayer;
			}

			userSpecifed		= null;
			tokenized			= false;

			// A unique-value row definition carries a value expression; otherwise the unique-style
			// row definition, which must then exist, is used.
			if (nodeFrame[tagUniqueValueLegendRowDefinition, nsMXPString] != null)
			{
				XmlNode nodeUniqueRow = nodeFrame[tagUniqueValueLegendRowDefinition, nsMXPString];
				XmlNode nodeCustomStringList;
				nodeCustomStringList = nodeUniqueRow[tagStringTokenList, nsMXPString];

				if (nodeCustomStringList != null) 
					userSpecifed = LoadStringTokenList (nodeCustomStringList, out tokenized);

				// For example, a token list holding a text item gives StyleNamePattern, while a
				// list ending in a string value expression gives Expression.
				sourceType = tokenized ? RowTextSourceType.StyleNamePattern : RowTextSourceType.Expression;
				string valueExpression = LoadTeltaTroExpression(nodeUniqueRow[tagLegendRowValueExpression, nsMXPString]);
				// When a frame was passed in, the expression, text and source type worked out
				// above are not applied to it.
				if (frame == null)
					frame = LegendFrameFactory.CreateCartographicLegendFrame (title, alias, lyr, valueExpression, userSpecifed, sourceType);

			}
			else
			{
				XmlNode nodeListBounded= nodeFrame[tagUniqueStyleLegendRowDefinition, nsMXPString][tagStringTokenList, nsMXPString];

				if (nodeListBounded != null)
					userSpecifed = LoadStringTokenList (nodeListBounded, out tokenized);

				sourceType = tokenized ? RowTextSourceType.StyleNamePattern : RowTextSourceType.Expression;
			
				if (frame == null)
					frame = LegendFrameFactory.CreateCartographicLegendFrame (title, alias, lyr, userSpecifed, sourceType);

			}

			// The legend must be non-null here, since it is dereferenced without a check.
			if (legend.Frames[frame.Alias] == null)
				legend.Frames.Append (frame);

			LoadFrameSettings (nodeFrame, frame);

			return frame;
		}

		internal CustomLegendFrame LoadCustomLegendFrame(XmlNode nodeFrame, TeltaTro.Mapping.Legends.Legend legend, CustomLegendFrame frameApply)
		{
			string		alias		= nodeFrame.Attributes[attrAlias].Value;
			string		title		= nodeFrame.Attributes[attrName].Value;

			CustomLegendFrame frame = frameApply;

			if (frame == null)
				frame = (CustomLegendFrame)LegendFrameFactory.CreateCustomLegendFrame (title, alias, null);

			// check to see if the legend is loaded, or only the frame, if only the frame, then append it to the legend so
			// that we have it back as a legend frame. 
			if (legend.Frames[frame.Alias] == null)
				legend.Frames.Append (frame);

			LoadFrameSettings (nodeFrame, frame);

			return frame;
		}

		/// <summary>
		/// Load a StringTokenList.
		/// </summary>
		/// <param name="nodeStringTokenList"></param>
		/// <param name="bTokenized">Returns true if the formatted string was formed from tokenized string items.</param>
		/// <returns></returns>
		string LoadStringTokenList(XmlNode nodeStringTokenList, out bool bTokenized)
		{
			XmlNodeList  nodeListItems = nodeStringTokenList.ChildNodes;
			bTokenized = false;

			string sT = "";

			for(int i = 0; i < nodeListItems.Count; i++)
			{
				XmlNode nodeItem = nodeListItems[i];
				XmlNode nodeToken = nodeItem.ChildNodes[0];

				if (nodeToken.LocalName == tagText && nodeToken.NamespaceURI == nsMXPString)
				{
					sT += nodeToken.InnerText;
					bTokenized = true;
				}
				else if (nodeToken.LocalName == tagGeometryTypeToken && nodeToken.NamespaceURI == nsMXPString)
				{
					sT += "%";
					bTokenized = true;
				}
				else if (nodeToken.LocalName == tagLayerNameToken && nodeToken.NamespaceURI == nsMXPString)
				{
					sT += "#";
					bTokenized = true;
				}
				else if (nodeToken.LocalName == tagStringValueExpression && nodeToken.NamespaceURI == nsMXPString)
				{
					// The whole item, not its first child, is handed to the expression loader.
					sT = LoadTeltaTroExpression(nodeItem);
					bTokenized = false; //its the string value expression
				}
			}

			return sT.Trim();
		}
		#endregion

		#region Legend Loading
		
		internal void Load(XmlNode nodeLegend, Map map)
		{
			// _map is overwritten with the map being loaded, whatever the constructor stored.
			_map = map;

			// We need a size as argument for the LegendFactory.CreateLegend() method, but we don't
			// know it at load time.  So we create the legend arbitrarily, load all properties off the node and then
			// set them back.
			Size size = new Size(100, 100);

			Legend legend = _legendFactory.CreateLegend(size);

			// Registration happens before any frame is read, so the legend is in the dictionary
			// under its id even if frame loading fails later.
			if (_wsLoader != null)
			{
				string id = nodeLegend.Attributes["id"].Value;
				_wsLoader.Dictionary.Add(id, legend);
			}

			// name, no default value here.
			legend.Name = nodeLegend.Attributes[attrName].Value;

			// alias
			string alias = nodeLegend.Attributes[attrAlias].Value;
			//check if the alias is already there.
			if (_legendFactory[alias] == null)
				legend.Alias = alias;

			// Format
			XmlNode nodeLayout = nodeLegend[tagLegendLayout, nsMXPString];
			XmlNode nodeFrameAlignment = nodeLayout[tagLegendFrameAlignment, nsMXPString];
			// Vertical is the default and is checked first, so it wins when both alignment
			// elements are present.
			LegendFrameAlignment frameAlignment = LegendFrameAlignment.Vertical;
	
			if (nodeFrameAlignment != null)
			{
				if (nodeFrameAlignment[tagVerticalAlignment, nsMXPString] != null)
					frameAlignment = LegendFrameAlignment.Vertical;
				else if (nodeFrameAlignment[tagHorizontalAlignment, nsMXPString] != null)
					frameAlignment = LegendFrameAlignment.Horizontal;
			}

			bool bSizeToFrame = true;
			SolidBrush brush = null;
			Pen pPen = null;
			XmlNode nodeFrame = nodeLegend[tagLegendFrame, nsMXPString];

			// no border unless a border pen is loaded
			legend.Border = false;

			if (nodeFrame != null)
			{
				// An explicit size element turns off size-to-frame, and the size is then read
				// further down.
				bSizeToFrame = nodeFrame[tagLegendSize, nsMXPString] == null;
				
				XmlNode nodeAreaStyle = GetStyleOrNamedStyleNode(nodeFrame, tagAreaStyle, nsMXPString);

				if (nodeAreaStyle != null)
				{
					LoadAreaStyle(nodeAreaStyle, out brush, out pPen);
					// Only a pen that was actually loaded switches the border on; otherwise it
					// stays off as set above.
					if (brush != null) legend.BackgroundBrush = brush;
					if (pPen != null)
					{
						legend.BorderPen = pPen;
						legend.Border = true;
					}
				}
			}

			bool autoLayout = XmlConvert.ToBoolean (nodeLegend.Attributes[attrAutoLayout].Value);

			// The value under the frames-per-row tag goes into percolumn and the frames-per-column
			// value into perrow, and they are passed to LegendFormat in that order.
			int percolumn;
			NodeInt(nodeLayout, tagLegendFramesPerRow, out percolumn);

			int perrow;
			NodeInt(nodeLayout, tagLegendFramesPerColumn, out perrow);

			XmlNode nodeFrameSpacing = nodeLayout[tagLegendFrameSpacing, nsMXPString];
			int horzSpacing;
			NodeInt(nodeFrameSpacing, tagLegendHorizontalFrameSpacing, out horzSpacing);

			int vertSpacing;
			NodeInt(nodeFrameSpacing, tagLegendVerticalFrameSpacing, out vertSpacing);
			
			// set the format
			legend.Format = new LegendFormat(
				frameAlignment,
				autoLayout,
				bSizeToFrame,
				percolumn,
				perrow,
				horzSpacing,
				vertSpacing);
			
			// size
			if (!bSizeToFrame)
			{
				// nodeFrame is non-null here, because bSizeToFrame can only become false inside
				// the nodeFrame check above.
				XmlElement nodeSize = nodeFrame[tagLegendSize, nsMXPString];
				XmlNode nodeWidth = nodeSize[tagImageWidth, nsMXPString];
				XmlNode nodeHeight = nodeSize[tagImageHeight, nsMXPString];
				// Width and height stay 0 unless the matching element is found and its text parses
				// as an integer.
				int width = 0;
				int height = 0;

				if (tagImageWidth.Equals(nodeWidth.LocalName) && nsMXPString.Equals(nodeWidth.NamespaceURI))
					width = XmlConvert.ToInt32(nodeWidth.InnerText);
				
				if (tagImageHeight.Equals (nodeHeight.LocalName) && nsMXPString.Equals (nodeHeight.NamespaceURI))
					height = XmlConvert.ToInt32(nodeHeight.InnerText);
				
				legend.Size = new Size(width, height);
			}
			
			// Frames
			XmlNode nodeFrameList = nodeLegend[tagLegendFrameList];

			if (nodeFrameList != null)
			{
				foreach (XmlNode node in nodeFrameList.ChildNodes)
				{
					// Every child of the frame list needs a ref attribute, which is read before
					// the frame's kind is checked.
					string framereference	= node.Attributes[attrRef].Value;
					//we need to remove the legend and never set it back
					if(Engine.Session.Current.PartialWSLoadingEnabled && _wsLoader.m_listInValidIds.Contains(framereference))
					{
						_legendFactory.Remove(legend);
						_wsLoader.updateInValidIDsList(nodeLegend );
						continue;
					}
					else
					{
						// Modifier and object theme frames share one loader, which reads the count
						// flags only for the modifier kind; elements of any other kind are skipped
						// without notice.
						if ((tagModifierThemeLegendFrame.Equals (node.LocalName) || tagObjectThemeLegendFrame.Equals (node.LocalName)) && node.NamespaceURI.Equals (nsMXPString)) 
						{
							LoadThemeLegendFrame (node, legend, null, null);
						}
						else if (tagCartographicLegendFrame.Equals (node.LocalName) && nsMXPString.Equals (node.NamespaceURI)) 
						{
							LoadCartographicLegendFrame (node, legend, null, null);
						}
						else if (tagCustomLegendFrame.Equals (node.LocalName) && nsMXPString.Equals (node.NamespaceURI))
						{
							LoadCustomLegendFrame (node,legend, null);
						}
					}
				}
			}
		}
		#endregion
	}


}
