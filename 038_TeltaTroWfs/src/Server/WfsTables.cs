/*
 * Maps a table to a WFS feature type and its columns to feature properties. Each lookup scans
 * Columns in order and returns the first match. When Columns is null or nothing matches, it falls
 * back to the name passed in, to false or to null. TableColumn rejects an empty column name with a
 * localized message.
 */
using TeltaTro.Wfs.Client;
using System;
using System.Collections;

namespace TeltaTro.Wfs.Server
{
	/// <summary>
	/// Collection of clasess used to map a table (usually from SQL Server) to a WFS featuretype
	/// </summary>
	public class WfsTable
	{
		#region Private Members

		private string _Name;
		private string _Title;
		private string _Abstract;
		private string _Keywords;
		private ArrayList _columns;
		private string _DataSourceDefinitionSet;
		private int _mandatoryCount;
		private string _uri;
		private string _prefix;
		#endregion

		/// <summary>
		/// Name and dataSourceDefinitionSet must not be null; title, abstract and keywords may be.
		/// </summary>
		public WfsTable(string name, string title, string Abstract, string keywords, string dataSourceDefinitionSet)
		{
			if (name == null)
				throw new ArgumentNullException("name");
			if (dataSourceDefinitionSet == null)
				throw new ArgumentNullException("dataSourceDefinitionSet");
			_Name = name;
			_Title = title;
			_Abstract = Abstract;
			_Keywords = keywords;
			_DataSourceDefinitionSet = dataSourceDefinitionSet;
		}

		#region Public Members

		/// <summary>
		/// Name of the featuretype that clients can use to request content from this table.
		/// </summary>
		public string Name
		{
			get { return _Name; }
		}

		public string Title
		{
			get { return _Title; }
		}

		public string Abstract
		{
			get { return _Abstract; }
		}

		public string Keywords
		{
			get { return _Keywords; }
		}

		/// <summary>
		/// This property points to a data source definition set that is used to say how clients can open this table.
		/// This is required when the table is registered as a read/write SourceTable.
		/// </summary>
		public string DataSourceDefinitionSet
		{
			get { return _DataSourceDefinitionSet; }
		}

		/// <summary>
		/// Assigning a list recounts MandatoryCount: for example, three columns with two mandatory
		/// give 2. Changing the assigned list in place does not update that count.
		/// </summary>
		internal ArrayList Columns
		{
			get { return _columns; }
			set 
			{ 
				_columns = value; 
				_mandatoryCount = 0;
				if (_columns != null)
				{
					foreach (TableColumn c in _columns)
					{
						if (c.IsMandatory)
							_mandatoryCount++;
					}
				}
			}
		}

		/// <summary>
		/// Matches on the raw column name. An unknown column returns its own name unchanged.
		/// </summary>
		internal string QualifiedName(string columnName)
		{
			if (Columns != null)
			{
				foreach (TableColumn c in Columns)
				{
					if (c.ColumnName == columnName)
						return c.QualifiedName;
				}
			}
			return columnName;
		}
 
		/// <summary>
		/// Compares with PropertyName.Equals. With no match, the property's bare Name is used as
		/// the qualified name.
		/// </summary>
		internal string QualifiedName(PropertyName propertyName)
		{
			if (Columns != null)
			{
				foreach (TableColumn c in Columns)
				{
					if (c.PropertyName.Equals(propertyName))
						return c.QualifiedName;
				}
			}
			return propertyName.Name;
		}

		/// <summary>
		/// Uses the same scan as the PropertyName overload of QualifiedName, but returns the raw
		/// column name.
		/// </summary>
		internal string ColumnName(PropertyName propertyName)
		{
			if (Columns != null)
			{
				foreach (TableColumn c in Columns)
				{
					if (c.PropertyName.Equals(propertyName))
						return c.ColumnName;
				}
			}
			return propertyName.Name;
		}


		/// <summary>
		/// Unknown columns count as optional.
		/// </summary>
		internal bool IsMandatory(string columnName)
		{
			if (Columns != null)
			{
				foreach (TableColumn c in Columns)
				{
					if (c.ColumnName == columnName)
						return c.IsMandatory;
				}
			}
			return false;
		}

		/// <summary>
		/// Searches by qualified name, the opposite direction from QualifiedName, and returns null
		/// when nothing matches.
		/// </summary>
		internal TableColumn PropertyColumn(string qualifiedName)
		{
			if (Columns != null)
			{
				foreach (TableColumn c in Columns)
				{
					if (c.QualifiedName == qualifiedName)
						return c;
				}
			}
			return null;
		}
		internal int MandatoryCount
		{
			get { return _mandatoryCount; }
		}
		internal string Uri
		{
			get { return _uri; }
			set { _uri = value; }
		}
		internal string Prefix
		{
			get { return _prefix; }
			set { _prefix = value; }
		}

		#endregion
	}

	class TableColumn
	{		
		string _columnName;
		string _qualifiedName;			// qualified with a namespace or pseudoname
		PropertyName _propertyName;
		bool _mandatory;

		/// <summary>
		/// A null or empty columnName throws ApplicationException; qualifiedName and propertyName
		/// are stored as given.
		/// </summary>
		public TableColumn(string columnName, string qualifiedName, PropertyName propertyName, bool mandatory)
		{
			if (String.IsNullOrEmpty(columnName))
				throw new System.ApplicationException(WfsResourceManager.GetString("TeltaTro.Wfs.Server.TableColumn.ColumnNameMissing"));
			_columnName = columnName;
			_qualifiedName = qualifiedName;
			_propertyName = propertyName;
			_mandatory = mandatory;
		}

		#region Properties

		internal string ColumnName
		{
			get { return _columnName; }
		}

		internal PropertyName PropertyName
		{
			get { return _propertyName; }
		}

		internal string QualifiedName
		{
			get { return _qualifiedName; }
		}

		internal bool IsMandatory
		{
			get { return _mandatory; }
		}

		#endregion
	}
}
