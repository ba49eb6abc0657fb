/*
 * Rebuilds one browser window from a saved BrowserDefinition XML node. Load resolves the data
 * source reference through the shared object dictionary to a table alias, opens a BrowserForm over
 * that table and registers the form under its id. It then applies settings in a fixed order:
 * default row height and column width, the column list, custom row ranges, active cell, navigation
 * bar, splits, panel cell and selection synchronization. Saved row, column and cell numbers are
 * one-based and become zero-based before use. A missing required node or attribute raises
 * XmlException.
 */
using System;
using System.Xml;
using TeltaTro.Data;
using TeltaTro.Layout;
using TeltaTro.Browser.Windows;
using TeltaTro.Engine;
using TeltaTro.Windows.Forms;
using TeltaTro.Browser;
using SortDirection = TeltaTro.Browser.SortDirection;

namespace TeltaTro.Persistence
{
	/// <summary>
	/// Loader for browser windows that are saved as part of the workspace state
	/// </summary>
	internal class BrowserLoader : GenericLoader
	{
		/// <summary>
		/// Supplies the XML document passed to the base loader and the object dictionary that maps
		/// saved ids to loaded objects.
		/// </summary>
		private ILoadServices _services;

		public BrowserLoader(ILoadServices services) : base(services.Document)
		{
			_services = services;
		}

