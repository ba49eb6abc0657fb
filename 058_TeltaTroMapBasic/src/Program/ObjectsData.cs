/*
 * Two clause nodes: ObjectsDataClause keeps an ordered list of NameValuePair entries, starting
 * with the constructor's pair and growing through AddPair, and ObjectsDataIntoTargetClause wraps
 * such a clause with a flag telling whether the into-target form was used.
 */
using System.Collections;

using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for ObjectsDataClause.
	/// </summary>
	public class ObjectsDataClause
	{
		/// <summary>
		/// Pairs returns the list itself, so callers that add to it change the clause.
		/// </summary>
		private ArrayList _pairs = new ArrayList();
		public ArrayList Pairs { get { return _pairs; } }

		public ObjectsDataClause(NameValuePair pair)
		{
			AddPair(pair);
		}

		public void Gen(Target target) { target.Gen(this); }

		public void AddPair(NameValuePair pair)
		{
			_pairs.Add(pair);
		}
	}

	public class ObjectsDataIntoTargetClause
	{
		private bool _intoTarget = false;
		public bool IntoTarget { get { return _intoTarget; } }
		
		private ObjectsDataClause _data;
		public ObjectsDataClause Data { get { return _data; } }

		public ObjectsDataIntoTargetClause(bool intoTarget, 
			ObjectsDataClause data)
		{
			_intoTarget = intoTarget;
			_data = data;
		}
		public void Gen(Target target) { target.Gen(this); }
	}
}
