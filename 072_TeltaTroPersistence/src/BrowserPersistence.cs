/*
 * Serializes a browser view into a BrowserDefinition XML element, built with the base class's
 * CreateElement. The view is registered in the shared services dictionary under a freshly
 * generated id. The table behind the view's data is written as a DataSourceRef whose ref is looked
 * up under a "_table_"-prefixed key, so that table must already be registered before Save runs.
 * The definition then gets display conditions (navigation bar, default sizes, custom row heights
 * and hidden rows, active cell, panel cell and splits), behavior conditions and a column list, in
 * that order. Each row and column index read from the control is increased by one before it is
 * written.
 */
using System;
using System.Xml;
using TeltaTro.Mapping;

namespace TeltaTro.Persistence
{
    /// <summary>
    /// Utility class to save browser document to workspace file.
    /// </summary>
    class BrowserPersistence : GenericPersistence
    {
        /// <summary>
        /// Set once by the constructor. It supplies the id generator and the dictionary used both
        /// to register this view and to resolve table ids.
        /// </summary>
        IMxpInternalPersistenceServices _services = null;

        /// <summary>
        /// services.Document is read for the base class before the field is assigned, so services
        /// must not be null.
        /// </summary>
        public BrowserPersistence(IMxpInternalPersistenceServices services)
            : base(services.Document)
        {
            _services = services;
        }

        /// <summary>
        /// Find the id from the saved table reference.  Since tables are internally one or 
        /// more datasources, we reinsert it as an table refernce, with inner ref being the datasource id.
        /// </summary>
        /// <param name="tableAlias"></param>
        /// <returns></returns>
        private string GetTableRef(string tableAlias)
        {
            // The key is the table alias with "_table_" in front. An entry under that key must
            // have been added when the table was saved; what happens when it is missing is up to
            // the dictionary's indexer.
            return _services.Dictionary["_table_" + tableAlias];
        }

