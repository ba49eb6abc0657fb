/*
 * Immutable statement node holding channel, item-name and data expressions fixed by the
 * constructor. It has no setters, and Gen passes it to the Target overload for its type.
 */
namespace TeltaTro.MapBasic.Program
{
	public class DDEPokeCommand : Statement
	{
		Expression _channel;
		Expression _itemName;
		Expression _data;

		public Expression Channel
		{
			get
			{
				return _channel;
			}
		}
		
		public Expression ItemName
		{
			get
			{
				return _itemName;
			}
		}
		
		public Expression Data
		{
			get
			{
				return _data;
			}
		}
		
		public DDEPokeCommand(Expression channel, Expression itemName, Expression data)
		{
			_channel = channel;
			_itemName = itemName;
			_data = data;
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
