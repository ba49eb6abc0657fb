/*
 * Event data for a selection change. It wraps the changed keys in a new ResultSetFeatureCollection
 * and records whether they were selected or deselected; Selection closes Features after its
 * handlers return.
 */
using TeltaTro.Data;
using System;
using TeltaTro.SelectionWrapper;

namespace TeltaTro.Engine
{
	public sealed class SelectionChangedEventArgs : EventArgs
	{
		private ResultSetFeatureCollection _features;

		private bool _bSelect;

		public IResultSetFeatureCollection Features
		{
			get
			{
				return _features;
			}
		}

		public bool Selected
		{
			get
			{
				return _bSelect;
			}
		}

		internal SelectionChangedEventArgs(mKeyList mkeylist, bool bSelect)
		{
			_features = new ResultSetFeatureCollection(mkeylist);
			_bSelect = bSelect;
		}
	}
}
