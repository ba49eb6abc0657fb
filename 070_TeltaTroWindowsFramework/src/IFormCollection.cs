/*
 * An indexed, ID-searchable list of every registered form that signals count changes.
 */
using System;
using System.Collections;

namespace TeltaTro.Windows.Framework {
	public interface IFormCollection {

		IBaseForm this[int index] {get;}
		int  Count {get;}
		IBaseForm FormByID(int winID);
		IEnumerator  GetEnumerator();

		event EventHandler CountChanged;
	}
}
