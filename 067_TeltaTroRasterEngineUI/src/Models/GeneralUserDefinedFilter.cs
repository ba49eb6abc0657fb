/*
 * Kernel for weights the user enters. Populatevalues gives it a default of a single 1 with zeros
 * elsewhere, and FormKernelString writes the general user-defined type name into {5}. The copy
 * constructor turns a parsed Filter into this subtype and shares its FilterValues array.
 */
namespace TeltaTro.RasterEngine.UI.Models
{
  public class GeneralUserDefinedFilter : Filter
  {
    /// <summary>
    /// General user defined filter type
    /// </summary>
    public CustomFilterTypeEnum CustomFilterType;

    public GeneralUserDefinedFilter() : base() { }

    public GeneralUserDefinedFilter(Filter baseFilter) : base()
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

    protected override void FormKernelString(string fileName)
    {
      base.FormKernelString(fileName);
      selectedFilterText = selectedFilterText.Replace("{5}", GUDFilterTypeText);
    }

    public override void Populatevalues()
    {
      FilterValues = new double[Rows * Columns];
      for (int i = 0; i < Rows * Columns; i++)
      {
        // Integer division picks the cell: 3x3 gives index 4, the centre, and 4x4 gives index 8,
        // which is row 2, column 0.
        if (i == Rows * Columns / 2)
        {
          FilterValues[i] = 1;
        }
        else
        {
          FilterValues[i] = 0;
        }
      }
    }
  }
}
