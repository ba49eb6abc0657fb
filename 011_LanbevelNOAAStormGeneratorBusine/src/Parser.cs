using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Lanbevel.NOAAStormGenerator.Business
{
    /// <summary>
    /// Reads what the rainfall data server sends (key = value; statements and temporal pattern
    /// CSV) and the NRCS distribution tables (.tbl).
    /// </summary>
    public class Parser
    {
        /// <summary>
        /// One "key = value;" statement a line; the value is kept as sent, quotes included, and
        /// a later key replaces an earlier one. Lines without '=' are skipped.
        /// </summary>
        public Dictionary<string, string> ParseRainfallKeyValue(string text)
        {
            var result = new Dictionary<string, string>();
            foreach (string raw in (text ?? string.Empty).Split('\n'))
            {
                string line = raw.Trim().TrimEnd(';').Trim();
                int eq = line.IndexOf('=');
                if (eq <= 0)
                {
                    continue;
                }
                result[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
            return result;
        }

        /// <summary>
        /// The "quantiles" value, [['d11', 'd12', ...], ['d21', ...], ...], as rows of depths:
        /// one row a standard duration (LookupData._dStandardDurations), one column a frequency.
        /// </summary>
        public List<List<double>> ParseRainfallData(Dictionary<string, string> keyValues)
        {
            var rows = new List<List<double>>();
            foreach (Match m in Regex.Matches(keyValues["quantiles"], @"\[([^\[\]]*)\]"))
            {
                rows.Add(m.Groups[1].Value.Split(',')
                    .Select(x => double.Parse(x.Trim().Trim('\'', '"'), CultureInfo.InvariantCulture))
                    .ToList());
            }
            return rows;
        }

        /// <summary>
        /// Temporal pattern CSV: a block for each quartile, begun by a heading line that names the
        /// quartile, holding one row a percent of occurrence ("10%,c0,c1,...") of cumulative
        /// percents at equal steps of the duration. Gives [quartile][percent row][step]; no
        /// quartile heading gives an empty list.
        /// </summary>
        public List<List<List<double>>> ParseTemporalDistribution(string csv)
        {
            var blocks = new List<List<List<double>>>();
            foreach (string line in Lines(csv))
            {
                if (line.IndexOf("quartile", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    blocks.Add(new List<List<double>>());
                    continue;
                }
                List<double> row = PercentRow(line);
                if (row != null && blocks.Count > 0)
                {
                    blocks[blocks.Count - 1].Add(row);
                }
            }
            return blocks.Where(b => b.Count > 0).ToList();
        }

        /// <summary>
        /// Semi-arid layout: the quartile blocks have no quartile heading and are parted by blank
        /// lines; rows as in ParseTemporalDistribution.
        /// </summary>
        public List<List<List<double>>> ParseSemiAridTemporalDistribution(string csv)
        {
            var blocks = new List<List<List<double>>>();
            var block = new List<List<double>>();
            foreach (string line in Lines(csv))
            {
                if (line.Length == 0)
                {
                    if (block.Count > 0)
                    {
                        blocks.Add(block);
                        block = new List<List<double>>();
                    }
                    continue;
                }
                List<double> row = PercentRow(line);
                if (row != null)
                {
                    block.Add(row);
                }
            }
            if (block.Count > 0)
            {
                blocks.Add(block);
            }
            return blocks;
        }

        /// <summary>
        /// An NRCS distribution table: the cumulative values at equal time steps, read from every
        /// line whose fields (parted by blanks or commas) are all numbers; other lines are headings.
        /// </summary>
        public List<double> ParseTbl(string path)
        {
            var values = new List<double>();
            foreach (string line in File.ReadAllLines(path))
            {
                string[] fields = line.Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
                double[] numbers = Numbers(fields);
                if (fields.Length > 0 && numbers != null)
                {
                    values.AddRange(numbers);
                }
            }
            return values;
        }

        private static IEnumerable<string> Lines(string text)
        {
            return (text ?? string.Empty).Split('\n').Select(x => x.Trim());
        }

        /// <summary>
        /// A row whose first field is a percent label and whose other fields are numbers gives the
        /// numbers; any other line gives null.
        /// </summary>
        private static List<double> PercentRow(string line)
        {
            string[] fields = line.Split(',').Select(x => x.Trim()).ToArray();
            if (fields.Length < 2 || !fields[0].EndsWith("%"))
            {
                return null;
            }
            return Numbers(fields.Skip(1).ToArray())?.ToList();
        }

        private static double[] Numbers(string[] fields)
        {
            var numbers = new double[fields.Length];
            for (int i = 0; i < fields.Length; i++)
            {
                if (!double.TryParse(fields[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i]))
                {
                    return null;
                }
            }
            return numbers;
        }
    }
}
