/*
 * Two filter collections, one of feature ids and one of resource ids. Each fills an ArrayList
 * through Add, exposes its count and enumeration, and defines value equality over the ordered ids.
 * The two classes have the same logic and differ only in the FilterType they report. A new
 * collection starts empty and accepts duplicate ids.
 */
using System.Collections;
using TeltaTro.Engine;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// FeatureIdCollection
	/// </summary>
	public class FeatureIdCollection : IFilter, System.Collections.IEnumerable
	{
		/// <summary>
		/// Holds the ids as strings, in the order Add was called.
		/// </summary>
		private System.Collections.ArrayList _FeatureIds;

        /// <summary>
		/// FeatureIdCollection
		/// </summary>
		public FeatureIdCollection()
		{
			_FeatureIds = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Add FIDs
		/// </summary>
		/// <param name="fid"></param>
		public void Add(string fid)
		{
			// A null id throws here, so Equals and GetHashCode never meet a null entry.
			if(fid==null)
				throw new System.ArgumentNullException("fid", Session.Current.Resources.GetString("ArgumentNullException", "fid"));
			_FeatureIds.Add(fid);
		}

		/// <summary>
		/// Count
		/// </summary>
		public int Count
		{
			get{ return _FeatureIds.Count;}
		}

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

			// A FeatureIdCollection is never equal to a ResourceIdCollection that holds the same
			// strings.
			if(!(obj is FeatureIdCollection))
				return false;

			FeatureIdCollection FIdString = (FeatureIdCollection)obj;
			if(FIdString._FeatureIds.Count != this._FeatureIds.Count)
				return false;
			// Compares by position, so ids "a","b" do not equal "b","a". Two empty collections are
			// equal.
			for(int i = 0,n = FIdString._FeatureIds.Count; i < n; i++)
				if(!FIdString._FeatureIds[i].Equals(this._FeatureIds[i]))
					return false;

			return true;
		}

		/// <summary>
		/// GetHashCode
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			int hash=17;
			// For ids "a" and "b" the result is 17 + 37*hash("a") + 37*hash("b"). An empty
			// collection hashes to 17.
			foreach(string fid in this._FeatureIds)
				hash=37*fid.GetHashCode() + hash;
			return hash;
		}
		#endregion

		/// <summary>
		/// FilterType
		/// </summary>
		public FilterType FilterType
		{
			get{return FilterType.FeatureId;}
		}

		/// <summary>
		/// IEnumerator
		/// </summary>
		/// <returns></returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			// Enumerates the underlying ArrayList directly, so calling Add during a foreach makes
			// the enumerator throw.
			return _FeatureIds.GetEnumerator();
		}
	}

	/// <summary>
	/// ResourceIdCollection
	/// </summary>
	public class ResourceIdCollection : IFilter, System.Collections.IEnumerable
	{
		#region Constructor

		private System.Collections.ArrayList _ResourceIds;

		/// <summary>
		/// ResourceIdCollection
		/// </summary>
		public ResourceIdCollection()
		{
			_ResourceIds = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Add
		/// </summary>
		/// <param name="rid"></param>
		public void Add(string rid)
		{
			// A null id throws here, before it can reach the list. A duplicate id is added again.
			if(rid==null)
				throw new System.ArgumentNullException("rid", Session.Current.Resources.GetString("ArgumentNullException", "rid"));
			_ResourceIds.Add(rid);
		}

		/// <summary>
		/// Count
		/// </summary>
		public int Count
		{
			get{ return _ResourceIds.Count;}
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

			// A ResourceIdCollection is never equal to a FeatureIdCollection that holds the same
			// strings.
			if(!(obj is ResourceIdCollection))
				return false;

			ResourceIdCollection RIdString = (ResourceIdCollection)obj;
			if(RIdString._ResourceIds.Count != this._ResourceIds.Count)
				return false;
			for(int i = 0, n = RIdString._ResourceIds.Count; i < n; i++)
				if(!RIdString._ResourceIds[i].Equals(this._ResourceIds[i]))
					return false;

			return true;
		}

		/// <summary>
		/// GetHashCode
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			int hash=17;
			// Order does not change this sum, although Equals is order-sensitive.
			foreach(string rid in this._ResourceIds)
				hash=37*rid.GetHashCode() + hash;
			return hash;
		}
		#endregion

		/// <summary>
		/// FilterType
		/// </summary>
		public FilterType FilterType
		{
			get{return FilterType.ResourceId;}
		}

		/// <summary>
		/// IEnumerator
		/// </summary>
		/// <returns></returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return _ResourceIds.GetEnumerator();
		}
	}
}
