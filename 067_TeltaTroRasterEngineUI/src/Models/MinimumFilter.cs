/*
 * Kernel for the minimum focal type. Populatevalues sets each window cell to 1, and
 * FormKernelString writes the minimum type name into {5}.
 */
namespace TeltaTro.RasterEngine.UI.Models
{
  public class MinimumFilter : Filter
  {
    public FocalFilterTypeEnum FocalFilterType;
    public MinimumFilter() : base() { }
    /// <summary>
    /// Copies a parsed Filter's fields, replacing the Id from base() with the source's and sharing
    /// its weight array.
    /// </summary>
    public MinimumFilter(Filter baseFilter) : base()
    {

      this.Id = baseFilter.Id;
      this.Name = baseFilter.Name;
      this.Description = baseFilter.Description;
      this.Type = baseFilter.Type;
      this.FolderType = baseFilter.FolderType;
      this.Rows = baseFilter.Rows;
      this.Columns = baseFilter.Columns;
      this.FilterValues = baseFilter.FilterValues;
      this.ScaleFactor = baseFilter.ScaleFactor;
      this.IsValid = baseFilter.IsValid;
      this.FilePath = baseFilter.FilePath;
    }
    public override void Populatevalues()
    {
      // Rows*Columns ones; for 7x7 that is 49 cells, and 49 is written as the scale factor.
      FilterValues = new double[Rows * Columns];
      for (int i = 0; i < Rows * Columns; i++)
      {
        FilterValues[i] = 1;
      }
    }
    protected override void FormKernelString(string fileName)
    {
      base.FormKernelString(fileName);
      selectedFilterText = selectedFilterText.Replace("{5}", MinimumFilterTypeText);
    }
  }
}
