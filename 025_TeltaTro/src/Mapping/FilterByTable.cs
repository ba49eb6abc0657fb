using System;
using System.Runtime.Serialization;
using TeltaTro.Data;
using Session = TeltaTro.Engine.Session;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// A Map Layer Filter for one of an <see cref="TeltaTro.Mapping.IMapLayerList"/> based on whether the layer
	/// is an <see cref="TeltaTro.Mapping.FeatureLayer"/> and its table is one of the selected tables
	/// </summary>
	[Serializable]
	public class FilterByTable : TeltaTro.Mapping.IMapLayerFilter, ISerializable
	{
		private Table []  _tables;

		#region Constructor

		/// <summary>
		/// The constructor requires an array of tables to match against
		/// </summary>
		/// <param name="tables">Array of <see cref="TeltaTro.Data.Table"/> objects</param>
		public FilterByTable(params Table [] tables)
		{
			// The array is stored as given, so later changes to the caller's array change what
			// this filter matches.
			_tables = tables;
		}

		#endregion

		#region IMapLayerFilter Members

		/// <summary>
		/// Checks the <see cref="TeltaTro.Mapping.FeatureLayer.Table"/> property for matching one of the stored
		/// <see cref="TeltaTro.Data.Table"/> Tables
		/// </summary>
		/// <param name="layer">layer being tested</param>
		/// <returns>True for match, false otherwise</returns>
		public bool IncludeLayer(IMapLayer layer)
		{
			// Only feature layers can match. Any other layer type, and null, gives false.
			if (layer as FeatureLayer != null)
			{
				// With an empty table array, nothing is included.
				foreach (Table t in _tables)
				{
					// note reference comparison, rather than Equals comparison
					if ( ((FeatureLayer)layer).Table == t) 
						return true;
				}
			}
			return false;
		}
		#endregion

		#region Properties
		/// <summary>
		/// The Tables to match against
		/// </summary>
		public Table[] Tables
		{
			get { return _tables; }
		}
		#endregion

		#region Overridden methods

		/// <summary>
		/// Compares for equality
		/// </summary>
		/// <param name="obj">object in question</param>
		/// <returns>Is the passed in object equal to this one</returns>
		public override bool Equals(object obj)
		{
			// Check for reference equality
			if (obj == this)
				return true;

			FilterByTable filter = obj as FilterByTable;
			if (filter == null)
				return false;

			// Equality depends on order: the same tables in a different order are not equal,
			// although IncludeLayer treats them alike.
			if (filter._tables.Length != this._tables.Length)
				return false;

			for (int i=0, count = _tables.Length; i < count; i ++)
			{
				if (!Object.Equals(filter._tables[i], _tables[i]))
					return false;
			}

			return true;
		}


		/// <summary>
		/// Computes and returns a hash code for the object
		/// </summary>
		/// <returns>A hash code as an <see cref="System.Int32"/> type</returns>
		public override int GetHashCode()
		{
			// For example, one table with hash 5 gives 17 * 37 + 5 = 634. Every element must be
			// non-null here, and the arithmetic wraps on overflow in the default unchecked
			// context.
			int result = 17;

			foreach (Table t in _tables)
			{
				result *= 37;
				result += t.GetHashCode();
			}

			return result;
		}
		#endregion

		#region Serialization stuff
		
		/// <summary>
		/// Serialization routine for saving the objects details to the stream.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Only aliases are written, so reading back needs tables with the same aliases open in
			// the current session's catalog.
			int count= _tables.Length;
			// We need to save the Aliases of the tables
			string []aliases = new String[count];
			for (int i=0; i < count; i++)
				aliases[i] = _tables[i].Alias;

			info.AddValue("Tables", aliases);
		}


		/// <summary>
		/// Deserialization method for creating the object from the stream. 
		/// This is a special system deserializer used only by the .NET runtime when re-creating the serialized class.
		/// </summary>
		protected FilterByTable(SerializationInfo info, StreamingContext context)
		{
			string []aliases = (string [])info.GetValue("Tables", typeof(string[]));
			int count = aliases.Length;
			_tables = new Table[count];
			// Each alias is resolved against Session.Current.Catalog at read time, so the restored
			// filter refers to whichever table holds that alias then.
			for (int i=0; i < count; i++)
				// need to get the table by its alias
				_tables[i] = Session.Current.Catalog[aliases[i]];
		}
		#endregion
	}
}
