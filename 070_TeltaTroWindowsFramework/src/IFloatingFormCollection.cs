/*
 * An indexed, ID-searchable list of floating forms that signals count changes.
 */
using System;
using System.Collections;

namespace TeltaTro.Windows.Framework
 {
	public interface IFloatingFormCollection {

		IFloatingForm this[int index] {get;}
		int  Count {get;}
		IFloatingForm FormByID(int winID);
		IEnumerator  GetEnumerator();

		event EventHandler CountChanged;
	}
}
