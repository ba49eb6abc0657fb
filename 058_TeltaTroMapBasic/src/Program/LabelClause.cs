/*
 * Collects the options of a label clause as independent properties, each left null or false until
 * something assigns it, and passes the whole object to the target's Gen overload. Nothing links
 * the properties to one another, so a consumer must test each one for null before use.
 */
namespace TeltaTro.MapBasic.Program
{
	public class LabelClause
	{
		public LabelClause()
		{
		}
		
		private Expression _labelExpression;
		public Expression LabelExpression
		{
			get{return _labelExpression;}
			set{_labelExpression = value;}
		}
		private OnOffClause _auto;
		public OnOffClause Auto
		{
			get{return _auto;}
			set{_auto = value;}
		}
		private OnOffClause _overlap;
		public OnOffClause Overlap
		{
			get{return _overlap;}
			set{_overlap = value;}
		}
		private OnOffClause _duplicates;
		public OnOffClause Duplicates
		{
			get{return _duplicates;}
			set{_duplicates = value;}
		}
		private OnOffClause _partialSegments;
		public OnOffClause PartialSegments
		{
			get{return _partialSegments;}
			set{_partialSegments = value;}
		}
		/// <summary>
		/// MaxSeen is its own flag: setting MaxNumberOflabels does not change it, so code that
		/// fills one must set the other too.
		/// </summary>
		private bool _maxSeen = false;
		public bool MaxSeen
		{
			get{return _maxSeen;}
			set{_maxSeen = value;}
		}
		private Expression _maxNumberOflabels;
		public Expression MaxNumberOflabels
		{
			get{return _maxNumberOflabels;}
			set{_maxNumberOflabels = value;}
		}
		private OnOffClause _visibility;
		public OnOffClause Visibility
		{
			get{return _visibility;}
			set{_visibility = value;}
		}
		private Expression _minZoom;
		public Expression MinZoom
		{
			get{return _minZoom;}
			set{_minZoom = value;}
		}
		private Expression _maxZoom;
		public Expression MaxZoom
		{
			get{return _maxZoom;}
			set{_maxZoom = value;}
		}
		private Expression _zoomUnits;
		public Expression ZoomUnits
		{
			get{return _zoomUnits;}
			set{_zoomUnits = value;}
		}
		private OnOffClause _parallel;
		public OnOffClause Parallel
		{
			get{return _parallel;}
			set{_parallel = value;}
		}
		/// <summary>
		/// Kept apart from LineType: assigning LineType leaves this flag unchanged, so both must be
		/// set together.
		/// </summary>
		private bool _lineTypeSet;
		public bool LineTypeSet
		{
			get {return _lineTypeSet;}
			set {_lineTypeSet = value;}
		}

		private LabelLineType _LineType;
		public LabelLineType LineType
		{
			get {return _LineType;}
			set {_LineType = value;}
		}
		private RelativePositionClause _position;
		public RelativePositionClause Position
		{
			get {return _position;}
			set {_position = value;}
		}

		private Expression _pen;
		public Expression Pen
		{
			get {return _pen;}
			set {_pen = value;}
		}

		private Expression _font;
		public Expression Font
		{
			get {return _font;}
			set {_font = value;}
		}

		private Expression _offset;
		public Expression Offset
		{
			get {return _offset;}
			set {_offset = value;}
		}

		/// <summary>
		/// Default starts false and is independent of the other options; setting it clears no other
		/// property.
		/// </summary>
		private bool _default;
		public bool Default
		{
			get {return _default;}
			set {_default = value;}
		}

		/// <summary>
		/// Calls target.Gen(this), so the target overload that takes a LabelClause is chosen at
		/// compile time from this type.
		/// </summary>
		public void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
