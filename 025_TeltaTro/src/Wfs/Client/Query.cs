using System.Collections;
using TeltaTro.Engine;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// WFS Query
	/// </summary>
	public class Query
	{
		#region Private Members
		/// <summary>
		/// The type name is required. The property names and the filter may be null, meaning not
		/// specified.
		/// </summary>
		TypeName _typeName;
		IList _propertyNames;
		IFilter _filter;
		#endregion

		#region Constructors

		/// <summary>
		/// WFS Query
		/// </summary>
		/// <param name="typeName"></param>
		public Query(TypeName typeName):this(typeName, null)
		{}
		/// <summary>
		/// WFS Query
		/// </summary>
		/// <param name="typeName"></param>
		/// <param name="propertyNames"></param>
		public Query(TypeName typeName, IList propertyNames):this(typeName, propertyNames, null)
		{}

		/// <summary>
		/// WFS Query
		/// </summary>
		/// <param name="typeName"></param>
		/// <param name="propertyNames"></param>
		/// <param name="filter"></param>
		public Query(TypeName typeName, IList propertyNames, IFilter filter)
		{
			// Only the type name is checked; a null filter or property list is allowed.
			if(typeName == null)
				throw new System.ArgumentNullException("Typename", Session.Current.Resources.GetString("ArgumentNullException", "Typename"));
			_typeName = typeName;
			_propertyNames = propertyNames;
			_filter = filter;
		}


		/// <summary>
		/// Type Name
		/// </summary>
		public TypeName TypeName
		{
			get{return _typeName;}
		}

		/// <summary>
		/// Property Names
		/// </summary>
		public IList PropertyNames
		{
			get{ return _propertyNames;}
		}

		/// <summary>
		/// Filter
		/// </summary>
		public IFilter Filter
		{
			get {return _filter;}
		}
		#endregion

		#region Equals and HashCode

		/// <summary>
		/// Equals
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			if(obj == (object)this)
				return true;

			Query Query = obj as Query;
			if(Query==null)
				return false;

			//filter could be null when objType is specified instead of a filter
			if(_filter != null)
			{
				// Null counts as its own value here: a query with no filter never equals one that
				// has a filter.
				if (!_filter.Equals(Query._filter))
					return false;
			}
			else if(Query._filter!=null)
				return false;
			//property names could be null if the property names have not been specified in the Query
			if(_propertyNames != null)
			{
				// Property names are compared by position, so the same names in another order are
				// unequal.
				if (Query._propertyNames==null)
					return false;
				if(_propertyNames.Count != Query._propertyNames.Count)
					return false;
				for(int i = 0, n = _propertyNames.Count; i < n; i++)
					if(!_propertyNames[i].Equals(Query._propertyNames[i]))
						return false;
			}
			else if(Query._propertyNames!=null)
				return false;
					
			// The type name is compared last, after the cheaper null and count checks.
			return(this._typeName.Equals(Query._typeName));
		}

		/// <summary>
		/// GetHashCode
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Null parts add nothing to the hash. Every property-name element must be a
			// PropertyName, or the cast in the loop throws.
			int hash=17;
			hash=37*this._typeName.GetHashCode() + hash;
			if(_propertyNames!=null)
			{
				foreach(PropertyName propName in _propertyNames)
					hash=37*propName.GetHashCode() + hash;
			}
			if(_filter != null)
				hash=37*this._filter.GetHashCode() + hash;
			return hash;
		}
		#endregion
	}
}
