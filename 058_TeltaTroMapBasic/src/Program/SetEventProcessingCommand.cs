using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{

	/*
	 * Set Définir Le Traitement Des événements OnOffClause
	 */
	/// <summary>
	/// Summary description for SetEventProcessingCommand.
	/// </summary>
	public class SetEventProcessingCommand: Statement
	{
		private OnOffClause _state;
		
		public OnOffClause State
		{
			get
			{
				return this._state;
			}
		}

		/// <summary>
		/// The on/off state is fixed once the node is built.
		/// </summary>
		public SetEventProcessingCommand(OnOffClause onoff)
		{
			_state = onoff;
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}	
	}
}
