/*
 * Holds the options for one layer of a legend: which layer, on/off switches, automatic or explicit
 * titles and fonts, style size, column count, sort order and a list of range entries. Range
 * entries are appended through AddRange to a list the constructor creates, and Gen passes the
 * whole clause to the target.
 */
using System.Collections;

namespace TeltaTro.MapBasic.Program
{
	public class LegendLayerClause
	{
		public LegendLayerClause()
		{
			_rangesList = new ArrayList();
		}
		private Expression _layerIdOrName;
		public Expression LayerIdOrName
		{
			get{return _layerIdOrName;}
			set{_layerIdOrName = value;}
		}
		/// <summary>
		/// Prev is an independent flag; setting it does not clear LayerIdOrName.
		/// </summary>
		private bool _prev;
		public bool Prev
		{
			get{return _prev;}
			set{_prev = value;}
		}

		private OnOffClause _display;
		public OnOffClause Display
		{
			get{return _display;}
			set{_display = value;}
		}
		private OnOffClause _shades;
		public OnOffClause Shades
		{
			get{return _shades;}
			set{_shades = value;}
		}
		private OnOffClause _lines;
		public OnOffClause Lines
		{
			get{return _lines;}
			set{_lines = value;}
		}
		private OnOffClause _symbols;
		public OnOffClause Symbols
		{
			get{return _symbols;}
			set{_symbols = value;}
		}
		private OnOffClause _count;
		public OnOffClause Count
		{
			get{return _count;}
			set{_count = value;}
		}
		/// <summary>
		/// TitleAuto and Title are stored separately, so an automatic flag and an explicit title
		/// can both be set at once. The same holds for SubTitleAuto and SubTitle.
		/// </summary>
		private bool _titleAuto;
		public bool TitleAuto
		{
			get{return _titleAuto;}
			set{_titleAuto = value;}
		}
		private Expression _title;
		public Expression Title
		{
			get{return _title;}
			set{_title = value;}
		}
		private Expression _titleFont;
		public Expression TitleFont
		{
			get{return _titleFont;}
			set{_titleFont = value;}
		}
		private bool _subTitleAuto;
		public bool SubTitleAuto
		{
			get{return _subTitleAuto;}
			set{_subTitleAuto = value;}
		}
		private Expression _subTitle;
		public Expression SubTitle
		{
			get{return _subTitle;}
			set{_subTitle = value;}
		}
		private Expression _subTitleFont;
		public Expression SubTitleFont
		{
			get{return _subTitleFont;}
			set{_subTitleFont = value;}
		}

		/// <summary>
		/// StyleSize and Order are both initialized to None, so an untouched clause reports None
		/// for each of them.
		/// </summary>
		private StyleSize _styleSize = StyleSize.None;
		public StyleSize StyleSize
		{
			get {return _styleSize;}
			set {_styleSize = value;}
		}
		private Expression _columns;
		public Expression Columns
		{
			get{return _columns;}
			set{_columns = value;}
		}
		private OnOffClause _ascending;
		public OnOffClause Ascending
		{
			get{return _ascending;}
			set{_ascending = value;}
		}
		private OrderOption _order = OrderOption.None;
		public OrderOption Order
		{
			get{return _order;}
			set{_order = value;}
		}
		/// <summary>
		/// Ranges is a flag of its own and is not derived from RangesList; adding a range does not
		/// set it.
		/// </summary>
		private bool _ranges;
		public bool Ranges
		{
			get{return _ranges;}
			set{_ranges = value;}
		}
		private System.Collections.ArrayList _rangesList;
		public System.Collections.ArrayList RangesList
		{
			get{return _rangesList;}
			set{_rangesList = value;}
		}
		private Expression _rangesFont;
		public Expression RangesFont
		{
			get{return _rangesFont;}
			set{_rangesFont = value;}
		}

		public void AddRange(LegendLayerRangeClause range)
		{
			_rangesList.Add(range);
		}

		public void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
