/*
 * Draws graduated symbols for one table expression, with separate point styles for positive and
 * negative values. The constructors create red and blue default symbols, subscribe to their
 * Changed events and build the internal graduated-symbol theme from their internal symbols. They
 * then set the value at maximum size and create an invisible legend with a row collection over it.
 * Whenever a symbol is replaced or edited in place, the internal theme receives the rebuilt
 * internal symbol and OnThemeChanged runs. GradSymbolThemeLegendRows reorders legend rows for
 * callers, and serialization goes through GraduatedSymbolThemeDeserializer, which restores data
 * into the theme already on the named layer.
 */
using System;
using System.Drawing;
using ThematicsWrapper = TeltaTro.ThematicsWrapper;
using StylesWrapper = TeltaTro.StylesWrapper;
using LegendWrapper = TeltaTro.LegendWrapper;
using GeoObjectDocWrapper = TeltaTro.GeoObjectDocWrapper;
using Mapping = TeltaTro.Mapping;
using Data = TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Mapping.Legends;
using TeltaTro.Styles;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.Serialization;


namespace TeltaTro.Mapping.Thematics
{
	#region GraduatedSymbolTheme

	[Serializable]
	public sealed class GraduatedSymbolTheme : ObjectTheme
	{
		#region GraduatedSymbolTheme Private Members

		internal ThematicsWrapper.mGradSymbolTheme InternalTheme
		{
			get
			{
				return _mTheme;
			}
		}

		private ThematicsWrapper.mGradSymbolTheme _mTheme;

		private string _strExpression;
		private GradSymbolThemeLegendRows _legendRows;

		/// <summary>
		/// Kept alongside the internal theme so that their Changed events can be watched and the
		/// internal symbol rebuilt.
		/// </summary>
		internal BasePointStyle _symPositive;
		internal BasePointStyle _symNegative;

		#endregion

		#region GraduatedSymbolTheme Default Symbols

		internal static BasePointStyle DefaultPositiveSymbol()
		{
			// Both defaults share shape code and size and differ only in colour.
			return new SimpleVectorPointStyle(34, Color.Red, 18);
		}

		internal static BasePointStyle DefaultNegativeSymbol()
		{
			return new SimpleVectorPointStyle(34, Color.Blue, 18);
		}

		/// <summary>
		/// Maps a public point style to its internal symbol. Any style other than the three handled
		/// types yields null, and that null is passed on to the internal theme.
		/// </summary>
		private StylesWrapper.ISymbol mISymbolFromSymbol(BasePointStyle sym)
		{
			StylesWrapper.ISymbol mSym = null;

			if (sym is FontPointStyle)
				mSym = ((FontPointStyle)sym).GetInternal();
			else if (sym is SimpleVectorPointStyle)
				mSym = ((SimpleVectorPointStyle)sym).GetInternal();
			else if (sym is BitmapPointStyle)
				mSym = ((BitmapPointStyle)sym).GetInternal();

			return mSym;
		}

		#endregion

		#region GraduatedSymbolTheme Public methods

		/// <summary>
		/// Symbols are created and subscribed before the internal theme is built, because the theme
		/// constructor takes their internal symbols.
		/// </summary>
		public GraduatedSymbolTheme(Data.Table table, string expression) : base(table, expression)
		{
			_strExpression = expression;
			_symPositive = DefaultPositiveSymbol();
			_symNegative = DefaultNegativeSymbol();
			SubscribePositiveSymbolStyleChanged();
			SubscribeNegativeSymbolStyleChanged();
			_mTheme = new ThematicsWrapper.mGradSymbolTheme(Session.InternalCurrent.GetInternalApp(), 
															table.InternalTable, 
															_strExpression,
															mISymbolFromSymbol(_symPositive),
															mISymbolFromSymbol(_symNegative));
			
			double d0 = 0, d1 = 0;
			
			// Only the second computed value is kept, as the data value drawn at the largest
			// symbol size.
			_mTheme.CalcValueAtMaxSize(ref d0, ref d1);
			_mTheme.ValueAtMaxSize = d1;
			
			// The internal theme is shared with the base class through _mObjectTheme, and the
			// legend is built over the same object.
			_mObjectTheme = _mTheme;
			_mLegend = new LegendWrapper.mInvisibleThemeLegend(_mTheme);
			_mLegend.Recalc(true);
			_legendRows = new GradSymbolThemeLegendRows(_mLegend);
		}

