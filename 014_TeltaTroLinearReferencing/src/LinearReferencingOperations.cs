using System;
using System.Collections.Generic;
using System.Text;
using System.Resources;
using System.Reflection;
using TeltaTro.Engine;
using TeltaTro.Geometry;

namespace TeltaTro.LinearReferencing
{
	/// <summary>
	/// Performs operations on the measured multicurve
	/// </summary>
	public class LinearReferencingOperations
	{
		private DistanceUnit _distanceUnits;
		private DistanceType _distanceType;
		private double _measureTolerance;
        private ICurveSorter _curveSorter = DefaultCurveSorter.Instance;

        /// <summary>
		/// Intialising LRS through constructor
		/// </summary>
		/// <param name="unit">The distance unit</param>
		/// <param name="type">The distance type</param>
		/// <param name="measureTolerance">The measure tolerance</param>
		public LinearReferencingOperations(DistanceUnit unit, DistanceType type, double measureTolerance) 
		{
			_distanceUnits = unit;
			_distanceType = type;
			_measureTolerance = measureTolerance;
			_resourceManager = new ResourceManager("TeltaTro.LinearReferencing.Resources.LinearReferencingExceptionStrings",Assembly.GetExecutingAssembly()); 
		}

		#region Helper methods

		/// <summary>
		/// Inclusive comparison: with a tolerance of 0 it means exact equality, and any NaN
		/// argument makes it false.
		/// </summary>
		private static bool IsEqual(double first, double second, double tolerance)
		{
			return Math.Abs(first - second) <= tolerance;
		}

		/// <summary>
		/// Perform an operation using the specified delegate.
		/// </summary>
		/// <param name="multiCurveEdit"></param>
		/// <param name="value"></param>
		/// <param name="operation"></param>
		private static void PerformOperation(IMultiCurveEdit multiCurveEdit, double value, Operation operation)
		{
			// An unmeasured geometry is left unchanged, with no error.
			if (multiCurveEdit.IsMeasured)
			{
				ICurveEdit curve = null;
				ILineStringEdit lnString = null;

				for (int i = 0; i < multiCurveEdit.CurveCount; i++)
				{
					// Only Curve current supported by the LRS
					curve = multiCurveEdit[i];

					for (int j = 0; j < curve.CurveSegmentCount; j++)
					{
						// "Path" replaced by CurveSegment.
						lnString = curve[j] as ILineStringEdit;
						// Every segment is treated as a line string; other segment kinds give null
						// here.
						double[] mValues = lnString.GetMValues();

						// update all m values with the proper operation
						for (int k = 0; k < mValues.Length; k++)
							mValues[k] = operation (mValues[k], value);

						// replace all M values with the modified values, starting at zero
						lnString.SetMValues(0, mValues);
					}
				}
			}
		}

		/// <summary>
		/// Removes measure in the multicurve.
		/// </summary>
		/// <param name="multiCurveEdit">path editor to remove measures from</param>
		private void DropMeasureInternal(IMultiCurveEdit multiCurveEdit)
		{
			PerformOperation(multiCurveEdit, Double.NaN, new Operation(DelegateOperations.Assignment));
		}

		/// <summary>
		/// The bounds are order-free and inclusive, so a descending pair of measures such as (40,
		/// 10) still contains 25.
		/// </summary>
		static private bool IsValueWithInRange(double start, double end, double input)
		{
			if(start > end)                                     
			{                                                                     
				double temp = start;                                          
				start = end;                                                  
				end = temp;                                                   
			} 

			if(input >= start && input <= end)
				return true;
			return false;

		}

        /// <summary>
        /// Adds to the distance already covered at startPoint the part of the segment that matches
        /// inputMeasure, then finds that point on the curve. Example: segment measures 10..30 over
        /// a length of 40, with inputMeasure 15 and 100 already covered, give a target of 100 + 5·2
        /// = 110.
        /// </summary>
        private DPoint GetInterpretedPoint(Curve curve, double inputMeasure, double startMeasure, double endMeasure, DPoint startPoint, DPoint endPoint , double distance)
        {
            // d = (RD - d1) * (dp2 - dp1)/(m2 - m1) + d1;
            double mRange = endMeasure - startMeasure;
            double distanceRatio = 1.0;
            // With a zero measure range the ratio stays at 1, so the measure difference is used as
            // a distance directly.
            if (!mRange.Equals(0.0))
                distanceRatio = curve.CoordSys.Distance(_distanceType, _distanceUnits, startPoint, endPoint) / mRange;

            distance += (inputMeasure - startMeasure) * distanceRatio;

            try
            {
                return curve.PointForDistance(distance, _distanceUnits, _distanceType);
            }
            catch (Exception)
            {
                DPoint[] points = curve.SamplePoints();
                return points[points.Length - 1];
            }
        }

        private void GetInterpretedPoints(Curve curve, IMultiPointEdit multiPointEdit, int index, 
            double [] measureValues, double inputMeasure, bool bInterpertValues)
        {
            #region inputMeasure interpolation logic
            double distance = 0.0;

            DPoint [] dPoints  = curve.SamplePoints();
            for (int iIndex = 0; iIndex < dPoints.Length; iIndex++)
            {
                // A node matching within tolerance is taken as is. The next branch skips a match
                // on the next node, so that node is handled when reached and not inserted twice.
                if (IsEqual(inputMeasure, measureValues[iIndex], MeasureTolerance))
                {
                    multiPointEdit.Insert(index, dPoints[iIndex]);
                    multiPointEdit.SetMValue(index, measureValues[iIndex]);
                }
                else if (iIndex < (dPoints.Length -1))
                {
                    if ((bInterpertValues) && !measureValues[iIndex + 1].Equals(inputMeasure) && IsValueWithInRange(measureValues[iIndex], measureValues[iIndex + 1], inputMeasure))
                    {
                        DPoint interpretedPoint = GetInterpretedPoint(curve, inputMeasure, measureValues[iIndex], measureValues[iIndex + 1], dPoints[iIndex], dPoints[iIndex + 1], distance);
                        multiPointEdit.Insert(index, interpretedPoint);
                        multiPointEdit.SetMValue(index, inputMeasure);
                    }
                }
                if (iIndex < (dPoints.Length - 1))
                    distance += curve.CoordSys.Distance(_distanceType, _distanceUnits, dPoints[iIndex], dPoints[iIndex + 1]);
            }
            #endregion
        }

        private void GetInterpretedMNodes(MultiCurve multiCurve, double startMeasure, double endMeasure, double[][] mValues)
        {
            Curve curve = null;
            double distance = 0.0;
            double total = multiCurve.Length(_distanceUnits, _distanceType);
            // Measure per unit length: a range of 0..100 over a length of 50 gives 2.
            double distanceRatio = (endMeasure - startMeasure) / total;

            int[] curveIndices = CurveSorter.SortCurves(multiCurve);

            for (int iCurveIndex = 0; iCurveIndex < multiCurve.CurveCount; iCurveIndex++)
            {
                // Rows are written at the original curve index, but the previous row is looked up
                // by sorted position.
                curve = multiCurve[curveIndices[iCurveIndex]];
                mValues[curveIndices[iCurveIndex]] = new double[curve.ControlPointCount];
                DPoint[] points = curve.SamplePoints();

                for (int iPointIndex = 0; iPointIndex < points.Length; iPointIndex++)
                {
                    if (iCurveIndex == 0 && iPointIndex == 0)
                        mValues[curveIndices[iCurveIndex]][iPointIndex] = startMeasure;
                    else if (iPointIndex == 0 && iCurveIndex > 0)
                        mValues[curveIndices[iCurveIndex]][iPointIndex] = mValues[curveIndices[iCurveIndex - 1]][mValues[curveIndices[iCurveIndex - 1]].Length - 1];
                    else if (iCurveIndex == (multiCurve.CurveCount - 1) && iPointIndex == (points.Length - 1))
                        mValues[curveIndices[iCurveIndex]][iPointIndex] = endMeasure;
                    else if (iPointIndex > 0)
                    {
                        distance = multiCurve.CoordSys.Distance(_distanceType, _distanceUnits, points[iPointIndex - 1], points[iPointIndex]);
                        mValues[curveIndices[iCurveIndex]][iPointIndex] = mValues[curveIndices[iCurveIndex]][iPointIndex - 1] + (distanceRatio * distance);
                    }
                }
            }
        }

        private void GetMNodes(MultiCurve multiCurve, double[][] mValues)
        {
            Curve curve = null;

            int[] curveIndices = CurveSorter.SortCurves(multiCurve);

            for (int iCurveIndex = 0; iCurveIndex < multiCurve.CurveCount; iCurveIndex++)
            {
                curve = multiCurve[curveIndices[iCurveIndex]];
                mValues[iCurveIndex] = new double[curve.ControlPointCount];
                curve.SampleMValues(0, curve.ControlPointCount, mValues[iCurveIndex]);
            }
        }

        private void FillCurveRecord(Curve multiCurve, double startMvalue, double nextMvalue,
                                    double measureValue, int nodeIndex , double startPointDistance, List<NodeRecord> nodeRecordList)
        {
            // The new record is added only when its point differs from the last recorded one, so
            // coincident start and end records collapse into one.
            NodeRecord nodeRecord = new NodeRecord(double.NaN);
            DPoint[] points  = multiCurve.SamplePoints();

            if (IsEqual(startMvalue, measureValue, MeasureTolerance))
                nodeRecord.SetValue(points[nodeIndex], measureValue);
            else
            {
                DPoint interpretedPoint = GetInterpretedPoint(multiCurve, measureValue, startMvalue, nextMvalue, points[nodeIndex], points[nodeIndex + 1], startPointDistance);
                nodeRecord.SetValue(interpretedPoint, measureValue);
            }

            if (nodeRecordList.Count > 0)
            {
                NodeRecord dummyRecord = new NodeRecord(double.NaN);
                dummyRecord = nodeRecordList[nodeRecordList.Count - 1];
                if (dummyRecord.GetDPoint != nodeRecord.GetDPoint)
                    nodeRecordList.Add(nodeRecord);
            }
            else
                nodeRecordList.Add(nodeRecord);
        }

