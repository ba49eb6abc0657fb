/*
 * Builds the XML that persists a label layer's sources, default label properties and label themes.
 * Save walks each label source. SaveLabelSource writes the source's attributes, a table reference,
 * its default properties and one theme element per modifier. SaveLabelProperties turns a single
 * LabelProperties into child elements, each written only when CheckAttributes reports its flag.
 * Modifiers are sent by runtime type to the override, selection, individual-value or ranged
 * writers, and the last two hand the detailed settings to ThemesPersistence. When built with
 * persistence services, each theme receives an id from the services, and table references are
 * looked up in the services' shared dictionary.
 */
using System;
using System.Collections;
using System.Xml;

using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Styles;
using TeltaTro.Text;

using Colors = System.Drawing.Color;
using Fonts = System.Drawing.Font;
using TeltaTro.Engine;

namespace TeltaTro.Persistence
{
	// The LabelLayerPersistence class writes label layer persistence XML from a LabelLayer object.
	internal class LabelLayerPersistence : GenericPersistence
	{
		/// <summary>
		/// Set only by the services constructor. When it stays null, themes are written without an
		/// id, and SaveLabelSource cannot resolve its table reference.
		/// </summary>
		IMxpInternalPersistenceServices _services = null;
		/// <summary>
		/// The base class works on the services' document. Keeping the services themselves lets
		/// this class assign ids and resolve table ids through the shared dictionary.
		/// </summary>
		public LabelLayerPersistence( IMxpInternalPersistenceServices services ) : base( services.Document )
		{
			_services = services;
		}

		/// <summary>
		/// Document-only form: no services, so no ids are assigned and SaveLabelSource cannot be
		/// used.
		/// </summary>
		internal LabelLayerPersistence( XmlDocument doc )
			: base( doc )
		{
		}

		// Constructor.
		internal LabelLayerPersistence( XmlDocument doc, bool isSerializing ) : base( doc )
		{
			// Only this constructor sets the base Serializing flag; the other two leave it at the
			// base default.
			Serializing = isSerializing;
		}