		/// <summary>
		/// Same as the first constructor, except that the value at maximum size comes from the
		/// caller and no calculation is done.
		/// </summary>
		public GraduatedSymbolTheme(Data.Table table, string expression, double valueAtMaxSize) : base(table, expression)
		{
			_strExpression = expression;
			_symPositive = DefaultPositiveSymbol();
			_symNegative = DefaultNegativeSymbol();
			SubscribePositiveSymbolStyleChanged();
			SubscribeNegativeSymbolStyleChanged();
			_mTheme = new ThematicsWrapper.mGradSymbolTheme(Session.InternalCurrent.GetInternalApp(), 
															table.InternalTable, 
															_strExpression,
															mISymbolFromSymbol(_symPositive),
															mISymbolFromSymbol(_symNegative));

			_mTheme.ValueAtMaxSize = valueAtMaxSize;
			_mObjectTheme = _mTheme;
			_mLegend = new LegendWrapper.mInvisibleThemeLegend(_mTheme);
			_mLegend.Recalc(true);
			_legendRows = new GradSymbolThemeLegendRows(_mLegend);
		}

		public override string ToString()
		{
			return String.Format(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.GradSymbolTheme.ToStringFormatter"), 
				Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.GradSymbolTheme.Name"),
				_table.TableInfo.Description, 
				Expression);
		}
		#endregion

		#region GraduatedSymbolTheme public properties

		/// <summary>
		/// Positive values symbol, defaults to a red symbol
		/// </summary>
		public BasePointStyle PositiveSymbol
		{
			get
			{
				return _symPositive;
			}

			set
			{
				// The old symbol is unsubscribed first so that its later edits no longer change
				// this theme; the new symbol is then pushed to the internal theme and watched.
				UnSubscribePositiveSymbolStyleChanged();
				_symPositive = value;
				_mTheme.PositiveSymbol = mISymbolFromSymbol(_symPositive);
				SubscribePositiveSymbolStyleChanged();
				OnThemeChanged();
			}
		}

		/// <summary>
		/// Negative values symbol, defaults to a blue symbol
		/// </summary>
		public BasePointStyle NegativeSymbol
		{
			get
			{
				return _symNegative;
			}

			set
			{
				UnSubscribeNegativeSymbolStyleChanged();
				_symNegative = value;
				_mTheme.NegativeSymbol = mISymbolFromSymbol(_symNegative);
				SubscribeNegativeSymbolStyleChanged();
				OnThemeChanged();
			}
		}

		/// <summary>
		/// Null symbols are skipped, so a symbol set to null leaves nothing subscribed.
		/// </summary>
		private void SubscribePositiveSymbolStyleChanged()
		{
			if (_symPositive != null)
				_symPositive.Changed += new EventHandler(PositiveSymbolStyleChanged);
		}

		private void UnSubscribePositiveSymbolStyleChanged()
		{
			if (_symPositive != null)
				_symPositive.Changed -= new EventHandler(PositiveSymbolStyleChanged);
		}

		private void SubscribeNegativeSymbolStyleChanged()
		{
			if (_symNegative != null)
				_symNegative.Changed += new EventHandler(NegativeSymbolStyleChanged);
		}

		private void UnSubscribeNegativeSymbolStyleChanged()
		{
			if (_symNegative != null)
				_symNegative.Changed -= new EventHandler(NegativeSymbolStyleChanged);
		}


		/// <summary>
		/// Event handler for the positive symbol's changed event - update dependent objects on style change.
		/// </summary>
		/// <param name="sender">Sender object</param>
		/// <param name="e">Event arguments</param>
		private void PositiveSymbolStyleChanged(object sender, EventArgs e)
		{
			// Handles in-place edits by rebuilding the internal symbol from the current style and
			// resending it to the internal theme.
			_mTheme.PositiveSymbol = mISymbolFromSymbol(_symPositive);
			OnThemeChanged();
		}

		/// <summary>
		/// Event handler for the negative symbol's changed event - update dependent objects on style change.
		/// </summary>
		/// <param name="sender">Sender object</param>
		/// <param name="e">Event arguments</param>
		private void NegativeSymbolStyleChanged(object sender, EventArgs e)
		{
			_mTheme.NegativeSymbol = mISymbolFromSymbol(_symNegative);
			OnThemeChanged();
		}

		/// <summary>
		/// Show or hide the negative symbol.
		/// </summary>
		public bool ShowNegativeSymbol
		{
			get
			{
				return _mTheme.ShowNegativeSymbol;
			}

			set
			{
				_mTheme.ShowNegativeSymbol = value;
				OnThemeChanged();
			}
		}

