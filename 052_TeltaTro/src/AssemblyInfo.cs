// The tests open a browser window without selection synchronisation (the internal BrowserForm constructor):
// synchronisation follows the engine session's selection, which the licence check refuses.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Browser.Tests")]