		/// <summary>
		/// Builds one label-properties element. Every part is optional and gated by
		/// CheckAttributes, so the element may end up holding only an empty text element. The table
		/// is passed through to expression saving for the caption and priorities, and it can be
		/// null when the modifier has no parent.
		/// </summary>
		internal XmlElement SaveLabelProperties( Table table, LabelProperties properties )
		{
			XmlElement elLabelProperties = CreateElement( tagLabelProperties );

			// Add visibility, but only if no attributes are set.  If a single attribute in the
			// LabelProperties object is set to inherit, then don't save it.
			if ( properties.CheckAttributes( LabelAttribute.VisibilityAll ) )
			{
				// The visibility constraint is always written inside this block; the three flags
				// below each add one optional attribute to it. When duplicates are allowed the
				// value is all, otherwise it is inter-layer.
				XmlElement elVisibility = CreateVisibilityConstraint( tagLabelVisibility,
					properties.Visibility );
				if ( properties.CheckAttributes( LabelAttribute.VisibilityAllowOverlap ) )
					SetAttribute( elVisibility, attrAllowOverlap, properties.Visibility.AllowOverlap );
				if ( properties.CheckAttributes( LabelAttribute.VisibilityAllowDuplicates ) )
					SetAttribute( elVisibility, attrAllowDuplicates, properties.Visibility.AllowDuplicates  ? valAll : valInterLayer);
				if ( properties.CheckAttributes( LabelAttribute.VisibilityAllowOutOfView ) )
					SetAttribute( elVisibility, attrAllowOutOfView, properties.Visibility.AllowOutOfView );
				elLabelProperties.AppendChild( elVisibility );
			}

			// Add label text properties.
			XmlElement elText = CreateElement( tagLabelText );
			// Justification is derived from alignment with a left/right swap: a label placed to
			// the right of its point is justified left, and one placed to the left is justified
			// right. This matches the horizontal alignment mapping in the layout block below.
			if ( properties.CheckAttributes( LabelAttribute.LayoutMultiLineJustification ) )
			{
				switch ( properties.Layout.Alignment )
				{
					case Alignment.CenterRight:
					case Alignment.TopRight:
					case Alignment.BottomRight:
						SetAttribute(elText, attrJustificationTextEffect, valLeft);
						break;
					case Alignment.CenterCenter:
					case Alignment.TopCenter:
					case Alignment.BottomCenter:
						SetAttribute(elText, attrJustificationTextEffect, valCenter);
						break;
					case Alignment.CenterLeft:
					case Alignment.BottomLeft:
					case Alignment.TopLeft:
						SetAttribute(elText, attrJustificationTextEffect, valRight);
						break;
				}
			}
			if ( properties.CheckAttributes( LabelAttribute.Style ) && properties.Style.Font != null)
			{
				// The font style is wrapped in a base-style element. When SaveFontStyle returns
				// null, no base style is written.
				XmlElement textStyle = SaveFontStyle( properties.Style.Font );
				if ( textStyle != null )
				{
					XmlElement baseStyle = CreateElement( tagBaseLabelStyle );
					// ImportNode produces a deep copy owned by this element's document.
					// AppendChild would throw if the node belonged to a different XmlDocument.
					baseStyle.AppendChild( baseStyle.OwnerDocument.ImportNode( textStyle, true ) );
					elText.AppendChild( baseStyle );
				}
			}
			if ( properties.CheckAttributes( LabelAttribute.Caption ) )
			{
				XmlElement elStringTokenList = CreateElement( tagStringTokenList );
				// The caption expression is saved as the single token inside the token list.
				elStringTokenList.AppendChild( SaveTeltaTroExpression( table, tagStringToken, properties.Caption, false ) );
				elText.AppendChild( elStringTokenList );
			}
			elLabelProperties.AppendChild( elText );

			if (properties.CheckAttributes(LabelAttribute.LayoutMultiLineSpacing))
			{
				// The limit is always the largest int value. Only the spacing attribute depends on
				// the properties, and for any spacing value other than Single, OnePointFive or
				// Double no spacing attribute is set.
				XmlElement maxLength = NewElement( tagLabelCharacterLimit, XmlConvert.ToString( 0x7fffffff ) );
				switch ( properties.Layout.MultiLine.Spacing )
				{
					case Text.Spacing.Single:
						SetAttribute( maxLength, attrSpacing, "1" );
						break;
					case Text.Spacing.OnePointFive:
						SetAttribute( maxLength, attrSpacing, "1.5" );
						break;
					case Text.Spacing.Double:
						SetAttribute( maxLength, attrSpacing, "2" );
						break;
				}
				elText.AppendChild( maxLength );
			}

			// The text-box element is created for every call but appended only when the font uses
			// the Box text effect, taking its fill from the font's back color.
			XmlElement elTextBoxStyle = CreateElement(tagLabelTextBox);
			if (properties.CheckAttributes(LabelAttribute.Style) && properties.Style.Font != null && properties.Style.Font.TextEffect == TextEffect.Box)
			{
				AreaStyle labelTextBoxAreaStyle = new AreaStyle();
				labelTextBoxAreaStyle.Interior = new SimpleInterior(2, properties.Style.Font.BackColor);

				elTextBoxStyle.AppendChild(SaveAreaStyle(_services, labelTextBoxAreaStyle, elTextBoxStyle));
				elLabelProperties.AppendChild(elTextBoxStyle);
			}

			// Add label callout line properties.
			if ( properties.CheckAttributes( LabelAttribute.CalloutLineTarget )
				|| properties.CheckAttributes( LabelAttribute.CalloutLineUse )
				|| properties.CheckAttributes( LabelAttribute.CalloutLineType )
				|| ( properties.CheckAttributes( LabelAttribute.Style ) && properties.Style.CalloutLine != null ) )
			{
				// Written when any one of the four callout conditions holds. Inside, each part is
				// added only under its own flag.
				XmlElement elCallout = CreateElement( tagLabelCallout );

				if ( properties.CheckAttributes( LabelAttribute.CalloutLineUse ) )
					SetAttribute( elCallout, attrVisible, properties.CalloutLine.Use);
				if ( properties.CheckAttributes( LabelAttribute.CalloutLineType ) )
				{
					SetAttribute( elCallout, attrLabelLineType,
						properties.CalloutLine.Type == CalloutLineType.Simple ? "none" : valLabelLineTypeArrow );
				}
				if ( properties.CheckAttributes( LabelAttribute.Style ) && properties.Style.CalloutLine != null)
				{
					XmlElement elCalloutStyle = SaveLineStyle(properties.Style.CalloutLine, elCallout);
					if (elCalloutStyle != null)
						 elCallout.AppendChild(elCalloutStyle);
				}
				// A target is saved only when its flag is set and the point exists.
				if ( properties.CheckAttributes( LabelAttribute.CalloutLineTarget ) && properties.CalloutLine.Target != null)
				{
					XmlElement target = CreateElement( tagCalloutTarget );
					target.AppendChild( SavePointGeometry( properties.CalloutLine.Target ) );
					elCallout.AppendChild( target );
				}
				elLabelProperties.AppendChild( elCallout );
			}

			// Add label reference position properties.
			if ( properties.CheckAttributes( LabelAttribute.ReferencePositionAll ) )
			{
				// The recalculate attribute covers three enum values. Any other value leaves the
				// attribute off.
				XmlElement elReferencePosition = CreateElement( tagLabelReferencePosition );

				if ( properties.CheckAttributes( LabelAttribute.ReferencePositionRecalculate ) )
				{
					if ( properties.ReferencePosition.Recalculate == RecalculateReferencePosition.OutOfView )
					{
						SetAttribute( elReferencePosition, attrLabelRecalculate, valOutOfView );
					}
					else if ( properties.ReferencePosition.Recalculate == RecalculateReferencePosition.Always )
					{
						SetAttribute( elReferencePosition, attrLabelRecalculate, valAlways );
					}
					else if ( properties.ReferencePosition.Recalculate == RecalculateReferencePosition.Never )
					{
						SetAttribute( elReferencePosition, attrLabelRecalculate, valNever );
					}
				}
				if ( properties.CheckAttributes( LabelAttribute.ReferencePositionGeometry ) )
				{
					if ( properties.ReferencePosition.Geometry != null )
					{
						// Whatever geometry is given, only its centroid is persisted, as a point
						// in that geometry's coordinate system.
						DPoint p = properties.ReferencePosition.Geometry.Centroid;
						Point pt = new Point( properties.ReferencePosition.Geometry.CoordSys, p.x, p.y );
						elReferencePosition.AppendChild( SavePointGeometry( pt ) );
					}
				}
				if ( properties.CheckAttributes( LabelAttribute.ReferencePositionLineInterval ) )
				{
					double value = properties.ReferencePosition.LineInterval;
					elReferencePosition.AppendChild( NewElement( tagLineLabelPositionInterval, XmlConvert.ToString( value ) ) );
				}
				elLabelProperties.AppendChild( elReferencePosition );
			}

			// Add label layout properties.
			LabelAttribute layoutAttributes =
				LabelAttribute.LayoutOffset | LabelAttribute.LayoutAlignment | LabelAttribute.LayoutRelativeOrientation;

			// The alignment switch runs whenever any of the three layout flags is set, because the
			// signs of the saved offsets depend on the alignment even when only LayoutOffset is
			// requested.
			if ( properties.CheckAttributes( layoutAttributes ) )
			{
				XmlElement elLabelLayout = CreateElement( tagLabelLayout );

				XmlElement elAlignment = CreateElement( tagAlignment );
				XmlElement elHoriz = CreateElement( tagHorizontalAlignment );
				XmlElement elVert = CreateElement( tagVerticalAlignment );
				// Both offsets start at zero. An alignment not listed in the switch leaves them at
				// zero and leaves the alignment elements empty.
				int offsetX = 0;
				int offsetY = 0;
				// A single Offset magnitude is split into signed X/Y values. For example, TopLeft
				// with Offset 5 gives vertical bottom, horizontal right, offsetX -5 and offsetY
				// -5, while BottomCenter gives top, center, 0 and 5.
				switch ( properties.Layout.Alignment )
				{
					case Alignment.CenterLeft:
						elVert.InnerText = valCenter;
						elHoriz.InnerText = valRight;
						offsetY = 0;
						offsetX = -properties.Layout.Offset;
						break;
					case Alignment.CenterCenter:
						elVert.InnerText = valCenter;
						elHoriz.InnerText = valCenter;
						offsetY = 0;
						offsetX = 0;
						break;
					case Alignment.CenterRight:
						elVert.InnerText = valCenter;
						elHoriz.InnerText = valLeft;
						offsetY = 0;
						offsetX = properties.Layout.Offset;
						break;
					case Alignment.TopLeft:
						elVert.InnerText = valBottom;
						elHoriz.InnerText = valRight;
						offsetY = -properties.Layout.Offset;
						offsetX = -properties.Layout.Offset;
						break;
					case Alignment.TopCenter:
						elVert.InnerText = valBottom;
						elHoriz.InnerText = valCenter;
						offsetY = -properties.Layout.Offset;
						offsetX = 0;
						break;
					case Alignment.TopRight:
						elVert.InnerText = valBottom;
						elHoriz.InnerText = valLeft;
						offsetY = -properties.Layout.Offset;
						offsetX = properties.Layout.Offset;
						break;
					case Alignment.BottomLeft:
						elVert.InnerText = valTop;
						elHoriz.InnerText = valRight;
						offsetY = properties.Layout.Offset;
						offsetX = -properties.Layout.Offset;
						break;
					case Alignment.BottomCenter:
						elVert.InnerText = valTop;
						elHoriz.InnerText = valCenter;
						offsetY = properties.Layout.Offset;
						offsetX = 0;
						break;
					case Alignment.BottomRight:
						elVert.InnerText = valTop;
						elHoriz.InnerText = valLeft;
						offsetY = properties.Layout.Offset;
						offsetX = properties.Layout.Offset;
						break;
				}
				// The horizontal element is appended before the vertical one.
				if ( properties.CheckAttributes( LabelAttribute.LayoutAlignment ) )
				{
					elAlignment.AppendChild( elHoriz );
					elAlignment.AppendChild( elVert );
					elLabelLayout.AppendChild( elAlignment );
				}

				if ( properties.CheckAttributes( LabelAttribute.LayoutOffset ) )
				{
					// Offsets are written in pixel units.
					XmlElement elOffset = CreateElement( tagOffset );
					SetAttribute( elOffset, attrUOM, valPixelUnit );
					elOffset.AppendChild( NewElement( tagOffsetX, XmlConvert.ToString( offsetX ) ) );
					elOffset.AppendChild( NewElement( tagOffsetY, XmlConvert.ToString( offsetY ) ) );
					elLabelLayout.AppendChild( elOffset );
				}

				if ( properties.CheckAttributes( LabelAttribute.LayoutRelativeOrientation ) )
				{
					// A relative orientation replaces an explicit angle, so exactly one of the two
					// is written. A relative orientation other than Parallel or FollowPath writes
					// neither.
					if ( properties.Layout.UseRelativeOrientation )
					{
						switch ( properties.Layout.RelativeOrientation )
						{
							case RelativeOrientation.Parallel:
								elLabelLayout.AppendChild( NewElement( tagLabelRelativeOrientation, valParallel ) );
								break;
							case RelativeOrientation.FollowPath:
								elLabelLayout.AppendChild( NewElement( tagLabelRelativeOrientation, valFollowPath ) );
								break;
						}
					}
					else
					{
						// An explicit angle is saved in degrees, measured about the reference
						// point.
						XmlElement elAngle = NewElement( tagLabelAngle, XmlConvert.ToString( properties.Layout.Angle ) );
						SetAttribute( elAngle, attrUOM, valDegreeUnits );
						SetAttribute( elAngle, attrOrigin, valOriginReferencePoint );
						elLabelLayout.AppendChild( elAngle );
					}
				}

				elLabelProperties.AppendChild( elLabelLayout );
			}

			// Label base size
			if ( properties.CheckAttributes( LabelAttribute.BaseSize ) ) 
			{
				// The use-scale attribute and the scale value are both written whenever the
				// base-size flag is set.
				XmlElement elLabelBaseSize = CreateElement( tagLabelBaseSize );
				SetAttribute( elLabelBaseSize, attrUseScale, properties.BaseSize.UseScale );
				elLabelBaseSize.AppendChild( NewElement( tagMapScale, XmlConvert.ToString( properties.BaseSize.Scale ) ) );
				elLabelProperties.AppendChild( elLabelBaseSize );
			}

			// Label priority.
			if ( properties.CheckAttributes( LabelAttribute.PriorityAll ) ) 
			{
				// PriorityAll gates the container. Major and minor expressions are added
				// independently under their own flags.
				XmlElement elPriority = CreateElement( tagLabelPriority );
				if ( properties.CheckAttributes( LabelAttribute.PriorityMajor ) ) 
					elPriority.AppendChild( SaveTeltaTroExpression( table, tagMajorPriority, properties.Priority.Major, false, 0.0  ) );
				if ( properties.CheckAttributes( LabelAttribute.PriorityMinor ) ) 
					elPriority.AppendChild( SaveTeltaTroExpression( table, tagMinorPriority, properties.Priority.Minor, false, 0.0 ) );
				elLabelProperties.AppendChild( elPriority );
			}	

			return elLabelProperties;
		}


