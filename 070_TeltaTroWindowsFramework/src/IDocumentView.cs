/*
 * Document view contract covering menus, activation, redraw, close and printing, plus a closed
 * event.
 */
using System;

namespace TeltaTro.Windows.Framework {
	public interface IDocumentView {

		Menu Menu { get; set; }
		PopupMenu PopupMenu { get; set; }
		string InitialMenuId { get; set; }

		void Activate();
		void Redraw();
		void Close();
		bool IsPrintable();

		void Print();
		void PrintPreview();
		void PageSetup();

		event EventHandler Closed;
	}

}
