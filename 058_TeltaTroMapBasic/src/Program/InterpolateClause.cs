/*
 * Holds one parsed interpolate clause: a name, a version and a count expression, plus name/value
 * parameter pairs added one at a time. Gen hands the whole clause to a target.
 */
using System;

namespace TeltaTro.MapBasic.Program
{
	public class InterpolateClause
	{
		public InterpolateClause(Expression name, Expression version, Expression count)
		{
			_name = name;
			_version = version;
			_count = count;
			// Count must be an IntegerConst or the cast throws. Its value only presizes the list,
			// so adding more or fewer parameters than that is still accepted.
			_parameters = new System.Collections.ArrayList(Convert.ToInt32(((IntegerConst)count).Value));
		}
		private Expression _name;
		private Expression _version;
		private Expression _count;
		private System.Collections.ArrayList _parameters;
		public Expression Name
		{
			get {return _name;}
		}

		public Expression Version
		{
			get {return _version;}
		}
		public System.Collections.ArrayList Parameters
		{
			get {return _parameters;}
		}

		public Expression Count
		{
			get {return _count;}
		}

		public void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}

		public void AddParameter(NameValuePairColon parameterPair)
		{
			_parameters.Add(parameterPair);
		}
	}
}
