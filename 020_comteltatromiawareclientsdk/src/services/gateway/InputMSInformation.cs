/*
 * Converts the MS information inherited from MSInformation into a stub InputMSInformationType.
 * Optional parts are copied only when non-null or flagged. The session is not included here;
 * GatewayRequest puts it on the surrounding InputMSIDSType.
 */
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;


namespace com.teltatro.miaware.clientsdk.services.gateway
{
	/// <summary>
	/// Description of InputMSInformation
	/// </summary>
	public class InputMSInformation : MSInformation
	{
		/// <summary>
		/// This method is virtual so InputMSInformationEx can return the extended stub type with a
		/// vendor.
		/// </summary>
		public virtual com.teltatro.miaware.clientsdk.stub.InputMSInformationType toXLS()
		{
			com.teltatro.miaware.clientsdk.stub.InputMSInformationType input = new com.teltatro.miaware.clientsdk.stub.InputMSInformationType();

			if (MSIDValue != null)
				input.msIDValue = MSIDValue;

			input.msIDType = MSIDType;


			// Without the flag, the stub keeps its own default encription.
			if (isEncryptionTypeSpecified)
				input.encription = EncryptionType;

			if (isMSInfoSpecified)
			{
				input.MSInfo = MSInfo;
				isMSInfoSpecified = true;
			}
			
			return input;
		}
	}
}
