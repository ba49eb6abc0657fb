namespace com.teltatro.miaware.clientsdk.services.presentation
{
	
	public class GraduationMethods
	{
		public const short CONSTANT = 0;
		public const short LOG = 1;
		public const short SQUAREROOT = 2;
		
		public GraduationMethods()
		{
		}
		
		/// <summary>
		/// Maps 0, 1 and 2 to Constant, Log and SquareRoot. Any other value, e.g. 7, gives Unknown, which
		/// has no constant of its own here.
		/// </summary>
		public static com.teltatro.miaware.clientsdk.stub.GraduationMethodsType toXLS(short type)
		{
			com.teltatro.miaware.clientsdk.stub.GraduationMethodsType temp = com.teltatro.miaware.clientsdk.stub.GraduationMethodsType.Unknown;
			if (type == CONSTANT)
			{
				temp = com.teltatro.miaware.clientsdk.stub.GraduationMethodsType.Constant;
			}
			else if (type == LOG)
			{
				temp = com.teltatro.miaware.clientsdk.stub.GraduationMethodsType.Log;
			}
			else if (type == SQUAREROOT)
			{
				temp = com.teltatro.miaware.clientsdk.stub.GraduationMethodsType.SquareRoot;
			}
			return temp;
		}
	}
}
