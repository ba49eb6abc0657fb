namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// The one tower of a single-tower viewshed.
    /// </summary>
    public class ViewshedSingleTowerParameters
    {
        public double OriginX;
        public double OriginY;
        public double Radius;
        public double ViewPointHeight;
        public ViewshedSweep Sweep;
        public ViewshedVerticalAngles VerticalAngles;
        public ViewshedMinimumRadius MinimumRadius;
        public ViewshedRefractivity Refractivity;

        public ViewshedSingleTowerParameters()
        {
            this.Sweep = new ViewshedSweep();
            this.VerticalAngles = new ViewshedVerticalAngles();
            this.MinimumRadius = new ViewshedMinimumRadius();
            this.Refractivity = new ViewshedRefractivity();
        }

        internal ViewshedSingleTowerParametersInternal GetMarshalData()
        {
            return new ViewshedSingleTowerParametersInternal
            {
                OriginX = this.OriginX,
                OriginY = this.OriginY,
                Radius = this.Radius,
                ViewPointHeight = this.ViewPointHeight,
                UseSweep = this.Sweep.UseSweep,
                SweepAzimuth = this.Sweep.Azimuth,
                SweepAngle = this.Sweep.Angle,
                LimitVerticalAngles = this.VerticalAngles.UseVerticalAngleLimits,
                MinimumVerticalAngle = this.VerticalAngles.MinimumVerticalAngle,
                MaximumVerticalAngle = this.VerticalAngles.MaximumVerticalAngle,
                UseMinimumRadius = this.MinimumRadius.UseMinimumRadius,
                MinimumRadius = this.MinimumRadius.MinimumRadius,
                UseRefractivity = this.Refractivity.UseRefractivity,
                Refractivity = this.Refractivity.Refractivity
            };
        }
    }

    /// <summary>
    /// A per-tower value of a multiple-tower viewshed: either one constant for all towers, or
    /// read for each tower from column TABFieldIndex of the tower table.
    /// </summary>
    public class ViewshedAttribute
    {
        public bool UseConstantValue;
        public double ConstantValue;
        public int TABFieldIndex;

        public ViewshedAttribute()
        {
            this.UseConstantValue = true;
        }
    }

    /// <summary>
    /// Sweep of a multiple-tower viewshed, each value constant or per tower.
    /// </summary>
    public class ViewshedMultipleTowerSweep
    {
        public bool UseSweep;
        public ViewshedAttribute Azimuth;
        public ViewshedAttribute Angle;

        public ViewshedMultipleTowerSweep()
        {
            this.Azimuth = new ViewshedAttribute();
            this.Angle = new ViewshedAttribute();
        }
    }

    /// <summary>
    /// The towers of a multiple-tower viewshed, read from the tower table TABFilePath.
    /// </summary>
    public class ViewshedMultipleTowerParameters
    {
        public string TABFilePath;
        public bool ComputeVisibilityCount;
        public ViewshedAttribute Radius;
        public ViewshedAttribute ViewPointHeight;
        public ViewshedMultipleTowerSweep Sweep;

        public ViewshedMultipleTowerParameters()
        {
            this.Radius = new ViewshedAttribute();
            this.ViewPointHeight = new ViewshedAttribute();
            this.Sweep = new ViewshedMultipleTowerSweep();
        }

        internal ViewshedMultipleTowerParametersInternal GetMarshalData()
        {
            return new ViewshedMultipleTowerParametersInternal
            {
                TABFilePath = this.TABFilePath,
                ComputeVisibilityCount = this.ComputeVisibilityCount,
                UseSweep = this.Sweep.UseSweep,
                UseConstantSweepAzimuth = this.Sweep.Azimuth.UseConstantValue,
                ConstantSweepAzimuth = this.Sweep.Azimuth.ConstantValue,
                SweepAzimuthTABFieldIndex = this.Sweep.Azimuth.TABFieldIndex,
                UseConstantSweepAngle = this.Sweep.Angle.UseConstantValue,
                ConstantSweepAngle = this.Sweep.Angle.ConstantValue,
                SweepAngleTABFieldIndex = this.Sweep.Angle.TABFieldIndex,
                UseConstantRadius = this.Radius.UseConstantValue,
                ConstantRadius = this.Radius.ConstantValue,
                RadiusTABFieldIndex = this.Radius.TABFieldIndex,
                UseConstantViewPointHeight = this.ViewPointHeight.UseConstantValue,
                ConstantViewPointHeight = this.ViewPointHeight.ConstantValue,
                ViewPointHeightTABFieldIndex = this.ViewPointHeight.TABFieldIndex
            };
        }
    }
}
