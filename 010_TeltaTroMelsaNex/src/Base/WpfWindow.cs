/*
 * Window base class that records when it was created and, on close, logs its English title, how
 * long it was open and a flag derived from DialogResult through UsageLogger.
 */
using System;
using System.Windows;
using TeltaTro.MelsaNex.MiSense;

namespace TeltaTro.MelsaNex.Base
{
  public class WpfWindow : Window
  {
    #region Protected members

    #region Logging

    protected DateTime StartDateTime;

    #endregion Logging

    #endregion Protected members

    #region Constructors

    public WpfWindow() : base()
    {
      OverrideTitle = string.Empty;
      EnglishTitle = string.Empty;
      Closed += WpfWindow_Closed;
      StartDateTime = DateTime.Now;
    }

    protected void WpfWindow_Closed(object sender, EventArgs e)
    {
      // The handler detaches itself, so it runs once per window.
      Closed -= WpfWindow_Closed;
      var endDateTime = DateTime.Now;

      if (string.IsNullOrEmpty(EnglishTitle))
      {
        if (string.IsNullOrEmpty(OverrideTitle))
        {
          OverrideTitle = Title;
        }
        // Looks in the derived window's own assembly. If the title is not found there,
        // EnglishTitle stays empty and nothing is logged.
        EnglishTitle = ResourceHelper.GetEnglishResourceValue(this.GetType().Assembly, OverrideTitle);
      }

      if (!string.IsNullOrEmpty(EnglishTitle))
      {
        var userClicksOk = (DialogResult == null || DialogResult == false) ? true : false;
        // TimeSpan.Seconds is only the seconds component (0 to 59), so a window open for 75
        // seconds logs 15.
        UsageLogger.LogDialogTimeEvent(EnglishTitle, (endDateTime - StartDateTime).Seconds, userClicksOk);
      }
    }

    #endregion Constructors

    #region Public Properties

    #region Logging

    public string EnglishTitle { get; set; }

    #endregion Logging

    #endregion Public Properties

    #region Protected Properties

    #region Logging

    protected string OverrideTitle { get; set; }

    #endregion Logging

    #endregion Protected Properties
  }
}
