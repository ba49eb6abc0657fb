/*
 * Holds a settable sequence of table column details; neither constructor fills anything in.
 */
using System.Collections.Generic;
using TeltaTro.RasterEngine.OM;

namespace TeltaTro.RasterEngine.UI.Models
{
  public class TabFileModel
  {
    public TabFileModel() { }
    public TabFileModel(string tabfileName) { }

    public IEnumerable<ColumnDetail> TableColumns
    {
      get;
      set;
    }
  }

}
