/*
 * Models a fixed set of three preference degrees as shared instances and maps each degree to and
 * from the PreferencesType stub value; any other value makes either direction throw.
 */
using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.route
{
	public class Preference
	{
		public static readonly string _HIGH = "HIGH";
		public static readonly string _LOW = "LOW";
		public static readonly string _MEDIUM = "MEDIUM";

		public static readonly Preference HIGH = new Preference(_HIGH);
		public static readonly Preference LOW = new Preference(_LOW);
		public static readonly Preference MEDIUM = new Preference(_MEDIUM);

		private string m_degree = null;
		
		#region Constructor
		/// <summary>
		/// Private, so outside code can only use the three static instances or convert from a stub
		/// value.
		/// </summary>
		private Preference (string degree) {
			if(degree != null) {
				this.m_degree = degree;
			}
			else {
				throw new System.Exception("Invalid degree:NULL!");
			}
		}

		/// <summary>
		/// Each conversion builds a new instance, so compare by Degree rather than by reference to
		/// HIGH, LOW or MEDIUM.
		/// </summary>
		internal Preference(PreferencesType pt) {
			if(PreferencesType.HIGH.Equals(pt)) {
				this.m_degree = _HIGH;
			}
			else if(PreferencesType.LOW.Equals(pt)) {
				this.m_degree = _LOW;
			}
			else if(PreferencesType.MEDIUM.Equals(pt)) {
				this.m_degree = _MEDIUM;
			}
			else {
				throw new System.Exception("common.NoneXLSObject");
			}
		}
		#endregion

		public string Degree {
			get {
				return m_degree;
			}
		}

		/// <summary>
		/// Matches on the degree string; the final throw cannot be reached from instances built
		/// here, since every constructor sets one of the three strings.
		/// </summary>
		internal PreferencesType toXLS() {

			PreferencesType type;
			if(_HIGH.Equals(this.m_degree)) {
				type = PreferencesType.HIGH;
			}
			else if(_LOW.Equals(this.m_degree)) {
				type = PreferencesType.LOW;
			}
			else if(_MEDIUM.Equals(this.m_degree)){
				type = PreferencesType.MEDIUM;
			}
			else {
				  throw new System.Exception("common.NoneXLSObject");
			}
			
			return type;
		}
	}
}
