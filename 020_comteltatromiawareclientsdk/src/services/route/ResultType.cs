/*
 * Models the two kinds of iso-route result as shared instances and maps them to and from the
 * PreferredResultType stub value, throwing on anything else.
 */
using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.route
{
	public class ResultType
	{
		public static readonly string _GEOMETRY = "GEOMETRY";
		public static readonly string _ACCESSIBLE_NODES = "ACCESSIBLE_NODES";

		public static readonly ResultType GEOMETRY = new ResultType(_GEOMETRY);
		public static readonly ResultType ACCESSIBLE_NODES = new ResultType(_ACCESSIBLE_NODES);

		private string m_type = null;
		
		#region Constructor
		private ResultType(string type) {
			if(type != null) {
				this.m_type = type;
			}
			else {
				throw new System.Exception("Invalid type:NULL!");
			}
		}

		/// <summary>
		/// Public but strict: a stub value other than the two known ones throws instead of falling
		/// back to GEOMETRY.
		/// </summary>
		public ResultType(PreferredResultType prt) {
			if(PreferredResultType.ACCESSIBLE_NODES.Equals(prt)) {
				this.m_type = _ACCESSIBLE_NODES;
			}
			else if(PreferredResultType.GEOMETRY.Equals(prt)) {
				this.m_type = _GEOMETRY;
			}
			else {
				throw new System.Exception("common.NoneXLSObject");
			}
		}
		#endregion

		public string Type {
			get {
				return m_type;
			}
		}
		
		/// <summary>
		/// Each instance holds one of the two strings, so the throw is reached only if that rule
		/// were broken.
		/// </summary>
		internal PreferredResultType toXLS() {
			PreferredResultType ret;
			if(_ACCESSIBLE_NODES.Equals(this.m_type)) {
				ret = PreferredResultType.ACCESSIBLE_NODES;
			}
			else if(_GEOMETRY.Equals(this.m_type)) {
				ret = PreferredResultType.GEOMETRY;
			}
			else {
				  throw new System.Exception("common.NoneXLSObject");
			}
			
			return ret;
		}
	}
}
