/*
 * Collects elevation grid settings (scale, crease angle, grid layer, resolution) and copies them
 * into the stub ElevationGridType through toXLS.
 */
namespace com.teltatro.miaware.clientsdk.services.presentation
{
	public class ElevationGrid
	{
		public virtual double Scale
		{
            get { return m_scale; }
            set { m_scale = value; }
		}
        private double m_scale;

		public virtual double CreaseAngle
		{
            get { return m_creaseAngle; }
            set { m_creaseAngle = value; }
		}
        private double m_creaseAngle;

		public virtual GridLayer GridLayer
		{
            get { return m_gridLayer; }
            set { m_gridLayer = value; }
		}
        private GridLayer m_gridLayer;

        private System.String m_resolution = null;

		public virtual System.String resolution
		{
			get
			{
				return m_resolution;
			}
			
			set
			{
				this.m_resolution = value;
			}
			
		}

		public ElevationGrid(System.Single scale)
		{
			this.Scale = (double)scale;
			
		}
		
		/// <summary>
		/// Delegates to the float constructor, so a default grid starts with Scale 1.0 and
		/// CreaseAngle 0.
		/// </summary>
		public ElevationGrid() : this(1.0f)
		{
		}
		
		public virtual com.teltatro.miaware.clientsdk.stub.ElevationGridType toXLS()
		{
			com.teltatro.miaware.clientsdk.stub.ElevationGridType xlsEG = new com.teltatro.miaware.clientsdk.stub.ElevationGridType();
			// A double is never null, so this test and the one for CreaseAngle always pass. Both
			// values are therefore sent on every call with their Specified flags set, narrowed to
			// float, and an unset crease angle goes out as 0.
			if (Scale != null)
			{
				xlsEG.elevationScaleSpecified = true;
				xlsEG.elevationScale = (float)Scale;
			}
			if (CreaseAngle != null)
			{
				xlsEG.creaseAngleSpecified = true;
				xlsEG.creaseAngle = (float)CreaseAngle;
			}
			if (GridLayer != null)
				xlsEG.GridLayer = GridLayer.toXLS();

			if (m_resolution != null)
			{
				xlsEG.resolution = m_resolution;
			}

			return xlsEG;
		}
	}
}
