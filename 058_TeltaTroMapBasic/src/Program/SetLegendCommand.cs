using System.Collections;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{

	/* $SetLegendCommand$
	 * Ensemble De Légende Expression De Fenêtre Autolayer Expression Étiquette Définition Expression Type Expression Symbole Expression Ligne Symbole Remplir Texte Expression Commutable Expression Commutable Visible Expression Visible Continu Expression Groupe En Tête Expression Pied De Page Expression Autolayer Expression Étiquette Définition Expression Type Expression Cartesian_axis Booléen Numérique Ou Linéaire Axe Expression Curvipolyline Expression Multitexte Expression Expression IntervalleAxe Gamme Camembertgraph Expression Expression Barchart Expression Ranges_none Booléen Ou Emboîtées Portée Expression Étendues Expression Langle Expression RangeOverlap Booléen
	 */
	/// <summary>
	/// Summary description for SetLegendCommand.
	/// </summary>
	public class SetLegendCommand: Statement
	{
		private Expression _windowID;
		/// <summary>
		/// Layer clauses in source order, appended only through AddLegendLayer in normal parsing.
		/// </summary>
		private ArrayList _layerList;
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
		public ArrayList LayerList
		{
			get
			{
				return this._layerList;
			}
			// The setter can swap the list, including setting it to null, which AddLegendLayer
			// would then fail on.
			set
			{
				this._layerList = value;
			}
		}

		/// <summary>
		/// Starts as an empty list so AddLegendLayer can append right away.
		/// </summary>
		public SetLegendCommand()
		{
			_layerList = new ArrayList();
		}

		/// <summary>
		/// Appends in parse order without checking for duplicate layers.
		/// </summary>
		public void AddLegendLayer(LegendLayerClause layer)
		{
			_layerList.Add(layer);
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
