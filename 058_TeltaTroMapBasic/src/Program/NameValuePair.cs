/*
 * Pairs a name expression with a value expression, as collected by ObjectsDataClause, and forwards
 * itself to a target through Gen.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for NameValuePair.
	/// </summary>
	public class NameValuePair
	{
		private Expression _name;
		public Expression Name { get { return _name; } }

		private Expression _value;
		public Expression Value { get { return _value; } }

		public NameValuePair(Expression pairName, Expression pairValue)
		{
			_name = pairName;
			_value = pairValue;
		}

		public void Gen(Target target) { target.Gen(this); }

		/// <summary>
		/// Overwrites both stored expressions, so the earlier name and value are lost.
		/// </summary>
		public void AddPoint(Expression pairName, Expression pairValue)
		{
			_name = pairName;
			_value = pairValue;
		}
	}
}
