/*
 * Serializable holder for region strings, a volume, a distribution area and a list of three-level
 * jagged double arrays.
 */
using System;
using System.Collections.Generic;

namespace Lanbevel.NOAAStormGenerator.Business
{
    [Serializable()]
	public class TemporalDistribution
	{
		public string _region;
		public string _reg;
		public int _volume;
		public int _distributionArea;
		public List<double[][][]> _data; 

		public TemporalDistribution()
		{
			// An empty list lets callers add arrays without a null check.
			_data = new List<double[][][]>();
			_distributionArea = 1;
		}
	}

}
