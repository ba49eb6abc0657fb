/*
 * Ranged theme wrapper over mModifierTheme that holds the native RangedTheme pointer, which
 * GetRangedTheme returns as it is, and defines the enums for distribution method and color or size
 * spread. The constructor is private protected, so only derived classes in the same assembly call
 * it, and Dispose passes the same disposing flag on to the base.
 */
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
using TeltaTro.AllTypeWrapper;
using TeltaTro.ApplicationWrapper;
using TeltaTro.DataAccessWrapper;
using Ixbemex;

namespace TeltaTro.ThematicsWrapper
{
  internal partial class mRangedTheme : mModifierTheme
  {
    private unsafe protected Ixbemex.RangedTheme* m_pTheme;
    private protected mRangedTheme(mMIApp pmApp, mMITable pmTable)
        : base(pmApp, pmTable)
    { }

    void Destroy()
    {
    }

    internal unsafe Ixbemex.RangedTheme* GetRangedTheme()
    {
      return m_pTheme;
    }

    // parameter = distribution method
    public enum eDistributionMethod
    {
      miCustomRanges,
      miEqualCountPerRange,
      miEqualRangeSize,
      miNaturalBreak,
      miStandardDeviation,
      /// <summary>
      /// Values run from 0 to 5, so miBiQuantile is 5.
      /// </summary>
      miBiQuantile,
      // Names by which the engine API and other parts call these values (aliases).
      eEQUAL_BIN_COUNT = miEqualCountPerRange,
      /// <summary>
      /// Aliases share values: eQUANTILE and mRAN_EQUAL_QUANTILES_COUNT both equal miBiQuantile,
      /// which is 5, so a switch cannot list two of them as separate cases.
      /// </summary>
      eQUANTILE = miBiQuantile,
      mRAN_EQUAL_QUANTILES_COUNT = miBiQuantile,
    };

    // parameter = spread color by attribute
    public enum eSpreadByAttribute
    {
      None,
      Color,
      Size
    };

    // parameter = color spread method
    public enum eColorSpreadMethod
    {
      rgb,
      hsv,
      individual
    };

    // parameter = size spread method
    public enum eSizeSpreadMethod
    {
      log,
      sqrt,
      constant
    };

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          Destroy();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        base.Dispose(false);
      }
    }
  }
}
