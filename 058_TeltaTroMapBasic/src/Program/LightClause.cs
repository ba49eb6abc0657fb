/*
 * Holds a light's color and position expressions. The constructor leaves both null, and the length
 * of the Position array is not checked here.
 */
namespace TeltaTro.MapBasic.Program
{
	public class LightClause
	{
		public LightClause()
		{
			_color = null;
			_position = null;
		}
		private Expression _color;
		public Expression Color
		{
			get{return _color;}
			set{_color = value;}
		}
		private Expression[] _position;
		public Expression[] Position
		{
			get{return _position;}
			set{_position = value;}
		}

		public void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
