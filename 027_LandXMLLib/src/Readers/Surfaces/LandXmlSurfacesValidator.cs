using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FluentValidation;
using FluentValidation.Results;
using LandXmlLib.LandXMLClasses.Geometry.Points.Enums;
using LandXmlLib.LandXMLClasses.Surfaces;

namespace LandXmlLib.Readers.Surfaces
{
    /// <summary>
    /// Checks each surface read for point lists the exporters cannot use: they split a list on
    /// whitespace and take the values in whole 2D or 3D points, so each value must be a number
    /// and their count a multiple of the point's size.
    /// </summary>
    internal class LandXmlSurfacesValidator : IReaderValidator
    {
        public IList<ValidationResult> ValidationResults { get; } = new List<ValidationResult>();

        public void Validate(string validatorName, object obj)
        {
            if (validatorName == "Surface" && obj is Surface surface)
            {
                ValidationResults.Add(new SurfaceValidator().Validate(surface));
            }
        }

        private class PointList
        {
            public string Owner { get; set; }
            public string Text { get; set; }
            public int Size { get; set; }
        }

        private class SurfaceValidator : AbstractValidator<Surface>
        {
            public SurfaceValidator()
            {
                RuleForEach(s => PointLists(s))
                    .Must(p => IsWholePoints(p.Text, p.Size))
                    .OverridePropertyName("PointList")
                    .WithMessage((s, p) => $"Surface {s.Name}: {p.Owner} is not a list of {p.Size}D points: \"{p.Text}\".");
            }

            private static IEnumerable<PointList> PointLists(Surface surface)
            {
                foreach (var sd in surface.GetSourceData() ?? new SurfaceItemsType.SourceData[0])
                {
                    foreach (var b in sd.GetBoundaries() ?? new LandXMLClasses.Surfaces.Boundaries.Boundary[0])
                    {
                        yield return new PointList { Owner = $"boundary {b.Name ?? b.Desc}", Text = b.Item as string, Size = b.ItemElementName == PointDType.PntList3D ? 3 : 2 };
                    }

                    foreach (var b in sd.GetBreaklines() ?? new LandXMLClasses.Surfaces.Breaklines.Breakline[0])
                    {
                        yield return new PointList { Owner = $"breakline {b.Name ?? b.Desc}", Text = b.Item as string, Size = b.ItemElementName == PointDType.PntList3D ? 3 : 2 };
                    }

                    foreach (var c in sd.GetContours() ?? new Contours.Contour[0])
                    {
                        yield return new PointList { Owner = $"contour at {c.Elev}", Text = c.PntList2D, Size = 2 };
                    }

                    foreach (var dp in sd.GetDataPoints() ?? new DataPoints[0])
                    {
                        foreach (var text in dp.DataPointsPntList3D.SelectMany(l => l.PntList3D))
                        {
                            yield return new PointList { Owner = $"data points {dp.Name ?? dp.Desc}", Text = text, Size = 3 };
                        }
                    }
                }
            }

            private static bool IsWholePoints(string text, int size)
            {
                if (string.IsNullOrEmpty(text))
                {
                    return true;
                }

                var values = text.Trim().Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
                return values.Length % size == 0
                    && values.All(v => double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out _));
            }
        }
    }
}