		internal BrowserForm Load(XmlNode nodeBrowserDefinition)
		{
			// Get the table
			TeltaTro.Data.Table browserTable = GetTable(nodeBrowserDefinition);
			// GetTable already throws XmlException when DataSourceRef or its ref attribute is
			// missing, so this case covers a reference that resolved to no table.
			if (browserTable == null)	throw new System.ApplicationException();

			// Create a form
			BrowserForm browserForm = new BrowserForm(BrowserDataFactory.Create(browserTable));

			// store this object reference
			string s = nodeBrowserDefinition.Attributes["id"].Value;
			// The id attribute is required; indexing a missing attribute yields null and the Value
			// read fails. The form is stored in the same dictionary that GetTable reads references
			// from.
			_services.ObjectDictionary.Add(s, browserForm);

			// Get the browser display conditions
			XmlNode nodeBrowserDisplayConditions = nodeBrowserDefinition[AppElements.BrowserDisplayConditions, "http://www.teltatro.com/mxp"];
			if (nodeBrowserDisplayConditions == null) throw new System.Xml.XmlException();

			// Read the global sizing information first.
			int innerInt;
			// NodeInt reports whether a value was read, so absent sizes leave the control's
			// defaults in place.
			if (base.NodeInt(nodeBrowserDisplayConditions, AppElements.BrowserGlobalRowHeight, out innerInt))
			{
				browserForm.BrowserControl.Rows.DefaultHeight = innerInt;
			}
			if(base.NodeInt(nodeBrowserDisplayConditions, AppElements.BrowserGlobalColumnWidth, out innerInt))
			{
				browserForm.BrowserControl.Columns.DefaultWidth = innerInt;
			}
			
			// Load the columns
			XmlNode nodeList = nodeBrowserDefinition[AppElements.BrowserColumnList, "http://www.teltatro.com/mxp"];
			if(nodeList != null)
			{
				// The saved list replaces whatever columns the data factory created, so columns
				// appear exactly in saved order.
				browserForm.BrowserControl.Data.Columns.Clear();
				// Number of column nodes skipped because their column could not be created.
				int skippedNodes = 0;
				// i is the browser column index and i + skippedNodes the XML child index. Nodes
				// [evaluator, A, Missing, C]: i=2 fails, so i drops to 1, j to 3 and skippedNodes
				// becomes 1. The next pass uses i=2 with child 3 (C), and the loop stops at i=3.
				for (int i = 0, j = nodeList.ChildNodes.Count; i < j; i++)
				{
					// This will determine if we create the column.
					bool createColumn = true;

					// Get the node for this column
					XmlNode nodeColumn = nodeList.ChildNodes[i + skippedNodes];

					// The first column is special, it defines the evaluator column.
					//
					if(i > 0)
					{
						// Get all the properties of the column
						string colExpression = base.NodeText(nodeColumn, "Text");
						string colTeltaTroExpression = base.LoadTeltaTroExpression(nodeColumn);
						// Without a sortOrder attribute the enum's zero value is kept; with one,
						// only the exact text "descending" gives Descending and any other text
						// gives Ascending.
						SortDirection sortOrder = 0;
						if(nodeColumn.Attributes[AppAttributes.sortOrder] != null)
						{
							sortOrder = (string.Compare(nodeColumn.Attributes[AppAttributes.sortOrder].Value, "descending") == 0) ? SortDirection.Descending : SortDirection.Ascending;
						}

						// An expression equal to its TeltaTro form, or having no TeltaTro form, is
						// taken as a plain table column name.
						if(colTeltaTroExpression == null || string.Compare(colExpression, colTeltaTroExpression) == 0)
						{
							// The column name lookup throws ArgumentException when the table has
							// no such column; that node is then skipped instead of failing the
							// whole load.
							try
							{
								// Create a column in the browser
								TeltaTro.Data.Column xColumn = browserTable.TableInfo.Columns[colExpression];
								browserForm.BrowserControl.Data.Columns.Create(xColumn, sortOrder);
							}
							catch(System.ArgumentException)
							{
								createColumn = false;
								// Decrementing i and j keeps later columns at consecutive browser
								// indexes even though one XML node was consumed without creating a
								// column.
								i--;
								j--;
								skippedNodes++;
							}
						}
						else
						{
							browserForm.BrowserControl.Data.Columns.Create(colExpression, colTeltaTroExpression, browserTable, sortOrder);
						}
					}

					// The evaluator node at i=0 creates no column but still applies its visibility
					// and width to browser column 0.
					if(createColumn)
					{
						// Set the visibility of the column
						if(nodeColumn.Attributes[AppAttributes.visible] != null)
						{
							// The saved flag says visible, while SetHidden expects hidden, so the
							// value is negated.
							browserForm.BrowserControl.Columns.SetHidden(BrowserRange.Column(i), new bool[] {!XmlConvert.ToBoolean(nodeColumn.Attributes[AppAttributes.visible].Value)});
						}

						// Set the width
						if(base.NodeInt(nodeColumn, "Width", out innerInt))
						{
							browserForm.BrowserControl.Columns.SetWidths(BrowserRange.Column(i), new int[]{innerInt});
						}
					}
				}
			}

			XmlNode nodeBrowserCustomRows = nodeBrowserDisplayConditions[AppElements.BrowserCustomRowRangeSet, "http://www.teltatro.com/mxp"];
			// Each range may set visibility, height or both; a range with neither changes nothing.
			if(nodeBrowserCustomRows != null)
			{
				// Load each defined row range.
				foreach(XmlNode nodeBrowserCustomRow in nodeBrowserCustomRows)
				{
					// Pull the row range
					string strBrowserRowRange = base.NodeText(nodeBrowserCustomRow, AppElements.BrowserRowRange);
					if(strBrowserRowRange == null) throw new System.Xml.XmlException();
					string[] rowRange = strBrowserRowRange.Split(AppValues.RangeSeparator);
					if(rowRange.Length != 2) throw new System.Xml.XmlException();
					// Saved rows are one-based and inclusive: "3 7" becomes rows 2 to 6. Text with
					// no separator or more than one splits into a count other than two and is
					// rejected.
					BrowserRange brRange = BrowserRange.Rows(XmlConvert.ToInt32(rowRange[0])-1, XmlConvert.ToInt32(rowRange[1])-1);
			
					// If visibility is specified, set it.
					if(nodeBrowserCustomRow.Attributes[AppAttributes.visible] != null)
					{
						bool rowVisible = XmlConvert.ToBoolean(nodeBrowserCustomRow.Attributes[AppAttributes.visible].Value);
						// One value per row in the range: rows 2 to 6 give 6 - 2 + 1 = 5 entries.
						browserForm.BrowserControl.Rows.SetHidden(brRange, GenerateValues(!rowVisible, brRange.Bottom - brRange.Top + 1));
					}

					// If custom height is specified, set it.
					if(base.NodeInt(nodeBrowserCustomRow, "Height", out innerInt))
					{
						browserForm.BrowserControl.Rows.SetHeights(brRange, GenerateValues(innerInt, brRange.Bottom - brRange.Top + 1));
					}
				}
			}

			// Influence the behavior of the window
			// Find the active cell.
			XmlNode nodeActiveCell = nodeBrowserDisplayConditions[AppElements.BrowserActiveCell, "http://www.teltatro.com/mxp"];
			// Determine if we should set the active cell
			if(nodeActiveCell != null)
			{
				browserForm.BrowserControl.CurrentCell = GetCellRange(nodeActiveCell);
			}
			else
			{
				// Without a saved active cell, any current cell is cleared.
				browserForm.BrowserControl.CurrentCell = null;	// This should be safe.
			}

			// Is navigation visible?
			if(nodeBrowserDisplayConditions.Attributes[AppAttributes.visibleNavigationBar] != null)
			{
				browserForm.BrowserControl.Navigation.Visible = XmlConvert.ToBoolean(nodeBrowserDisplayConditions.Attributes[AppAttributes.visibleNavigationBar].Value);
			}

			XmlNode nodeHorizontalSplit = nodeBrowserDisplayConditions[AppElements.BrowserHorizontalSplit, "http://www.teltatro.com/mxp"];
			if (nodeHorizontalSplit != null)
			{
				int splitLocation; 
				int splitBeforeCell;
				GetSplitInformation(nodeHorizontalSplit, out splitBeforeCell, out splitLocation);
				browserForm.BrowserControl.Navigation.HorizontalSplit.Position = splitBeforeCell;
				browserForm.BrowserControl.Navigation.HorizontalSplit.RightScrollPosition = splitLocation;
			}

			XmlNode nodeVerticalSplit = nodeBrowserDisplayConditions[AppElements.BrowserVerticalSplit, "http://www.teltatro.com/mxp"];
			if (nodeVerticalSplit != null)
			{
				int splitLocation; 
				int splitBeforeCell;
				GetSplitInformation(nodeVerticalSplit, out splitBeforeCell, out splitLocation);
				browserForm.BrowserControl.Navigation.VerticalSplit.Position = splitBeforeCell;
				browserForm.BrowserControl.Navigation.VerticalSplit.LowerScrollPosition = splitLocation;
			}

			XmlNode nodeBrowserPanelCell = nodeBrowserDisplayConditions[AppElements.BrowserPanelCell, "http://www.teltatro.com/mxp"];
			// Unlike the active cell, the panel cell is required. Its left column and top row set
			// the scroll positions of the left and upper split panes.
			if (nodeBrowserPanelCell == null) throw new System.Xml.XmlException();
			BrowserRange bpRange = GetCellRange(nodeBrowserPanelCell);
			browserForm.BrowserControl.Navigation.HorizontalSplit.LeftScrollPosition = bpRange.Left;
			browserForm.BrowserControl.Navigation.VerticalSplit.UpperScrollPosition = bpRange.Top;

			// Set the behavior
			XmlNode nodeBehavior = nodeBrowserDefinition[AppElements.BrowserBehaviorConditions, "http://www.teltatro.com/mxp"];
			if (nodeBehavior != null)
			{
				if(nodeBehavior.Attributes[AppAttributes.synchronizeSelectionState] != null)
				{
					// Applies only when the attribute is present; otherwise the form keeps its own
					// synchronization setting.
					browserForm.SynchronizeSelection = XmlConvert.ToBoolean(nodeBehavior.Attributes[AppAttributes.synchronizeSelectionState].Value);
				}
			}
			return browserForm;
		}

