using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Reflection;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Forms;
using TeltaTro.Windows.Framework;

namespace TeltaTro.MapBasic.Engine
{
	/// <summary>
	/// A utility class used by the DocumentFormZOrderEnumerator and 
	/// DocumentFormCreationOrderEnumerator classes.
	/// </summary>
	internal sealed class DocumentFormUtilities
	{
		private DocumentFormUtilities()
		{
		}
		/// <summary>
		/// Returns an IDocumentForm based on a handle to its window. If 
		/// handle is 0 or there is no form with the specified handle null will 
		/// be returned.
		/// </summary>
		/// <param name="handle">A Windows handle to an IDocumentForm.</param>
		/// <param name="windowManager">The window manager whose document 
		/// forms should be searched.</param>
		/// <returns>The IDocumentForm with the specified window handle or 
		/// null if the handle is 0 (null) or there is no IDocumentForm in the
		/// IWindowManagerwith that handle.</returns>
		public static IDocumentForm FromHandle(IntPtr handle, IWindowManager windowManager)
		{
			// A zero handle returns null at once without searching the forms.
			if (handle != IntPtr.Zero)
			{
				foreach (IDocumentForm documentForm in windowManager.DocumentForms)
				{
					// This is a linear scan over all document forms, so each lookup costs time
					// proportional to the number of open forms.
					if (documentForm.Handle == handle)
					{
						return documentForm;
					}
				}
			}
			return null;
		}
	}

	/// <summary>
	/// An enumerator that allows the application's document
	/// forms to be enumerated in order of their Z-order (the order in
	/// which they were activated).  Supports enumerating all 
	/// document forms or those of a particular type.
	/// </summary>
	internal class DocumentFormZOrderEnumerator : IEnumerator
	{
		// Windows constants required to call the GetWindow API
		private enum GetWindowCommand
		{
			/// <summary>
			/// These values are the GW_* command codes of the Win32 GetWindow API and must keep
			/// these exact numbers.
			/// </summary>
			First = 0,
			Last = 1,
			Next = 2,
			Previous = 3,
			Owner = 4,
			Child = 5,
			EnabledPopup = 6
		}

		/// <summary>
		/// Constructor that will create an enumerator to enumerate all 
		/// document forms in the specified application in Z-order.
		/// </summary>
		/// <param name="miPro">An application whose document forms should
		/// be enumerated.</param>
		public DocumentFormZOrderEnumerator(TeltaTro.Windows.Application.Application miPro)
			: this(miPro, null)
		{
		}

		private TeltaTro.Windows.Application.Application _miPro = null;

		/// <summary>
		/// Constructor that will create an enumerator to enumerate the
		/// document forms of the specified type in the specified 
		/// application in Z-order.
		/// </summary>
		/// <param name="miPro">An application whose document forms should
		/// be enumerated.</param>
		/// <param name="formType">The type of forms to enumerate.</param>
		public DocumentFormZOrderEnumerator(TeltaTro.Windows.Application.Application miPro, Type formType)
		{
			_miPro = miPro;
			_includeType = formType;
			if (Assembly.GetEntryAssembly() != null)
			{
				// The MapBasicWindow type is looked up by name in the host executable and left out
				// of every enumeration. When there is no entry assembly, such as in some hosted or
				// test runs, nothing is excluded.
				_excludeType = Assembly.GetEntryAssembly().GetType("TeltaTro.Thing1.MapBasicWindow");
			}
			else
			{
				_excludeType = null;
			}
			Reset();
		}

		/// <summary>
		/// Retrieves the next document form in the application
		/// in Z-order.
		/// </summary>
		/// <returns>true if the enumerator was successfully advanced
		/// false if the enumerator has passed the end of the collection.</returns>
		public bool MoveNext()
		{
			_currentForm = MoveNext(_currentForm);
			return _currentForm != null;
		}

