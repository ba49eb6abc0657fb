/*
 * Fills the inherited MS fields and a Position from a stub OutputGatewayParametersType, reading
 * through OutputMSIDS and its OutputMSInformation. Any missing level leaves the fields null or at
 * their defaults. The stub position is wrapped in the common Position type.
 */
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;

namespace com.teltatro.miaware.clientsdk.services.gateway
{
	/// <summary>
	/// Description of OutputMSInformation
	/// </summary>
	public class OutputMSInformation : MSInformation
	{
		private Position m_position = null;

		/// <summary>
		/// Creates a new OutputMSInformation object from XLS
		/// </summary>
		/// <param name="ouT"></param>
		public OutputMSInformation(OutputGatewayParametersType ouT)
		{
			// ouT itself is dereferenced here, so callers must pass a non-null value;
			// GatewayResponse checks this before constructing.
			OutputMSIDSType mids  = ouT.OutputMSIDS;
			if (mids != null)
			{
				OutputMSInformationType msInfo = mids.OutputMSInformation;
				if (msInfo != null)
				{
					if (msInfo.Position != null)
						Position = new com.teltatro.miaware.clientsdk.common.Position(msInfo.Position);
				}
			}

			if (mids != null && mids.sessionSpecified)
			{
				Session = mids.session;
				// The Session setter has already raised this flag.
				isSessionSpecified = true;
			}

			if (mids != null && mids.OutputMSInformation != null)
			{
				OutputMSInformationType msInfo = mids.OutputMSInformation;


				MSIDValue = msInfo.msIDValue;
				MSIDType = msInfo.msIDType;
				// The setter marks encryption as specified whatever value the server sent.
				EncryptionType = msInfo.encription;
				isEncryptionTypeSpecified = true;
				// MSInfo is flagged only when the server supplied a non-null value.
				MSInfo = msInfo.MSInfo;
				if (MSInfo!=null)
				{
					isMSInfoSpecified = true;
				}
			}
		}

		public virtual Position Position
		{
		get
			{
				return m_position;
			}
			set
			{
				m_position = value;
			}
		}
	}
}
