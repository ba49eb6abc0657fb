using System.Collections;
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Inflect clause for the Graph statement.
	/// </summary>
	public class InflectClause
	{
		/// <summary>
		/// Color and Value are parallel lists; AddInflection keeps them the same length, but the
		/// setters can break that.
		/// </summary>
		private Expression _count;
		private bool _byPercent;
		private ArrayList _color;
		private ArrayList _value;
		private Expression _round;
		private Expression _command;
		/// <summary>
		/// CommandEndSeen defaults to false until the parser sets it.
		/// </summary>
		private bool _commandEndSeen = false;

		/// <summary>
		/// Gets or sets the count expression.
		/// </summary>
		public Expression Count {get{return _count;}set{_count = value;}}
		/// <summary>
		/// Gets or sets the percent flag.
		/// </summary>
		public bool ByPercent{get{return _byPercent;}set{_byPercent=value;}}
		/// <summary>
		/// Gets or sets the color expression array.
		/// </summary>
		public ArrayList Color{get{return _color;}set{_color=value;}}
		/// <summary>
		/// Gets or sets the value expression array.
		/// </summary>
		public ArrayList Value{get{return _value;}set{_value=value;}}
		/// <summary>
		/// Gets or sets the round expression.
		/// </summary>
		public Expression Round{get{return _round;}set{_round=value;}}
		/// <summary>
		/// Gets or sets the command expression.
		/// </summary>
		public Expression Command{get{return _command;}set{_command=value;}}

		/// <summary>
		/// Gets or sets the command end seen flag.
		/// </summary>
		public bool CommandEndSeen {get{return _commandEndSeen;}set{_commandEndSeen = value;}}

		public InflectClause () 
		{
			_color = new ArrayList();
			_value = new ArrayList();
		}

		/// <summary>
		/// Adds an inflection point to the lists of colors and values.
		/// </summary>
		public void AddInflection(Expression color, Expression Value)
		{
			// The index of a color matches the index of its value.
			_color.Add(color);
			_value.Add(Value);
		}

		/// <summary>
		/// Generate this clause.
		/// </summary>
		/// <param name="target"></param>
		public void Gen(Target target) 
		{ 
			target.Gen(this);
		}
	}
} 
