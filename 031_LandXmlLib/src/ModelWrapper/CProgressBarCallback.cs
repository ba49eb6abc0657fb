/*
 * Presents a native progress callback pointer as an IProgressBarCallback; the constructor stores
 * the pointer and does nothing else.
 */
using System.Runtime.CompilerServices;
using LandXmlLib.Callbacks;

namespace LandXmlLib.ModelWrapper;

public class CProgressBarCallback : IProgressBarCallback
{
    unsafe public CProgressBarCallback(INativeProgressCallback* pCallback)
    {
        this.m_pCallback = pCallback;
    }

    private unsafe INativeProgressCallback* m_pCallback;
}
