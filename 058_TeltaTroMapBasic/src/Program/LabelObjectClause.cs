/*
 * Holds the settings of one label object: its ID, given at construction but settable later, plus
 * text, angle, anchor and callout coordinates and style expressions. Every other property stays
 * null or false until assigned, and LayerClause collects these objects in its list.
 */
namespace TeltaTro.MapBasic.Program
{
	public class LabelObjectClause
	{
		public LabelObjectClause(Expression id)
		{
			_iD = id;
		}

		/// <summary>
		/// Kept apart from LineType: assigning LineType does not change this flag, so both must be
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
		private OnOffClause _visibility;
		public OnOffClause Visibility
		{
			get{return _visibility;}
			set{_visibility = value;}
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

		private bool _default;
		public bool Default
		{
			get {return _default;}
			set {_default = value;}
		}

		private Expression _iD;
		public Expression ID
		{
			get {return _iD;}
			set {_iD = value;}
		}

		private Expression _angle;
		public Expression Angle
		{
			get {return _angle;}
			set {_angle = value;}
		}
		private Expression _text;
		public Expression Text
		{
			get {return _text;}
			set {_text = value;}
		}
		/// <summary>
		/// Anchor and callout points are stored as separate X and Y expressions, and nothing checks
		/// that both halves of a pair are set.
		/// </summary>
		private Expression _anchorX;
		public Expression AnchorX
		{
			get {return _anchorX;}
			set {_anchorX = value;}
		}
		private Expression _anchorY;
		public Expression AnchorY
		{
			get {return _anchorY;}
			set {_anchorY = value;}
		}

		private Expression _calloutX;
		public Expression CalloutX
		{
			get {return _calloutX;}
			set {_calloutX = value;}
		}
		private Expression _calloutY;
		public Expression CalloutY
		{
			get {return _calloutY;}
			set {_calloutY = value;}
		}
		
		/// <summary>
		/// Dispatches to the target's Gen overload for LabelObjectClause.
		/// </summary>
		public void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
