/*
 * Statement node carrying a seed expression that is fixed at construction and handed to a Target
 * by Gen.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for RandomizeCommand.
	/// </summary>
	public class RandomizeCommand : Statement
	{
		private Expression _seed;
		
		public Expression Seed
		{ 
			get { return _seed;}
		}

		public RandomizeCommand(Expression seed)
		{
			_seed = seed;
		}
		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
