using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace TeltaTro.Windows.Framework
{
	/// <summary>
	/// DocumentFormZOrderEnumerator
	/// </summary>
	internal class DocumentFormZOrderEnumerator : IEnumerator
	{
		#region Win32 API externs
		/// <summary>
		/// GetWindow
		/// </summary>
		/// <param name="hWnd"></param>
		/// <param name="wCmd"></param>
		/// <returns></returns>
		/// <remarks>
		/// Documentation as follows
		/// <para>
		/// <c>_In_ HWND hWnd</c> 
		/// <list type="bullet">
		/// <listheader><description>The window handle</description></listheader>
		/// <item>
		/// <c>GW_HWNDFIRST (0)	</c> 
		/// <description>The retrieved handle identifies the window of the same type that is highest in the Z order.
		/// 
		/// <para>If the specified window is a topmost window, the handle identifies a topmost window. If the </para>
		/// <para>specified window is a top-level window, the handle identifies a top-level window. If the specified </para>
		/// <para>window is a child window, the handle identifies a sibling window.</para></description></item>
		/// <item>
		/// <c>GW_HWNDLAST (1)</c> 
		/// <description>The retrieved handle identifies the window of the same type that is lowest in the Z order. If the </description></item>
		/// <para>specified window is a topmost window, the handle identifies a topmost window. If the specified </para>
		/// <para>window is a top-level window, the handle identifies a top-level window. If the specified window is </para>
		/// <para>a child window, the handle identifies a sibling window.</para>
		///  <item>
		/// <c>GW_HWNDNEXT (2)</c> 
		/// <description>The retrieved handle identifies the window below the specified window in the Z order. If the specified</description></item>
		/// <para>window is a topmost window, the handle identifies a topmost window. If the specified window is a </para>
		/// <para>top-level window, the handle identifies a top-level window. If the specified window is a child window, </para>
		/// <para>the handle identifies a sibling window.</para>
		///  <item>
		/// <c>GW_HWNDPREV (3)	</c> 
		/// <description>The retrieved handle identifies the window above the specified window in the Z order. If the specified </description></item>
		/// <para>window is a topmost window, the handle identifies a topmost window. If the specified window is a top-level window, </para>
		/// <para>the handle identifies a top-level window. If the specified window is a child window, the handle identifies a sibling window.</para>
		///  <item>
		/// <c>GW_OWNER (4)</c> 
		/// <description>The retrieved handle identifies the specified window's owner window, if any.</description></item>
		/// <item>
		/// <c>GW_CHILD (5)	</c> 
		/// <description>The retrieved handle identifies the child window at the top of the Z order, if the specified window is a parent </description></item>
		/// <para>window; otherwise, the retrieved handle is NULL. The function examines only child windows of the specified window. It does </para>
		/// <para>not examine descendant windows.</para>
		///  <item>
		/// <c>GW_ENABLEDPOPUP (6)</c> 
		/// <description>The retrieved handle identifies the enabled popup window owned by the specified window (the search uses the first </description></item>
		/// <para>such window found using GW_HWNDNEXT); otherwise, if there are no enabled popup windows, the retrieved handle is that of the </para>
		/// <para>specified window. </para>
		/// <para>WindowsNT 4.0 and later: Version 4.70: This value is not supported.</para>
		/// </list>
		/// </para>		
		/// <param name="wCmd"></param>
		/// <para><c>_Out_ HWND</c> - If the function succeeds, the return value is a window</para>
		/// <para>handle. If the function fails, the return value is NULL. To get extended</para>
		/// <para>error information, call <c>GetLastError</c>. 		</para>
		/// </remarks>
		[DllImport("user32.dll")]
		private static extern IntPtr GetWindow(IntPtr hWnd, uint wCmd);

		/// <summary>
		/// GetLastError
		/// </summary>
		/// <returns></returns>
		[DllImport("kernel32", PreserveSig=false)]
		private extern static int GetLastError();
		#endregion

		#region Fields
		private const int GW_HWNDNEXT = 2;
		private const uint GW_HWNDPREV = 3;
		private int cursor = -1;
		private DocumentForm[] _formsByZOrder;
		#endregion Fields

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="DocumentFormZOrderEnumerator"></see> class.
		/// </summary>
		/// <param name="allForms"></param>
		internal DocumentFormZOrderEnumerator(IList allForms)
		{
			// Find the first window
			if (allForms.Count > 0)
			{
				// Starts from any form in the list, then walks upward to the top of the z-order
				// among its sibling windows.
				IntPtr hwnd = ((DocumentForm)allForms[0]).Handle;

				// Get the window above in the z-order.  The topmost 
				// window will return window handle zero (0).  Loop until
				// this happens.
				IntPtr hwndPrev = GetWindow(hwnd, GW_HWNDPREV);
				// GetWindow returns zero when no window lies above, so hwnd ends on the topmost
				// window.
				while (hwndPrev != IntPtr.Zero)
				{
					hwnd = hwndPrev;
					hwndPrev = GetWindow(hwndPrev, GW_HWNDPREV);
				}

				// Found the topmost window
				_formsByZOrder = new DocumentForm[allForms.Count];
				// index counts only the windows that belong to allForms; other windows in the same
				// z-order chain are skipped.
				int index = 0;
				IntPtr hwndNext = hwnd;
				do
				{
					DocumentForm form = FormByHwnd(allForms, hwndNext);
					if (form != null)
					{
						// The array is sized to allForms.Count and trimmed after the walk to the
						// forms found in the chain, so MoveNext visits only those.
						_formsByZOrder[index++] = form;
					}

					// Get the window below in the z-order.  The bottommost window
					// will return window handle zero (0).  Loop until
					// this happens.
					hwndNext = GetWindow(hwndNext, GW_HWNDNEXT);
				}
				while (hwndNext != IntPtr.Zero);
				Array.Resize(ref _formsByZOrder, index);
			}
		}
		#endregion

		#region Utility
		/// <summary>
		/// Return a DocumentForm with the process hwnd base
		/// </summary>
		/// <param name="formList"></param>
		/// <param name="hwnd"></param>
		/// <returns></returns>
		private DocumentForm FormByHwnd(IList formList, IntPtr hwnd)
		{
			// This is a linear search, so building the enumerator costs forms times windows in the
			// chain.
			foreach(DocumentForm f in formList)
			{
				if (f.Handle == hwnd)
					return f;
			}

			return null;
		}
		#endregion Utility

		#region IEnumerator
		/// <summary>
		/// Reset
		/// </summary>
		public void Reset()
		{
			cursor = -1;
		}

		/// <summary>
		/// Current
		/// </summary>
		public object Current
		{
			get
			{
				// Current throws before the first MoveNext and after Reset, as IEnumerator
				// requires; with no forms the array is null and this line throws
				// NullReferenceException.
				if (cursor < 0 || cursor >= _formsByZOrder.Length)
				{
					throw new ArgumentOutOfRangeException();
				}

				return _formsByZOrder[cursor];
			}
		}

		/// <summary>
		/// Moves to the next form in the z-order
		/// </summary>
		/// <returns></returns>
		public bool MoveNext()
		{
			// When the list was empty the array is never created, so MoveNext returns false at
			// once.
			if (_formsByZOrder != null &&
				cursor < _formsByZOrder.Length-1)
			{
				cursor++;
				return true;
			}

			return false;
		}
		#endregion
	}

	/// <summary>
	/// DocumentFormCollection.
	/// </summary>
	public class DocumentFormCollection : CollectionBase, IDocumentFormCollection
	{
		public IDocumentForm this[int index]
		{
			get
			{
				return (IDocumentForm)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		public int Add(IDocumentForm baseForm)
		{
			// CountChanged is raised after the list has changed, so handlers see the new Count.
			int index = List.Add(baseForm);

			RaiseCountChangedEvent();

			return index;
		}

		/// <summary>
		/// Gets the index of the given form.
		/// </summary>
		/// <param name="baseForm">baseForm</param>
		/// <returns>The index of the form in the collection.</returns>
		public int IndexOf(IDocumentForm baseForm)
		{
			return List.IndexOf(baseForm);
		}

		public new void Insert(int index, IDocumentForm baseForm)
		{
			List.Insert(index, baseForm);
			RaiseCountChangedEvent();
		}

		public new void Remove(IDocumentForm baseForm)
		{
			// CountChanged is raised even when the form was not in the list and nothing was
			// removed.
			List.Remove(baseForm);
			RaiseCountChangedEvent();
		}

		public bool Contains(IDocumentForm baseForm)
		{
			return List.Contains(baseForm);
		}

		#region Methods
		public IDocumentForm FormByID(int winID)
		{
			// Items that are not IDocumentForm are skipped; the first form whose ID matches is
			// returned, and null if there is none.
			IEnumerator listEnumerator = List.GetEnumerator();
			while (listEnumerator.MoveNext())
			{
				IDocumentForm doc = listEnumerator.Current as IDocumentForm;
				if (doc != null)
				{
					if (doc.ID == winID)
						return doc;
				}
			}
			return null;
		}

		public IEnumerator GetZOrderEnumerator()
		{
			// The z-order snapshot is taken now, so later changes to the list or stacking order
			// are not seen by this enumerator.
			return new DocumentFormZOrderEnumerator(List);
		}
		#endregion

		#region Events
		/// <summary>
		/// Raised when the number of windows changes.
		/// </summary>
		public event EventHandler CountChanged;
		private void RaiseCountChangedEvent()
		{
			// Checking for null avoids calling the event when there are no subscribers.
			if (CountChanged != null)
				CountChanged(this, new EventArgs());
		}
		#endregion
	}
}