        private void LocateBetweenInternal(MultiCurve multiCurve, IMultiCurveEdit outMultiCurveEdit, double subStartMeasure, double subEndMeasure, double[][] mNodes, DRange mRange)
        {
            // The request is clamped to the available measure range.
            if (subStartMeasure < mRange.min)
            {
                subStartMeasure = mRange.min;
            }

            if (subEndMeasure > mRange.max)
            {
                subEndMeasure = mRange.max;
            }

            // With a single measure value the end is widened by one, so the range tests below
            // still match.
            if (mRange.min == mRange.max)
                subEndMeasure++;

            Curve curve = null;
            bool bStartPointRecorded = false;
            bool bEndPointRecorded = false;
            double distance = 0.0;
            List<NodeRecord> nodeRecordList = new List<NodeRecord>();

            int[] curveIndices = CurveSorter.SortCurves(multiCurve);

            for (int iCurveIndex = 0; iCurveIndex < multiCurve.CurveCount; iCurveIndex++)
            {
                curve = multiCurve[curveIndices[iCurveIndex]];

                distance = 0.0;
                bStartPointRecorded = false;
                bEndPointRecorded = false;

                DPoint[] dPoints = curve.SamplePoints();
                double[] measureValues = mNodes[iCurveIndex];

                double measureValueStart = subStartMeasure;

                for (int iPointIndex = 0; iPointIndex < curve.ControlPointCount - 1; ++iPointIndex)
                {
                    if (iPointIndex == 0)
                    {
                        if (IsValueWithInRange(subStartMeasure, subEndMeasure, measureValues[iPointIndex]))
                        {
                            // If the curve's first node is already inside the request but the
                            // request's start lies outside its first segment, the cut starts at
                            // that node.
                            if (!IsValueWithInRange(measureValues[iPointIndex], measureValues[iPointIndex + 1], subStartMeasure))
                                measureValueStart = measureValues[iPointIndex];
                        }
                    }
                    else
                        measureValueStart = subStartMeasure;

                    if (iPointIndex > 0)
                        distance += multiCurve.CoordSys.Distance(_distanceType, _distanceUnits, dPoints[iPointIndex - 1], dPoints[iPointIndex]);

                    // measure of start point is between current two adjacent nodes
                    if (IsValueWithInRange(measureValues[iPointIndex], measureValues[iPointIndex + 1], measureValueStart))
                    {
                        FillCurveRecord(curve, measureValues[iPointIndex], measureValues[iPointIndex + 1], measureValueStart, iPointIndex, distance, nodeRecordList);
                        bStartPointRecorded = true;
                    }

                    // measure of end point is between current two adjacent nodes
                    if (IsValueWithInRange(measureValues[iPointIndex], measureValues[iPointIndex + 1], subEndMeasure))
                    {
                        FillCurveRecord(curve, measureValues[iPointIndex], measureValues[iPointIndex + 1], subEndMeasure, iPointIndex, distance, nodeRecordList);
                        bEndPointRecorded = true;
                    }

                    // Once both ends are recorded on this curve, the following nodes whose measure
                    // equals the last record are added, and the piece is written out.
                    if (bStartPointRecorded && bEndPointRecorded && nodeRecordList.Count > 1)
                    {
                        NodeRecord nodeRecord = new NodeRecord(double.NaN);
                        nodeRecord = nodeRecordList[nodeRecordList.Count - 1];

                        // The inner loop leaves iPointIndex at ControlPointCount. The check below
                        // then does not break, so the decrement and the outer ++ leave the outer
                        // loop.
                        iPointIndex++;

                        // addition of the intermediate node points
                        for (; iPointIndex < curve.ControlPointCount; iPointIndex++)
                        {
                            if (nodeRecord.GetMValue == measureValues[iPointIndex])
                            {
                                // measure should not be repeated for any node
                                if (nodeRecord.GetDPoint != dPoints[iPointIndex])
                                {
                                    NodeRecord nPointRecord = new NodeRecord(double.NaN);
                                    nPointRecord.SetValue(dPoints[iPointIndex], measureValues[iPointIndex]);
                                    nodeRecordList.Add(nPointRecord);
                                }
                            }
                        }

                        // curve creation for whole curve
                        EditMultiCurve(multiCurve, outMultiCurveEdit, nodeRecordList);

                        nodeRecordList.Clear();

                        bStartPointRecorded = false;
                        bEndPointRecorded = false;

                        if (iPointIndex == curve.ControlPointCount - 1)
                            break;//reached the last node, so we need not examine the edge conditions again.
                        else
                            iPointIndex--;
                    }
                    else
                    {
                        if (IsValueWithInRange(subStartMeasure, subEndMeasure, measureValues[iPointIndex]))
                            AddNodeRecordValue(dPoints[iPointIndex], measureValues[iPointIndex], nodeRecordList);
                        if (IsValueWithInRange(subStartMeasure, subEndMeasure, measureValues[iPointIndex + 1]))
                            AddNodeRecordValue(dPoints[iPointIndex + 1], measureValues[iPointIndex + 1], nodeRecordList);
                    }
                }

                // Any partial piece left when a curve ends is written out, provided it has at
                // least two nodes.
                if (nodeRecordList.Count > 1)
                    EditMultiCurve(multiCurve, outMultiCurveEdit, nodeRecordList);

                nodeRecordList.Clear();
            }
        }

        private static void EditMultiCurve(MultiCurve multiCurve, IMultiCurveEdit outMultiCurveEdit, List<NodeRecord> nodeRecordList)
        {
            DPoint[] dPoint = new DPoint[nodeRecordList.Count];
            double[] mValues = new double[nodeRecordList.Count];
            NodeRecord nRecord = new NodeRecord(double.NaN);
            for (int j = 0; j < nodeRecordList.Count; j++)
            {
                nRecord = nodeRecordList[j];
                dPoint[j] = nRecord.GetDPoint;
                mValues[j] = nRecord.GetMValue;
            }

            Curve localCurve = new Curve(multiCurve.CoordSys, CurveSegmentType.Line, dPoint, null, mValues);
            outMultiCurveEdit.AddCurve(localCurve);
        }

        private static void AddNodeRecordValue(DPoint samplePoint, double mValue, List<NodeRecord> nodeRecordList)
        {
            NodeRecord nodeRecord = new NodeRecord(double.NaN);

            // A node is skipped when it repeats either of the last two recorded points, since each
            // segment adds both of its ends.
            if (nodeRecordList.Count > 0)
            {
                if (nodeRecordList.Count > 1)
                {
                    NodeRecord dummyRecord = new NodeRecord(double.NaN);
                    dummyRecord = nodeRecordList[nodeRecordList.Count - 2];
                    nodeRecord = nodeRecordList[nodeRecordList.Count - 1];
                    if (nodeRecord.GetDPoint != samplePoint && dummyRecord.GetDPoint != samplePoint)
                    {
                        NodeRecord additionalNode = new NodeRecord(double.NaN);
                        additionalNode.SetValue(samplePoint, mValue);
                        nodeRecordList.Add(additionalNode);
                    }
                }
                else
                {
                    nodeRecord = nodeRecordList[nodeRecordList.Count - 1];
                    if (nodeRecord.GetDPoint != samplePoint)
                    {
                        NodeRecord additionalNode = new NodeRecord(double.NaN);
                        additionalNode.SetValue(samplePoint, mValue);
                        nodeRecordList.Add(additionalNode);
                    }
                }
            }
            else
            {
                nodeRecord.SetValue(samplePoint, mValue);
                nodeRecordList.Add(nodeRecord);
            }
        }

        private static void ValidateGeometry( MultiCurve multiCurve )
        {
            if (multiCurve == null)
                throw new ArgumentNullException (Session.Current.Resources.GetString("ArgumentNullException"));
            if (multiCurve.IsEmpty)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.EmptyGeometry"));
        }

		/// <summary>
		/// Validates the type of distanceType with respect to co-ordinate sys type
		/// </summary>
		/// <param name="multiCurve"></param>
		private void ValidateDistanceTypeAndUnit(MultiCurve multiCurve)
		{
			// The properties are settable, so the enums are checked again here against undefined
			// casts.
			if(!Enum.IsDefined(typeof(DistanceUnit),_distanceUnits))
				throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));

