/*
 * Copies a directory-service AttributeType stub into a plain object whose alias, column name, type
 * and primary-key flag callers can read or change; only code in the same assembly can construct
 * it.
 */
using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.directory
{
	/// <summary>
	///  A column attribute of a table as described by the directory service.
	/// </summary>
	public class Attribute
	{
		//	MEMBER VARIABLES
		private string m_Alias;
		private string m_ColumnName;
		private string m_Type;
		private bool m_PrimaryKey;
		//  CONSTRUCTOR
		internal Attribute(AttributeType aT)
		{
			// A null stub field is skipped, so that property stays null.
			if(aT.alias != null) Alias = aT.alias;
			if(aT.columnName != null) ColumnName = aT.columnName;
			// PrimaryKey ends up true only when the stub's flag is true; any other value gives
			// false.
			if(aT.primaryKey == true) PrimaryKey = aT.primaryKey;
			else PrimaryKey = false;
			if(aT.type != null) Type = aT.type;
		}
		//	PUBLIC METHODS
		
		public string Alias{
			get {
				return m_Alias;
			}
			set {
				m_Alias = value;
			}
		}
		public string ColumnName{
			get {
				return m_ColumnName;
			}
			set {
				m_ColumnName = value;
			}
		}
		public string Type{
			get {
				return m_Type;
			}
			set {
				m_Type = value;
			}
		}
		public bool PrimaryKey{
			get {
				return m_PrimaryKey;
			}
			set {
				m_PrimaryKey = value;
			}
		}
	}
}
