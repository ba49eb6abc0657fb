/*
 * Statement node whose four expressions (value, status message, handler and range) all start as
 * null. They are filled through setters before Gen passes the node to a Target, and any that are
 * never set stay null.
 */
using System;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for ProgressBarCommand.
	/// </summary>
	public class ProgressBarCommand : Statement
	{
		private Expression _val;
		private Expression _statusMessage;
		private Expression _handler;
		private Expression _range;


		public ProgressBarCommand()
		{
		}


		public Expression Val
		{
			get { return _val;}
			set { _val = value;}
		}

		public Expression StatusMessage
		{
			get { return _statusMessage;}
			set { _statusMessage = value;}
		}

		public Expression Handler
		{
			get { return _handler;}
			set { _handler = value;}
		}

		public Expression Range
		{
			get { return _range;}
			set { _range = value;}
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
