/*
 * A typed list of IBaseForm windows that raises CountChanged whenever Add, Insert or Remove runs,
 * so listeners can refresh views of the open windows. FormByID finds a window by its numeric ID.
 */
using System;
using System.Collections;

namespace TeltaTro.Windows.Framework
{
	class BaseFormCollection : System.Collections.CollectionBase, IFormCollection
	{
		public IBaseForm this[int index]
		{
			get
			{
				return (IBaseForm)(List[index]);
			}
			set
			{
				// Replacing an entry keeps the count the same, so no CountChanged event is raised
				// here.
				List[index]=value;
			}
		}
		public int Add(IBaseForm baseForm)
		{
			int ret = List.Add(baseForm);
			RaiseCountChangedEvent();
			return ret;
		}

		public int IndexOf(IBaseForm baseForm)
		{
			return (List.IndexOf(baseForm));
		}

		public void Insert(int index, IBaseForm baseForm)
		{
			List.Insert(index, baseForm);
			RaiseCountChangedEvent();
		}

		/// <summary>
		/// Raises CountChanged after the call, whether or not the form was in the list.
		/// </summary>
		public void Remove(IBaseForm baseForm)
		{
			List.Remove(baseForm);
			RaiseCountChangedEvent();
		}

		public bool Contains(IBaseForm baseForm)
		{
			return (List.Contains(baseForm));
		}

		/// <summary>
		/// A CountChanged event is fired when the contents of the list change.
		/// </summary>
		public event EventHandler CountChanged;
		private void RaiseCountChangedEvent()
		{
			if (CountChanged != null)
			{
				CountChanged(this, new EventArgs());
			}
		}

		#region IFormCollection Members

		/// <summary>
		/// Linear scan that returns the first form whose ID equals winID, skipping entries that are
		/// not IBaseForm; returns null when none match.
		/// </summary>
		public IBaseForm FormByID(int winID)
		{
			IBaseForm retVal = null;

			foreach (Object obj in this)
			{
				if (obj is IBaseForm)
				{
					if (((IBaseForm)obj).ID == winID)
					{
						retVal = (IBaseForm)obj;
						break;
					}
				}
			}

			return retVal;
		}
		#endregion
	}
}
