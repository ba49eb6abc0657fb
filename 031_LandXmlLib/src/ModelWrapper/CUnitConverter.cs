/*
 * Pairs a native unit converter pointer with a pointer to its unit key; the constructor stores
 * both pointers as given.
 */
using System.Runtime.CompilerServices;
using LandXmlLib;
using LandXmlLib.Callbacks;
using LandXmlLib.Models;
using LandXmlLib.Util;

namespace LandXmlLib.ModelWrapper;

public class CUnitConverter : IUnitConverter
{
    unsafe public CUnitConverter(INativeUnitConverter* pUnitConverter, sbyte* szUnitKey)
    {
        this.m_pUnitConverter = pUnitConverter;
        this.m_szUnitKey = szUnitKey;
    }

    private unsafe INativeUnitConverter* m_pUnitConverter;
    /// <summary>
    /// The key is held as a raw signed-byte pointer, which is how C# types a native char pointer.
    /// </summary>
    private unsafe sbyte* m_szUnitKey;
}
