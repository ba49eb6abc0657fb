using System;

namespace TeltaTro.Wms
{
	/// <summary>
	/// Two styles are equal when their names, titles and abstracts match. This is case-sensitive,
	/// and legends are ignored. Layer style merging depends on this.
	/// </summary>
	internal class WmsStyle : IWmsStyle
	{
		private string _name;
		private string _title;
		private string _abstract;
		private TeltaTro.Wms.Legends[] _legendURL;

		public override string ToString()
		{
			return this.Title;
		}

		public override bool Equals( object obj )
		{
			// If it's not even a style then we're not equal
			if( !( obj is WmsStyle ) ) 
				return false;

			WmsStyle style = (WmsStyle)obj;

			// We know that it's the same type - Now check all properties
			if( !_name.Equals( style.Name ) ) 
				return false;
			if( !_title.Equals( style.Title ) ) 
				return false;

			// These three checks make two null abstracts equal and a null abstract unequal to a
			// non-null one.
			if( (_abstract == null) && (style.Abstract != null) ) 
				return false;
			
			if( (_abstract != null) && (style.Abstract == null) ) 
				return false;
			
			if( (_abstract == null) && (style.Abstract == null) ) 
				return true;
			
			if( !_abstract.Equals( style.Abstract ) ) 
				return false;

			return true;
		}

		/// <summary>
		/// Combines the same fields that Equals compares, so equal styles hash alike. Example with
		/// all fields empty: 17, then 37*17+h(name), and so on.
		/// </summary>
		public override int GetHashCode()
		{
			int result = 17;
			// Get the Hashcodes of all the properties.. multiply them together and 
			// define that as the hash code for this class
			result = 37 * result + _name.GetHashCode();
			result = 37 * result + _title.GetHashCode();
			// this one could potentially be null.
			result = 37 * result + ( _abstract == null ? 0 : _abstract.GetHashCode() );
			return result;
		}

		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				if( (value == null) ) 
					throw new System.ArgumentNullException( WmsResourceManager.GetString("StyleMissingName") );

				_name = value;
			}
		}

		public string Title
		{
			get
			{
				return _title;
			}
			set
			{
				if( (value == null) ) 
					throw new ArgumentNullException( WmsResourceManager.GetString("StyleMissingTitle") );

				_title = value;
			}
		}

		public string Abstract
		{
			get
			{
				return _abstract;
			}
			set
			{
				_abstract = value;
			}
		}
		public TeltaTro.Wms.Legends[] LegendURL
		{
			get
			{
				return _legendURL;
			}
			set
			{
				_legendURL = value;
			}
		}

		internal WmsStyle()
		{
		}
	}
}
