/*
 * An indexed, ID-searchable list of document forms, with a z-order enumerator and a count-change
 * event.
 */
using System;
using System.Collections;

namespace TeltaTro.Windows.Framework {
	public interface IDocumentFormCollection {

		IDocumentForm this[int index] {get;}
		int  Count {get;}
		IDocumentForm FormByID(int winID);
		IEnumerator  GetEnumerator();
		IEnumerator  GetZOrderEnumerator();

		event EventHandler CountChanged;
	}

}
