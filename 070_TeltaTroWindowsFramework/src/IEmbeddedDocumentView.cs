/*
 * A view hosted as a control inside a document-view container.
 */
using System.Windows.Forms;

namespace TeltaTro.Windows.Framework {
	public interface IEmbeddedDocumentView {

		IDocumentViewContainer Container {get;}
		Control Control{get;}

	}
}