		/// <summary>
		/// Expression that method is applied to.
		/// </summary>
		public string Expression
		{
			get
			{
				return _strExpression;
			}

			set
			{
				// The new expression is validated, then written to position 0 of the internal
				// theme before the local copy is updated.
				ValidateExpression(value);
				_mTheme.SetExpressionAt(value, 0);
				_strExpression = value;
				OnThemeChanged();
			}
		}
		#endregion

		#region GraduatedSymbolTheme legend rows
		public GradSymbolThemeLegendRows LegendRows
		{
			get
			{
				return _legendRows;
			}
		}
		#endregion

		#region Serialization
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Adds the expression to the base data and redirects reading to the deserializer.
			base.GetObjectData(info, context);
			info.AddValue("Expression", Expression);

			info.SetType(typeof(GraduatedSymbolThemeDeserializer));
		}
		#endregion
	}
	#endregion

	#region LegendRows

	/// <summary>
	/// Read-only collection of the legend rows of a graduated symbol theme.
	/// </summary>
	public sealed class GradSymbolThemeLegendRows
	{
		private LegendWrapper.mInvisibleThemeLegend _mLegend;

		internal GradSymbolThemeLegendRows(LegendWrapper.mInvisibleThemeLegend legend)
		{
			_mLegend = legend;
		}

		/// <summary>
		/// Get the number of ILegendRow in this collection.
		/// </summary>
		public int Count
		{
			get
			{
				// Count is the invisible legend's label count, which can be below six; the indexer
				// covers at most six positions.
				return _mLegend.LabelCount();
			}
		}

		/// <summary>
		/// Indexer for collection, to reference rows in the collection.
		/// </summary>
		public ILegendRow this [int index] 
		{
			get
			{
				int inx = index;

				// Public positions map to legend rows in a fixed order: 0, 1 and 2 go to rows 3, 4
				// and 5, and 3, 4 and 5 go to rows 2, 1 and 0. A negative index or one above 5
				// throws.
				if (index < 0)
					throw new ArgumentOutOfRangeException();

				if (index == 0)
					inx = 3;
				else if (index == 1)
					inx = 4;
				else if (index == 2)
					inx = 5;
				else if (index == 3)
					inx = 2;
				else if (index == 4)
					inx = 1;
				else if (index == 5)
					inx = 0;
				else
					throw new ArgumentOutOfRangeException();


				// The mapped row must exist. With four labels, index 1 maps to row 4, which is
				// past the last row 3, so it throws.
				if (inx > _mLegend.LabelCount() - 1)
					throw new ArgumentOutOfRangeException();

				// Each access returns a new row object over the shared legend.
				return new ThemeLegendRow(_mLegend, inx);
			}
		}
	}
	#endregion

	#region GraduatedSymbolThemeDeserializer

	[Serializable]
	internal sealed class GraduatedSymbolThemeDeserializer : IObjectReference, ISerializable
	{
		GraduatedSymbolTheme _theme;
		/// <summary>
		/// Resolves map, table and layer by alias, and each missing one throws
		/// SerializationException. Data is then restored into the layer's existing graduated-symbol
		/// theme.
		/// </summary>
		private GraduatedSymbolThemeDeserializer(SerializationInfo info, StreamingContext context)
		{
			string MapAlias = info.GetString("MapAlias");
			string TableAlias = info.GetString("TableAlias");
			string LayerAlias = info.GetString("LayerAlias");

			string Expression = info.GetString("Expression");

			Map theMap = Session.Current.MapFactory[MapAlias];
			if (theMap == null)
				throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.MapNotFound", MapAlias));
			if( Session.Current.Catalog.GetTable(TableAlias) == null)
				throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.TableNotFound", TableAlias));

			ObjectThemeLayer olayer = theMap.Layers[LayerAlias] as ObjectThemeLayer;
			if (olayer == null)
				throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.LayerNotFound", LayerAlias));

			// Any other theme type on the layer throws instead of being replaced.
			this._theme = (olayer.Theme) as GraduatedSymbolTheme;
			if (_theme == null)
				throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.InvalidThemeType"));

			_theme.SetObjectData(info, context);
		}

		#region IObjectReference Members

		object IObjectReference.GetRealObject(StreamingContext context)
		{
			// The formatter swaps this placeholder for the live theme.
			return _theme;			
		}

		#endregion

		#region ISerializable Members

		/// <summary>
		/// Writes nothing; the data comes from GraduatedSymbolTheme.GetObjectData.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		#endregion
	}

	#endregion
}
