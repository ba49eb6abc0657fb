/*
 * Drag-and-drop payload that serves one browser document view in several custom formats, building
 * each value only when a drop target asks for it. GetData maps a format name to a new
 * BrowserLayoutPort, the view itself, the view's current table, or the layout key when the view is
 * a LayoutPort; any other format goes to the base DataObject. The GetDataPresent overloads report
 * the port and view formats as always present, and the table format only while the view's
 * CurrentView is non-null.
 */
using System;
using System.Windows.Forms;

using TeltaTro.Data;
using TeltaTro.Layout.Windows;

using TeltaTro.Browser.Windows.Application;

namespace TeltaTro.Windows.Commands {
	/// <summary>
	/// Custom DataObject that is used for BrowserForm drag operations.
	/// </summary>
	public class BrowserDataObject : DataObject {
		/// <summary>
		/// The view from which every custom format is derived; it is set once in the constructor.
		/// </summary>
		private IBrowserDocumentView _browserDocView;

		/// <summary>
		/// Constructor of BrowserDataObject.
		/// </summary>
		/// <param name="browserDocView">The IBrowserDocumentView instance.</param>
		public BrowserDataObject(IBrowserDocumentView browserDocView) {
			_browserDocView = browserDocView;
		}

		#region Public Methods overridden from System.Windows.Forms.DataObject
		public override object GetData(string format) {
			if (format == "TeltaTro.Layout.Windows.LayoutPort") {
				// A new port is built on each request, so two calls return two distinct ports over
				// the same view.
				return CreateLayoutPort();
			}
			else if (format == "TeltaTro.Windows.Forms.IBrowserDocumentView" || format == typeof(IBrowserDocumentView).FullName) {
				return _browserDocView;
			}
			else if (format == "TeltaTro.Data.Table") {
				return GetBrowserDataTable();
			}
			else if (format == "TeltaTro.Layout.Core.LayoutFeature.Key") {
				// This yields null unless the view object is itself a LayoutPort.
				LayoutPort layoutPort = _browserDocView as LayoutPort;
				if (layoutPort != null) {
					return layoutPort.Key;
				}
				return null;
			}
			else {
				return base.GetData(format);
			}
		}

		public override bool GetDataPresent(string format) {
			if (format == "TeltaTro.Layout.Windows.LayoutPort") {
				return true;
			}
			else if (format == "TeltaTro.Windows.Forms.IBrowserDocumentView") {
				return true;
			}
			else if (format == "TeltaTro.Data.Table") {
				return HasBrowserDataTable;
			}
			else {
				return base.GetDataPresent(format);
			}
		}

		public override bool GetDataPresent(string format, bool autoConvert) {
			if (format == "TeltaTro.Layout.Windows.LayoutPort") {
				return true;
			}
			else if (format == "TeltaTro.Windows.Forms.IBrowserDocumentView") {
				return true;
			}
			else if (format == "TeltaTro.Data.Table") {
				return HasBrowserDataTable;
			}
			else {
				return base.GetDataPresent(format, autoConvert);
			}
		}

		public override bool GetDataPresent(Type format) {
			if (format == typeof(LayoutPort)) {
				return true;
			}
			else if (format == typeof(IBrowserDocumentView)) {
				return true;
			}
			else if (format == typeof(Table)) {
				return HasBrowserDataTable;
			}
			else {
				return base.GetDataPresent(format);
			}
		}

		private LayoutPort CreateLayoutPort() {
			return new BrowserLayoutPort(_browserDocView);
		}

		/// <summary>
		/// Calls GetBrowserDataTable on each check, so the answer follows the view's current table,
		/// not a value captured at construction.
		/// </summary>
		private bool HasBrowserDataTable {
			get {
				return (GetBrowserDataTable() != null);
			}
		}

		private Table GetBrowserDataTable() {
			return _browserDocView.CurrentView;
		}

		#endregion
	}
}
