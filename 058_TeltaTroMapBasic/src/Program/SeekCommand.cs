/*
 * Statement node holding file and position expressions plus the SharpSeen flag, all fixed at
 * construction and read-only afterwards; Gen passes the node to a Target.
 */
namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for SeekCommand.
	/// </summary>
	public class SeekCommand : Statement
	{
		private Expression _file;
		private bool _sharpSeen;
		private Expression _position;


		public Expression File
		{
			get { return _file; }
		}
		
		public Expression Position
		{
			get { return _position; }
		}
		
		public bool SharpSeen 
		{
			get { return _sharpSeen;}
		}

		/// <summary>
		/// The parameters arrive in the order file, position, flag, and each is stored in its
		/// matching field.
		/// </summary>
		public SeekCommand(Expression file, Expression position, bool sharpSeen)
		{
			_position = position;
			_file = file;
			_sharpSeen = sharpSeen;
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
