using System.Collections;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{

	/*
	 * Set CoordSysClause Reference De Digitizer Les Unités De Point CoordinateClause Points De Tablette CoordinateClause Expression L'étiquette Largeur De Coordonnée En Unités De Référence Expression Hauteur Expression Résolution Résolution De Coordonnées Unités Points Par Unités Résolution De Coordonnées X Unités Points Par Unités Y Bouton Et Bouton Double Clic Expression Bouton Expression Mode Du Digitiseur OnOffClause
	 */
	public class SetDigitizerCommand: Statement
	{
		/// <summary>
		/// The three lists are created together and grown only by AddControlPoint, so they always
		/// hold the same number of entries.
		/// </summary>
		public SetDigitizerCommand()
		{
			_mapPoints = new ArrayList();
			_tabletPoints = new ArrayList();
			_labelList = new ArrayList();
		}

		/// <summary>
		/// Adds one entry to each list at the same index, so index i in MapPoints, TabletPoints and
		/// LabelList describes one control point. A null label is still added so the indexes stay
		/// aligned.
		/// </summary>
		public void AddControlPoint(CoordinateClause mapPoint, CoordinateClause tabletPoint, Expression label)
		{
			_mapPoints.Add(mapPoint);
			_tabletPoints.Add(tabletPoint);
			_labelList.Add(label);
		}

		/// <summary>
		/// Returns the live list; adding to it directly would break the alignment with MapPoints
		/// and LabelList.
		/// </summary>
		public ArrayList TabletPoints
		{
			get{return _tabletPoints;}
		}

		public ArrayList MapPoints
		{
			get{return _mapPoints;}
		}
		public ArrayList LabelList
		{
			get
			{
				return _labelList;
			}
		}

		public CoordSysClause Csys
		{
			get
			{
				return _csys;
			}
			set
			{
				_csys = value;
			}
		}
		public Expression Units
		{
			get
			{
				return _units;
			}
			set
			{
				_units = value;
			}
		}
		public Expression Width
		{
			get
			{
				return _width;
			}
			set
			{
				_width = value;
			}
		}
		public Expression Height
		{
			get
			{
				return _height;
			}
			set
			{
				_height = value;
			}
		}
		public Expression ResolutionX
		{
			get
			{
				return _resolutionX;
			}
			set
			{
				_resolutionX = value;
			}
		}
		public Expression ResolutionY
		{
			get
			{
				return _resolutionY;
			}
			set
			{
				_resolutionY = value;
			}
		}
		public Expression ClickButton
		{
			get
			{
				return _clickButton;
			}
			set
			{
				_clickButton = value;
			}
		}
		public Expression DoubleClickButton
		{
			get
			{
				return _doubleClickButton;
			}
			set
			{
				_doubleClickButton = value;
			}
		}
		public OnOffClause Mode
		{
			get
			{
				return _mode;
			}
			set
			{
				_mode = value;
			}
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}

		/// <summary>
		/// These parallel lists must keep equal length; fill them only through AddControlPoint.
		/// </summary>
		private ArrayList _mapPoints;
		private ArrayList _tabletPoints;
		private ArrayList _labelList;
		private CoordSysClause _csys;
		private Expression _units;
		private Expression _width;
		private Expression _height;
		private Expression _resolutionX;
		private Expression _resolutionY;
		private Expression _clickButton;
		private Expression _doubleClickButton;
		private OnOffClause _mode;
	}
}
