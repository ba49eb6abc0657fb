/*
 * Adds a layer and a prism expression to the 3D map node. Its parameterless constructor chains
 * through CreateMap3DCommand, so Map3D starts true, and Gen dispatches under this type.
 */
namespace TeltaTro.MapBasic.Program
{
	public class CreatePrismMapCommand: CreateMap3DCommand
	{
		Expression _layer;
		Expression _prismMapExpression;

		public Expression Layer
		{
			get
			{
				return _layer;
			}
			set
			{
				_layer = value;
			}
		}

		public Expression PrismMapExpression
		{
			get
			{
				return _prismMapExpression;
			}
			set
			{
				_prismMapExpression = value;
			}
		}

		public CreatePrismMapCommand()
		{
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
