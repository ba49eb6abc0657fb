namespace TeltaTro.Mapping.Thematics
{
#region Imports

	using System;
	using System.Text;

	using TeltaTro;
	using TeltaTro.Mapping;
	using TeltaTro.Mapping.Thematics;
	using TeltaTro.Styles;
	using TeltaTro.Data;
	using TeltaTro.Engine;
    using TeltaTro.Mapping.Legends;

	using Wrapper = TeltaTro.ThematicsWrapper;
	using LegendWrapper = TeltaTro.LegendWrapper;

#endregion

	/// <summary>
	/// Class encapsulating single objectTheme.
	/// </summary>
	[Serializable()]
	public abstract class MultiVariableTheme : ObjectTheme, System.Runtime.Serialization.ISerializable
	{
		
	#region Data Members

		/// <summary>
		/// Reference to <see cref="MultiVariableThemeCategories"/> object, used as region for Cartographic modifier thematic type.
		/// </summary>
		private MultiVariableThemeCategories _Categories;

		/// <summary>
		/// Reference to <see cref="Wrapper.mMultiVariableTheme"/> object, used as region for Cartographic modifier thematic type.
		/// </summary>
		private Wrapper.mMultiVariableTheme _mTheme;

		/// <summary>
		/// The map's scale when this theme was constructed/added to the map
		/// </summary>
		private double _scaleAtConstructionTime;

	#endregion

	#region Constructor
		
        /// <summary>
        /// Internal constructor
        /// </summary>
        /// <param name="map"></param>
        /// <param name="table"></param>
        /// <param name="expressions"></param>
		internal MultiVariableTheme( Map map, TeltaTro.Data.Table table, params string[] expressions )
            : base( map, table, expressions )
		{
			// The categories wrapper only holds the theme and reads counts and expressions from
			// mMultiVariableTheme on demand, so it can exist before that wrapper is assigned.
			_Categories	        = new MultiVariableThemeCategories( this );

			// Record the scale at construction time
			_scaleAtConstructionTime = map.Scale;
		}

	#endregion

	#region Scaling

		/// <summary>
		/// Returns the map's scale when this theme was constructed/added to the map
		/// </summary>
		internal double ScaleAtConstructionTime
		{
			get 
			{ 
				return _scaleAtConstructionTime;
			}
		}
	#endregion

		internal Wrapper.mMultiVariableTheme mMultiVariableTheme
		{
			get { return _mTheme; }
			set 
			{ 
				// Both fields must point to the same wrapper so the base ObjectTheme and this
				// class act on one native theme.
				_mTheme = value; 
				_mObjectTheme = value;
			}
		}
		/// <summary>
		/// Gets access to <see cref="MultiVariableThemeCategories"/> object to get/set properties.
		/// </summary>
		public MultiVariableThemeCategories Categories
		{
			get { return this._Categories; }
		}


        /// <summary>
        /// Line style used to indicate the border around an object.
        /// </summary>
        public BaseLineStyle BorderLineStyle 
        { 
            get
            {
                // Each read builds a new style object; changing it does not update the theme
                // unless it is assigned back.
                return new SimpleLineStyle( _mTheme.BorderPen );
            }
            set
            {
                // Only SimpleLineStyle can be converted to the theme's pen; every other line style
                // throws.
                if( value is SimpleLineStyle )
                {
                    _mTheme.BorderPen = ((SimpleLineStyle)value).GetInternal();
                    this.OnThemeChanged();
                }
                else
                    throw new NotImplementedException(Engine.Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));
            }
        }

		/// <summary>
		/// Gets/Sets the maximum size that the cartographic modifier object will respect.
		/// </summary>
        public PaperSize Size
        {
            get 
			{
				Wrapper.PAPERSIZE paperSize = _mTheme.MaxSize;
				return new PaperSize( paperSize.dVal, paperSize.unitPaper );
			}
            set 
			{
				Wrapper.PAPERSIZE paperSize;
				// Only the height is stored as the maximum size; the width of the given PaperSize
				// is discarded.
				paperSize.dVal = value.Height;
				paperSize.unitPaper = value.Unit;
				_mTheme.MaxSize = paperSize;
				// Resetting the reference scale means the new size is read relative to the current
				// map scale, not the scale at construction.
				this._scaleAtConstructionTime = _map.Scale;
				this.OnThemeChanged();
			}
        }
		/// <summary>
		/// Gets/sets the object's relations relative to the x,y position.
		/// </summary>
        public Orientation Orientation 
		{ 
			get 
			{
				Wrapper.eHorzOrientation hor = _mTheme.HorzOrientation;
				Wrapper.eVertOrientation ver = _mTheme.VertOrientation;
				
				// CenterCenter is the fallback for any combination the switches below do not map.
				Orientation orientation = Orientation.CenterCenter;
				switch( hor )
				{
					case Wrapper.eHorzOrientation.mHJLeft :
						switch( ver )
						{
							case Wrapper.eVertOrientation.mVJTop :
								orientation = Orientation.TopLeft;
								break;
							case Wrapper.eVertOrientation.mVJBottom :
								orientation = Orientation.BottomLeft;
                                break;
                            case Wrapper.eVertOrientation.mVJCenter:
                                orientation = Orientation.CenterLeft;
                                break;
						}
						break;
					case Wrapper.eHorzOrientation.mHJRight : 
						switch( ver )
						{
							case Wrapper.eVertOrientation.mVJTop :
								orientation = Orientation.TopRight;
								break;
							case Wrapper.eVertOrientation.mVJBottom :
								orientation = Orientation.BottomRight;
                                break;
                            case Wrapper.eVertOrientation.mVJCenter:
                                orientation = Orientation.CenterRight;
                                break;
						}
						break;
					case Wrapper.eHorzOrientation.mHJCenter :
						switch( ver ) 
						{
							case Wrapper.eVertOrientation.mVJTop :
								orientation = Orientation.TopCenter;
								break;
							case Wrapper.eVertOrientation.mVJBottom :
								orientation = Orientation.BottomCenter;
								break;
							case Wrapper.eVertOrientation.mVJCenter :
								orientation = Orientation.CenterCenter;
								break;
						}
						break;
				}
				return orientation;
			}
			set 
			{
				// An Orientation value without a case leaves both alignments unchanged but still
				// raises a theme change.
				switch( value )
				{
                    case Orientation.CenterCenter:
					{
                        _mTheme.VertOrientation = Wrapper.eVertOrientation.mVJCenter;
						_mTheme.HorzOrientation = Wrapper.eHorzOrientation.mHJCenter;
						break;
					}
					
                    case Orientation.TopLeft:
					{
						_mTheme.VertOrientation = Wrapper.eVertOrientation.mVJTop;
						_mTheme.HorzOrientation = Wrapper.eHorzOrientation.mHJLeft;
						break;
					}
					
                    case Orientation.TopCenter:
					{
						_mTheme.VertOrientation = Wrapper.eVertOrientation.mVJTop;
						_mTheme.HorzOrientation = Wrapper.eHorzOrientation.mHJCenter;
						break;
					}

                    case Orientation.TopRight:
					{
						_mTheme.VertOrientation = Wrapper.eVertOrientation.mVJTop;
						_mTheme.HorzOrientation = Wrapper.eHorzOrientation.mHJRight;
						break;
					}
					
                    case Orientation.CenterLeft:
					{
						_mTheme.VertOrientation = Wrapper.eVertOrientation.mVJCenter;
						_mTheme.HorzOrientation = Wrapper.eHorzOrientation.mHJLeft;
						break;
					}

                    case Orientation.CenterRight:
					{
						_mTheme.VertOrientation = Wrapper.eVertOrientation.mVJCenter;
						_mTheme.HorzOrientation = Wrapper.eHorzOrientation.mHJRight;
						break;
					}

                    case Orientation.BottomLeft:
					{
						_mTheme.VertOrientation = Wrapper.eVertOrientation.mVJBottom;
						_mTheme.HorzOrientation = Wrapper.eHorzOrientation.mHJLeft;
						break;
					}
					
                    case Orientation.BottomCenter:
					{
						_mTheme.VertOrientation = Wrapper.eVertOrientation.mVJBottom;
						_mTheme.HorzOrientation = Wrapper.eHorzOrientation.mHJCenter;
						break;
					}
					
                    case Orientation.BottomRight:
					{
						_mTheme.VertOrientation = Wrapper.eVertOrientation.mVJBottom;
						_mTheme.HorzOrientation = Wrapper.eHorzOrientation.mHJRight;
						break;
					}
				}
				this.OnThemeChanged();
			}
		}

		/// <summary>
		/// Writes the data neccessary to de-serialize the MultiVariableTheme.
		/// This means saving telling the theme how many prexpressions it will need to attach
		/// on the deserialization and additionally and more obviously the expressions.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Get the base impl of get data.
			base.GetObjectData (info, context);

			// Add the number of categories
			info.AddValue("CategoryCount", this.Categories.Count);

			// Add the expressions for each of the categories
			for (int i = 0; i < this.Categories.Count; i++)
			{
				string categoryName = string.Format ("Category{0}", i);
				info.AddValue (categoryName, this.Categories[i].Expression);
			}
		}
	}

	/// <summary>
	/// Provides access to the Category objects in <see cref="TeltaTro.Mapping.Thematics.MultiVariableTheme" />.
	/// </summary>
	public sealed class MultiVariableThemeCategories
	{
		#region Data Members
		/// <summary>
		/// Indicates <see cref="MultiVariableTheme" /> object from which <see cref="MultiVariableThemeCategories" /> object was obtained.
		/// </summary>
		private MultiVariableTheme _Theme;
		#endregion

		#region Constructor
		internal MultiVariableThemeCategories(MultiVariableTheme theme)
		{
			this._Theme = theme;
		}
		#endregion

		/// <summary>
		/// Gets the total number of expressions in a theme.
		/// </summary>
		public int Count
		{
			get{ return _Theme.mMultiVariableTheme.NumExpressions; }
		}

		/// <summary>
		/// Indexer to access <see cref="MultiVariableThemeCategory" /> objects.
		/// </summary>
		public MultiVariableThemeCategory this[int index]
		{
			get
			{ 
				// Valid indexes run from 0 to Count - 1; the count comes from the native
				// expression count on every call.
				if( ( index < 0 )||( index >= Count ) )
					throw new System.ArgumentOutOfRangeException( "index" );
				return new MultiVariableThemeCategory( _Theme, index );
			}
		}
	}

	/// <summary>
	/// Provides access to properties of each expression in a MultiVariableTheme.
	/// </summary>
	public sealed class MultiVariableThemeCategory
	{
		#region Data Members

		private MultiVariableTheme _Theme;
		private int                _idx = -1;
        private ThemeLegendRow     _themeLegendRow;

		#endregion

		#region Constructor

		internal MultiVariableThemeCategory(MultiVariableTheme theme, int index)
		{
			_Theme = theme;
			_idx  = index;
            // Category rows use the index directly, with no offset, unlike modifier bins, which
            // skip row 0.
            _themeLegendRow = new ThemeLegendRow(theme._mLegend, index);
		}
		#endregion

		/// <summary>
		/// Expression used to define value of Variable(like population density in charting theme).
		/// </summary>
		public string Expression
		{
			get 
			{
				return _Theme.mMultiVariableTheme.get_Expression( _idx );
			}
			set
			{
				// The expression is validated before it is stored, so an invalid expression never
				// reaches the native theme.
				_Theme.ValidateExpression( value );
				_Theme.mMultiVariableTheme.set_Expression( _idx, value );
				_Theme.OnThemeChanged();
			}
		}

        /// <summary>
        /// Interior style used to fill object.
        /// </summary>
		public BaseInterior FillStyle 
        { 
			get 
			{
				// Returns a new interior each time; edits to it take effect only when assigned
				// back.
				return new SimpleInterior( _Theme.mMultiVariableTheme.get_Brush( _idx ) );
			}
			set
			{
				// Only SimpleInterior can be converted to a native brush; any other interior
				// throws.
				if (value is SimpleInterior)
				{
					_Theme.mMultiVariableTheme.set_Brush( _idx, ( (SimpleInterior)value ).GetInternal() );
					_Theme.OnThemeChanged();
				}
				else
					throw new NotImplementedException(Engine.Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));
			}
		}

		/// <summary>
		/// Gets an ILegendRow instance for this MultiVariableTheme
		/// </summary>
		public ILegendRow LegendRow 
		{
			get 
			{
				return _themeLegendRow; 
			}
		}
	}
}
