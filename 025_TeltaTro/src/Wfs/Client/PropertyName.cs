/*
 * A property reference that carries a required namespace and local name, and an optional namespace
 * prefix. Equality and hashing use only the namespace and the local name.
 */
using TeltaTro.Engine;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// PropertyName
	/// </summary>
	public class PropertyName:IFilter
	{
		private string _name;
		private string _Namespace;
		/// <summary>
		/// This is null when the two-argument constructor is used.
		/// </summary>
		private string _namespacePrefix;

		#region Constructors

		/// <summary>
		/// PropertyName
		/// </summary>
		/// <param name="Namespace"></param>
		/// <param name="name"></param>
		/// <param name="namespacePrefix"></param>
		public PropertyName(string Namespace, string name, string namespacePrefix)
		{
			// Namespace and name must not be null, but the prefix may be. Equals and GetHashCode
			// rely on the first two being non-null.
			if(Namespace==null)
				throw new System.ArgumentNullException("Namespace", Session.Current.Resources.GetString("ArgumentNullException", "Namespace"));
            
			if(name==null)
				throw new System.ArgumentNullException("name", Session.Current.Resources.GetString("ArgumentNullException", "name"));

			_name=name;
			_Namespace=Namespace;
			_namespacePrefix=namespacePrefix;
		}

		/// <summary>
		/// PropertyName
		/// </summary>
		/// <param name="Namespace"></param>
		/// <param name="name"></param>
		public PropertyName(string Namespace, string name):this(Namespace, name, null)
		{}
		#endregion

		#region Properties

		/// <summary>
		/// Name
		/// </summary>
		public string Name
		{
			get{return _name;}
		}

		/// <summary>
		/// Namespace
		/// </summary>
		public string Namespace
		{
			get{return _Namespace;}
		}

		/// <summary>
		/// NamespacePrefix
		/// </summary>
		public string NamespacePrefix
		{
			get{return _namespacePrefix;}
		}
		#endregion

        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
		public override bool Equals(object obj)
		{
			if(obj==(object)this)
				return true;
			PropertyName propName=obj as PropertyName;
			if(propName==null)
				return false;
			// The prefix is left out, so the same namespace and name written with different
			// prefixes count as equal.
			return (propName._name.Equals(this._name) && propName._Namespace.Equals(this._Namespace));
		}

		/// <summary>
		/// GetHashCode
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			int hash = 17;
			hash = 37 * this._name.GetHashCode() + hash;
			// Gives 17 + 37*hash(name) + 37*hash(namespace), which is consistent with Equals
			// because the prefix is ignored here too.
			hash = 37 * this._Namespace.GetHashCode() + hash;
			return hash;
		}

		/// <summary>
		/// FilterType
		/// </summary>
		public FilterType FilterType
		{
			get{ return FilterType.PropertyName; }
		}
	}
}