		/// <summary>
		/// Builds an array of count copies of value, matching the per-row array shape that the
		/// SetHidden and SetHeights calls take.
		/// </summary>
		private static bool[] GenerateValues(bool value, int count)
		{
			bool[] b = new bool[count];
			for (int i = 0; i < count; i++)
			{
				b[i] =  value;
			}
			return b;
		}

		private static int[] GenerateValues(int value, int count)
		{
			int[] b = new int[count];
			for (int i = 0; i < count; i++)
			{
				b[i] =  value;
			}
			return b;
		}

		/// <summary>
		/// The splitLocation attribute must be a fraction from 0 to 1 and is scaled to a truncated
		/// whole percent (0.375 gives 37). splitBeforeCell is one-based and returned minus one.
		/// Either attribute missing, or a fraction out of range, raises XmlException.
		/// </summary>
		private static void GetSplitInformation(XmlNode nodeSplit, out int splitLocation, out int splitBeforeCell)
		{
			if(nodeSplit.Attributes[AppAttributes.splitLocation] == null) throw new System.Xml.XmlException();
			double dSplitBeforeCell = XmlConvert.ToDouble(nodeSplit.Attributes[AppAttributes.splitLocation].Value);
			if(dSplitBeforeCell < 0 || dSplitBeforeCell > 1) throw new System.Xml.XmlException();
			splitLocation = (int)(dSplitBeforeCell * 100.0);

			if(nodeSplit.Attributes[AppAttributes.splitBeforeCell] == null) throw new System.Xml.XmlException();
			splitBeforeCell = XmlConvert.ToInt32(nodeSplit.Attributes[AppAttributes.splitBeforeCell].Value) - 1;
		}

		private static TeltaTro.Browser.Windows.BrowserRange GetCellRange(XmlNode nodeCellRange)
		{
			if(nodeCellRange.Attributes[AppAttributes.RowID] == null) throw new System.Xml.XmlException();
			if(nodeCellRange.Attributes[AppAttributes.ColumnID] == null) throw new System.Xml.XmlException();
			// Both attributes are one-based, so RowID 4 and ColumnID 2 give the cell at row 3,
			// column 1.
			return BrowserRange.Cell(System.Xml.XmlConvert.ToInt32(nodeCellRange.Attributes[AppAttributes.RowID].Value) - 1, System.Xml.XmlConvert.ToInt32(nodeCellRange.Attributes[AppAttributes.ColumnID].Value) - 1);
		}

		/// <summary>
		/// Quick internal method that determines the base table object pointed at by this definition...
		/// </summary>
		private TeltaTro.Data.Table GetTable(XmlNode nodeBrowserDefinition)
		{
			XmlNode nodeDataSourceRef = nodeBrowserDefinition["DataSourceRef", "http://www.teltatro.com/mxp"];
			if (nodeDataSourceRef == null) throw new System.Xml.XmlException();
			if (nodeDataSourceRef.Attributes["ref"] == null)  throw new System.Xml.XmlException();
			// The dictionary maps the ref to a table alias string; any other stored type becomes
			// null through the as cast.
			string tableAlias = _services.ObjectDictionary[nodeDataSourceRef.Attributes["ref"].Value] as string;

            return TeltaTro.Engine.Session.Current.Catalog.GetTable(tableAlias);
		}
	}
}
