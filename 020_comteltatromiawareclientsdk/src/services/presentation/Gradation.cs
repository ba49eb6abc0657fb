/*
 * Describes a gradation between a begin and an end ThemeStyle over a number of steps with a
 * distribution type, and maps it to and from the stub LinearSpreaderType.
 */
namespace com.teltatro.miaware.clientsdk.services.presentation
{
	public class Gradation
	{
		public virtual int GradationNumber
		{
			get
			{
				return m_number;
			}
			
			set
			{
				m_number = value;
			}
			
		}
		public virtual ThemeStyle BeginStyle
		{
			get
			{
				return m_beginStyle;
			}
			
			set
			{
				m_beginStyle = value;
			}
			
		}
		public virtual ThemeStyle EndStyle
		{
			get
			{
				return m_endStyle;
			}
			
			set
			{
				m_endStyle = value;
			}
			
		}
		public virtual com.teltatro.miaware.clientsdk.stub.DistributionType DistributionType
		{
			get
			{
				return m_type;
			}
			
			set
			{
				m_type = value;
			}
			
		}
		private int m_number;
		private ThemeStyle m_beginStyle;
		private ThemeStyle m_endStyle;
		private com.teltatro.miaware.clientsdk.stub.DistributionType m_type;

        public Gradation()
        {
        }

		public Gradation(com.teltatro.miaware.clientsdk.stub.LinearSpreaderType xlsLinearSpreader)
		{
			if (xlsLinearSpreader != null)
			{
				if (xlsLinearSpreader.BeginStyle != null)
				{
					BeginStyle = new ThemeStyle(xlsLinearSpreader.BeginStyle);
				}
				if (xlsLinearSpreader.EndStyle != null)
				{
					EndStyle = new ThemeStyle(xlsLinearSpreader.EndStyle);
				}
				DistributionType = xlsLinearSpreader.Type;
				// When the stub has no number, GradationNumber stays 0, and a non-numeric string
				// makes Int32.Parse throw.
				if (xlsLinearSpreader.number != null)
				{
					GradationNumber = System.Int32.Parse(xlsLinearSpreader.number);
				}
			}
		}
		
		public Gradation(int gradationNumber)
		{
			GradationNumber = gradationNumber;
		}
		
		public virtual com.teltatro.miaware.clientsdk.stub.LinearSpreaderType toXLS()
		{
			com.teltatro.miaware.clientsdk.stub.LinearSpreaderType xlsLinearSpreader = new com.teltatro.miaware.clientsdk.stub.LinearSpreaderType();
			// The type is always written, taking the enum's default value when it was never
			// assigned.
			xlsLinearSpreader.Type = DistributionType;
			// An int field is never null, so number is always written, as "0" when never set. For
			// example, a number read in as "5" goes back out as "5".
			if (m_number != null)
			{
				xlsLinearSpreader.number = GradationNumber.ToString();
			}
			if (BeginStyle != null)
			{
				xlsLinearSpreader.BeginStyle = BeginStyle.toXLS();
			}
			if (EndStyle != null)
			{
				xlsLinearSpreader.EndStyle = EndStyle.toXLS();
			}
			return xlsLinearSpreader;
		}
	}

}
