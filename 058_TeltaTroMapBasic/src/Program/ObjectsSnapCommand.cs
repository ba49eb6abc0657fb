/*
 * Statement node for snapping objects in Table, fixed at construction, with three optional groups
 * set afterward: Tolerance with node distance, vector distance and units; Thin with bend distance,
 * spacing distance and units; and a cull area with its units. Flags default to false and
 * expressions to null, so a target can read unset parts as absent.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for ObjectsSnapCommand.
	/// </summary>
	public class ObjectsSnapCommand: Statement
	{
		private Expression _table;
		public Expression Table { get { return _table; } }

		private bool _tolerance = false;
		public bool Tolerance { get { return _tolerance; } set { _tolerance = value; } }
		private Expression _nodeDistance;
		public Expression NodeDistance { get { return _nodeDistance; } set { _nodeDistance = value; } }
		private Expression _vectorDistance;
		public Expression VectorDistance { get { return _vectorDistance; } set { _vectorDistance = value; } }
		private Expression _toleranceUnits;
		public Expression ToleranceUnits { get { return _toleranceUnits; } set { _toleranceUnits = value; } }
		
		private bool _thin = false;
		public bool Thin { get { return _thin; } set { _thin = value; } }
		private Expression _bendDistance;
		public Expression BendDistance { get { return _bendDistance; } set { _bendDistance = value; } }
		private Expression _spacingDistance;
		public Expression SpacingDistance { get { return _spacingDistance; } set { _spacingDistance = value; } }
		private Expression _thinUnits;
		public Expression ThinUnits { get { return _thinUnits; } set { _thinUnits = value; } }

		/// <summary>
		/// There is no cull flag, so a non-null CullArea is what marks the cull part as given.
		/// </summary>
		private Expression _cullArea;
		public Expression CullArea { get { return _cullArea; } set { _cullArea = value; } }
		private Expression _cullUnits;
		public Expression CullUnits { get { return _cullUnits; } set { _cullUnits = value; } }
		
		public ObjectsSnapCommand(Expression table)
		{
			_table = table;
		}

		public override void Gen(Target target) { target.Gen(this); }
	
	}
}
