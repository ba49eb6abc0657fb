/*
 * Holds read-write flags for a transparency clause, split into a raster group and a vector group.
 * Each group has its own Seen flag, and Gen hands the object to the target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class TransparencyClause
	{
		private bool _rasterDevice;
		private bool _rasterROP;
		private bool _rasterInternal;
		/// <summary>
		/// These are separate from the option flags, so whether the clause appeared is recorded
		/// apart from which options it chose.
		/// </summary>
		private bool _rasterTransparencySeen;
		
		private bool _vecorDevice;
		private bool _vectorInternal;
		private bool _vectorTransparencySeen;

		public bool RasterDevice
		{
			get { return _rasterDevice; }
			set { _rasterDevice = value; }
		}

		public bool RasterROP
		{
			get { return _rasterROP; }
			set { _rasterROP = value; }
		}

		public bool RasterInternal
		{
			get { return _rasterInternal; }
			set { _rasterInternal = value; }
		}

		public bool RasterTransparencySeen
		{
			get { return _rasterTransparencySeen; }
			set { _rasterTransparencySeen = value; }
		}

		public bool VectorDevice
		{
			get { return _vecorDevice; }
			set { _vecorDevice = value; }
		}

		public bool VectorInternal
		{
			get { return _vectorInternal; }
			set { _vectorInternal = value; }
		}

		public bool VectorTransparencySeen
		{
			get { return _vectorTransparencySeen; }
			set { _vectorTransparencySeen = value; }
		}

		/// <summary>
		/// Bool fields already default to false, so these assignments only make the starting state
		/// explicit.
		/// </summary>
		public TransparencyClause()
		{
			_rasterDevice = false;
			_rasterROP = false;
			_rasterInternal = false;
			_rasterTransparencySeen = false;
		
			_vecorDevice = false;
			_vectorInternal = false;
			_vectorTransparencySeen = false;
		}

		public void Gen(Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