		// adds the 'tag name' and 'alias' to the LabelModifier node
		private void SaveLabelThemeSettings(XmlElement elModifier, LabelModifier modifier)
		{
			// Also registers the modifier in the services dictionary under a freshly issued id and
			// stamps that id on the element. Without services, the id attribute is omitted.
			SaveVisibilityConstraint(elModifier, modifier);
			elModifier.SetAttribute(attrName, modifier.Name);
			elModifier.SetAttribute(attrAlias, modifier.Alias);

			if(_services != null)
			{
				string id = _services.GetNextID();
				_services.Dictionary.Add(modifier, id );
				elModifier.SetAttribute("id", id);
			}
		}

		// saves code common to all the label theme persistence methods
		private XmlElement SaveLabelOverrideTheme( OverrideLabelModifier modifier)
		{
			// Override Label Modifier
			XmlElement elLabelOverrideTheme = CreateElement(tagLabelOverrideTheme);
			SaveLabelThemeSettings(elLabelOverrideTheme, modifier);
			// A modifier with no parent saves its properties with a null table.
			Table lTable = modifier.Parent == null ? null : modifier.Parent.Table;
			elLabelOverrideTheme.AppendChild( SaveLabelProperties( lTable, modifier.Properties ) );
			return elLabelOverrideTheme;
		}

