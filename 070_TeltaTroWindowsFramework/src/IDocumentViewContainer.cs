/*
 * Holds nested document views and reports which one is active.
 */
using System;

namespace TeltaTro.Windows.Framework {
	public interface IDocumentViewContainer {

		IDocumentView ActiveDocumentView { get; }

		event EventHandler ActiveDocumentViewChanged;

	}

}