			if(!Enum.IsDefined(typeof(DistanceType),_distanceType))
				throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));

            // Cannot allow cartesian distance for earth based coordinate sys.
			if(multiCurve.CoordSys.Type == CoordSysType.Earth && _distanceType == DistanceType.Cartesian)
				throw new InvalidOperationException (Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));

			// The pairs rejected here are Cartesian on Earth systems and Spherical on non-Earth
			// systems.
			if(multiCurve.CoordSys.Type == CoordSysType.NonEarth && _distanceType == DistanceType.Spherical)
				throw new InvalidOperationException (Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));
		}
		#endregion
		#region Properties
		
		/// <summary>
		/// Gets the distance unit.
		/// </summary>
		public DistanceUnit DistanceUnit
		{
			get { return _distanceUnits; }
			set { _distanceUnits = value; }
		}

		/// <summary>
		/// Gets the distance type.
		/// </summary>
		public DistanceType DistanceType
		{
			get {return _distanceType;}
			set {_distanceType = value;}
		}

        /// <summary>
        /// Gets or sets a value that specifies how close a measure must be to an existing one to be considered the same.
        /// Accepted values are between 0.0 and 1.0.
        /// </summary>
		public double MeasureTolerance
		{
			get {return _measureTolerance;}
			set {_measureTolerance = value;}
		}

        /// <summary>
        /// Gets a cartesian tolerance value (used by the <see cref="PerpendicularOffset"/> operation).
        /// </summary>
        private double XYTolerance
        {
            get { return _xyTolerance; }
        }

        /// <summary>
        /// Gets or sets a value that indicates the fixed angle rotation measure to be used when <b>LRS</b> determines that two 
        /// lines perpendicular to vertices are greater than 180 degrees. A value needs to be specified when performing <see cref="PerpendicularOffset"/> operation. 
        /// </summary>
        public double RotationAngle
        {
            get { return _rotationAngle; }
            set
            {
                // Values outside 0 or 5..90 are ignored silently, and the old value is kept.
                if (value == 0.0 || (value >= 5.0 && value <= 90.0))
                    _rotationAngle = value;
            }
        }

        /// <summary>
        /// Gets or sets an <see cref="ICurveSorter"/> for determining the order of the curves in a <see cref="MultiCurve"/> geometry
        /// </summary>
        public ICurveSorter CurveSorter
        {
            get { return _curveSorter; }
            // A null sorter falls back to the default one, so CurveSorter is never null.
            set { _curveSorter = value ?? DefaultCurveSorter.Instance; }
        }

        private static ILineStringEdit GetEditor(IMultiCurveEdit multiCurveEdit, int curveIndex)
        {
            // Edits only the first segment of a curve; the measure fills write a whole curve
            // through it.
            return multiCurveEdit[curveIndex][0] as ILineStringEdit;
        }

        #endregion
        #region Private members
        private double _rotationAngle;
        private double _xyTolerance = 1.0E-07;
        static ResourceManager _resourceManager; 
		#endregion
		
		#region Public members
		/// <summary>
		/// Calculates missing measures for the given multicurve.
		/// </summary>
		/// <param name="multiCurve">the multicurve containing atleast two measures</param>
		public void CalculateMissingMeasures(MultiCurve multiCurve)
		{
			ValidateGeometry(multiCurve);
			ValidateDistanceTypeAndUnit(multiCurve);

			if (multiCurve.ControlPointTotal < 2)
				throw new LinearReferencingException(_resourceManager.GetString("TeltaTro.LinearReferencing.LinearReferencingException.InsufficientNodes"));

			if(!multiCurve.IsMeasured)
				throw new LinearReferencingException(_resourceManager.GetString("TeltaTro.LinearReferencing.LinearReferencingException.MeasureMissing"));

			if (multiCurve.IsEditable)
			{
				IMultiCurveEdit multiCurveEdit = multiCurve.GetMultiCurveEditor();
				CalculateMissingMeasuresInternal(multiCurveEdit);
				multiCurve.EditingComplete();
			}
            else
                throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotEditable"));
		}

		/// <summary>
		/// Fills NaN measures in sorted curve order in three passes: interpolation between each
		/// pair of known measures, forward extrapolation after the last known measure, then
		/// backward extrapolation before the first one. The working copies in sampleMValues are
		/// indexed by sorted position, while each editor is fetched through curveIndices.
		/// </summary>
		private void CalculateMissingMeasuresInternal(IMultiCurveEdit editMultiCurve)
		{
			ILineStringEdit editLs = null;
			bool startNodeFound = false, endNodeFound = false;
			// firstNodeFound is true until the first measured node is met; it then records that
			// node's point index in firstMeasureIndex so the back extrapolation can start from it.
			bool firstNodeFound = true;
			bool isZeroLength = false;
			double startMeasure = double.NaN, endMeasure = double.NaN, lastEndMeasure = double.NaN;
			double totalMeasure = 0, extrapolationSlope = double.NaN;
			int startCurveIndex = 0, lastIndex = 0, curveStartIndex = 0, curveEndIndex = 0, firstMeasureIndex = -1;
			int numMeasures = 0;

			CoordSys coordSys = editMultiCurve.CoordSys;
			// polyDist[c][p] holds the distance from point p to point p+1 of sorted curve c, so
			// each row is one shorter than the curve's point count.
			double[][] polyDist = new double[editMultiCurve.CurveCount][];
			double[][] sampleMValues = new double[editMultiCurve.CurveCount][];
			double nextMeasure = 0;

			// Used to store curveindex and index of measure values of parts 
			// that are missing all measures.
			int[][] curveMeasureIndices = new int[editMultiCurve.CurveCount][];
			for (int i=0; i < curveMeasureIndices.GetLength(0); i++)
				curveMeasureIndices[i] = new int[]{-1, -1};

			// First calculate the lengths between two consecutive measures
			// and store them in polyDist array.
			int[] curveIndices = CurveSorter.SortCurves(editMultiCurve.MultiCurve);

			for (int curveIndex = 0; curveIndex < editMultiCurve.CurveCount; curveIndex++)
			{
				DPoint[] points = editMultiCurve.MultiCurve[curveIndices[curveIndex]].SamplePoints();
				sampleMValues[curveIndex] = editMultiCurve.MultiCurve[curveIndices[curveIndex]].SampleMValues();
				polyDist[curveIndex] = new double[points.Length - 1];
				for (int pointIndex = 0; pointIndex < points.Length; pointIndex++)
				{
					if(!startNodeFound)
					{
						if (!double.IsNaN(sampleMValues[curveIndex][pointIndex]))
						{
							numMeasures++;
							if (firstNodeFound)
							{
								firstMeasureIndex = pointIndex;
								firstNodeFound = false;
							}
							// A measured node is only taken as a span start when the next node
							// lacks a measure. A run of measured nodes therefore moves the start
							// forward to the last node of the run, and nothing between known
							// values is rewritten.
							if (curveMeasureIndices[curveIndex][0] == -1 && pointIndex < (points.Length - 1))
							{
								if (double.IsNaN(sampleMValues[curveIndex][pointIndex + 1]))
								{
									curveMeasureIndices[curveIndex][0] = pointIndex;
									startMeasure = sampleMValues[curveIndex][pointIndex];
									startCurveIndex = curveIndex;
									startNodeFound = true;
								}
							}
							else
							{
								curveMeasureIndices[curveIndex][0] = pointIndex;
								startMeasure = sampleMValues[curveIndex][pointIndex];
								startCurveIndex = curveIndex;
								startNodeFound = true;
							}
						}
					}
					else if(!double.IsNaN(sampleMValues[curveIndex][pointIndex]))
					{
						numMeasures++;
                        curveMeasureIndices[curveIndex][1] = pointIndex;
						endMeasure = sampleMValues[curveIndex][pointIndex];
						lastIndex = curveIndex;
						endNodeFound = true;
					}

					if (pointIndex < (points.Length - 1))
						polyDist[curveIndex][pointIndex] = coordSys.Distance(DistanceType, DistanceUnit, points[pointIndex], points[pointIndex + 1]);

					
					// totalMeasure sums the segment lengths from the span's start node to its end
					// node, across curve boundaries, and becomes the divisor of the slope below.
					if (pointIndex <= polyDist[curveIndex].Length - 1)
					{
						// add to existing value if begin node is found and end is not
						if (startNodeFound && !endNodeFound)
						{
							totalMeasure += (nextMeasure + polyDist[curveIndex][pointIndex]);
							nextMeasure = 0.0; // reset.
						}

						// initialise to non-zero
						if (!nextMeasure.Equals(0.0))
							totalMeasure = nextMeasure;

						// update when the second measure is found
						if (endNodeFound)
							nextMeasure = polyDist[curveIndex][pointIndex];
					}
					
	
					// Worked example: start measure 10, end measure 40, and 3 segments of length
					// 5, 10 and 15 between them give a slope of 30/30 = 1, so the inner nodes get
					// 15 and 25.
					if(startNodeFound && endNodeFound)
					{
						// slope calculation through first and last measure.
						extrapolationSlope = (endMeasure - startMeasure)/totalMeasure;
						totalMeasure = 0; // reset

						for (int i = startCurveIndex; i <= lastIndex; i++)
						{
							// Get the corresponding lineString part, that is to be edited.
							editLs = GetEditor(editMultiCurve, curveIndices[i]);

							// A curve that starts without a measure inherits the last filled
							// measure of the previous curve in sort order, so adjacent curves join
							// without a gap in measure.
							if (i > startCurveIndex && double.IsNaN(sampleMValues[i][0]))
							{
								// Assign the start node of this part as the end node of previous part.
								// Done in the case of unmeasured start node.
								sampleMValues[i][0] = lastEndMeasure;
							}

							int startIndex = curveMeasureIndices[i][0] != -1 ? curveMeasureIndices[i][0] : 0;
							int endIndex = curveMeasureIndices[i][1] != -1 ? curveMeasureIndices[i][1] : sampleMValues[i].Length;

							if (endIndex - startIndex > 0)
							{
								// Extrapolate the mvalues linearly for missing measures.
								double[] mVal = new double[(endIndex - startIndex)]; 
								for (int k = startIndex; k < endIndex; k++)
								{
									// Relies on k-1 already being measured or filled, because the
									// fill runs forward from the span start.
									if (double.IsNaN(sampleMValues[i][k]))
										sampleMValues[i][k] = sampleMValues[i][k-1] + (polyDist[i][k-1] * extrapolationSlope);
									mVal[k - startIndex] = sampleMValues[i][k];
								}

								// Set the mvalue for the concerned part and store the end node value.
								// so that we can assign that to the start node of the next part, just in case.
								editLs.SetMValues(startIndex, mVal);
								// Kept so the next curve in the span can seed its start node from
								// it.
								lastEndMeasure = sampleMValues[i][endIndex-1];
							}
							else // Start and end points already have m values so don't recalculate
								lastEndMeasure = editLs.GetMValue(editLs.ControlPointCount - 1);
						}

						//reset values to extrapolate for next iteration.
						curveMeasureIndices[curveIndex][0] = curveMeasureIndices[curveIndex][1];
						curveMeasureIndices[curveIndex][1] = -1;
						startNodeFound = true;
						endNodeFound = false;
						startMeasure = endMeasure;
						endMeasure = 0;
						startCurveIndex = lastIndex;
					}
				}
			}

			// determine the starting bounds for back extrapolation
			curveStartIndex = -1;
			curveEndIndex = -1;

			// curveStartIndex is the first sorted curve that started any span and curveEndIndex
			// the last; these bound the forward and backward extrapolation.
			for (int cindex = 0; cindex < editMultiCurve.CurveCount; cindex++)
			{
				if (curveMeasureIndices[cindex][0] != -1 && curveStartIndex == -1)
					curveStartIndex = cindex;
				if (curveMeasureIndices[cindex][0] != -1)
					curveEndIndex = cindex;
			}

			// A single measure gives no slope, so the fill cannot proceed. With zero measures the
			// indices stay -1 and the array accesses below fail.
			if (numMeasures == 1)
			{
				throw new LinearReferencingException(_resourceManager.GetString("TeltaTro.LinearReferencing.LinearReferencingException.SingleMeasureSet"));
			}

			// Reset for use while extrapolating back if required
			lastEndMeasure = double.NaN;

			// Calculate the slope when there is no first measure identified or if the slope has not been calculated.
			// This can occur in the following cases:
			// 1/ The first curve has missing measures
			// 2/ All curves have measures, but the first and the last have an equivalent value. 
			// 3/ No interpolation occured.
			if (double.IsNaN(extrapolationSlope) || double.IsInfinity(extrapolationSlope))
			{
				// In either case it doesn't matter if first or last is used to extrapolate.
				if (curveMeasureIndices[curveEndIndex][0] != 0 && !double.IsNaN(sampleMValues[curveEndIndex][curveMeasureIndices[curveEndIndex][0] - 1]))
				{
					extrapolationSlope = (sampleMValues[curveEndIndex][curveMeasureIndices[curveEndIndex][0]] - sampleMValues[curveEndIndex][curveMeasureIndices[curveEndIndex][0] - 1]) / polyDist[curveEndIndex][curveMeasureIndices[curveEndIndex][0] - 1];
				}
				else if (curveMeasureIndices[curveEndIndex][0] == 0)
				{
					// Extrapolation through multiple curves
					double curveEndMeasure = sampleMValues[curveEndIndex][0];
					double curveStartMeasure = sampleMValues[curveEndIndex - 1][sampleMValues[curveEndIndex-1].Length - 1];
					// Equal measures across the gap would give a zero slope, leaving every
					// extrapolated node at the same measure.
					if (curveEndMeasure.Equals(curveStartMeasure))
					{
						// The polyline is effectively unmeasured. Throw an exception
						throw new LinearReferencingException(_resourceManager.GetString("TeltaTro.LinearReferencing.LinearReferencingException.TwoMeasureSet"));
					}
					double mDiff = curveEndMeasure - curveStartMeasure;
					double dist = coordSys.Distance(DistanceType, DistanceUnit, editMultiCurve[curveIndices[curveEndIndex]].StartPoint, editMultiCurve[curveIndices[curveEndIndex-1]].EndPoint);


					extrapolationSlope = mDiff / dist;
				}
				// Marks that a fallback slope was used, so the back extrapolation below does not
				// overwrite it with one taken from the next curve.
				isZeroLength = true;
			}

			lastEndMeasure = double.NaN; 

			// Forward extrapolation: from the last span start to the end of every later curve,
			// each NaN is filled from its predecessor using the current slope.
			for (int cIndex = curveEndIndex; cIndex < editMultiCurve.CurveCount; cIndex++)
			{
				editLs = GetEditor(editMultiCurve, curveIndices[cIndex]);
				int startIndex = curveMeasureIndices[cIndex][0] != -1 ? curveMeasureIndices[cIndex][0] : 0;
				int endIndex = editLs.ControlPointCount;
				if (double.IsNaN(sampleMValues[cIndex][0]) && cIndex != curveEndIndex)
					sampleMValues[cIndex][0] = lastEndMeasure;

				// A curve with only its start index left (one node) keeps its measures, and only
				// the carry-over value is read.
				if (endIndex - startIndex > 1)
				{
					double [] mVal = new double[endIndex - startIndex];
					for (int sIndex = startIndex; sIndex < endIndex; sIndex++)
					{
						if (double.IsNaN(sampleMValues[cIndex][sIndex]))
							sampleMValues[cIndex][sIndex] = sampleMValues[cIndex][sIndex - 1] + (polyDist[cIndex][sIndex - 1] * extrapolationSlope);
						mVal[sIndex - startIndex] = sampleMValues[cIndex][sIndex];
					}

					// Update the end measure.
					editLs.SetMValues(startIndex, mVal);
					lastEndMeasure = sampleMValues[cIndex][endIndex-1];
				}
				else
					lastEndMeasure = editLs.GetMValue(editLs.ControlPointCount - 1);
			}


			// The first measured node anchors the backward pass, so the first curve's leading NaNs
			// are filled from it.
			curveMeasureIndices[curveStartIndex][0] = firstMeasureIndex;

			// Back extrapolation is skipped only when the very first node of the first curve
			// already has a measure.
			if (curveStartIndex != 0 || curveMeasureIndices[curveStartIndex][0] != 0)
			{
				// The slope is taken from the first measured node and the one after it. If that
				// node is last in its curve, the next curve's first segment is used instead.
				if (firstMeasureIndex < sampleMValues[curveStartIndex].Length - 1)
					extrapolationSlope = (sampleMValues[curveStartIndex][curveMeasureIndices[curveStartIndex][0] + 1] - sampleMValues[curveStartIndex][curveMeasureIndices[curveStartIndex][0]]) / polyDist[curveStartIndex][curveMeasureIndices[curveStartIndex][0]];
				else if(!isZeroLength)
					// Extrapolation using the next curves first measure
					extrapolationSlope = (sampleMValues[curveStartIndex + 1][1] - sampleMValues[curveStartIndex + 1][0]) / polyDist[curveStartIndex + 1][0];


				// Backward pass: runs from the anchor curve down to sorted position 0, subtracting
				// slope times distance from each following node.
				for (int cIndex = curveStartIndex; cIndex >= 0; cIndex--)
				{
					editLs = GetEditor(editMultiCurve, curveIndices[cIndex]);
					int endIndex = curveMeasureIndices[cIndex][0] != -1 ? curveMeasureIndices[cIndex][0] : editLs.ControlPointCount;

					// A curve ending without a measure takes the first measure of the curve after
					// it, keeping the line continuous in measure going backward.
					if (double.IsNaN(sampleMValues[cIndex][editLs.ControlPointCount - 1]) && cIndex != curveStartIndex)
						sampleMValues[cIndex][editLs.ControlPointCount - 1] = lastEndMeasure;

                    if (endIndex > 0)
                    {
                        double[] mValue = new double[endIndex];
                        for (int mValIndex = endIndex - 1; mValIndex >= 0; mValIndex--)
                        {
                            if (double.IsNaN(sampleMValues[cIndex][mValIndex]))
                                sampleMValues[cIndex][mValIndex] = sampleMValues[cIndex][mValIndex + 1] - (polyDist[cIndex][mValIndex] * extrapolationSlope);

                            mValue[mValIndex] = sampleMValues[cIndex][mValIndex];
                        }

                        editLs.SetMValues(0, mValue);
                        lastEndMeasure = sampleMValues[cIndex][0];
                    }
                    else
                        lastEndMeasure = sampleMValues[cIndex][curveMeasureIndices[cIndex][0]];
				}
			}
		}

		/// <summary>
		/// Sets the measures for the given multicurve.
		/// </summary>
		/// <param name="multiCurve">multicurve whose measure is to be specified</param>
		/// <param name="startMeasure">start measure</param>
		/// <param name="endMeasure">end measure</param>
		public void SetMeasures(MultiCurve multiCurve, double startMeasure, double endMeasure)
		{
			ValidateGeometry(multiCurve);
			ValidateDistanceTypeAndUnit(multiCurve);

			if (multiCurve.ControlPointTotal < 2)
				throw new LinearReferencingException(_resourceManager.GetString("TeltaTro.LinearReferencing.LinearReferencingException.InsufficientNodes"));

			IMultiCurveEdit multiCurveEdit = multiCurve.GetMultiCurveEditor();
			// All measures are cleared first, so only the two end nodes set below count as known
			// and everything else is interpolated linearly by distance.
			DropMeasureInternal(multiCurveEdit);

			int[] curveIndices = CurveSorter.SortCurves(multiCurve);

			(multiCurveEdit[curveIndices[0]][0] as ILineStringEdit).SetMValue(0, startMeasure);

			ICurveEdit cEdit = multiCurveEdit[curveIndices[multiCurveEdit.CurveCount - 1]];
			ILineStringEdit lastLineEdit = cEdit[cEdit.CurveSegmentCount - 1] as ILineStringEdit;
			lastLineEdit.SetMValue(lastLineEdit.ControlPointCount - 1, endMeasure);

			CalculateMissingMeasuresInternal(multiCurveEdit);
			multiCurve.EditingComplete();
		}

		/// <summary>
		/// Sets measures as distance for the given multicurve.
		/// </summary>
		/// <param name="multiCurve">multicurve whose measure is to be specified in terms of distance</param>
		/// <param name="startDistance">start distance</param>
		public void SetMeasuresAsDistance(MultiCurve multiCurve, double startDistance)
		{
			ValidateGeometry(multiCurve);

			// Example: a length of 12 units with startDistance 100 gives measures from 100 to 112.
			// The length here uses only the unit, not _distanceType.
			double endDistance = multiCurve.Length(_distanceUnits);

			SetMeasures(multiCurve, startDistance, startDistance + endDistance);
		}

		/// <summary>
		/// Drops the measure on the multicurve.
		/// </summary>
		/// <param name="multiCurve">multicurve to drop measure from</param>
		public void DropMeasures(MultiCurve multiCurve)
		{
			ValidateGeometry(multiCurve);

			if (multiCurve.IsMeasured)
			{
				IMultiCurveEdit multiCurveEdit = multiCurve.GetMultiCurveEditor();
				DropMeasureInternal(multiCurveEdit);
				multiCurve.EditingComplete();
			}
		}

		/// <summary>
		/// Scales measures of the given multicurve.
		/// </summary>
		/// <param name="multiCurve">multicurve whose measures are to be scaled up or down</param>
		/// <param name="scale">scale value</param>
		public void ScaleMeasures(MultiCurve multiCurve, double scale)
		{
			ValidateGeometry(multiCurve);

			if (multiCurve.IsMeasured)
			{
				PerformOperation(multiCurve.GetMultiCurveEditor(), scale,
					new Operation(DelegateOperations.Multiplication));
				multiCurve.EditingComplete();
			}
		}

		/// <summary>
		/// Translates measures of the given multicurve.
		/// </summary>
		/// <param name="multiCurve">multicurve whose measures are to be translated</param>
		/// <param name="offset">an offset value used for translating measures</param>
		public void TranslateMeasures(MultiCurve multiCurve, double offset)
		{
			ValidateGeometry(multiCurve);

			if (multiCurve.IsMeasured)
			{
				PerformOperation(multiCurve.GetMultiCurveEditor(), offset,
					new Operation(DelegateOperations.Addition));
				multiCurve.EditingComplete();
			}
		}

		/// <summary>
		/// Refactors measures of the given multicurve.
		/// </summary>
		/// <param name="multiCurve">multicurve to be refactored</param>
		public void TranslateMeasures(MultiCurve multiCurve)
		{
			ValidateGeometry(multiCurve);

			if (multiCurve.IsMeasured)
			{
				// Shifts every measure by the lowest one, so afterwards the range starts at 0; for
				// example, 30..80 becomes 0..50.
				double startM = multiCurve.MRange.min;
				TranslateMeasures(multiCurve, -startM);
				multiCurve.EditingComplete();
			}
		}

        /// <summary>
        /// Locates a point along the start and end measures of the specifed multicurve.
        /// </summary>
        /// <param name="multiCurve">multicurve containing atleast two nodes</param>
        /// <param name="inputMeasure">the measure value used to locate a point</param>
        /// <returns>a multipoint of one or more points along the specified measure</returns>
        public MultiPoint LocateAlong(MultiCurve multiCurve, double inputMeasure)
        {
            ValidateGeometry(multiCurve);
            ValidateDistanceTypeAndUnit(multiCurve);
            if (!multiCurve.IsMeasured)
                throw new LinearReferencingException(_resourceManager.GetString("TeltaTro.LinearReferencing.LinearReferencingException.MeasureMissing"));

            if (double.IsNaN(inputMeasure))
                throw new LinearReferencingException(_resourceManager.GetString("TeltaTro.LinearReferencing.LinearReferencingException.MeasureAsNaN"));

            //calculate missing measures.
            IMultiCurveEdit multiCurveEdit = multiCurve.GetMultiCurveEditor();
            // Missing measures are filled on the source geometry itself, and that change is
            // committed by EditingComplete below.
            CalculateMissingMeasuresInternal(multiCurveEdit);

            MultiPoint multiPoint = new MultiPoint(multiCurve.CoordSys);
            IMultiPointEdit multiPointEdit = multiPoint.GetMultiPointEditor();

            int index = 0;

            Curve curve = null;
            int[] curveIndices = CurveSorter.SortCurves(multiCurve);

            for (int i = 0; i < multiCurve.CurveCount; i++)
            {
                curve = multiCurve[curveIndices[i]];
                double[] measureValues = curve.SampleMValues();

                #region InputMeasure interpolation logic
                // Every match is inserted at index 0, so the returned points come out in reverse
                // of the order they were found.
                GetInterpretedPoints(curve, multiPointEdit, index, measureValues, inputMeasure, true);
                #endregion
            }

            multiCurve.EditingComplete();
            multiPoint.EditingComplete();

            return multiPoint;
        }

        /// <summary>
        /// Locates a point along the specified multicurve.
        /// </summary>
        /// <param name="multiCurve">multicurve containing atleast two nodes</param>
        /// <param name="startMeasure">the start measure value</param>
        /// <param name="endMeasure">the end measure value</param>
        /// <param name="inputMeasure">the measure value used to locate a point</param>
        /// <returns>a multipoint of one or more points along the specified start and end measures</returns>
        public MultiPoint LocateAlong(MultiCurve multiCurve, double startMeasure, double endMeasure, double inputMeasure)
        {
            ValidateGeometry(multiCurve);
            ValidateDistanceTypeAndUnit(multiCurve);

            if (double.IsNaN(startMeasure))
                throw new LinearReferencingException(_resourceManager.GetString("TeltaTro.LinearReferencing.LinearReferencingException.MeasureAsNaN"));

            if (double.IsNaN(endMeasure))
                throw new LinearReferencingException(_resourceManager.GetString("TeltaTro.LinearReferencing.LinearReferencingException.MeasureAsNaN"));

            if (double.IsNaN(inputMeasure))
                throw new LinearReferencingException(_resourceManager.GetString("TeltaTro.LinearReferencing.LinearReferencingException.MeasureAsNaN"));

            //used to hold measure values at adjacent nodes
            double[][] mNodes = new double[multiCurve.CurveCount][];
            MultiPoint multiPoint = new MultiPoint(multiCurve.CoordSys);
            IMultiPointEdit multiPointEdit = multiPoint.GetMultiPointEditor();

            Curve curve = null;
            int index = 0;
            int[] curveIndices = CurveSorter.SortCurves(multiCurve);
            // Measures here are not read from the geometry; they are spread from startMeasure to
            // endMeasure in proportion to distance along the sorted curves.
            GetInterpretedMNodes(multiCurve, startMeasure, endMeasure, mNodes);

            for (int curveIndex = 0; curveIndex < multiCurve.CurveCount; curveIndex++)
            {
                curve = multiCurve[curveIndices[curveIndex]];

                #region inputMeasure interpolation logic

                // Interpolation is off in this overload, so only nodes whose derived measure
                // equals inputMeasure within tolerance give a point.
                GetInterpretedPoints(curve, multiPointEdit, index, mNodes[curveIndices[curveIndex]], inputMeasure, false);

                #endregion
            }

            multiPoint.EditingComplete();

            return multiPoint;
        }


        /// <summary>
        /// Locates a sub section of the multicurve between the specified start and end sub measure.
        /// </summary>
        /// <param name="multiCurve">multicurve containing atleast two nodes</param>
        /// <param name="subStartMeasure">the start measure of the acquired multicurve</param>
        /// <param name="subEndMeasure">the end measure of the acquired multicurve</param>
        /// <returns>a multicurve containing section between the specified measures</returns>
        public MultiCurve LocateBetween(MultiCurve multiCurve, double subStartMeasure, double subEndMeasure)
        {
            ValidateGeometry(multiCurve);
            ValidateDistanceTypeAndUnit(multiCurve);

            if (multiCurve.ControlPointTotal < 2)
                throw new LinearReferencingException(_resourceManager.GetString("TeltaTro.LinearReferencing.LinearReferencingException.SingleMeasureSet"));

            if (!multiCurve.IsMeasured)
                throw new LinearReferencingException(_resourceManager.GetString("TeltaTro.LinearReferencing.LinearReferencingException.MeasureMissing"));

            if (double.IsNaN(subStartMeasure) || double.IsNaN(subEndMeasure))
                throw new LinearReferencingException(_resourceManager.GetString("TeltaTro.LinearReferencing.LinearReferencingException.MeasureAsNaN"));

            // A range narrower than the tolerance would cut a stretch of zero length.
            if (IsEqual(subStartMeasure, subEndMeasure, MeasureTolerance))
                throw new LinearReferencingException(_resourceManager.GetString("TeltaTro.LinearReferencing.LinearReferencingException.SameStartAndEnd"));

            if (subStartMeasure > subEndMeasure)
            {
                double temp = subStartMeasure;
                subStartMeasure = subEndMeasure;
                subEndMeasure = temp;
            }

            // Measures are completed before MRange is read, so partly measured input still has a
            // usable range.
            CalculateMissingMeasures(multiCurve);

            // The empty result is returned only when neither range overlaps the other in any way.
            if (!IsValueWithInRange(multiCurve.MRange.min, multiCurve.MRange.max, subStartMeasure) 
                && !IsValueWithInRange(multiCurve.MRange.min, multiCurve.MRange.max, subEndMeasure)
                && !IsValueWithInRange(subStartMeasure, subEndMeasure, multiCurve.MRange.min)
                && !IsValueWithInRange(subStartMeasure, subEndMeasure, multiCurve.MRange.max))
                return new MultiCurve(multiCurve.CoordSys);

            MultiCurve multiCurveClone = new MultiCurve(multiCurve.CoordSys);
            IMultiCurveEdit clonedMCEdit = multiCurveClone.GetMultiCurveEditor();

            #region Get Ordered measure value of points
            double[][] mNodes = new double[multiCurve.CurveCount][];
            // GetMNodes stores rows by sorted position, which is how LocateBetweenInternal indexes
            // them.
            GetMNodes(multiCurve, mNodes);
            #endregion

            LocateBetweenInternal(multiCurve, clonedMCEdit, subStartMeasure, subEndMeasure, mNodes , multiCurve.MRange);

            multiCurveClone.EditingComplete();

            return multiCurveClone;
        }
		
		/// <summary>
		/// Locates a sub section of the multicurve between the specified start and 
		/// end measures within the stipulated measure range.
		/// </summary>
		/// <param name="multiCurve">multicurve containing atleast two nodes</param>
		/// <param name="startMeasure">the start measure value of measure range</param>
		/// <param name="endMeasure">the end measure value of measure range</param>
		/// <param name="subStartMeasure">the start measure of the acquired multicurve</param>
		/// <param name="subEndMeasure">the end measure of the acquired multicurve</param>
		/// <returns>new multicurve of the given geometry contained within the specified measures</returns>
		public MultiCurve LocateBetween(MultiCurve multiCurve, double startMeasure, double endMeasure, double subStartMeasure, double subEndMeasure)
		{
			ValidateGeometry(multiCurve);
			ValidateDistanceTypeAndUnit(multiCurve);

			if (multiCurve.ControlPointTotal < 2)
				throw new LinearReferencingException(_resourceManager.GetString("TeltaTro.LinearReferencing.LinearReferencingException.SingleMeasureSet"));

			if(double.IsNaN(startMeasure) || double.IsNaN(endMeasure) || double.IsNaN(subStartMeasure) || double.IsNaN(subEndMeasure))
				throw new LinearReferencingException(_resourceManager.GetString("TeltaTro.LinearReferencing.LinearReferencingException.MeasureAsNaN"));
			if(IsEqual(subStartMeasure, subEndMeasure, MeasureTolerance))
				throw new LinearReferencingException(_resourceManager.GetString("TeltaTro.LinearReferencing.LinearReferencingException.SameStartAndEnd"));

			if (subStartMeasure > subEndMeasure)
			{
				double temp = subStartMeasure;
				subStartMeasure = subEndMeasure;
				subEndMeasure = temp;
			}

			// If the range does not intersect with the measure range in the geometry
			// return empty geometry
			if (!IsValueWithInRange (startMeasure, endMeasure, subStartMeasure) 
				&& !IsValueWithInRange (startMeasure, endMeasure, subEndMeasure) 
				&& !IsValueWithInRange (subStartMeasure, subEndMeasure, startMeasure) 
				&& !IsValueWithInRange (subStartMeasure, subEndMeasure, endMeasure))
				return new MultiCurve(multiCurve.CoordSys);

			MultiCurve clonedMultiCurve = new MultiCurve(multiCurve.CoordSys);
			IMultiCurveEdit clonedMCEdit = clonedMultiCurve.GetMultiCurveEditor();

			#region Get Ordered measure value of points
			double[][] mNodes = new double[multiCurve.CurveCount][];
			// Unlike GetMNodes, GetInterpretedMNodes stores rows by original curve index, so they
			// are reordered to the sorted position that LocateBetweenInternal reads.
			GetInterpretedMNodes(multiCurve, startMeasure, endMeasure, mNodes);
			int[] curveOrder = CurveSorter.SortCurves(multiCurve);
			double[][] orderedNodes = new double[mNodes.Length][];
			for (int i = 0; i < curveOrder.Length; i++)
				orderedNodes[i] = mNodes[curveOrder[i]];
			mNodes = orderedNodes;
			// Used for interpolation of mvalues.
			double minVal = Math.Min(startMeasure, endMeasure);
			double maxVal = Math.Max(startMeasure, endMeasure);
			DRange measureRange = new DRange(minVal, maxVal);
			#endregion

			LocateBetweenInternal(multiCurve, clonedMCEdit, subStartMeasure, subEndMeasure, mNodes , measureRange);

			clonedMultiCurve.EditingComplete();

			return clonedMultiCurve;
		}				

		/// <summary>
		/// Returns the result from applying a perpendicular offset on the specified multicurve.
		/// A zero value can be given to re-position any spikes in the multicurve. The first and last
		/// curves have a "behaviour" which have to be specified as this affects the kind of junction that is
		/// constructed.
		/// </summary>
		/// <param name="multiCurve">The multicurve on which to apply the perpendicular offset</param>
		/// <param name="distance">The perpendicular distance to offset by</param>
		/// <param name="unit">The unit in which the distance is expressed in</param>
		/// <returns>Multicurve with a perpendicular offset applied</returns>
		public MultiCurve PerpendicularOffset(MultiCurve multiCurve, double distance, DistanceUnit unit)
		{
			ValidateGeometry (multiCurve);
			ValidateDistanceTypeAndUnit(multiCurve);

			if (double.IsNaN (distance))
				throw new LinearReferencingException(_resourceManager.GetString("TeltaTro.LinearReferencing.LinearReferencingException.DistanceIsNaN"));
            // A zero offset is rejected even though the summary describes using one.
            if (IsEqual(distance, 0, XYTolerance))
                throw new LinearReferencingException(_resourceManager.GetString("TeltaTro.LinearReferencing.LinearReferencingException.DistanceIsZero"));
			
			// A negative distance means the left side; only its absolute value is used as the
			// length from then on.
			bool left = distance < 0;
			distance = Math.Abs(distance);

			bool hasMValue = multiCurve.IsMeasured;
			MultiCurve returnMultiCurve = new MultiCurve(multiCurve.CoordSys);
			IMultiCurveEdit returnMultiCurveEdit = returnMultiCurve.GetMultiCurveEditor();

			foreach(Curve curve in multiCurve)
			{
				if (curve.ControlPointCount < 2)
					continue;
			
				// A two-point curve whose ends coincide has no direction, so no perpendicular can
				// be made for it.
				if (curve.ControlPointCount == 2 && 
					curve.StartPoint.Equals(curve.EndPoint))
					continue;

				PerpendicularOffset(returnMultiCurve, returnMultiCurveEdit, curve, distance, unit, left, hasMValue);			
			}

			returnMultiCurve.EditingComplete();

			return returnMultiCurve;
		}
		#endregion Public members

		#region Perpendicular Offset Helper methods

        /// <summary>
        /// Returns a new <see cref="TeltaTro.Geometry.DistanceType"/> depending on the coordinate system given
        /// </summary>
        /// <param name="coordSys"></param>
        /// <returns></returns>
        private DistanceType CoordSysDistanceType(CoordSys coordSys)
        {
            if (coordSys != null)
                switch (coordSys.Type)
                {
                    case CoordSysType.Earth:
                        return DistanceType.Spherical;
                    case CoordSysType.NonEarth:
                        return DistanceType.Cartesian;
                }

            // Used for Earth and non-Earth systems alike, instead of the configured type, so
            // offsets never use a distance type that the system rejects.
            return DistanceType;

        }

        /// <summary>
        /// Returns the angle in degree going from a to b
        /// </summary>
        private static double ThreePointAngle(DPoint a, DPoint center, DPoint b, bool left)
        {
            double acX = a.x - center.x;
            double acY = a.y - center.y;
            double bcX = b.x - center.x;
            double bcY = b.y - center.y;

            // Returns between -180 and 180.
            double refAngle = Math.Atan2(acY, acX);

            // Angle will be 0 or positive
            double angle = (Math.Atan2 (bcY, bcX) - refAngle) * 180/Math.PI;
            // Angles are mapped into (0, 360]; going to the left side mirrors them.
            if (angle <= 0)
                angle = 360 + angle;

            //Convert clockwise angle to counterclocwise and vice versa
            if (left) angle = 360.0 - angle;

            return angle;
        }

        /// <summary>
        /// Extends the line string to the given length.
        /// </summary>
        /// <param name="ls">LineString to extend</param>
        /// <param name="distance">Distance going from "From" to "To"</param>
        /// <param name="unit">Distance unit of the given distance</param>
        private LineString ExtendLineStringToDistance(LineString ls, double distance, DistanceUnit unit)
        {
            DistanceType dt = CoordSysDistanceType(ls.CoordSys);
            double dist = ls.Length(unit, dt);

            // A line is only lengthened, never shortened, and a line of near-zero length is
            // returned unchanged.
            if (dist > XYTolerance && distance > dist)
            {
                DPoint from = ls.StartPoint;
                DPoint to = ls.EndPoint;

                if (IsEqual(to.x, from.x, XYTolerance))
                {
                    // Vertical line
                    double y = ((to.y - from.y) * distance) / dist;
                    DPoint newTo = new DPoint(from.x, from.y + y);
                    ls = new LineString(ls.CoordSys, new DPoint[] {from, newTo});
                }
                else
                {
                    double m = (to.y - from.y) / (to.x - from.x);
                    double x = from.x + (distance * ((to.x - from.x) / dist));
                    double y = (m * (x - from.x)) + from.y;

                    to.x = x;
                    to.y = y;

                    ls = new LineString(ls.CoordSys, new DPoint[] {from, to});
                }
            }

            return ls;
        }

        /// <summary>
        /// Finds the perpendicular offset point for 2 points in a coordinate system
        /// </summary>
        private DPoint PerpendicularOffset(CoordSys coordSys, DPoint first, DPoint second, double distance, DistanceUnit unit, bool left)
        {
            LineString ls = new LineString(coordSys, new DPoint[]{first, second});
            ILineStringEdit edit = ls.GetLineStringEditor();
            DistanceType dt = CoordSysDistanceType(ls.CoordSys);
            SetLength(ls, edit, distance, unit, dt);

            double perpAngle = left ? 90 : -90;
            edit.Rotate(first, perpAngle);
            ls.EditingComplete();

            return ls.EndPoint;
        }

        /// <summary>
        /// Sets the length on a LineString
        /// </summary>
        private void SetLength(LineString ls, ILineStringEdit edit, double distance, DistanceUnit unit, DistanceType dt)
        {
            DPoint start = edit.StartPoint;
            DPoint end = edit.EndPoint;

            double angle = 360.0;
            bool startEndXEqual = IsEqual(end.x, start.x, XYTolerance);

            // A line that is not vertical is turned to vertical before scaling and turned back
            // afterwards, so the ratio is applied along the line's own direction.
            if (!startEndXEqual)
            {
                angle = -(Math.Atan2(end.y - start.y, end.x - start.x) * 180 / Math.PI) + 90;
                edit.Rotate(start, angle);
            }

            double length = ls.Length(unit, dt);
            double ratio = distance / length;
            
            edit.EndPoint = new DPoint(edit.StartPoint.x + (((edit.EndPoint.x - edit.StartPoint.x) * ratio)),
                edit.StartPoint.y + (((edit.EndPoint.y - edit.StartPoint.y) * ratio)));

            if (!startEndXEqual) edit.Rotate(start, -angle);
        }

		/// <summary>
		/// Performs a perpendicular offset on the curve specified.
		/// </summary>
		/// <param name="results">Multicurve to contain the stuffs</param>
		/// <param name="mced">IMultiCurveEdit for the target multicurve</param>
		/// <param name="curve">Curve to perform the operation on</param>
		/// <param name="distance">offset distance</param>
		/// <param name="unit">offset distance unit</param>
		/// <param name="left">true if offset to left, false if right</param>
		/// <param name="hasMValue">true if the curve should be interpolated and hence the source curve is in fact a multicurve with mvalue</param>
		private void PerpendicularOffset(MultiCurve results, IMultiCurveEdit mced, Curve curve, double distance,
			DistanceUnit unit, bool left, bool hasMValue)
		{
			// A curve shorter than the offset is replaced by a single chord from its first to its
			// last point, keeping only the end measures.
			if (curve.Length(unit) < distance)
			{
				// If the curve is smaller than the offset, convert the curve to a linestring for simplicity
				DPoint[] cPoints = curve.SamplePoints();
				double[] mValues = (hasMValue) ? new double[]{ curve.SampleMValue(0), curve.SampleMValue(cPoints.Length - 1)} : null;
				curve = new Curve(curve.CoordSys, new LineString(curve.CoordSys, new DPoint[]{cPoints[0], cPoints[cPoints.Length - 1]}, null, mValues));
			}

			DPoint[] points = curve.SamplePoints();

			// Create a list of lineStrings, so that we can easily correct all spikes.
			List<LineString> segments = new List<LineString>();

			LineString currentSegment = null;
			LineString segment = null;

            // This array is used for temporary storing m values
            double[] tempM = null;
            // tempM is reused for every segment, and its values are written before each new
            // LineString is built from it.
            if (hasMValue)
                tempM = new double [] { double.NaN, double.NaN };

			for (int i = 0; i < points.Length - 1; i++)
			{
				DPoint first = points[i];
				DPoint second = points[i + 1];

                // Skip repeated control points
				if (second.Equals(first))
					continue;

                if (hasMValue)
                {
                    tempM.SetValue(curve.SampleMValue(i), 0);
                    tempM.SetValue(curve.SampleMValue(i + 1), 1);
                }

				// Offsetting from each end toward the other with the side flipped gives the two
				// ends of a parallel segment on the same side.
				DPoint offsetStart = PerpendicularOffset(curve.CoordSys, first, second, distance, unit, left);
				DPoint offsetEnd = PerpendicularOffset(curve.CoordSys, second, first, distance, unit, !left);
				segment = new LineString(curve.CoordSys, new DPoint[] { offsetStart, offsetEnd }, null, tempM);

				if (segments.Count == 0)
					segments.Add(segment); 
				else
				{
					currentSegment = segments[segments.Count - 1];
                    double m = double.NaN;
                    double[] mVal = null;
                    if (hasMValue)
                    {
                        m = currentSegment.SampleMValue(1);
                        mVal = new double[] { m, m};
                    }
					// Overlapping neighbours are cut back to their crossing point. The measure at
					// the joint is kept only when both sides agree within tolerance; otherwise it
					// is NaN.
					if (segment.Intersects(currentSegment)) 
					{
						// Just clip the line so as they are connected
						DPoint pt = segment.Intersection(currentSegment).Centroid;

						ILineStringEdit cEdit = currentSegment.GetLineStringEditor();
						cEdit.EndPoint = pt;
                        double mValue = double.NaN;
                        if (hasMValue)
                        {
                            double cM = currentSegment.SampleMValue(1);
                            double cSM = segment.SampleMValue(0);
                            if (IsEqual(cM, cSM, MeasureTolerance))
                                mValue = cM;
                            cEdit.SetMValue(1, mValue);
                            tempM.SetValue(mValue, 0);
                            tempM.SetValue(segment.SampleMValue(1), 1);
                        }
                        currentSegment.EditingComplete();

						segments.RemoveAt(segments.Count - 1);
						segments.Add(currentSegment);

						segments.Add(new LineString(segment.CoordSys, new DPoint[] { pt, segment.EndPoint },null, tempM));
					}
					else 
					{
						// Check if we have two spikes going in either the same or exactly opposite direction.
						double vertexAngle = ThreePointAngle(points[i - 1], first, second, left);

                        // An angle over 180 on the offset side means the offset lines part at the
                        // vertex, so the gap is bridged with an arc of rotated steps.
                        if (vertexAngle > 180)
                        {
							double turnAngle = ThreePointAngle(currentSegment.EndPoint, first, segment.StartPoint, left);
                            
                            if(Math.Abs(turnAngle) >= XYTolerance && Math.Abs(turnAngle) < 180)
                            {
								turnAngle *= (left) ? -1 : 1;

								// Fixed angle rotation caused by perpendicular lines from vertices going outwards.
                                int division = (RotationAngle == 0.0) ? 1 : ((int)(Math.Abs(turnAngle) / RotationAngle) - 1);
                                division = Math.Max(division, 1);
								double angle = turnAngle / (division + 1);

                                // Cross spike - affix an extra line to the next point on the source line rotated by the
                                // angle. A line is needed because it will be easier to rotate it later

								// Make a temp lineSegment with the start at the current spike node.
								DPoint startPt = currentSegment.EndPoint;
								LineString radiusSegment = new LineString(currentSegment.CoordSys, new DPoint[] {first, startPt});

								// Rotate it in lineglenght/angle intervals to define the bend
								ILineStringEdit radiusEdit = (ILineStringEdit)radiusSegment.GetGeometryEditor();

                                LineString endLineSeg = null;
								for (int k = 0; k < division; k++)
								{
                                    radiusEdit.Rotate(first, angle);
									endLineSeg = new LineString(currentSegment.CoordSys, new DPoint[] {startPt, radiusEdit.EndPoint}, null, mVal);
									segments.Add(endLineSeg);
                                    startPt = radiusEdit.EndPoint;
								}

                                if (mVal != null)
                                {
                                    mVal[0] = currentSegment.SampleMValue(1);
                                    mVal[1] = tempM[0];
                                }

								// Connect it.
								segments.Add(new LineString(currentSegment.CoordSys, new DPoint[]{radiusEdit.EndPoint, segment.StartPoint}, null, mVal));
                                
                                //cleanup
								radiusSegment.EditingComplete();
							}
                            else
                            {
                                if (mVal != null)
                                    mVal[1] = tempM[0];
                                segments.Add(new LineString(currentSegment.CoordSys, new DPoint[] { currentSegment.EndPoint, segment.StartPoint}, null, mVal));
                            }
                            segments.Add(segment);
						}
                        else
                        {
                            // Check if the segments are intersecting, in some way by extending them line by line until they intersect
                            double cM = currentSegment.SampleMValue(1);
                            double sM = segment.SampleMValue(0);
                            double jointMeasure = double.NaN;

                            // Get length of segments. If we have to extend we extend the shortest line first
                            double segmentL = segment.Length(unit);
                            double currentL = currentSegment.Length(unit);
                            bool bFound = false;

                            // Runs only once, with extensionFactor = 10, so each line is extended by ten times
                            // the offset distance at most.
                            for (int extensionFactor = 10; !bFound && extensionFactor <= 10; extensionFactor++)
                            {
                                // Only the shorter segment is extended, and only when it is
                                // shorter than the offset itself.
                                if (currentL < segmentL && currentL < distance)
                                {
                                    // Extend the current line, as it is smaller
                                    LineString newSeg = ExtendLineStringToDistance(currentSegment.ReverseLineString(), currentL + (distance * extensionFactor), unit);
                                    if (newSeg.Intersects(segment))
                                    {
                                        segments.RemoveAt(segments.Count - 1);
                                        DPoint pointAt = newSeg.Intersection(segment).Centroid;
                                        cM = currentSegment.SampleMValue(1);
                                        sM = segment.SampleMValue(0);
                                        jointMeasure = double.NaN;
                                        if (IsEqual(cM, sM, MeasureTolerance))
                                            jointMeasure = cM;

                                        // Concatenate the new curve to the segments
                                        segments.Add(new LineString(segment.CoordSys, new DPoint[] { currentSegment.StartPoint, pointAt }, null, new double[] { currentSegment.SampleMValue(0), jointMeasure }));
                                        segments.Add(new LineString(segment.CoordSys, new DPoint[] { pointAt, segment.EndPoint }, null, new double[] { jointMeasure, segment.SampleMValue(1) }));
                                        bFound = true;
                                    }
                                }
                                else if (segmentL < currentL && segmentL < distance)
                                {
                                    // Extend the new segment, as it is smaller
                                    LineString newSeg = ExtendLineStringToDistance(segment, segmentL + (distance * extensionFactor), unit);
                                    if (newSeg.Intersects(currentSegment))
                                    {
                                        DPoint pointAt = newSeg.Intersection(currentSegment).Centroid;
                                        cM = currentSegment.SampleMValue(1);
                                        sM = segment.SampleMValue(0);
                                        jointMeasure = double.NaN;
                                        if (IsEqual(cM, sM, MeasureTolerance))
                                            jointMeasure = cM;

                                        segments[segments.Count - 1] = new LineString(currentSegment.CoordSys, new DPoint[] { currentSegment.StartPoint, pointAt }, null, new double[] { currentSegment.SampleMValue(0), jointMeasure });
                                        segments.Add(new LineString(segment.CoordSys, new DPoint[] { pointAt, segment.EndPoint }, null, new double[] { jointMeasure, segment.SampleMValue(1) }));
                                        bFound = true;
                                    }
                                }
                                else if (vertexAngle > 90)
                                {
                                    // Extend both lines, as they may be intersecting
                                    LineString newCurSeg = ExtendLineStringToDistance(currentSegment, currentL + (distance * extensionFactor), unit);
                                    LineString newSegSeg = ExtendLineStringToDistance(segment.ReverseLineString(), segmentL + (distance * extensionFactor), unit);
                                    if (newSegSeg.Intersects(newCurSeg))
                                    {
                                        DPoint pointAt = newSegSeg.Intersection(newCurSeg).Centroid;
                                        cM = currentSegment.SampleMValue(1);
                                        sM = segment.SampleMValue(0);
                                        jointMeasure = double.NaN;
                                        if (IsEqual(cM, sM, MeasureTolerance))
                                            jointMeasure = cM;

                                        // Concatenate the new curve to the segments
                                        segments[segments.Count - 1] = new LineString(currentSegment.CoordSys, new DPoint[] { currentSegment.StartPoint, pointAt }, null, new double[] { currentSegment.SampleMValue(0), jointMeasure });
                                        segments.Add(new LineString(segment.CoordSys, new DPoint[] { pointAt, segment.EndPoint }, null, new double[] { jointMeasure, segment.SampleMValue(1) }));
                                        bFound = true;
                                    }
                                }
                            }

                            // With no crossing found, the two offset segments are joined directly
                            // by a connector line.
                            if (!bFound)
                            {
                                if (mVal != null)
                                    mVal[1] = tempM[0];
                                segments.Add(new LineString(currentSegment.CoordSys, new DPoint[] { currentSegment.EndPoint, segment.StartPoint },null, mVal));
                                segments.Add(segment);
                            }
                        }
					}
				}
			}
		
			// Add the offset curve to the multicurve results. Adding segments individually may cause invalid geometry
			// in pre 8.0 TeltaTro/MapXtreme7
			if (segments.Count > 0)
                mced.AddCurve(BuildCurveFromLineSegments(curve.CoordSys, segments, hasMValue, unit));
		}

        /// <summary>
        /// Repeatedly finds a segment that crosses a later, non-adjacent one. It cuts both at the
        /// crossing and drops whichever side, the segments between or those outside, is shorter,
        /// weighted one quarter against the back. The loop ends when a full pass finds no crossing.
        /// </summary>
        private void CleanSelfIntersections(CoordSys csys, List<LineString> segments, bool hasMValue, DistanceUnit unit)
        {
            DistanceType dt = CoordSysDistanceType(csys);
            List<double> segmentLength = new List<double>();
            for (int i = 0; i < segments.Count; i++)
                segmentLength.Add(segments[i].Length(unit, dt));

            // A scratch two-point line reused to measure partial lengths.
            LineString lineEdge = new LineString(csys, new DPoint[] { new DPoint(0, 0), new DPoint(0, 0) });

            bool bCleaned = false;
            double before = 0;
            double distanceFoundAt = 0;
            double after = 0;
            bool bBreak = false;

            while (!bBreak)
            {
                before = 0;

                // Compare the n'th element with n + 1 , n + 2, ... to see if they intersect
                // repeat until no self intersection occurs
                for (int i = 0; i < segments.Count; i++)
                {
                    bBreak = true;
                    LineString start = segments[i];
                    double startLength = segmentLength[i];
                    distanceFoundAt = 0;

                    // j > i + 1 skips the neighbour, which always touches at a shared end.
                    for (int j = segments.Count - 1; bBreak && j > i + 1; j--)
                    {
                        // Prevent the end result from being spikes
                        if (bCleaned && i == 0 && j == segments.Count - 1)
                            continue;

                        // Compare end elemenets (E + 1...), this will also get rid of spikes
                        LineString end = segments[j];
                        double endLength = segmentLength[j];

                        // Intersect the N th start with the N-nth end (intersect the n'th start with the n-1'th end first)
                        // to see if there are intersections. If an intersection occurs alter the end and
                        // start linstring and take out the segments between
                        if (!end.Intersects(start))
                        {
                            distanceFoundAt += endLength;
                            continue;
                        }

                        // Calculate the intersection point
                        DPoint intersectionPt = end.Intersection(start).Centroid;
                        // A crossing at the origin is skipped.
                        if (IsEqual(intersectionPt.x, 0.0, XYTolerance) && IsEqual(intersectionPt.y, 0.0, XYTolerance))
                            continue;
                            
                        // Find the length of the elements left out
                        after = 0;
                        for (int k = i + 1; k < j; k++)
                            after += segmentLength[k];

                        // Get length of the first edge (zero m value)
                        ILineStringEdit edit = lineEdge.GetLineStringEditor();
                        edit.StartPoint = start.StartPoint;
                        edit.EndPoint = intersectionPt;
                        lineEdge.EditingComplete();
                        double newStartLength = lineEdge.Length(unit, dt);
                        double newEndLength = startLength - newStartLength;

                        // Get length of the second edge (zero m value)
                        edit = lineEdge.GetLineStringEditor();
                        edit.StartPoint = intersectionPt;
                        edit.EndPoint = end.EndPoint;
                        lineEdge.EditingComplete();
                        double endStartLength = lineEdge.Length(unit, dt);
                        double endEndLength = endLength - endStartLength;

                        // weigh distance from front against distance from end
                        double front = before + distanceFoundAt + endStartLength + newStartLength;
                        double back = after + endEndLength + newEndLength;

                        // The resulting object will be properly connected in the end
                        if (front >= back * 0.25)
                        {
                            // Drop the end part, but update start edge with new end point
                            ((ILineStringEdit)start.GetLineStringEditor()).EndPoint = intersectionPt;
                            start.EditingComplete();

                            // Update end edge with new start point
                            ((ILineStringEdit)end.GetLineStringEditor()).StartPoint = intersectionPt;
                            end.EditingComplete();

                            // Update the length cache
                            segmentLength[i] = newStartLength;
                            segmentLength[j] = endStartLength;
                            startLength = newStartLength;

                            segments.RemoveRange (i + 1, j - i - 1);
                            segmentLength.RemoveRange(i + 1, j - i - 1);
                        }
                        else
                        {
                            // Drop the start part, but update start edge with new end point
                            ((ILineStringEdit)start.GetLineStringEditor()).StartPoint = intersectionPt;
                            start.EditingComplete();

                            // Update end edge with new start point
                            ((ILineStringEdit)end.GetLineStringEditor()).EndPoint = intersectionPt;
                            end.EditingComplete();

                            // Update the length cache we've deleted the 0'th and i'th stuffs.
                            segmentLength[i] = newEndLength;
                            segmentLength[j] = endEndLength;
                            startLength = newEndLength;

                            if (i == 0 && j == segments.Count - 1) bCleaned = true;

                            if (j < segments.Count - 1)
                            {
                                int removeCount = segments.Count - 1 - j;
                                segments.RemoveRange(j + 1, removeCount);
                                segmentLength.RemoveRange(j + 1, removeCount);
                            }
                            if (i > 0)
                            {
                                segments.RemoveRange(0, i);
                                segmentLength.RemoveRange(0, i);
                                i = 0;
                            }
                            else
                                i = segments.Count;
                        }
                        bBreak = false;
                    }

                    before += startLength;
                }
            }
        }

        /// <summary>
        /// Build a geometry from numerous lines.
        /// </summary>
        /// <param name="segments">A list of lines</param>
        private Curve BuildCurveFromLineSegments(CoordSys csys, List<LineString> segments, bool hasMValue, DistanceUnit unit)
        {
            // Self-intersections are cleaned only when the first build crosses itself, and the
            // line is then rebuilt from the trimmed segments.
            LineString ls = BuildLineStringFromLineSegments(csys, segments, hasMValue, unit);
            if (ls.SelfIntersects)
            {
                CleanSelfIntersections(csys, segments, hasMValue, unit);
                ls = BuildLineStringFromLineSegments(csys, segments, hasMValue, unit);
            }

            return new Curve(ls.CoordSys, ls);
        }

        private LineString BuildLineStringFromLineSegments(CoordSys csys, List<LineString> segments, bool hasMValue, DistanceUnit unit)
        {
            LineString start = new LineString(csys);
            ILineStringEdit edit = (ILineStringEdit)start.GetGeometryEditor();
            bool firstCurve = true;
            int iPointIndex = 0;
            foreach (LineString ls in segments)
            {
                // Every curve does already contain the last point in the previous curve
                if (firstCurve)
                {
                    edit.Append(ls.StartPoint);

                    if (hasMValue)
                        edit.SetMValue(iPointIndex++, ls.SampleMValue(0));
                }

                // Contains start + 1 point if not first element, this point must be omitted
                edit.Append (ls.EndPoint);

                if (hasMValue)
                    edit.SetMValue(iPointIndex++, ls.SampleMValue(1));

                firstCurve = false;
            }

            start.EditingComplete();

            return start;
        }

        #endregion

        /// <summary>
        /// Reverses the direction of the given multicurve.
        /// </summary>
        /// <param name="multiCurve">multicurve to be reversed</param>
        public void Reverse(MultiCurve multiCurve)
        {
            ValidateGeometry(multiCurve);

            if (multiCurve.ControlPointTotal < 2)
                throw new LinearReferencingException(_resourceManager.GetString("TeltaTro.LinearReferencing.LinearReferencingException.InsufficientNodes"));

            if (!multiCurve.IsMeasured)
                throw new LinearReferencingException(_resourceManager.GetString("TeltaTro.LinearReferencing.LinearReferencingException.MeasureMissing"));

            if (multiCurve.IsEditable)
            {
				ReverseNodesMeasuresInternal(multiCurve.GetMultiCurveEditor());
				
				multiCurve.EditingComplete();
            }
        }

		private static void ReverseNodesMeasuresInternal(IMultiCurveEdit multiCurveEdit)
		{
			double[][] mValues = new double[multiCurveEdit.CurveCount][];
			// Reflecting a measure through min+max keeps the range: for a range of 0..100, 30
			// becomes 70.
			double totalM = multiCurveEdit.MRange.max + multiCurveEdit.MRange.min;

			#region Reverse order of Nodes and Measure values
			DPoint dPoint;
			for (int i = 0; i < multiCurveEdit.CurveCount; i++)
			{
				// Curves are handled in stored order, not through CurveSorter.
				DPoint[] dPoints = multiCurveEdit.MultiCurve[i].SamplePoints();
				mValues[i] = multiCurveEdit.MultiCurve[i].SampleMValues();
				for (int j = 0; j < dPoints.Length; j++)
				{
					if (j < dPoints.Length / 2)
					{
						dPoint = dPoints[j];
						dPoints[j] = dPoints[dPoints.Length - j - 1];
						dPoints[dPoints.Length - j - 1] = dPoint;
					}

					// The points are swapped only for the first half, but every measure is
					// reflected, so each node index is touched exactly once.
					mValues[i][j] = totalM - mValues[i][j];
				}
				
				Array.Reverse(mValues[i]);
				ILineStringEdit segEdit = GetEditor(multiCurveEdit, i);

				// Reflected measures are set before the points are reversed. The measure array
				// is reversed too, so after the point swap each node keeps its own reflected
				// value.
				segEdit.SetMValues(0, mValues[i]);
				segEdit.ReplaceAll(dPoints);
			}

			#endregion
		}

		/// <summary>
		/// Locate the measured point along the specified multicurve and references the source within
		/// the specified range.
		/// </summary>
		/// <param name="multiCurve">multicurve containing atleast two nodes</param>
		/// <param name="locatePoint">point to be geo-located</param>
		/// <returns>a new geo-located point with measure</returns>
		public Point LocateMeasure(MultiCurve multiCurve, Point locatePoint)
		{
            if (locatePoint == null)
                throw new ArgumentNullException(Session.Current.Resources.GetString("ArgumentNullException"));

            CalculateMissingMeasures(multiCurve);
			
			int segmentIndexStart = - 1 , segmentIndexEnd = -1;
			int curveIndex = -1;
			
			Point geoLocatePoint = new Point(multiCurve.CoordSys, locatePoint);
			
			LocateMeasureInternal(multiCurve, geoLocatePoint ,ref segmentIndexStart, ref curveIndex);

			if (segmentIndexStart >= 0 && curveIndex >= 0)
			{
				segmentIndexEnd = segmentIndexStart + 1;
				DPoint inputPoint = new DPoint(geoLocatePoint.X, geoLocatePoint.Y);
				IPointEdit pointEdit = geoLocatePoint.GetPointEditor();

				double[] testumValues = new double[2];
				// Reads the measures of the segment that LocateMeasureInternal chose, which are at
				// segmentIndexStart and the node after it.
				multiCurve[curveIndex].SampleMValues(segmentIndexStart, 2, testumValues);

				DPoint[] cPoints = multiCurve[curveIndex].SamplePoints();

				// calculate m. d = mx - mx1 * (inpointDist - x1Dist) / (x2Dist -x1Dist) + mx1
				pointEdit.M = FindMeasure(testumValues[0], testumValues[1], cPoints[segmentIndexStart], 
					cPoints[segmentIndexEnd], multiCurve.CoordSys, inputPoint);

				geoLocatePoint.EditingComplete();
			}
			
			return geoLocatePoint;
		}

		/// <summary>
		/// Locate the measured point along the specified multicurve and references the source within
		/// the specified range.
		/// </summary>
		/// <param name="multiCurve">multicurve containing atleast two nodes</param>
		/// <param name="startMeasure">start measure of the reference range</param>
		/// <param name="endMeasure">end measure of the reference range</param>
		/// <param name="locatePoint">a point to be geo-located</param>
		/// <returns>a new geo-located point with measure &amp; its reference bounds</returns>		
		public Point LocateMeasure(MultiCurve multiCurve, double startMeasure, double endMeasure, Point locatePoint)
		{
			ValidateGeometry(multiCurve);
			
			if (multiCurve.ControlPointTotal < 2)
				throw new LinearReferencingException(_resourceManager.GetString("TeltaTro.LinearReferencing.LinearReferencingException.InsufficientNodes"));

			if (locatePoint == null)
                throw new ArgumentNullException(Session.Current.Resources.GetString("ArgumentNullException"));

			if(double.IsNaN(startMeasure) || double.IsNaN(endMeasure))
				throw new LinearReferencingException(_resourceManager.GetString("TeltaTro.LinearReferencing.LinearReferencingException.MeasureAsNaN"));
			
			int segmentILoc = -1, curveILoc = -1;

			#region Get the start node and index of the curve containing it.
			
			Point geoLocatePoint = new Point(multiCurve.CoordSys, locatePoint);
			LocateMeasureInternal (multiCurve, geoLocatePoint, ref segmentILoc, ref curveILoc);

			#endregion

			#region Calculate resultant measure of the matched node when operation performed in the specified reference.

			DPoint inputPoint = new DPoint(geoLocatePoint.X, geoLocatePoint.Y);
			IPointEdit pointEdit = geoLocatePoint.GetPointEditor();

			double totalLength = multiCurve.Length(DistanceUnit, DistanceType);

			double interpretedMDistance = GetInterpretedMDistance(multiCurve, curveILoc, segmentILoc, inputPoint );

			// A zero distance, meaning the point is at the start of the first sorted curve, maps
			// straight to startMeasure.
			if (interpretedMDistance.Equals(0.0))
				pointEdit.M = startMeasure;
			else
				pointEdit.M = startMeasure + ((endMeasure - startMeasure) / totalLength) * (interpretedMDistance);
			
			geoLocatePoint.EditingComplete();

			#endregion

			return geoLocatePoint;			
		}
		private void LocateMeasureInternal(MultiCurve multiCurve, Point locatePoint, 
			ref int nearestNodeIndexStart, ref int curveIndex)
		{
			// get the nearest point on the geometry.
			MultiCurve returnMultiCurve = multiCurve.Distance(locatePoint, _distanceType, true) as MultiCurve;
			DPoint newpoint;
			newpoint.x = locatePoint.X;
			newpoint.y = locatePoint.Y;
			DPoint node;

			if (!returnMultiCurve[0].StartPoint.Equals(newpoint))
				node = returnMultiCurve[0].StartPoint;
			else
				node = returnMultiCurve[0].EndPoint;

			//create the locatedPoint , as the multiCurve[0] point may not be actual input pt but its nearest node.
			IPointEdit pointEdit = locatePoint.GetPointEditor();
			pointEdit.X = node.x;
			pointEdit.Y = node.y;
			locatePoint.EditingComplete();

			bool found = false;
			double leastMatched = double.MaxValue;

			// Curves are scanned in stored order. The search stops at the first segment with an
			// exact zero distance; otherwise the closest candidate found is kept.
			for (int j = 0; j < multiCurve.CurveCount && !found; j++)
			{
				// check to see if point exists inside the rectangle created by the existing lines
                if (multiCurve[j].Envelope.ContainsPoint(node))
                {
                    // add all the lines into a multicurve to compare against
                    DPoint[] existingPath = multiCurve[j].SamplePoints();
                    MultiCurve checkMultiCurve = new MultiCurve(multiCurve.CoordSys);
                    LineString checkLine = new LineString(multiCurve.CoordSys);

                    // collect all rectangles that could contain the new point by comparing against existing lines
                    // in the current curve
                    List<int> possibleLines = new List<int>();
                    for (int i = 0; i < existingPath.Length - 1; i++)
                    {
                        // lineRect is assigned in the i == 0 branch before the field assignments
                        // that follow are used.
                        DRect lineRect;

                        if (i == 0)
                        {
                            lineRect = new DRect(existingPath[i], existingPath[i + 1]);
                            lineRect.Sort();

                            if (PointInRect(node, lineRect))
                                possibleLines.Add(i);
                        }
                        else
                        {
                            lineRect.x1 = existingPath[i].x;
                            lineRect.y1 = existingPath[i].y;
                            lineRect.x2 = existingPath[i + 1].x;
                            lineRect.y2 = existingPath[i + 1].y;
                            lineRect.Sort();

                            if (PointInRect(node, lineRect))
                                possibleLines.Add(i);
                        }
                    } // end of for loop

                    for (int k = 0; k < possibleLines.Count; k++)
                    {
                        //create a multiCurve with a single linestring
                        if (k == 0)  // creating a multicurve from scratch
                        {
                            IMultiCurveEdit segmentEditor1 = checkMultiCurve.GetMultiCurveEditor();
                            ILineStringEdit checkCurveLineStringEditor = checkLine.GetLineStringEditor();
                            checkCurveLineStringEditor.Append(existingPath[possibleLines[k]]);
                            checkCurveLineStringEditor.Append(existingPath[possibleLines[k] + 1]);
                            segmentEditor1.AddCurve(checkLine);

                            checkMultiCurve.EditingComplete();
                        }
                        else // &if appending to an existing multicurve
                        {
                            ILineStringEdit checkCurveLineStringEditor = checkMultiCurve.GetMultiCurveEditor()[0][0] as ILineStringEdit;
                            checkCurveLineStringEditor.StartPoint = existingPath[possibleLines[k]];
                            checkCurveLineStringEditor.EndPoint = existingPath[possibleLines[k] + 1];

                            checkMultiCurve.EditingComplete();
                        }

                        // check to see if point exists on the line
                        // discrepency could occur on two perpendicular lines with the same start&end points
                        double currMatched = checkMultiCurve.Distance(locatePoint, DistanceUnit, DistanceType, true);

                        // An exact zero is required; any near miss falls back to the
                        // least-distance candidate.
                        if (currMatched.Equals(0.0)) // the LocatedPoint value matched
                        {
                            nearestNodeIndexStart = possibleLines[k];
                            curveIndex = j;
                            found = true;
                            break;
                        }
                        else
                            if (leastMatched > currMatched)
                            {
                                leastMatched = currMatched;
                                nearestNodeIndexStart = possibleLines[k];
                                curveIndex = j;
                            }
                    }// end of searching for point
                } // end of contains point
			}// end of search inside boundary
		}

		/// <summary>
		/// Linear measure along one segment: for measures 10 to 30 over a length of 40, a point 10
		/// from the start gives 15.
		/// </summary>
		private double FindMeasure(double mValueStart, double mValueEnd, DPoint startNode, 
			DPoint endNode, CoordSys cSys, DPoint resultPoint)
		{
			//d = mx - mx1 * (inpointDist - x1Dist) / (x2Dist -x1Dist) + mx1

			double rangeMeasure = mValueEnd - mValueStart;

			double rangeDist = cSys.Distance(_distanceType, _distanceUnits, startNode, endNode);

			//division by zero prints NaN in Warning dialog.
			if (rangeDist.Equals(0.0))
				return mValueStart;

			double pointDist = cSys.Distance(_distanceType, _distanceUnits, startNode, resultPoint); 

			return mValueStart + ((rangeMeasure / rangeDist) * pointDist);
		}

		/// <summary>
		/// Finds the total distance up to the found point.
		/// </summary>
		/// <param name="multiCurve">multicurve to calculate</param>
		/// <param name="curveIndex">index of the path that has the found point</param>
		/// <param name="startNodeIndex">start index</param>
		/// <param name="locatedPoint">the point assumed to be derived using the 
		/// specified curve and point indices</param>
		/// <returns>total distance up to the located point</returns>
		private double GetInterpretedMDistance(MultiCurve multiCurve, int curveIndex, int startNodeIndex, 
			DPoint locatedPoint)
		{
			// Sums the lengths of whole curves ahead of the given curve in sort order, then the
			// segments of that curve up to startNodeIndex, then the distance to the point.
			// MaxValue stands for nothing added yet.
			Curve curve = null;
			double distance = double.MaxValue;
			double pDistance = 0.0;
			int[] curveIndices = CurveSorter.SortCurves(multiCurve);

			for (int i = 0; i < multiCurve.CurveCount; i++)
			{
				curve = multiCurve[curveIndices[i]];

				if (curveIndices[i] != curveIndex)
				{
					if (distance.Equals(double.MaxValue))
						distance = curve.Length(DistanceUnit, DistanceType);
					else
						distance += curve.Length(DistanceUnit, DistanceType);
				}
				else
				{
					// gets all points of this LineString;
					DPoint[] points = curve.SamplePoints();
					for (int s = 0; s < startNodeIndex; s++)
					{
						pDistance = multiCurve.CoordSys.Distance(_distanceType, _distanceUnits,
							points[s], points[s + 1]);
						if (distance.Equals(double.MaxValue))
							distance = pDistance;
						else
							distance += pDistance;
					}
			
					pDistance = multiCurve.CoordSys.Distance(_distanceType, _distanceUnits, 
						points[startNodeIndex], locatedPoint);

					if (distance.Equals(double.MaxValue))
					{
						distance = pDistance;
						break;
					}
					else
					{
						distance += pDistance;
						break;
					}
				}
			}
			return distance;
		}

		/// <summary>
		/// Inclusive bounds, so a point on a rectangle edge counts; the rectangle must have been
		/// sorted to min/max first.
		/// </summary>
		private bool PointInRect(DPoint locatedPoint, DRect lStringRect)
		{
			if (locatedPoint.x >= lStringRect.x1 && locatedPoint.x <= lStringRect.x2
				&& locatedPoint.y >= lStringRect.y1 && locatedPoint.y <= lStringRect.y2)
				return true;

			return false;
		}
		#region Nested class : NodeRecord
		/// <summary>
		/// A point and its measure held as a struct, so a copy from the list is independent;
		/// editing it changes nothing in the list.
		/// </summary>
		internal struct NodeRecord
		{
			DPoint dpnt;
			double mValue;

			public NodeRecord(double defaultVal)
			{
				dpnt.x = dpnt.y = defaultVal;
				mValue = defaultVal;
			}

			public void SetValue(DPoint point , double mVal)
			{
				dpnt = point;
				mValue = mVal;
			}

			public DPoint GetDPoint
			{
				get { return dpnt; }
			}
			public double GetMValue
			{
				get { return mValue; }
			}
		}
		#endregion
	}
}
