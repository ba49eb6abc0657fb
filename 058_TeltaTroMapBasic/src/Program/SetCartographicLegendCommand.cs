using System.Collections;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{

	/*$SetCartographicLegendCommand$
	 * Ensemble De Légende Cartographique Expression Redessinez OnOffClause Rafraîchir Le Cadre De Paysage Expression De Colonnes Expression Les Lignes De Paysage Expression Alignez-Vous Expression Frame_id  Expression
	 */
	public class SetCartographicLegendCommand : Statement
	{
		/// <summary>
		/// Only the frame order list is created here; the other clauses keep their null or false
		/// defaults.
		/// </summary>
		public SetCartographicLegendCommand()
		{
			_frameOrder = new ArrayList();
		}

		// windowid
		public Expression WindowID
		{
			get { return _windowID; }
			set { _windowID = value; }
		}

		// redraw
		public OnOffClause Redraw
		{
			get { return _redraw; }
			set { _redraw = value; }
		}

		// refresh
		public bool Refresh
		{
			get { return _refresh; }
			set { _refresh = value; }
		}

		// portrait
		public bool Portrait
		{
			get { return _portrait; }
			set { _portrait = value; }
		}

		// columns
		public Expression Columns
		{
			get { return _columns; }
			set { _columns = value; }
		}

		// landscape
		public bool Landscape
		{
			get { return _landscape; }
			set { _landscape = value; }
		}

		// lines clause
		public Expression Lines
		{
			get { return _lines; }
			set { _lines = value; }
		}

		// align clause
		public bool Align
		{
			get { return _align; }
			set { _align = value; }
		}

		// list of ordered clauses
		public ArrayList FrameOrder
		{
			get { return _frameOrder; }
		}

		// addlayer clause
		public void AddFrame(Expression frame_id)
		{
			_frameOrder.Add(frame_id);
		}

		// See StyleSize declaration
		public StyleSize StyleSize
		{
			get { return _styleSize; }
			set { _styleSize = value; }
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}

		private Expression _windowID;
		private OnOffClause _redraw;
		/// <summary>
		/// Plain bools, so a false value also stands for a clause that was not written.
		/// </summary>
		private bool _refresh;
		private bool _portrait;
		private Expression _columns;
		private bool _landscape;
		private Expression _lines;
		private bool _align;
		private ArrayList _frameOrder;
		/// <summary>
		/// Starts as StyleSize.None so an omitted size clause is detectable.
		/// </summary>
		private StyleSize _styleSize = StyleSize.None;
	}

}
