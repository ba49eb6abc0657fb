using TeltaTro.MapBasic.Program;

namespace TeltaTro.MapBasic
{
	/// <summary>
	/// Contract a parser offers to report semantic errors and expose its result.
	/// </summary>
	public interface IParser
	{
		// Implement the error handling code. This code will get call by the parser to
		// report errors.
		void SemErr(string s);
		uint ErrorCount
		{
			get;
		}
		ParseTree ParseTree
		{
			get;
		}
	}
}
