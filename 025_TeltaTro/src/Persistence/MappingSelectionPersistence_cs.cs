/*
 * Writes the session's selections to workspace XML and rebuilds them from it.
 * SelectionsPersistence creates the SelectionDefinitionSet, records the default selection's alias
 * and passes each selection to a SelectionPersistence. That class writes the selection's alias,
 * name, flags and style, plus the base table alias and feature keys of each result set. On load,
 * SelectionsLoader clears the session selections, has a SelectionLoader recreate each definition
 * under its alias, and then restores the default from the stored alias. Both directions work on
 * the shared Engine.Session.Current.Selections collection rather than on an object passed in.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using TeltaTro.Engine;
using TeltaTro.Data;
using TeltaTro.Styles;
using TeltaTro.Geometry;

namespace TeltaTro.Persistence
{
	/// <summary>
	/// SelectionPersistence manages the saving of Selections to Mws.
	/// One Selection per SelectionPersistence
	/// </summary>
	internal class SelectionPersistence : GenericPersistence
	{
		/// <summary>
		/// Element that the SelectionDefinition is appended to; SelectionsPersistence passes in the
		/// set element.
		/// </summary>
		XmlNode _nodeParent;
		Engine.Selection _selection;
		IMxpInternalPersistenceServices _services;

        /// <summary>
        /// constructor for use by workspace collection
        /// </summary>
        internal SelectionPersistence(XmlDocument doc,XmlNode nodeParent, Engine.Selection selection)
        : base(doc)
        {
            _nodeParent = nodeParent;
            _selection = selection;
        }

        /// <summary>
        /// constructor for use from ISerializable
        /// </summary>
        internal SelectionPersistence(XmlDocument doc, XmlNode nodeParent, Engine.Selection selection, bool isSerializing)
            : base(doc)
        {
            // Only this constructor sets Serializing; the other one leaves the base class value as
            // it is.
            Serializing = isSerializing;
            _nodeParent = nodeParent;
            _selection = selection;
        }



		///<summary>
		///Saves the Selection to a selection node.
		///</summary>
		public void Save()
		{
			// Children are written in this order: alias, optional name, editable, hide-tables,
			// composite style, visible, then the key lists.
			XmlElement nodeSelectionDef = CreateElement(tagSelectionDefinition);
			_nodeParent.AppendChild(nodeSelectionDef);

         // Alias is required
         XmlElement nodeAlias = CreateElement(tagAlias);
			nodeAlias.InnerText = _selection.Alias;
			nodeSelectionDef.AppendChild(nodeAlias);

			if (_selection.Name != null)
			{
				// Name is optional
				XmlElement nodeuserAlias = CreateElement(tagName);
				nodeuserAlias.InnerText = _selection.Name;
				nodeSelectionDef.AppendChild(nodeuserAlias);
			}

			XmlElement nodeEditable = CreateElement(tagEditable);
			// XmlConvert writes booleans as "true" or "false", which SelectionLoader reads back
			// with XmlConvert.ToBoolean.
			nodeEditable.InnerText = XmlConvert.ToString(_selection.Editable);
			nodeSelectionDef.AppendChild(nodeEditable);

			XmlElement nodeHideTables = CreateElement(tagHideTables);
			nodeHideTables.InnerText = XmlConvert.ToString(_selection.HideTables);
			nodeSelectionDef.AppendChild(nodeHideTables);

			//Get the Selections styles in 'tagCompositeStyle' mode.
			XmlElement nodeCompositeStyle = SaveCompositeStyle(_services, _selection.Style);
			nodeSelectionDef.AppendChild(nodeCompositeStyle);

			XmlElement nodeVisible = CreateElement(tagVisible);	
			nodeVisible.InnerText = XmlConvert.ToString(_selection.Visible);
			nodeSelectionDef.AppendChild(nodeVisible);

			//To write out the Selections keys, the KeyListDefinitionSet must be constructed first.
			XmlElement nodeKeyListDefinitionSet = CreateElement(tagKeyListDefinitionSet);
			nodeSelectionDef.AppendChild(nodeKeyListDefinitionSet);
			
			// Each result set becomes one KeyListDefinition holding its base table alias and a
			// KeyList of its feature keys. For example, a selection over two tables with 3 and 5
			// features yields two definitions with 3 and 5 Key elements.
			var numResultSetFeatureCollections = _selection.Count;

			for(int i=0; i<numResultSetFeatureCollections; i++)  
			{
				IResultSetFeatureCollection resultSet = _selection[i];

				XmlElement nodeKeyListDefinition = CreateElement(tagKeyListDefinition);
				nodeKeyListDefinitionSet.AppendChild(nodeKeyListDefinition);
					
				
				XmlElement nodeBaseTableName = CreateElement(tagDataSourceName);
				nodeBaseTableName.InnerText = resultSet.BaseTable.Alias;
				nodeKeyListDefinition.AppendChild(nodeBaseTableName);
				
				var nodeKeyList = CreateElement(tagKeyList);
				nodeKeyListDefinition.AppendChild(nodeKeyList);
				
				var numFeatures = resultSet.Count;

				for (int j=0; j < numFeatures; j++)
				{
					// Features are indexed through IDynamicFeatureCollection; a result set that
					// does not implement it throws InvalidCastException.
					Key key = ((IDynamicFeatureCollection)resultSet)[j].Key;

					var nodeKey = CreateElement(tagKey);
					nodeKey.InnerText = key.Value;
					nodeKeyList.AppendChild(nodeKey);
				}
			}
		}
	}

	/// <summary>
	/// SelectionsPersistence manages the saving of Selections to Mws.
	/// Once instance per workspace
	/// </summary>
	internal class SelectionsPersistence : GenericPersistence
	{

        internal SelectionsPersistence(XmlDocument doc) : base(doc) { }
        
        internal SelectionsPersistence(XmlDocument doc,bool isSerializing)
            : base(doc)
        {
            Serializing = isSerializing;
        }

		///<summary>
		///Saves the Selections to a selection definition set node.
		///</summary>
		public void Save()
		{
			//Create the SelectionDefinitionSet element, that holds the SelectionDefinitions
			XmlElement nodeSelectionDefSet = CreateElement(tagSelectionDefinitionSet);
			// The set is appended to the document itself. The document must not already have a
			// root element, because XmlDocument allows only one.
			_workSpaceDoc.AppendChild(nodeSelectionDefSet);

		    SelectionPersistence selPersistence = null;

			if(TeltaTro.Engine.Session.Current.Selections.DefaultSelection != null)
			{
				//Attach the alias of the default selection.
				XmlElement nodeAliasOfDefaultSelection = CreateElement(tagAliasOfDefaultSelection);
				nodeAliasOfDefaultSelection.InnerText = TeltaTro.Engine.Session.Current.Selections.DefaultSelection.Alias;
				nodeSelectionDefSet.AppendChild(nodeAliasOfDefaultSelection);
			}

			Engine.Selections collection = TeltaTro.Engine.Session.Current.Selections;


			var count = collection.Count;

			for(int i=0; i<count; i++)
			{
                // The Serializing mode is passed on to each per-selection writer.
                if (Serializing)
                    selPersistence = new SelectionPersistence(_workSpaceDoc, nodeSelectionDefSet, collection[i], true);
                else
                    selPersistence = new SelectionPersistence(_workSpaceDoc, nodeSelectionDefSet, collection[i]);

                selPersistence.Save();
			}
		}
	}

	/// <summary>
	/// SelectionLoader manages the loading of Selections from Mws.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods"), SuppressMessage("Microsoft.Naming", "CA1720:Identifier contains type name")]
	internal class SelectionLoader : GenericLoader
	{
		XmlNode _nodeSelectionDefinition;

		internal SelectionLoader(XmlDocument doc, XmlNode nodeSelectionDefinition) : base(doc)
		{
			_nodeSelectionDefinition = nodeSelectionDefinition;
		}

		///<summary>
		///Loads a Selection from the workspace.
		///</summary>
		public Engine.Selection Load()
		{

			// Returns null without changing the session when there is no definition node, no Alias
			// element or an empty alias.
			if (_nodeSelectionDefinition == null)
				return null;

			string selection_alias = null;

			XmlNode nodeAlias = _nodeSelectionDefinition[tagAlias];

			if (nodeAlias == null)
			{
				return null;
			}

			selection_alias = nodeAlias.InnerText;

			if (selection_alias == null || selection_alias.Length == 0)
			{
				return null;
			}

			bool reinstateDefaultSel = false;

			// An existing selection with the same alias is replaced: it is force-removed and
			// recreated, and if it was the default, the new one becomes the default.
			Engine.Selection selectio = TeltaTro.Engine.Session.Current.Selections[selection_alias];

			if (selectio != null)
			{
				// If its the default selection then reinstate it later
				if (TeltaTro.Engine.Session.Current.Selections.DefaultSelection != null)
					reinstateDefaultSel = selectio.Alias.Equals(TeltaTro.Engine.Session.Current.Selections.DefaultSelection.Alias);
				
				// Remove the selection
				TeltaTro.Engine.Session.Current.Selections.ForceRemove(selectio);
			}

			// Create new Selection
			selectio = TeltaTro.Engine.Session.Current.Selections.CreateSelection(selection_alias);

			if (reinstateDefaultSel)
				TeltaTro.Engine.Session.Current.Selections.DefaultSelection = selectio;

			XmlNode nodeName = _nodeSelectionDefinition[tagName];

			if (nodeName != null)
                selectio.Name = nodeName.InnerText;
			
			// Optional elements keep the new selection's values when absent. A boolean element
			// that is present must hold valid xsd:boolean text, or ToBoolean throws.
			XmlNode nodeEditable = _nodeSelectionDefinition[tagEditable];

			if (nodeEditable != null)
                selectio.Editable = XmlConvert.ToBoolean(nodeEditable.InnerText);
			
			XmlNode nodeHideTables = _nodeSelectionDefinition[tagHideTables];

			if (nodeHideTables != null)
                selectio.HideTables = XmlConvert.ToBoolean(nodeHideTables.InnerText);

			//The symbol style is a composite style element
			CompositeStyle compositeStyle = null;
		
			XmlNode nodeSelectionStyle = GetStyleOrNamedStyleNode(_nodeSelectionDefinition, tagCompositeStyle, nsMXPString);

			if (nodeSelectionStyle != null)
                compositeStyle = LoadCompositeStyle(nodeSelectionStyle);
			
			if (compositeStyle != null)
                selectio.Style = compositeStyle;
			
			XmlNode nodeVisible = _nodeSelectionDefinition[tagVisible];

			if (nodeVisible != null)
                selectio.Visible = XmlConvert.ToBoolean(nodeVisible.InnerText);

			// KeyListDefinitionSet is required here; its key lists are found through the mxp
			// prefix registered in _nsManager.
			XmlNode nodeKeyListDefinitionSet = _nodeSelectionDefinition[tagKeyListDefinitionSet];

			var keyListDefinitionNodes = nodeKeyListDefinitionSet.SelectNodes("mxp:KeyListDefinition",_nsManager);
			
			foreach (XmlNode keyListDefinition in keyListDefinitionNodes)
			{
				string path = null;

				XmlNode nodeBaseTableName = keyListDefinition[tagDataSourceName];
				if (nodeBaseTableName != null)
				{
					path = nodeBaseTableName.InnerText;

					// A definition with a missing or empty table name, or a name the catalog
					// cannot resolve, is skipped without an error.
					if (path != null && path.Length != 0)
					{
						Catalog catalog = TeltaTro.Engine.Session.Current.Catalog;

						Table table = catalog.GetTable(path);

						if (table != null)
						{
							KeyList keillist = new KeyList(table);

                            // The // step collects Key elements at any depth under KeyList, in
                            // document order.
                            foreach (XmlNode node1 in keyListDefinition.SelectNodes("mxp:KeyList//mxp:Key", _nsManager))
                            {
                                Key key = new Key(node1.InnerText);
                                keillist.Add(key);
                            }

							selectio.Add(keillist);
							
							// Manually dispose to clear references as Selection has a 
							// reference to resultset as well so GC will not be able to clear this
							keillist._mKeyList.Dispose();
							keillist._mKeyList = null;
						}
					}
				}
			}

			return selectio;
		}
	}

	/// <summary>
	/// SelectionsLoader manages the loading of Selections from Mws.
	/// Once instance per workspace
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods"), SuppressMessage("Microsoft.Naming", "CA1720:Identifier contains type name")]
	internal class SelectionsLoader : GenericLoader
	{
        internal SelectionsLoader(XmlDocument doc) : base(doc) { }

		///<summary>
		///Loads the Selections from the workspace.
		///</summary>
		public Engine.Selections Load()
		{
			// Absolute path from the document root, built with the nsMXP prefix, to every
			// SelectionDefinition inside the SelectionDefinitionSet.
			string sXpath = string.Format("/{0}:{1}/{0}:{2}", nsMXP, tagSelectionDefinitionSet, tagSelectionDefinition);

			XmlNodeList nodeList = _workSpaceDoc.DocumentElement.SelectNodes(sXpath,_nsManager);

			// With no stored definitions it returns null and leaves the existing session
			// selections untouched.
			if (nodeList.Count == 0)
				return null;


			// Clearing happens only after at least one definition was found, and before any of
			// them is loaded.
			Engine.Session.Current.Selections.ClearAll();

			
			//Load each individual selection
			foreach (XmlNode nodeSelectionDefinition in nodeList)
			{
				// The return value is not kept; each loader adds its selection to the session
				// collection itself.
				new SelectionLoader(_workSpaceDoc, nodeSelectionDefinition).Load();
			}


			//get the default selection
			sXpath = string.Format("/{0}:{1}/{0}:{2}", nsMXP, tagSelectionDefinitionSet, tagAliasOfDefaultSelection);

			XmlElement nodeAliasOfDefaultSelection = (_workSpaceDoc.DocumentElement.SelectSingleNode(sXpath,_nsManager) as XmlElement);

			Engine.Selections selections = TeltaTro.Engine.Session.Current.Selections;

			// The default is set from the stored alias only after all selections exist, since the
			// alias may name any of them.
			if (nodeAliasOfDefaultSelection != null)
				selections.DefaultSelection = selections[nodeAliasOfDefaultSelection.InnerText];
			
			return TeltaTro.Engine.Session.Current.Selections;

		}
	}
}