        /// <summary>
        /// Save transient browser window to an xml element.
        /// </summary>
        /// <param name="browserView"></param>
        /// <returns></returns>
        internal XmlElement Save(TeltaTro.Browser.Windows.Application.IBrowserDocumentView browserView)
        {
            // MXP BrowserDefinition
            XmlElement eleBrowserDefinition = CreateElement("BrowserDefinition");
            // The view is registered before the data check below, so it stays in the dictionary
            // even when Save throws NotSupportedException.
            string strID = _services.GetNextID();
            _services.Dictionary.Add(browserView, strID);
            eleBrowserDefinition.SetAttribute("id", strID);

            // Only table-backed browser data can be saved. When the factory returns null for the
            // control's data, Save throws before any child element is built.
            TeltaTro.Browser.ITableBrowserData data = TeltaTro.Browser.BrowserDataFactory.GetTableBrowserData(browserView.BrowserControl.Data);
            if (data == null)
            {
                throw new System.NotSupportedException();
            }

            // MXP DataSourceRef
            XmlElement eleDataSourceRef = CreateElement("DataSourceRef");
            // Links the definition to the saved data source through the id registered for the data
            // table's alias.
            eleDataSourceRef.SetAttribute("ref", GetTableRef(data.Table.Alias));
            eleBrowserDefinition.AppendChild(eleDataSourceRef);

            // MXP BrowserDisplayConditions
            XmlElement eleBrowserDisplayConditions = CreateElement("BrowserDisplayConditions");
            // XmlConvert.ToString writes a boolean as lowercase "true" or "false".
            eleBrowserDisplayConditions.SetAttribute("visibleNavigationBar", XmlConvert.ToString(browserView.BrowserControl.Navigation.Visible));

            // MXP BrowserGlobalRowHeight
            XmlElement eleBrowserGlobalRowHeight = CreateElement("BrowserGlobalRowHeight");
            // The default row height is written as element text, with its unit in the uom
            // attribute; the column width below uses the same shape.
            eleBrowserGlobalRowHeight.InnerText = XmlConvert.ToString(browserView.BrowserControl.Rows.DefaultHeight);
            eleBrowserGlobalRowHeight.SetAttribute("uom", "teltatro:imagesize pixel");
            eleBrowserDisplayConditions.AppendChild(eleBrowserGlobalRowHeight);

            // MXP BrowserGlobalColumnWidth
            XmlElement eleBrowserGlobalColumnWidth = CreateElement("BrowserGlobalColumnWidth");
            eleBrowserGlobalColumnWidth.InnerText = XmlConvert.ToString(browserView.BrowserControl.Columns.DefaultWidth);
            eleBrowserGlobalColumnWidth.SetAttribute("uom", "teltatro:imagesize pixel");
            eleBrowserDisplayConditions.AppendChild(eleBrowserGlobalColumnWidth);

            // MXP BrowserCustomRowRangeSet
            XmlElement eleBrowserCustomRowRangeSet = CreateElement("BrowserCustomRowRangeSet");
            {
                // MXP BrowserCustomRowRange
                int[] rows;
                int[] heights;

                // GetCustomHeights fills two parallel arrays: rows[i] is a row index and
                // heights[i] is its custom height. The loop indexes both arrays with the same i.
                browserView.BrowserControl.Rows.GetCustomHeights(out rows, out heights);
                for (int i = 0; i < rows.Length; i++)
                {
                    XmlElement eleBrowserCustomRowRange = CreateElement("BrowserCustomRowRange");
                    {
                        // MXP BrowserRowRange
                        XmlElement eleBrowserRowRange = CreateElement("BrowserRowRange");
                        // Each range covers a single row, written as "start end" with both ends
                        // equal; control row 4 yields the text "5 5".
                        string rowid = XmlConvert.ToString(rows[i] + 1);
                        eleBrowserRowRange.InnerText = String.Join(' '.ToString(), new string[] { rowid, rowid });
                        eleBrowserCustomRowRange.AppendChild(eleBrowserRowRange);

                        // MXP Height
                        XmlElement eleHeight = CreateElement("Height");
                        eleHeight.InnerText = XmlConvert.ToString(heights[i]);
                        eleHeight.SetAttribute("uom", "teltatro:imagesize pixel");
                        eleBrowserCustomRowRange.AppendChild(eleHeight);
                    }
                    eleBrowserCustomRowRangeSet.AppendChild(eleBrowserCustomRowRange);
                }

                // Hidden rows get separate range entries with no Height child, only a visible
                // attribute set to the inverse of Hidden. A row that also has a custom height
                // therefore produces two entries in the set.
                foreach (TeltaTro.Browser.Windows.IBrowserRow row in browserView.BrowserControl.Rows.GetHiddenRows())
                {
                    XmlElement eleBrowserCustomRowRange = CreateElement("BrowserCustomRowRange");
                    {
                        // MXP BrowserRowRange
                        XmlElement eleBrowserRowRange = CreateElement("BrowserRowRange");
                        string rowid = XmlConvert.ToString(row.Index + 1);
                        eleBrowserRowRange.InnerText = String.Join(' '.ToString(), new string[] { rowid, rowid });
                        eleBrowserCustomRowRange.AppendChild(eleBrowserRowRange);
                    }
                    eleBrowserCustomRowRange.SetAttribute("visible", XmlConvert.ToString(!row.Hidden));
                    eleBrowserCustomRowRangeSet.AppendChild(eleBrowserCustomRowRange);
                }
            }
            eleBrowserDisplayConditions.AppendChild(eleBrowserCustomRowRangeSet);

            {
                // MXP BrowserActiveCell
                if (browserView.BrowserControl.CurrentCell != null)
                {
                    // Written only when the control has a current cell. Its Left is saved as the
                    // column and its Top as the row, each plus one.
                    XmlElement eleBrowserActiveCell = this.CreateElement("BrowserActiveCell");
                    eleBrowserActiveCell.SetAttribute("ColumnID", XmlConvert.ToString(browserView.BrowserControl.CurrentCell.Left + 1));
                    eleBrowserActiveCell.SetAttribute("RowID", XmlConvert.ToString(browserView.BrowserControl.CurrentCell.Top + 1));
                    eleBrowserDisplayConditions.AppendChild(eleBrowserActiveCell);
                }
            }
            {
                // MXP BrowserPanelCell
                XmlElement eleBrowserPanelCell = this.CreateElement("BrowserPanelCell");
                // Comes from the horizontal split's left scroll position and the vertical split's
                // upper scroll position, each plus one.
                eleBrowserPanelCell.SetAttribute("ColumnID", XmlConvert.ToString(browserView.BrowserControl.Navigation.HorizontalSplit.LeftScrollPosition + 1));
                eleBrowserPanelCell.SetAttribute("RowID", XmlConvert.ToString(browserView.BrowserControl.Navigation.VerticalSplit.UpperScrollPosition + 1));
                eleBrowserDisplayConditions.AppendChild(eleBrowserPanelCell);

                // MXP BrowserHorizontalSplit
                {
                    XmlElement eleBrowserHorizontalSplit = this.CreateElement("BrowserHorizontalSplit");
                    // Position is cast to double and divided by 100.0, so a position of 35 is
                    // saved as splitLocation 0.35. splitBeforeCell is the right scroll position
                    // plus one.
                    eleBrowserHorizontalSplit.SetAttribute("splitLocation", XmlConvert.ToString((double)browserView.BrowserControl.Navigation.HorizontalSplit.Position / 100.0));
                    eleBrowserHorizontalSplit.SetAttribute("splitBeforeCell", XmlConvert.ToString(browserView.BrowserControl.Navigation.HorizontalSplit.RightScrollPosition + 1));
                    eleBrowserDisplayConditions.AppendChild(eleBrowserHorizontalSplit);
                    {
                        // MXP BrowserVerticalSplit
                        XmlElement eleBrowserVerticalSplit = this.CreateElement("BrowserVerticalSplit");
                        eleBrowserVerticalSplit.SetAttribute("splitLocation", XmlConvert.ToString((double)browserView.BrowserControl.Navigation.VerticalSplit.Position / 100.0));
                        eleBrowserVerticalSplit.SetAttribute("splitBeforeCell", XmlConvert.ToString(browserView.BrowserControl.Navigation.VerticalSplit.LowerScrollPosition + 1));
                        eleBrowserDisplayConditions.AppendChild(eleBrowserVerticalSplit);
                        // The display conditions element is attached only after both splits are
                        // appended. The definition's children end up in the order DataSourceRef,
                        // BrowserDisplayConditions, BrowserBehaviorConditions, BrowserColumnList.
                        eleBrowserDefinition.AppendChild(eleBrowserDisplayConditions);
                        {
                            // MXP BrowserBehaviorConditions
                            XmlElement eleBrowserBehaviorConditions = this.CreateElement("BrowserBehaviorConditions");
                            // Records whether the view's selection is synchronized, as a lowercase
                            // boolean.
                            eleBrowserBehaviorConditions.SetAttribute("synchronizeSelectionState", XmlConvert.ToString(browserView.SynchronizeSelection));
                            eleBrowserDefinition.AppendChild(eleBrowserBehaviorConditions);
                            {
                                // MXP BrowserColumnList
                                XmlElement eleBrowserColumnList = this.CreateElement("BrowserColumnList");
                                {
                                    int[] columns;
                                    int[] widths;
                                    // Same parallel-array shape as the row heights: columns[j] is
                                    // a control column index and widths[j] is its custom width.
                                    // The loop below searches these arrays for each column.
                                    browserView.BrowserControl.Columns.GetCustomWidths(out columns, out widths);
                                    // Every control column gets a BrowserColumn with a visible
                                    // attribute, including column 0. Column 0 gets no expression,
                                    // text or sort data, only a Width when it has a custom width.
                                    for (int i = 0; i < browserView.BrowserControl.Columns.Count; i++)
                                    {
                                        // MXP BrowserColumn
                                        XmlElement eleBrowserColumn = this.CreateElement("BrowserColumn");
                                        TeltaTro.Browser.Windows.IBrowserColumn breColumn = browserView.BrowserControl.Columns[i];
                                        eleBrowserColumn.SetAttribute("visible", XmlConvert.ToString(!breColumn.Hidden));
                                        if (i > 0)
                                        {
                                            // Control column i maps to data column i - 1, so
                                            // control column 3 reads Data.Columns[2].
                                            TeltaTro.Browser.IBrowserDataColumn brdColumn = browserView.BrowserControl.Data.Columns[i - 1];
                                            // An expression element is written only when the
                                            // column has one. The overload depends on the column
                                            // type: logical and date-time columns pass the type,
                                            // numbers pass false and 0, and all other types pass
                                            // false alone.
                                            if (brdColumn.Expression != null)
                                            {
                                                // MXP: TeltaTroExpression
                                                if (TeltaTro.Browser.BrowserColumnType.IsLogical(brdColumn.Type) ||
                                                    TeltaTro.Browser.BrowserColumnType.IsDateTime(brdColumn.Type))
                                                {
                                                    eleBrowserColumn.AppendChild(SaveTeltaTroExpression(data.Table, brdColumn.Expression, brdColumn.Type));
                                                }
                                                else if (TeltaTro.Browser.BrowserColumnType.IsNumber(brdColumn.Type))
                                                {
                                                    eleBrowserColumn.AppendChild(SaveTeltaTroExpression(data.Table, brdColumn.Expression, false, 0));
                                                }
                                                else
                                                {
                                                    eleBrowserColumn.AppendChild(SaveTeltaTroExpression(data.Table, brdColumn.Expression, false));
                                                }
                                            }
                                            {
                                                // MXP Text
                                                XmlElement eleText = this.CreateElement("Text");
                                                // The Text element holds the data column's alias and
                                                // is written for every data column, with or without
                                                // an expression.
                                                eleText.InnerText = brdColumn.Alias;
                                                eleBrowserColumn.AppendChild(eleText);
                                            }
                                            if (brdColumn.SortDirection != TeltaTro.Browser.SortDirection.None)
                                            {
                                                // sortOrdinal is the data column index, not a rank
                                                // among sorted columns. Sorted columns at control
                                                // positions 2 and 5 get ordinals 1 and 4.
                                                eleBrowserColumn.SetAttribute("sortOrder", brdColumn.SortDirection == TeltaTro.Browser.SortDirection.Ascending ? "ascending" : "descending");
                                                eleBrowserColumn.SetAttribute("sortOrdinal", XmlConvert.ToString(i - 1));
                                            }
                                        }
                                        // Linear search for this column in the custom widths. Only
                                        // the first match is written as a Width element, after
                                        // which the search stops.
                                        for (int j = 0; j < columns.Length; j++)
                                        {
                                            if (columns[j] == i)
                                            {
                                                XmlElement eleCustomWidth = this.CreateElement("Width");
                                                eleCustomWidth.InnerText = XmlConvert.ToString(widths[j]);
                                                eleCustomWidth.SetAttribute("uom", "teltatro:imagesize pixel");
                                                eleBrowserColumn.AppendChild(eleCustomWidth);
                                                break;
                                            }
                                        }
                                        eleBrowserColumnList.AppendChild(eleBrowserColumn);
                                    }
                                    // The column list is appended last, completing the
                                    // definition's element order before it is returned.
                                    eleBrowserDefinition.AppendChild(eleBrowserColumnList);

                                    return eleBrowserDefinition;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
