namespace TeltaTro.Browser.Windows
{
  /// <summary>
  /// Interface for visible ranges of the browser.
  /// </summary>
  public interface IBrowserVisibleRanges
  {
    /// <summary>
    /// Gets the range visible in the upperleft visual range
    /// </summary>
    BrowserRange UpperLeft { get;}

    /// <summary>
    /// Gets the range visible in the upperright visual range
    /// </summary>
    BrowserRange UpperRight { get;}

    /// <summary>
    /// Gets the range visible in the lowerleft visual range
    /// </summary>
    BrowserRange LowerLeft { get;}

    /// <summary>
    /// Gets the range visible in the lowerright visual range
    /// </summary>
    BrowserRange LowerRight { get;}
  }
}
