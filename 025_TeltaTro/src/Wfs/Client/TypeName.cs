using System;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// This class represents the TypeName element in the WFS specification. <p>
    /// An instance of this class identifies a type uniquely by its namespace name and 
    /// the type name (class name).</p>
	/// </summary>
	public class TypeName
	{
		/// <summary>
		/// Name and namespace are never null after construction, which Equals and GetHashCode rely
		/// on; the prefix may be null.
		/// </summary>
		private string _name, _namespace, _namespacePrefix;

		/// <summary>
		/// Typical Constructor.
		/// </summary>
		public TypeName(string Namespace, string name, string NamespacePrefix)
		{
			if( Namespace == null )
				throw new ArgumentNullException("namespace", 
					TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "Namespace"));
			if( name == null )
				throw new ArgumentNullException("name", 
					TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "name"));
			_name = name;
			_namespace = Namespace;
			_namespacePrefix = NamespacePrefix;
		}
        /// <summary>
        /// Constructor - without namespace prefix.
        /// </summary>
        public TypeName(string Namespace, string name)
            : this(Namespace, name, null)
        { }
		/// <summary>
		/// Returns the name within this type name object.
		/// </summary>
		public string Name 
		{
			get
			{
				return _name;
			}
		}
		/// <summary>
		/// Returns namespace value of this type name.
		/// </summary>
		public string Namespace 
		{
			get
			{
				return _namespace;
			}
		}

		/// <summary>
		/// Returns namespace prefix of this object.
		/// </summary>
		public string NamespacePrefix
		{
			get
			{
				return _namespacePrefix;
			}
		}

		#region Public methods
		/// <summary>
		/// Overrides the base object behaviour.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == this)
				return true;

			// Subclass instances can compare equal to a base TypeName, because the type test uses
			// as.
			TypeName tn = obj as TypeName;
			if (tn == null)
				return false;

			// The namespace URI and name decide equality; the prefix is ignored, so "a:X" and
			// "b:X" in the same namespace are equal.
			if (_namespace.Equals(tn._namespace))
				return _name.Equals(tn._name);
			return false;
		}
		
		public override int GetHashCode()
		{
			// Example: 17 + 37*h(name), then + 37*h(namespace). The prefix is left out to stay
			// consistent with Equals. The sum may overflow, which wraps in an unchecked context.
			int result = 17;
			result = 37 * _name.GetHashCode() + result;
			result = 37 * _namespace.GetHashCode() + result;
			return result;
		}
		#endregion
	}
}
