using TeltaTro.Data;
using TeltaTro.Browser;
using TeltaTro.Windows.Forms;

namespace TeltaTro.MapBasic.Engine
{
  /// <summary>
  /// Implements a MapBasic Browse task. This involves adding output expressions 
  /// to the open browser and then displaying the Browser window.
  /// </summary>
  internal class BrowseTask : WindowTask, IBrowseTask
  {
    /// <summary>
    /// The browser form is built around data for the given table and is registered with the window
    /// manager by the base constructor.
    /// </summary>
    public BrowseTask(MbEngine engine, Table tableToBrowse) : base(engine, new BrowserForm(BrowserDataFactory.Create(tableToBrowse)))
    {
    }

    // Used to determine first column expression is set from the startup of the MapBasic browse 
    // task to eliminate the system created columns.
    private bool _firstColumnExpression = true;

    private BrowserForm BrowserForm
    {
      get
      {
        return Form as BrowserForm;
      }
    }

    // IBrowseTask
    void IBrowseTask.AddColumnExpression(string alias, string expression)
    {
      // The first expression added clears the columns the browser created automatically. Later
      // calls append, so columns appear in the order they are added.
      if(_firstColumnExpression)
      {
        BrowserForm.BrowserControl.Data.Columns.Clear();
        _firstColumnExpression = false;
      }
      Table table = BrowserDataFactory.GetTableBrowserData(BrowserForm.BrowserControl.Data).Table;
      // Any failure while verifying the expression is reported as InvalidExpressionException
      // carrying the expression text. The original exception is discarded.
      try
      {
        table.VerifyTableExpression(expression);
      }
      catch
      {
        throw new InvalidExpressionException(expression);
      }
      BrowserForm.BrowserControl.Data.Columns.Create(alias, expression, table, SortDirection.None);
    }


    int IBrowseTask.Row
    {
      set
      {
        // Sets the first visible row of the upper pane.
        BrowserForm.BrowserControl.Navigation.VerticalSplit.UpperScrollPosition = value;
      }
    }
    int IBrowseTask.Column
    {
      set
      {
        // Sets the first visible column of the left pane.
        BrowserForm.BrowserControl.Navigation.HorizontalSplit.LeftScrollPosition = value;
      }
    }
  }
}
