/*
 * Statement node naming the table to map, with an optional coordinate-system clause and
 * using-table expression set after construction; Gen passes it to the Target overload for its
 * type.
 */
namespace TeltaTro.MapBasic.Program
{
	public class CreateMapCommand : Statement
	{
		Expression _forTable;
		CoordSysClause _coordSys;
		Expression _usingTable;

		public Expression ForTable
		{
			get
			{
				return _forTable;
			}
		}

		public CoordSysClause CoordSys
		{
			get
			{
				return _coordSys;
			}
			set
			{
				_coordSys = value;
			}
		}		
	
		public Expression UsingTable
		{
			get
			{
				return _usingTable;
			}
			set
			{
				_usingTable = value;
			}
		}

		public CreateMapCommand(Expression forTable)
		{
			_forTable = forTable;
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
