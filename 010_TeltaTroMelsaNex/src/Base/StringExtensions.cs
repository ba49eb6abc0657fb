namespace TeltaTro.MelsaNex.Base
{
  public static class StringExtensions
  {
    /// <summary>
    /// Doubles each quote, e.g. a"b becomes a""b.
    /// </summary>
    public static string DoubleUpQuotes(this string str)
    {
      return str.Replace("\"", "\"\"");
    }

    public static string Expand(this string str)
    {
      // Convert from non-expanded for sending to MapBasic (text box to Note format).
      var retStr = str.Replace("\r\n", "\n");
      // MapBasic only likes spaces between the characters.
      char[] chars = retStr.ToCharArray();
      // "ab\ncd" becomes "a b \n c d" here and then "a b\nc d".
      var x = string.Join(" ", chars);
      // Expand empty lines:
      return x.Replace(" \n ", "\n");
    }
  }
}
