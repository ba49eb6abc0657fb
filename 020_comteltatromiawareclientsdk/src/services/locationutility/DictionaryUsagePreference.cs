/*
 * Defines short constants for dictionary usage preferences and maps them to the stub
 * DictionaryUsagePreferenceType.
 */
namespace com.teltatro.miaware.clientsdk.services.locationutility
{
    public class DictionaryUsagePreference
	{
        /// constants to aid in readability.
        public const short AD_AND_UD    = 0;
        public const short AD_ONLY      = 1;
        public const short PREFER_AD    = 2;
        public const short PREFER_UD    = 3;
        public const short UD_ONLY      = 4;

        /// <summary>
        /// Each constant from 0 to 4 maps to the stub member with the same name, so toXLS(2)
        /// returns PREFER_AD. Any other value, such as 7 or -1, falls through every branch and
        /// returns UNKNOWN.
        /// </summary>
        internal static stub.DictionaryUsagePreferenceType toXLS(short type) {
            stub.DictionaryUsagePreferenceType dupT = stub.DictionaryUsagePreferenceType.UNKNOWN;
            if (type == AD_AND_UD){
                dupT = stub.DictionaryUsagePreferenceType.AD_AND_UD;
            }
            else if(type == AD_ONLY){
                dupT = stub.DictionaryUsagePreferenceType.AD_ONLY;
            }
            else if (type == PREFER_AD) {
                dupT = stub.DictionaryUsagePreferenceType.PREFER_AD;
            }
            else if (type == PREFER_UD) {
                dupT = stub.DictionaryUsagePreferenceType.PREFER_UD;
            }
            else if (type == UD_ONLY) {
                dupT = stub.DictionaryUsagePreferenceType.UD_ONLY;
            }
            return dupT;
        }
	}
}
