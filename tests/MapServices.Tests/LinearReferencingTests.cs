using System;
using System.ComponentModel;
using TeltaTro.Geometry;
using TeltaTro.LinearReferencing;
using Xunit;

namespace MapServices.Tests
{
    /// <summary>
    /// Linear referencing (014) on measured multicurves. A multicurve is native engine geometry made in a coordinate
    /// system from the session's factory, so making one stops at the licence check; every operation checks its
    /// geometry first and stops there too (the check's message comes from the session's resources).
    /// </summary>
    public class LinearReferencingTests
    {
        private readonly LinearReferencingOperations _operations =
            new LinearReferencingOperations(DistanceUnit.Meter, DistanceType.Cartesian, 0.001);

        [Fact]
        public void MadeUpGeometryStopsAtTheLicenceCheck()
        {
            // Without a coordinate system the geometry's own check asks the session for its message.
            Assert.Throws<LicenseException>(() => new MultiCurve(null, CurveSegmentType.Linear,
                new[] { new DPoint(0, 0), new DPoint(10, 0) }, null, new[] { 0.0, 10.0 }));
        }

        [Theory]
        [InlineData("CalculateMissingMeasures")]
        [InlineData("SetMeasures")]
        [InlineData("SetMeasuresAsDistance")]
        [InlineData("DropMeasures")]
        [InlineData("ScaleMeasures")]
        [InlineData("TranslateMeasures")]
        [InlineData("LocateAlong")]
        [InlineData("LocateBetween")]
        [InlineData("LocateMeasure")]
        [InlineData("PerpendicularOffset")]
        [InlineData("Reverse")]
        public void EachOperationStopsAtTheLicenceCheck(string operation)
        {
            Action run;
            switch (operation)
            {
                case "CalculateMissingMeasures": run = () => _operations.CalculateMissingMeasures(null); break;
                case "SetMeasures": run = () => _operations.SetMeasures(null, 0, 100); break;
                case "SetMeasuresAsDistance": run = () => _operations.SetMeasuresAsDistance(null, 0); break;
                case "DropMeasures": run = () => _operations.DropMeasures(null); break;
                case "ScaleMeasures": run = () => _operations.ScaleMeasures(null, 2); break;
                case "TranslateMeasures": run = () => _operations.TranslateMeasures(null, 5); break;
                case "LocateAlong": run = () => _operations.LocateAlong(null, 50); break;
                case "LocateBetween": run = () => _operations.LocateBetween(null, 20, 60); break;
                case "LocateMeasure": run = () => _operations.LocateMeasure(null, null); break;
                case "PerpendicularOffset": run = () => _operations.PerpendicularOffset(null, 5, DistanceUnit.Meter); break;
                default: run = () => _operations.Reverse(null); break;
            }
            Assert.Throws<LicenseException>(run);
        }

    }
}
