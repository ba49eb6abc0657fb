namespace TeltaTro.MapBasic.Program
{

	/* $SetLayoutCommand$
	 * Ensemble De Mise En Page Expression De Fenêtre OnOffClause Règle De Paysage OnOffClause Fonctionnalité De Règle De Paysage OnOffClause Et Booléen Sur De Contenu De Cadre Et Booléen Désactivé Et Booléen Fonctionnalité De Règle De Paysage OnOffClause De Contenu De Cadre Et Booléen Sur De Zoomer Pour L'ajustement Et Booléen Expression De Pourcentage De Zoom Expression Centre X Expression Centre Y Expression Et Booléen À L'ajustement Des étendues Et Booléen Expression Sur Les Pages Et Expression En Bas
	 */
	/// <summary>
	/// Summary description for SetLayoutCommand.
	/// </summary>
	public class SetLayoutCommand: Statement
	{
		private Expression _windowID;
		private OnOffClause _ruler;
		private OnOffClause _pagebreaks;
		/// <summary>
		/// The frame-contents flags are separate bools; the node does not stop more than one being
		/// true, so the back end picks among them.
		/// </summary>
		private bool _frameContentsActive;
		private bool _frameContentsOn;
		private bool _frameContentsOff;
		/// <summary>
		/// ZoomToFit, ZoomPercent and the center pair come from different forms of the zoom clause;
		/// unset expressions stay null.
		/// </summary>
		private bool _zoomToFit;
		private Expression _zoomPercent;
		private Expression _centerX;
		private Expression _centerY;
		/// <summary>
		/// False also means the clause was omitted, since bools have no unset state.
		/// </summary>
		private bool _extentsToFit;
		private Expression _pagesAcross;
		private Expression _pagesDown;
		public Expression WindowID
		{
			get
			{
				return this._windowID;
			}
			set
			{
				this._windowID = value;
			}
		}
		public OnOffClause Ruler
		{
			get
			{
				return this._ruler;
			}
			set
			{
				this._ruler = value;
			}
		}
		public OnOffClause Pagebreaks
		{
			get
			{
				return this._pagebreaks;
			}
			set
			{
				this._pagebreaks = value;
			}
		}
		public bool FrameContentsActive
		{
			get
			{
				return this._frameContentsActive;
			}
			set
			{
				this._frameContentsActive = value;
			}
		}
		public bool FrameContentsOn
		{
			get
			{
				return this._frameContentsOn;
			}
			set
			{
				this._frameContentsOn = value;
			}
		}
		public bool FrameContentsOff
		{
			get
			{
				return this._frameContentsOff;
			}
			set
			{
				this._frameContentsOff = value;
			}
		}
		public bool ZoomToFit
		{
			get
			{
				return this._zoomToFit;
			}
			set
			{
				this._zoomToFit = value;
			}
		}
		public Expression ZoomPercent
		{
			get
			{
				return this._zoomPercent;
			}
			set
			{
				this._zoomPercent = value;
			}
		}
		public Expression CenterX
		{
			get
			{
				return this._centerX;
			}
			set
			{
				this._centerX = value;
			}
		}
		public Expression CenterY
		{
			get
			{
				return this._centerY;
			}
			set
			{
				this._centerY = value;
			}
		}
		public bool ExtentsToFit
		{
			get
			{
				return this._extentsToFit;
			}
			set
			{
				this._extentsToFit = value;
			}
		}
		public Expression PagesAcross
		{
			get
			{
				return this._pagesAcross;
			}
			set
			{
				this._pagesAcross = value;
			}
		}
		public Expression PagesDown
		{
			get
			{
				return this._pagesDown;
			}
			set
			{
				this._pagesDown = value;
			}
		}

		/// <summary>
		/// No defaults are set; expressions start null and flags false.
		/// </summary>
		public SetLayoutCommand()
		{
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}

	}
}