		// Saves a SelectionLabelModifier
		private XmlElement SaveSelectionLabelModifier( SelectionLabelModifier modifier )
		{
			// Writes one selection condition per entry in Properties. Each condition compares the
			// first expression column for equality with the entry's key, then saves that entry's
			// label properties.
			XmlElement selectionTheme = CreateElement(tagLabelSelectionTheme);
			SaveLabelThemeSettings(selectionTheme, modifier);

			XmlElement selectionConditionList = CreateElement(tagLabelSelectionConditionList);
			Table lTable = modifier.Parent == null ? null : modifier.Parent.Table;
			foreach (DictionaryEntry property in modifier.Properties)
			{
				XmlElement selectionCondition = CreateElement(tagLabelSelectionCondition);

				XmlElement xmlModifierFilter = CreateElement(tagStringFilter);

				// create the value expression. This contains the name of the attribute being modified
				string[] columnNames = modifier.Expressions;
				XmlElement stringValueExpression = CreateElement(tagStringValueExpression);
				// Only the first expression name is used, for every condition.
				stringValueExpression.AppendChild(NewElement(tagAttributeName, columnNames[0] ));
				xmlModifierFilter.AppendChild(stringValueExpression);

				// add the operator
				xmlModifierFilter.AppendChild(NewElement(tagOperator, valOpEq));

				// add the actual string value to condition
				xmlModifierFilter.AppendChild(NewElement(tagStringValue, property.Key.ToString()));

				selectionCondition.AppendChild(xmlModifierFilter);

				// add the LabelProperties
				LabelProperties lProps = property.Value as LabelProperties;
				selectionCondition.AppendChild( SaveLabelProperties( lTable, lProps) );
				selectionConditionList.AppendChild(selectionCondition);
			}

			selectionTheme.AppendChild(selectionConditionList);

			return selectionTheme;
		}

