/*
 * An MDI document window that is both a form and a document view.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TeltaTro.Windows.Framework {
	public interface IDocumentForm: IBaseForm, IWin32Window, IDocumentView {
		Rectangle RestoredBounds {get;}
	}
}
