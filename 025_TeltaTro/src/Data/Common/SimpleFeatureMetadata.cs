/*
 * Holds a feature's columns together with its primary-key type and key column names. Setting the
 * key type to Implicit drops any key definition. Setting a non-empty definition stores a copy and
 * switches the type to Explicit, while a null or empty definition leaves it Implicit.
 */
using System.Collections.Specialized;

namespace TeltaTro.Data.Common
{
	/// <summary>
	/// Defines metadata interface for Data layer infrastructure. ONLY Data Layer classes access this class.
	/// </summary>
	public class SimpleFeatureMetadata : IFeatureMetadata
	{
		IColumns m_columns;
		KeyType m_keytype;
		StringCollection m_keydefinition;

		/// <summary>
		///  Construct with columns
		/// </summary>
		public SimpleFeatureMetadata(IColumns columns)
		{
			m_columns = columns;
			// Starts Implicit, with no key definition.
			m_keytype = KeyType.Implicit;
		}

		public IColumns Columns
		{
			get { return m_columns; }
		}

		public KeyType PrimaryKeyType
		{
			get { return m_keytype; }
			set
			{
				m_keytype = value;
				if (m_keytype == KeyType.Implicit)
				{
					if (m_keydefinition != null)
						m_keydefinition.Clear();
					m_keydefinition = null;
				}
			}
		}

		public StringCollection PrimaryKeyDefinition
		{
			get
			{
				// Returns a new copy, so edits to it do not change this metadata; it is empty when
				// no definition is set.
				var colls = new StringCollection();
				if (m_keydefinition != null)
				{
					foreach (var s in m_keydefinition)
						colls.Add(s);
				}
				return colls;
			}
			set
			{
				// Goes through the Implicit path first, so any earlier definition is cleared
				// before the new one is stored.
				PrimaryKeyType = KeyType.Implicit;
				if (value != null && value.Count > 0)
				{
					m_keydefinition = new StringCollection();
					foreach (string s in value)
						m_keydefinition.Add(s);
					m_keytype = KeyType.Explicit;
				}
			}
		}
	}
}
