/*
 * Event data recording a table and the _inPoly, _inStartNode and _inEndNode values for a node
 * selection change; only the internal constructor sets them.
 */
using TeltaTro.Data;
using System;

namespace TeltaTro.Engine
{
	public sealed class NodeSelectionChangedEventArgs : EventArgs
	{
		private Table _table;

		private int _inPoly;

		private int _inStartNode;

		private int _inEndNode;

		internal NodeSelectionChangedEventArgs(Table table, int inPoly, int inStartNode, int inEndNode, bool bSelect)
		{
			_table = table;
			_inPoly = inPoly;
			_inStartNode = inStartNode;
			_inEndNode = inEndNode;
		}
	}
}
