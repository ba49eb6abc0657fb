/*
 * ApiHolder gives out one shared Api, creating it with a null reader context on first access.
 * CleanUp drops it, so the next access builds a new one.
 */
using System.Runtime.CompilerServices;
using LandXmlLib;
using LandXmlLib.Callbacks;
using LandXmlLib.Models;
using LandXmlLib.ModelWrapper;

namespace LandXmlLib.Util;

public class ApiHolder
{
    public static Api Instance
    {
        // A synchronized static member locks on the type, so this getter and CleanUp never run at
        // the same time.
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            if (ApiHolder._instance == null)
            {
                // The cast picks the Api constructor that takes an IReaderContext.
                ApiHolder._instance = new Api((IReaderContext)null);
            }
            return ApiHolder._instance;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public static void CleanUp()
    {
        ApiHolder._instance = null;
    }

    private static Api _instance;
}

public class CLIStringUtil
{
    public CLIStringUtil()
    {
    }
}