		/// <summary>
		/// Writes the common theme settings here, then lets ThemesPersistence add the
		/// value-specific settings to the same element.
		/// </summary>
		internal XmlElement SaveIndividualValueLabelTheme(IndividualValueLabelTheme theme)
		{
			XmlElement labelTheme = CreateElement(tagLabelIndividualValueTheme);
			SaveLabelThemeSettings(labelTheme, theme);

			ThemesPersistence tempThemesPersistence = null;
			// With services, the helper shares them, including ids and the dictionary. Otherwise
			// it is built from the base workspace document alone.
			if (_services != null)
				tempThemesPersistence = new ThemesPersistence(_services);
			else
				tempThemesPersistence = new ThemesPersistence( _workSpaceDoc );
			// save the rest of the theme, font names, colors, etc
			tempThemesPersistence.AttachIndividualValueLabelThemeSettings( labelTheme, theme );
			return labelTheme;
		}

		/// <summary>
		/// Same pattern as the individual-value theme, but it writes a range-theme element and
		/// attaches ranged settings.
		/// </summary>
		internal XmlElement SaveRangedLabelTheme(RangedLabelTheme theme)
		{
			XmlElement labelTheme = CreateElement(tagLabelRangeTheme);
			SaveLabelThemeSettings(labelTheme, theme);

			ThemesPersistence tempThemesPersistence = null;
			if (_services != null)
				tempThemesPersistence = new ThemesPersistence(_services);
			else
				tempThemesPersistence = new ThemesPersistence( _workSpaceDoc );
			// save the rest of the theme, font names, colors, etc
			tempThemesPersistence.AttachRangedLabelThemeSettings( labelTheme, theme );
			return labelTheme;
		}	



