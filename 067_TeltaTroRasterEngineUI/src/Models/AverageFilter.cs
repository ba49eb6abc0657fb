/*
 * Builds an averaging kernel: Populatevalues sets every cell to 1, and FormKernelString lets the
 * base fill the shared placeholders before writing the average type name into {5}.
 */
namespace TeltaTro.RasterEngine.UI.Models
{
  public class AverageFilter : Filter
  {
    public CustomFilterTypeEnum CustomFilterType;

    public AverageFilter() : base() { }

    /// <summary>
    /// Turns a parsed Filter into this subtype. base() still advances the shared Id counter, but
    /// its Id is then replaced by the source's, and FilterValues points at the same array.
    /// </summary>
    public AverageFilter(Filter baseFilter) : base()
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
      // Rows and Columns must already be set; a 3x3 kernel gets nine 1s, so the scale factor
      // written on save is 9.
      FilterValues = new double[Rows * Columns];
      for (int i = 0; i < Rows * Columns; i++)
      {
        FilterValues[i] = 1;
      }
    }

    protected override void FormKernelString(string fileName)
    {
      base.FormKernelString(fileName);
      selectedFilterText = selectedFilterText.Replace("{5}", AverageFilterTypeText);
    }
  }
}
