/*
 * Base model for kernels stored as text .ker files. ParseFilterFile reads a file into a Filter and
 * swaps in the subtype named on its second-to-last line. SaveFilter fills the numbered
 * placeholders of an embedded template and writes the result to two places. The static constructor
 * loads both templates once. Subclasses override Populatevalues to produce default weights and
 * FormKernelString to add their type name. Weights live in the flat row-major FilterValues array
 * of Rows*Columns cells, and Ids come from a static counter shared by every Filter in the process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.Models
{
  public class Filter
  {
    private const string FILTERTEMPLATEFILE = @"TeltaTro.RasterEngine.UI.Resources.FilterTemplate.txt";
    private const string GAUSSIANFILTERFILE = @"TeltaTro.RasterEngine.UI.Resources.GaussianFilterTemplate.txt";
    private const string USERDEFINEDFILTERFOLDER = @"UserDefinedFilter";
    private const string STDDEVTEXT = "StandardDeviation";
    protected const string GaussianFilterTypeText = @"CustomGaussianFilter";
    protected const string AverageFilterTypeText = @"AverageFilter";
    protected const string GUDFilterTypeText = @"GeneralUserDefinedFilter";

    protected const string MinimumFilterTypeText = @"MinimumFilter";
    protected const string MaximumFilterTypeText = @"MaximumFilter";
    protected const string MajorityFilterTypeText = @"MajorityFilter";
    protected const string SDFilterTypeText = @"StandardDeviationFilter";

    /// <summary>
    /// Working copy of a template: a save sets it first, FormKernelString replaces placeholders in
    /// it, then SaveKernelFile writes it out.
    /// </summary>
    protected string selectedFilterText = null;
    protected static string filterText = null;
    protected static string gaussianFilterText = null;
    /// <summary>
    /// Shared by all instances; every constructor run, including a subclass's base() call, and
    /// every CloneFilter adds one.
    /// </summary>
    protected static int filterIndex = 0;

    public int Id;
    public string Name;
    public string Description;
    public string Type;

    public FilterFolderEnum FolderType;
    public UInt32 Rows;
    public UInt32 Columns;
    public double[] FilterValues;
    public int ScaleFactor;

    public bool IsValid;
    public string FilePath;

    /// <summary>
    /// Runs once before first use: it loads both templates and creates the user filter folder if it
    /// is absent. A failure is shown in a message box instead of being thrown, so a template can
    /// stay null and a later save then throws on Replace.
    /// </summary>
    static Filter()
    {
      try
      {
        Assembly assembly = Assembly.GetExecutingAssembly();

        using (Stream stream = assembly.GetManifestResourceStream(FILTERTEMPLATEFILE))
        {
          using (var reader = new StreamReader(stream))
          {
            filterText = reader.ReadToEnd();
          }
        }
        using (Stream stream = assembly.GetManifestResourceStream(GAUSSIANFILTERFILE))
        {
          using (var reader = new StreamReader(stream))
          {
            gaussianFilterText = reader.ReadToEnd();
          }
        }

        if (!Directory.Exists(GetUserDefinedFilterLocation()))
        {
          Directory.CreateDirectory(GetUserDefinedFilterLocation());
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, Strings.ResourceManager.GetString("TeltaTro_Raster_Title"), MessageBoxButton.OK, MessageBoxImage.Error);
      }

    }
    public Filter()
    {
      filterIndex++;
      this.Id = filterIndex;
    }

    /// <summary>
    /// Row-major: cell (i, j) comes from index i*Columns + j, so in a 2x3 kernel (1, 2) reads index
    /// 5. Returns null while FilterValues is null.
    /// </summary>
    public double[,] FilterValues2D
    {
      get
      {
        var vals = new double[Rows, Columns];
        if (FilterValues == null) { return null; }
        for (int i = 0; i < Rows; i++)
        {
          for (int j = 0; j < Columns; j++)
          {
            vals[i, j] = FilterValues[i * Columns + j];
          }
        }

        return vals;
      }
    }
    public virtual void Populatevalues()
    {

    }

    public static bool EnumCompare(FilterFolderEnum folderType, string folderName)
    {
      // Compares case-insensitively by lower-casing both sides; a null folderName throws.
      return folderType.ToString().ToLower().Equals(folderName.ToLower());
    }

    public static FilterFolderEnum GetFilterFolderType(string folderName)
    {
      List<FilterFolderEnum> enumList = Enum.GetValues(typeof(FilterFolderEnum)).OfType<FilterFolderEnum>().ToList();
      // Returned when no member name matches folderName, ignoring case.
      FilterFolderEnum folderT = FilterFolderEnum.Enhancement;
      foreach (var enumVal in enumList)
      {
        if (enumVal.ToString().ToLower().Equals(folderName.ToLower()))
        {
          folderT = enumVal;
          break;
        }
      }
      return folderT;
    }

    /// <summary>
    /// to parse the kernel file content
    /// </summary>
    public static Filter ParseFilterFile(string filePath, string foldername)
    {
      // Created before the try so the catch can still return it. Any exception, such as a short
      // file or more weights than Rows*Columns, yields IsValid false.
      Filter fil = new Filter();
      try
      {
        string[] filecontents = System.IO.File.ReadAllLines(filePath);
        fil.FilePath = filePath;
        fil.FolderType = GetFilterFolderType(foldername);

        // Index 1 of the file is expected to hold name=value; index 0 is never read.
        var filterName = filecontents[1].Split('=');

        if (filterName.Length == 2)
        {
          fil.Name = filterName[1].Trim();
        }
        else
        {
          // A value that itself contains '=' is split further, so the pieces after the first are
          // joined back: "a=b=c" gives "b=c". With no '=' the name becomes empty, and the
          // Substring below then throws.
          fil.Name = string.Join("=", filterName, 1, filterName.Length - 1).Trim();
        }

        // Drops the first and last character of the value. The result, with spaces turned into
        // underscores, forms a resource key: "Sharpen More" gives "_Sharpen_More_Name". A
        // localized string replaces the name when one exists.
        var filernamecpy = fil.Name.Substring(1, fil.Name.Length - 2);
        var resourceKey = "_" + filernamecpy.Replace(' ', '_').Replace(' ', '_') + "_Name";

        if (string.IsNullOrEmpty(Strings.ResourceManager.GetString(resourceKey)))
        {
          fil.Name = filernamecpy;
        }
        else
        {
          fil.Name = Strings.ResourceManager.GetString(resourceKey);
        }

        var filerdesc = filecontents[2].Split('=');
        string filerdesIntStr = filerdesc[1].Trim();

        var resourceKeyDesc = "_" + filernamecpy.Replace(' ', '_') + "_Description";
        if (string.IsNullOrEmpty(Strings.ResourceManager.GetString(resourceKeyDesc)))
        {
          fil.Description = filerdesIntStr;
        }
        else
        {
          fil.Description = Strings.ResourceManager.GetString(resourceKeyDesc);
        }

        var filertype = filecontents[3].Split('=');
        fil.Type = filertype[1].Trim();
        // A failed parse leaves 0, so the weight array is empty and the first weight read throws,
        // which marks the filter invalid.
        UInt32.TryParse(filecontents[4].Split('=')[1].Trim(), out fil.Rows);
        UInt32.TryParse(filecontents[5].Split('=')[1].Trim(), out fil.Columns);


        fil.FilterValues = new double[fil.Rows * fil.Columns];
        int index = 0;
        // Weights begin at index 7 and end at the first line containing '}', the layout
        // BuildKernelArray writes. A file without such a line runs past its end and is marked
        // invalid.
        for (int k = 7; ; k++)
        {
          if (filecontents[k].Contains('}'))
            break;

          // Splits on spaces and tabs and drops empty pieces, so the number of weights per line
          // does not matter. A token that fails to parse stores 0 but still uses a cell.
          List<string> lineContens = new List<string>(filecontents[k].Split(new char[] { ' ', '\t' }).ToList());
          lineContens = lineContens.Where(intStr => !string.IsNullOrEmpty(intStr) && !string.IsNullOrWhiteSpace(intStr)).ToList();
          foreach (var l in lineContens)
          {
            double.TryParse(l, out fil.FilterValues[index]);
            index++;
          }


        }
        // The subtype comes from the second-to-last line, and names other than the three below
        // leave a plain Filter. Each subtype constructor calls base(), so the counter moves again
        // even though the parsed Id is kept.
        string type = filecontents[filecontents.Length - 2].Split('=')[1].Trim();
        switch (type)
        {
          case AverageFilterTypeText:
            fil = new AverageFilter(fil);
            break;
          case GUDFilterTypeText:
            fil = new GeneralUserDefinedFilter(fil);
            break;
          case GaussianFilterTypeText:
            CustomGaussianFilter gfil = new CustomGaussianFilter(fil);
            double.TryParse(filecontents[filecontents.Length - 3].Split('=')[1].Trim(), out gfil.StandardDeviation);
            fil = gfil;
            break;
        }
        // Set after the swap because the copy constructors copy IsValid while it is still false.
        fil.IsValid = true;
      }
      catch
      {
        fil.IsValid = false;
      }
      return fil;
    }

    /// <summary>
    /// save the kernel onto the file format
    /// </summary>
    public virtual void SaveFilter(string filePath)
    {
      // Only the part after the last backslash gets the .ker suffix. That name is used for the
      // copy in the user folder and for {0} and {1}; filePath itself is written as given.
      string fileName = filePath.Split('\\').Last();
      if (!fileName.EndsWith(".ker"))
      {
        fileName += ".ker";
      }
      selectedFilterText = filterText;
      FormKernelString(fileName);
      SaveKernelFile(filePath, fileName);
    }

    protected void SaveKernelFile(string filePath, string fileName)
    {
      // Writes the same text to filePath and to the user filter folder, replacing any existing
      // file in either place.
      using (var writer = new StreamWriter(filePath))
      {
        writer.Write(selectedFilterText);
      }
      using (var writer = new StreamWriter(GetUserDefinedFilterLocation() + fileName))
      {
        writer.Write(selectedFilterText);
      }
    }

    public Filter CloneFilter(string fileName)
    {
      string kernName;
      if (fileName.EndsWith(".ker"))
      {
        kernName = fileName.Substring(0, fileName.Length - 4);
      }
      else
      {
        kernName = fileName;
      }
      // MemberwiseClone is shallow, so the clone shares FilterValues with this filter until one of
      // them is given a new array, for example by Populatevalues.
      Filter filter = (Filter)this.MemberwiseClone();
      // Takes the next counter value, as a constructor would, because MemberwiseClone runs no
      // constructor.
      filter.Id = filterIndex + 1;
      filterIndex++;
      filter.FolderType = FilterFolderEnum.UserDefinedFilter;
      filter.Name = kernName;
      filter.Description = kernName;
      return filter;
    }

    /// <summary>
    /// Fills the placeholders all templates share. {5}, and {7} for the Gaussian template, are left
    /// to subclass overrides, so a plain Filter is saved with {5} still in the text.
    /// </summary>
    protected virtual void FormKernelString(string fileName)
    {
      selectedFilterText = selectedFilterText.Replace("{0}", fileName);
      selectedFilterText = selectedFilterText.Replace("{1}", fileName);
      selectedFilterText = selectedFilterText.Replace("{2}", Rows.ToString());
      selectedFilterText = selectedFilterText.Replace("{3}", Columns.ToString());
      selectedFilterText = selectedFilterText.Replace("{4}", this.BuildKernelArray());
      selectedFilterText = selectedFilterText.Replace("{6}", this.ComputeScalefactor().ToString());
    }

    protected double ComputeScalefactor()
    {
      // Sum of all weights: a 3x3 kernel of ones gives 9, and a rescaled Gaussian gives about 1.
      double scalefactor = 0;
      foreach (var value in this.FilterValues)
      {
        scalefactor += value;
      }
      return scalefactor;
    }

    public static string GetUserDefinedFilterLocation()
    {
      // Ends with a backslash so a file name can be appended directly.
      return $@"{Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\" + USERDEFINEDFILTERFOLDER + @"\"}";
    }
    protected string BuildKernelArray()
    {
      // The output is "{", then for each row a newline, two tabs and each weight followed by a
      // tab, then a newline and "}". ParseFilterFile reads this back from index 7.
      StringBuilder strBuilder = new StringBuilder();

      strBuilder.Append("{");
      for (int i = 0; i < Rows; i++)
      {
        strBuilder.Append(Environment.NewLine);
        strBuilder.Append("\t\t");
        for (int j = 0; j < Columns; j++)
        {
          strBuilder.Append(this.FilterValues[i * Columns + j]);
          strBuilder.Append("\t");
        }
      }
      strBuilder.Append(Environment.NewLine);
      strBuilder.Append("}");
      return strBuilder.ToString();
    }
  }
}
