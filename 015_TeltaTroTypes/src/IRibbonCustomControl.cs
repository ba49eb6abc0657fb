namespace TeltaTro.Types
{
  /// <summary>
  /// A ribbon custom control.  This allows the add-in developer to add
  /// custom XAML things to the ribbon.
  /// 
  /// Warning: This functionality is *very* advanced and although we provide
  /// exception handling for all XAML parsing errors and cross-thread access 
  /// issues you will need to know how to do WPF and ribbon development to 
  /// use this control.
  /// </summary>
  public interface IRibbonCustomControl : ITeltaTroControl, IRibbonItem
  {
    /// <summary>
    /// Sets the content.  You can this a standard native contract handle
    /// </summary>
    /// <param name="el">The element containing the add-in's XAML.</param>
    [MapBasicExclude]
    void SetContent(NativeHandleContractInsulator el);

    /// <summary>
    /// Captures the mouse.  This is needed when your custom control
    /// captures the mouse so that everything works as expected in
    /// the TeltaTro Pro ribbon (i.e. tool tips).
    /// </summary>
    bool CaptureMouse();

    /// <summary>
    /// Releases the mouse capture.
    /// </summary>
    void ReleaseMouseCapture();
  }
}
