/*
 * Adds a Polygons flag, false by default, to the inherited preserve flags, and overrides Gen to
 * pick the target's overload for this subtype.
 */
namespace TeltaTro.MapBasic.Program
{
	public class ExportDXFPreserveClause : DXFPreserveClause
	{
		private bool _polygons = false;
		public bool Polygons
		{
			get {return _polygons;}
			set {_polygons = value;}
		}

		public ExportDXFPreserveClause(){}
		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}
    }
}
