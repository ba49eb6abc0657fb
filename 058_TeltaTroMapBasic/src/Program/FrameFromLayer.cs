using System;
using System.Collections;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// FrameFromLayer clause.
	/// </summary>
	public class FrameFromLayer
	{
		/// <summary>
		/// Holds the parsed pieces of a frame-from-layer clause; every member except MapLayerId is
		/// optional and stays null or false until the parser sets it.
		/// </summary>
		private Expression _mapLayerId;
		private PositionClause _position;
		private UsingClause _using;
		private StringWithFont _title;
		private StringWithFont _subTitle;
		/// <summary>
		/// StyleSeen and StyleFont describe a style given for the whole group, while Styles
		/// collects the per-item text styles; the target decides which one wins.
		/// </summary>
		private bool _styleSeen = false;
		private bool _noRefresh = false;
		private Expression _border;
		/// <summary>
		/// Created empty so AddStyle never needs a null check; the order of the list is the order
		/// in which styles were added.
		/// </summary>
		private ArrayList _styles = new ArrayList();
		private Expression _styleFont;

		/// <summary>
		/// Map Layer reference expression.
		/// </summary>
		public Expression MapLayerId{get {return _mapLayerId;}}
		/// <summary>
		/// Position clause.
		/// </summary>
		public PositionClause Position{get{return _position;} set{_position=value;}}
		/// <summary>
		/// Using clause.
		/// </summary>
		public UsingClause Using{get{return _using;} set{_using=value;}}
		/// <summary>
		/// Title for scale bar.
		/// </summary>
		public StringWithFont Title{get{return _title;} set{_title=value;}}
		/// <summary>
		/// Subtitle for scale bar.
		/// </summary>
		public StringWithFont SubTitle{get{return _subTitle;} set{_subTitle=value;}}
		/// <summary>
		/// Set, if a font style has been set for whole group.
		/// </summary>
		public bool StyleSeen{get{return _styleSeen;}set{_styleSeen=value;}}
		/// <summary>
		/// Style flags if not set individually.
		/// </summary>
		public Expression StyleFont{get{return _styleFont;}set{_styleFont=value;}}
		/// <summary>
		/// true, wenn der NoRefresh Schalter gesetzt ist.
		/// </summary>
		public bool NoRefresh{get{return _noRefresh;}set{_noRefresh=value;}}
		/// <summary>
		/// Border color expression.
		/// </summary>
		public Expression Border{get{return _border;}set{_border=value;}}

		/// <summary>
		/// Array of text styles.
		/// </summary>
		public ArrayList Styles{get{return _styles;}}

		/// <summary>
		/// The map layer expression is the only required part and cannot be replaced after
		/// construction.
		/// </summary>
		public FrameFromLayer(Expression expr)
		{
			_mapLayerId = expr;
		}

		/// <summary>
		/// Generate this object.
		/// </summary>
		/// <param name="target"></param>
		public void Gen(Target target) 
		{
			target.Gen(this);
		}

		/// <summary>
		/// Adds a text style clause.
		/// </summary>
		/// <param name="style"></param>
		public void AddStyle(TextStyle style)
		{
			_styles.Add(style);
		}
	}
} 
