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

        [Fact]
        public void AnOperationStopsAtItsGeometryCheck()
        {
            // Every operation checks its geometry first; the check's message comes from the session's resources.
            Assert.Throws<LicenseException>(() => _operations.LocateAlong(null, 50));
        }

    }
}