		/// <summary>
		/// Given a table's alias, looks up the table's ID in the services dictionary
		/// </summary>
		private string tableAliasToID(string tableAlias)
		{
			// Table ids are expected under the key "_table_" followed by the alias, so each table
			// must already be registered in the dictionary before its label source is saved. This
			// also requires the services constructor.
			return _services.Dictionary["_table_" + tableAlias];
		}

		/// <summary>
		/// Produces one label-source element: attributes, visibility, table reference, base
		/// properties, then a theme list in modifier order.
		/// </summary>
		internal XmlElement SaveLabelSource( LabelSource labelSource )
		{
			XmlElement elLabelSource = CreateElement( tagLabelSource );

			// save max labels
			SetAttribute(elLabelSource, attrMaxLabels, labelSource.Maximum);

			// Add name to Label Source
			SetAttribute(elLabelSource, attrName, labelSource.Name);
			SetAttribute(elLabelSource, attrAlias, labelSource.Alias);

			// Visibility Constraint.
			SaveVisibilityConstraint( elLabelSource, labelSource );

			// add table info
			XmlElement dataSourceRef = CreateElement(tagDataSourceRef);

			// set the XML reference to point to the table tag's ID
			dataSourceRef.SetAttribute(attrRef, tableAliasToID(labelSource.Table.Alias));
			elLabelSource.AppendChild(dataSourceRef);

			// add base label properties.
			XmlElement baseLabelProps = CreateElement(tagBaseLabelProperties);
			// The default label properties are saved against the source's own table.
			baseLabelProps.AppendChild( SaveLabelProperties( labelSource.Table, labelSource.DefaultLabelProperties ) );
			elLabelSource.AppendChild( baseLabelProps );

			XmlElement elLabelThemeList = CreateElement(tagLabelThemeList);

			XmlElement labelTheme = null;
			// Check what type of LabelModifier we have in the Modifiers list and cast accordingly.
			foreach (LabelModifier modifier in labelSource.Modifiers)
			{
				// Dispatch is by runtime type, tested in this order. A modifier that matches none
				// of the four branches does not set labelTheme in that pass.
				if (modifier is OverrideLabelModifier)
				{
					OverrideLabelModifier ovrMod =  modifier as OverrideLabelModifier;
					labelTheme = SaveLabelOverrideTheme( ovrMod );
				}
				else if (modifier is SelectionLabelModifier)
				{
					SelectionLabelModifier selMod = modifier as SelectionLabelModifier;
					labelTheme = SaveSelectionLabelModifier( selMod );
				}
				else if(modifier is IndividualValueLabelTheme)
				{
					IndividualValueLabelTheme iMod = modifier as IndividualValueLabelTheme;
					labelTheme = SaveIndividualValueLabelTheme( iMod );
				}
				else if(modifier is RangedLabelTheme)
				{
					RangedLabelTheme iMod = modifier as RangedLabelTheme;
					labelTheme = SaveRangedLabelTheme( iMod );
				}
				elLabelThemeList.AppendChild(labelTheme);
			}
			elLabelSource.AppendChild(elLabelThemeList);
			return elLabelSource;
		}

		/// <summary>
		/// Collects every label source of the layer, in Sources order, into one list element, which
		/// is appended to the caller's layer element.
		/// </summary>
		internal void Save( XmlElement elLabelLayer, LabelLayer labelLayer )
		{
			XmlElement lsList = CreateElement(tagLabelSourceList);
			foreach(LabelSource lsource in labelLayer.Sources)
				lsList.AppendChild (SaveLabelSource(lsource));
			elLabelLayer.AppendChild(lsList);
		}
	}
}
