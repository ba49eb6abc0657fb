/*
 * Builds a Gaussian-shaped kernel in one of two ways, chosen by UseStandardDeviation: a sampled
 * normal curve from StandardDeviation that is rescaled to sum to 1, or a bell curve whose width
 * comes only from the kernel size. SaveFilter starts from the Gaussian template instead of the
 * general one. FormKernelString also writes StandardDeviation into placeholder {7}, which
 * ParseFilterFile reads back from the third-to-last line.
 */
using System;
using System.Linq;

namespace TeltaTro.RasterEngine.UI.Models
{
  public class CustomGaussianFilter : Filter
  {
    public double StandardDeviation;
    public bool UseStandardDeviation = false;
    public CustomFilterTypeEnum CustomFilterType;
    public CustomGaussianFilter() : base() { }

    public CustomGaussianFilter(Filter baseFilter) : base()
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
      FilterValues = new double[Rows * Columns];

      // Integer halves put the origin at the centre; for 5 columns my is 2 and x runs from -2 to
      // 2.
      Int32 mx = (int)Rows / 2;
      Int32 my = (int)Columns / 2;

      double two_sigma_squared = 2 * this.StandardDeviation * this.StandardDeviation;
      double divisor = Math.PI * two_sigma_squared;
      double sum = 0;
      if (UseStandardDeviation)
      {
        for (Int64 x = -1 * my; x < Columns - my; x++)
        {
          for (Int64 y = -1 * mx; y < Rows - mx; y++)
          {
            // Indexed with Rows as the stride, column by column, so the cells match the
            // row-major FilterValues only when Rows equals Columns.
            FilterValues[(x + my) * Rows + (y + mx)] = Math.Exp((-(1 * (y * y + x * x) / two_sigma_squared))) / divisor;
            sum += FilterValues[(x + my) * Rows + (y + mx)];
          }

        }
        // Rescales so the weights add up to 1; a raw sum of 0.8 multiplies each cell by 1.25.
        if (sum != 1)
        {
          for (Int64 x = -1 * my; x < Columns - my; x++)
          {
            for (Int64 y = -1 * mx; y < Rows - mx; y++)
            {
              FilterValues[(x + my) * Rows + (y + mx)] = FilterValues[(x + my) * Rows + (y + mx)] * ((double)1 / sum);
            }
          }
        }
      }
      else
      {
        // A single-row kernel takes its width from Columns, otherwise the smaller side is used.
        // For 5x5, dalpha is 5 and epsilon 1.25, so the centre gets 2^0 = 1 and a direct neighbour
        // gets 2^-(0.8^2), about 0.64; these weights are not rescaled.
        double dalpha = (Rows == 1) ? Columns : Math.Min(Rows, Columns);
        double epsilon = dalpha / 4;
        // These bounds include +my and +mx, so for even sizes they reach one step past the kernel;
        // the check below skips any index beyond the end of the array.
        for (Int64 x = -1 * my; x <= my; x++)
        {
          for (Int64 y = -1 * mx; y <= mx; y++)
          {
            double dradius = Math.Sqrt((double)(y * y + x * x));
            double value = (dalpha == 0) ? 1 : (epsilon == 0) ? 1 : Math.Pow(2.0, -1.0 * Math.Pow(Math.Abs(dradius / epsilon), 2));
            if ((int)((y + mx) * Columns + (x + my)) < FilterValues.Length)
            {
              FilterValues[(y + mx) * Columns + (x + my)] = value;
            }
          }
        }
      }
    }

    protected override void FormKernelString(string fileName)
    {
      base.FormKernelString(fileName);
      selectedFilterText = selectedFilterText.Replace("{7}", this.StandardDeviation.ToString());
      selectedFilterText = selectedFilterText.Replace("{5}", GaussianFilterTypeText);
    }

    /// <summary>
    /// Same flow as the base SaveFilter, except that the Gaussian template has to be placed in
    /// selectedFilterText before FormKernelString replaces placeholders in it.
    /// </summary>
    public override void SaveFilter(string filePath)
    {
      string fileName = filePath.Split('\\').Last();
      if (!fileName.EndsWith(".ker"))
      {
        fileName += ".ker";
      }
      selectedFilterText = Filter.gaussianFilterText;
      FormKernelString(fileName);
      SaveKernelFile(filePath, fileName);
    }
  }
}