		// Advances the enumerator to the next applicable document form.
		// If currentForm is null then the first document will be returned.
		private IDocumentForm MoveNext(IDocumentForm currentForm)
		{
			IDocumentForm nextDocForm;
			if (currentForm == null)
			{
				// Enumeration starts from the active document form and then follows the window
				// Z-order through GW_HWNDNEXT.
				nextDocForm = _miPro.WindowManager.ActiveDocumentForm;
			}
			else
			{
				IntPtr nextPtr = GetWindow(currentForm.Handle, GetWindowCommand.Next);
				// A sibling window that is not a document form gives null here, which ends the
				// enumeration even if document forms lie further down the Z-order.
				nextDocForm = DocumentFormUtilities.FromHandle(nextPtr, _miPro.WindowManager);
			}

			if (nextDocForm != null)
			{
				// Each skipped form adds one level of recursion, so the depth grows with the
				// number of consecutive forms that do not match.
				if (_includeType != null && nextDocForm.GetType() != _includeType)
				{
					// This is not the type we are looking for; advance again.
					return MoveNext(nextDocForm);
				}
				else if (_excludeType != null && nextDocForm.GetType() == _excludeType)
				{
					// This is a type we should never return; advance again.
					return MoveNext(nextDocForm);
				}
			}
			return nextDocForm;
		}

		/// <summary>
		/// Sets the enumerator to its initial position (before
		/// the first document form).
		/// </summary>
		public void Reset()
		{
			_currentForm = null;
		}

		/// <summary>
		/// Gets the current document form.
		/// </summary>
		public IDocumentForm Current
		{
			get
			{
				return _currentForm;
			}
		}

		object IEnumerator.Current
		{
			get { return Current; }
		}

		//**********************************
		// PRIVATE MEMBERS
		//**********************************
		[DllImport("user32.dll")]
		static extern IntPtr GetWindow(IntPtr hWnd, GetWindowCommand uCommand);

		Type _includeType;
		Type _excludeType;

		IDocumentForm _currentForm;
	}

	/// <summary>
	/// An enumerator that allows the application's document
	/// forms to be enumerated in the order in which they were
	/// created.  Supports enumerating all document forms or those 
	/// of a particular type.
	/// </summary>
	internal class DocumentFormCreationOrderEnumerator : IEnumerator
	{
		public DocumentFormCreationOrderEnumerator(TeltaTro.Windows.Application.Application miPro)
			: this(miPro, null)
		{
		}

		private TeltaTro.Windows.Application.Application _miPro = null;

		/// <summary>
		/// Constructor that will create an enumerator to enumerate the
		/// document forms of the specified type in the specified 
		/// application in Creation order.
		/// </summary>
		/// <param name="miPro">An application whose document forms should
		/// be enumerated.</param>
		/// <param name="formType">The type of forms to enumerate.</param>
		public DocumentFormCreationOrderEnumerator(TeltaTro.Windows.Application.Application miPro, Type formType)
		{
			_miPro = miPro;
			_includeType = formType;
			if (Assembly.GetEntryAssembly() != null)
			{
				_excludeType = Assembly.GetEntryAssembly().GetType("TeltaTro.Thing1.MapBasicWindow");
			}
			else
			{
				_excludeType = null;
			}
			// The enumerator is taken from the live collection when this object is constructed, so
			// opening or closing forms during enumeration follows that collection's own rules.
			_forms = _miPro.WindowManager.DocumentForms.GetEnumerator();
		}

		/// <summary>
		/// Retrieves the next document form in the application
		/// in Creation order.
		/// </summary>
		/// <returns>true if the enumerator was successfully advanced
		/// false if the enumerator has passed the end of the collection.</returns>
		public bool MoveNext()
		{
			while (_forms.MoveNext())
			{
				if (_includeType == null || _forms.Current.GetType() == _includeType)
				{
					// This is the type we are looking for 
					if (_excludeType == null || _forms.Current.GetType() != _excludeType)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Sets the enumerator to its initial position (before
		/// the first document form).
		/// </summary>
		public void Reset()
		{
			_forms.Reset();
		}

		/// <summary>
		/// Gets the current document form.
		/// </summary>
		public IDocumentForm Current
		{
			get
			{
				return _forms.Current as IDocumentForm;
			}
		}

		object IEnumerator.Current
		{
			get { return Current; }
		}

		//**********************************
		// PRIVATE MEMBERS
		//**********************************

		Type _includeType;
		Type _excludeType;
		IEnumerator _forms;
	}
}
