/*
 * Two helpers for the add-in: one reads a resource string stored under the given key with "MB_"
 * put in front of it, and one turns the host's length-unit preference, read through a MapBasic
 * expression, into a DistanceUnit.
 */
using DriveTimeApi.Model;
using System;
using System.Text;

namespace DriveTime
{
    public partial class DriveTimeAddIn : TeltaTroProAddInBase
    {
        public static string GetMbResString(string stringDefine)
        {
            return Properties.Resources.ResourceManager.GetString("MB_" + stringDefine) ?? String.Empty;
        }

        public static DistanceUnit GetProPrefDistanceUnit()
        {
            DistanceUnit ret = DistanceUnit.Meter;
            try
            {
                var uLenPref = TeltaTroApplication?.EvalMapBasicCommand("GetPreference(0, 23)");

                // Only the answers "0", "1", "3" and "4" are mapped. Any other answer, a null
                // application or a thrown error leaves Meter.
                if (uLenPref == "0") ret = DistanceUnit.Mile;
                else if (uLenPref == "1") ret = DistanceUnit.Kilometer;
                else if (uLenPref == "3") ret = DistanceUnit.Foot;
                else if (uLenPref == "4") ret = DistanceUnit.Yard;
            }
            catch (Exception) { }
            return ret;
        }
    }

}
